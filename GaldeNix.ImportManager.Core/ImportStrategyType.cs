namespace GaldeNix.ImportManager.Core
{
    /// <summary>
    /// How records are fetched during import.
    /// </summary>
    public enum ImportStrategyType
    {
        /// <summary>
        /// Processes all records in one pass.
        /// </summary>
        AllAtOnce,
        /// <summary>
        /// 1 by 1 import
        /// </summary>
        RetriveSingle,
    };
}
