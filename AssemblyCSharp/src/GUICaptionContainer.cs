namespace AssemblyCSharp
{
    /// <summary>
    /// A row of fixed captions, such as the day names over a calendar. The layout places the
    /// captions as the components "1", "2" and on, in order.
    /// </summary>
    public class GUICaptionContainer : GUILayoutPanel
    {
        public GUICaptionContainer(PrivotiaApplicationBase app, string name, string layoutName, string[] captions, GameFontInfo font)
            : base(app, name, layoutName)
        {
            for (int i = 0; i < captions.Length; i++)
            {
                AddChild(new GUILabel(app, (i + 1).ToString(), captions[i], font));
            }
        }
    }
}
