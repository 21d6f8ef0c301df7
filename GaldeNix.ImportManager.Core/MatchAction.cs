namespace GaldeNix.ImportManager.Core
{
    /// <summary>
    /// Specifies what action to take when a match is found
    /// </summary>
    public enum MatchAction
    {
        /// <summary>
        /// Update the found record
        /// </summary>
        Update = 1,
        /// <summary>
        /// Ignore the record
        /// </summary>
        Ignore = 2,
        /// <summary>
        /// Create the new record in CRM
        /// </summary>
        Create = 4,
    }
}
