namespace AssemblyCSharp
{
    /// <summary>
    /// A component that takes a background and a font from a style.
    /// </summary>
    public interface IGUIStyleable
    {
        void ApplyStyle(AppGUIStyle style);
    }
}
