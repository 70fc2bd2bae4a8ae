namespace AssemblyCSharp
{
    /// <summary>
    /// A component that gives the text a selection shows for it.
    /// </summary>
    public interface IGUISelectionText
    {
        string SelectionText { get; }
    }
}
