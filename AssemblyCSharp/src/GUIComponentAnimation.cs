namespace AssemblyCSharp
{
    /// <summary>
    /// Changes a component over the interpolator's time, one frame at a time.
    /// </summary>
    public abstract class GUIComponentAnimation
    {
        IGameInterpolator mInterpolator;
        float mElapsed;

        protected GUIComponentAnimation(IGameInterpolator interpolator)
        {
            mInterpolator = interpolator;
        }

        /// <summary>
        /// Applies the progress after that many more seconds; true once the animation is over.
        /// </summary>
        public bool Update(GUIComponent component, float deltaTime)
        {
            mElapsed += deltaTime;
            Apply(component, mInterpolator.GetValue(mElapsed));
            return mElapsed >= mInterpolator.Duration;
        }

        protected abstract void Apply(GUIComponent component, float progress);
    }
}
