using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// The binary game; an open binary position that was not doubled yet can be doubled up.
    /// </summary>
    public class AppBinaryGame : GameLogicBase, IDoubleup
    {
        public AppBinaryGame(IPlatformConnection connection)
            : base("binary", connection)
        {
        }

        public bool CanDoubleUp(AppPlatformPositionBase position, decimal currentRate)
        {
            var pos = position as AppPlatformBinaryPosition;
            if (pos == null || pos.doubled || !pos.endDateTimestamp.HasValue)
            {
                return false;
            }
            return mConnection.Time.UtcNow < GameCommon.UnixTimeStampToDateTime(pos.endDateTimestamp.Value);
        }

        /// <summary>
        /// The callback gets the request back, with Errors set when the platform refused it.
        /// </summary>
        public void DoubleUp(AppDoubleUpRequest request, Action<AppDoubleUpRequest> callback)
        {
            mConnection.DoubleUp(request, callback);
        }
    }
}
