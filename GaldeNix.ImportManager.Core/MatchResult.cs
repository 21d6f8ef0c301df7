/*
 * Carries the outcome of a match lookup: the number of records found and, when built with the
 * two-argument constructor, the id of the single matching record.
 */
using System;

namespace GaldeNix.ImportManager.Core
{
    public class MatchResult
    {
        public MatchResult(int Count, Guid UniqueID)
        {
            _UniqueMatchGuid = UniqueID;
            _Count = Count;
        }
        /// <summary>
        /// With only a count, UniqueMatchGuid stays Guid.Empty.
        /// </summary>
        public MatchResult(int Count)
        {
            _Count = Count;
        }

        public int Count
        {
            get { return _Count; }
        }
        private int _Count;

        public Guid UniqueMatchGuid
        {
            get { return _UniqueMatchGuid; }
        }
        private Guid _UniqueMatchGuid;

    }
}
