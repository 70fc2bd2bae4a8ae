namespace AssemblyCSharp
{
    /// <summary>
    /// A component that shows a text.
    /// </summary>
    public interface IGUITextEnabled
    {
        string Text { get; }
    }
}
