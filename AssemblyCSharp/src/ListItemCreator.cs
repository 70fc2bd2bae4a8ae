using System.Collections.Generic;
using System.Linq;

namespace AssemblyCSharp
{
    /// <summary>
    /// Makes the rows of a list: one button a string, shown in the current language.
    /// </summary>
    public static class ListItemCreator
    {
        public static IEnumerable<GUIComponent> FromStrings(PrivotiaApplicationBase app, string[] items, GameFontInfo font)
        {
            return items.Select(item => CreateItem(app, item, font, null)).ToList();
        }

        /// <summary>
        /// Each row keeps its item as its Tag.
        /// </summary>
        public static IEnumerable<GUIComponent> FromStringNameables(PrivotiaApplicationBase app, IEnumerable<INameString> items)
        {
            return items.Select(item => CreateItem(app, item.Name, app.Resources.CreateAccountComboFontWhite, item)).ToList();
        }

        static GUIComponent CreateItem(PrivotiaApplicationBase app, string text, GameFontInfo font, object tag)
        {
            var button = new GUIButton(app, text);
            button.SetText(app.ResourceManager.InternalGetStringResource(text), font);
            button.Tag = tag;
            return button;
        }
    }
}
