namespace AssemblyCSharp
{
    /// <summary>
    /// How an animation's progress runs: its duration in seconds.
    /// </summary>
    public class GUIInterpolatorInfo
    {
        public float Duration;
    }
}
