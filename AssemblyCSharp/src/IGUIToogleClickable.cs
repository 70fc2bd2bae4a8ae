namespace AssemblyCSharp
{
    /// <summary>
    /// A clickable component that keeps a pressed state.
    /// </summary>
    public interface IGUIToogleClickable
    {
        bool IsToggled { get; }

        void Toogle(bool pressed);

        void ReleaseToogle();
    }
}
