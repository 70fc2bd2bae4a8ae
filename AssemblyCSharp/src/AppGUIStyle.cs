namespace AssemblyCSharp
{
    /// <summary>
    /// A label's look: its background sprite and its font.
    /// </summary>
    public class AppGUIStyle
    {
        public string BackgroundDrawable;
        public GameFontInfo Font;
    }
}
