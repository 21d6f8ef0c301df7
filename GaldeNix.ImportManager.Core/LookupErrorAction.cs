namespace GaldeNix.ImportManager.Core
{
    /// <summary>
    /// Values are powers of two, so they can be combined as flags even though the type has no Flags
    /// attribute.
    /// </summary>
    public enum LookupErrorAction
    {
        /// <summary>
        /// When a lookup is not found, use the field default value or empty entitiy reference
        /// </summary>
        UseEmptyValue = 1,
        /// <summary>
        /// If a lookup is not found Ignore the record
        /// </summary>
        IgnoreRecord = 2,
        /// <summary>
        /// If a lookup is not found Ignore the property and proceed with the import.
        /// </summary>
        IgnoreProperty = 4,
    };
}
