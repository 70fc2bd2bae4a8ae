namespace AssemblyCSharp
{
    /// <summary>
    /// Makes the interpolator an animation description asks for.
    /// </summary>
    public class GUITimedInterpolatorFactory
    {
        public GUIInterpolatorBase Create(GUIInterpolatorInfo info)
        {
            return new GUILinearInterpolator(info.Duration);
        }
    }
}
