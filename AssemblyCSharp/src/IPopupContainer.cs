namespace AssemblyCSharp
{
    /// <summary>
    /// The root of a component tree whose popups are drawn by one controller.
    /// </summary>
    public interface IPopupContainer
    {
        GUIPopupController Controller { get; }
    }
}
