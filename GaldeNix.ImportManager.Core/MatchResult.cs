using System;

namespace GaldeNix.ImportManager.Core
{
    public class MatchResult
    {
        public MatchResult(int Count, Guid UniqueID)
        {
            _UniqueGiud = UniqueID;
            _Counts = Count;
        }
        public MatchResult(int Count)
        {
            _Counts = Count;
        }

        public int Count
        {
            get { return _Counts; }
        }
        private int _Counts;

        public Guid UniqueMatchGuid
        {
            get { return _UniqueGiud; }
        }
        private Guid _UniqueGiud;

    }
}
