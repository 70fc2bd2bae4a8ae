using System.Collections.Generic;

namespace AssemblyCSharp
{
    /// <summary>
    /// Picks and orders the positions of one game from the platform's data; it sorts with itself as
    /// the comparer.
    /// </summary>
    public abstract class PositionFilterBase : IComparer<AppPlatformPositionBase>
    {
        public abstract void Clear();

        /// <summary>
        /// The base keeps no cache; a filter that keeps one clears it here.
        /// </summary>
        protected void ClearCache()
        {
        }

        public abstract void FilterPositions(IPlatformConnection connection, AppPlatformData platform, AppPlatformCustomerData data);

        protected abstract int PositionComparison(AppPlatformPositionBase a, AppPlatformPositionBase b);

        public abstract bool IsPositionExpired(AppPlatformPositionBase position);

        public abstract string PositionID(AppPlatformPositionBase position);

        public abstract IEnumerable<AppPlatformPositionBase> InternalPositions { get; }

        public int Compare(AppPlatformPositionBase x, AppPlatformPositionBase y)
        {
            return PositionComparison(x, y);
        }
    }
}
