namespace AssemblyCSharp
{
    /// <summary>
    /// Progress in step with time.
    /// </summary>
    public class GUILinearInterpolator : GUIInterpolatorBase
    {
        public GUILinearInterpolator(float duration)
            : base(duration)
        {
        }

        protected override float Interpolate(float t)
        {
            return t;
        }
    }
}
