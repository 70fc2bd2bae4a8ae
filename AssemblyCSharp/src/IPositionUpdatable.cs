/*
 * Lets a caller send a position-limit update and get the same request type back through a
 * callback.
 */
using System;

namespace AssemblyCSharp
{
    public interface IPositionUpdatable
    {
        void UpdatePositionLimit(AppForexUpdatePositionLimitRequestData request,
            Action<AppForexUpdatePositionLimitRequestData> callback);
    }
}
