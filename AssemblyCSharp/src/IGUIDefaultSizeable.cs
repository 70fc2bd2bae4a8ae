namespace AssemblyCSharp
{
    /// <summary>
    /// A component with a size of its own, in the pixels of its layout.
    /// </summary>
    public interface IGUIDefaultSizeable
    {
        int DefaultSizeX { get; }

        int DefaultSizeY { get; }
    }
}
