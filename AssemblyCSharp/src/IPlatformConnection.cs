using System;
using System.Collections.Generic;

namespace AssemblyCSharp
{
    /// <summary>
    /// The trading platform as the app sees it: its data, its clock and its requests. Every
    /// request is answered on a later frame through its callback.
    /// </summary>
    public interface IPlatformConnection
    {
        event EventHandler OnInitialized;

        IGameTime Time { get; }
        string CurrencySign { get; }
        string LabelName { get; }
        AppPlatformData PlatformData { get; }
        AppPlatformCustomerData CustomerData { get; }

        /// <summary>
        /// The assets of a game, or of every game when game is null.
        /// </summary>
        IEnumerable<AppPlatformAssetData> GetAllAssets(string game);

        /// <summary>
        /// Sets the data's Position, or its Errors, then calls back.
        /// </summary>
        void TakePosition(AppTakePositionData data, Action<AppTakePositionData> callback);

        /// <summary>
        /// Calls back with null when the position was cancelled, else with the error text.
        /// </summary>
        void CancelPosition(AppPlatformPositionBase position, Action<string> callback);

        /// <summary>
        /// Doubles the position's amount, or sets the request's Errors, then calls back.
        /// </summary>
        void DoubleUp(AppDoubleUpRequest request, Action<AppDoubleUpRequest> callback);

        /// <summary>
        /// Sets the request's Result, or its Error, then calls back.
        /// </summary>
        void RequestGraphData(AppGraphDataRequest request, Action<AppGraphDataRequest> callback);
    }
}
