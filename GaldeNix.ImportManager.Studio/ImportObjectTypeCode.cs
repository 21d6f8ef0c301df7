namespace GaldeNix.ImportManager.Studio
{
    /// <summary>
    /// Object type codes that the Studio compares with a rule's ImportObjectType.
    /// </summary>
    public static class ImportObjectTypeCode
    {
        /// <summary>
        /// Rules of this type only have relations and a data source, no field mappings, match
        /// criteria or owner. No CRM entity uses this code.
        /// </summary>
        public const int Image = 9999;
    }
}
