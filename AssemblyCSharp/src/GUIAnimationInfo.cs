namespace AssemblyCSharp
{
    /// <summary>
    /// A rotation from one angle to another, and how its progress runs.
    /// </summary>
    public class GUIAnimationInfo
    {
        public GUIInterpolatorInfo Interpolator { get; set; }

        public float From;

        public float To;
    }
}
