/*
 * Form row whose input is a text field with a black caret, left alignment and separate normal and
 * error backgrounds, checked by a field validator.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class GUIFormInputErrorField : GUIFormInputError<GUIField>
    {
        /// <summary>
        /// type is passed straight to GUIFieldInputValidator; the shorter constructor passes -1.
        /// </summary>
        public GUIFormInputErrorField(PrivotiaApplicationBase app, string name,int type)
            : base(app, name)
        {
            SetInputValidator(new GUIFieldInputValidator(app, DataInput, Error,type));
        }

        public GUIFormInputErrorField(PrivotiaApplicationBase app, string name)
            : this(app,name,-1)
        {
           
        }

       

        /// <summary>
        /// Called from the base constructor, so it uses only the inherited Game and none of this
        /// class's state.
        /// </summary>
        public override GUIField CreateInput()
        {
            var field = new GUIField(Game, AppLayoutNames.Unity_Input_field, Game.Resources.FormInputErrorFieldFont);
            field.SetCaretColor(Color.black);
            field.Alignment = TextAnchor.MiddleLeft;
            field.BackgroundDrawableName = Game.Resources.SpriteSheetCommon.Unity_Field_Regular.Name;
            // Drawable used in place of the regular one when the field is in error.
            field.ErrorBackgroundDrawableName = Game.Resources.SpriteSheetCommon.Unity_Field_Highlighted.Name;
            return field;
        }


        public void SetFontInfo(GameFontInfo captionFont, GameFontInfo inputFont, GameFontInfo errorFont)
        {
            Caption.SetFontInfo(captionFont);
            DataInput.SetFontInfo(inputFont);
            Error.SetFontInfo(errorFont);
        }
    }
}
