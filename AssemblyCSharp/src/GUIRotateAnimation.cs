namespace AssemblyCSharp
{
    /// <summary>
    /// Turns a component from one angle to another, in degrees.
    /// </summary>
    public class GUIRotateAnimation : GUIComponentAnimation
    {
        float mFrom;
        float mTo;

        public GUIRotateAnimation(float from, float to, IGameInterpolator interpolator)
            : base(interpolator)
        {
            mFrom = from;
            mTo = to;
        }

        protected override void Apply(GUIComponent component, float progress)
        {
            component.Rotation = mFrom + (mTo - mFrom) * progress;
        }
    }
}
