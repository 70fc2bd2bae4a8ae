using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// A game whose open positions can be doubled.
    /// </summary>
    public interface IDoubleup
    {
        bool CanDoubleUp(AppPlatformPositionBase position, decimal currentRate);
        void DoubleUp(AppDoubleUpRequest request, Action<AppDoubleUpRequest> callback);
    }
}
