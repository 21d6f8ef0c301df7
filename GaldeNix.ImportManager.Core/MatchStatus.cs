namespace GaldeNix.ImportManager.Core
{
    /// <summary>
    /// Match counts handed to MatchResult. They are plain ints, so any count of two or more falls
    /// in the same branch as MatchFailed.
    /// </summary>
    public static class MatchStatus
    {
        /// <summary>
        /// The match could not be run.
        /// </summary>
        public const int Failed = -1;
        /// <summary>
        /// No record matched.
        /// </summary>
        public const int NoMatch = 0;
        /// <summary>
        /// Exactly one record matched.
        /// </summary>
        public const int Unique = 1;
        /// <summary>
        /// Two or more records matched.
        /// </summary>
        public const int MatchFailed = 2;
    }
}
