namespace GaldeNix.ImportManager.Core
{
    /// <summary>
    /// What to do when a field value cannot be read. The values 1 and 2 are distinct bits, in the
    /// same style as the other option enums.
    /// </summary>
    public enum PropertyErrorAction
    {
        /// <summary>
        /// When something goes wrong while reading the value of a field, ignore the record. The record is not created
        /// </summary>
        IgnoreRecord = 1,
        /// <summary>
        /// When something goes wrong while reading the value of a field, ignore the field. The record is created, the record will miss the value.
        /// </summary>
        IgnoreProperty = 2,
    };
}
