namespace AssemblyCSharp
{
    /// <summary>
    /// Turns the time gone since an animation started into its progress, from 0 to 1.
    /// </summary>
    public interface IGameInterpolator
    {
        float Duration { get; }

        float GetValue(float elapsed);
    }
}
