namespace AssemblyCSharp
{
    /// <summary>
    /// A component that can tell the width it needs at a given height.
    /// </summary>
    public interface IWidthMeasurable
    {
        float MeasureWidth(float height);
    }
}
