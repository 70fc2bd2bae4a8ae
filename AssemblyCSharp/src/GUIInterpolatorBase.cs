using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// An interpolator over a fixed duration in seconds; the subclass shapes the progress.
    /// </summary>
    public abstract class GUIInterpolatorBase : IGameInterpolator
    {
        protected GUIInterpolatorBase(float duration)
        {
            Duration = duration;
        }

        public float Duration { get; private set; }

        public float GetValue(float elapsed)
        {
            return Interpolate(Duration > 0 ? Mathf.Clamp(elapsed / Duration, 0, 1) : 1);
        }

        protected abstract float Interpolate(float t);
    }
}
