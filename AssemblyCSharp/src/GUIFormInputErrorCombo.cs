/*
 * Form row whose input is a white default combobox, checked by a combobox validator that writes to
 * the row's error label.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class GUIFormInputErrorCombo : GUIFormInputError<GUICombobox>
    {
        public GUIFormInputErrorCombo(PrivotiaApplicationBase app, string name) : 
            base(app,name)
        {
            // DataInput and Error already exist here because the base constructor has run.
            SetInputValidator(new GUIComboboxValidator(app, DataInput, Error));
        }

        public override GUICombobox CreateInput()
        {
            return GUICombobox.CreateDefaultWhite(Game, AppLayoutNames.Unity_Input_field);
        }

        public void SetFontInfo(GameFontInfo captionFont, GameFontInfo inputFont, GameFontInfo errorFont)
        {
            Caption.SetFontInfo(captionFont);
            DataInput.InnerItem.Selected.SetFontInfo(inputFont);
            Error.SetFontInfo(errorFont);
            // Also sets the inner selected item's tab index to 0, as the base does for DataInput.
            DataInput.InnerItem.Selected.TabIndex = 0;
        }
    }
}
