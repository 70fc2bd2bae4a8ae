/*
 * Abstract form row: a caption, an input built by the subclass and an error label that is in the
 * layout only in error mode. EnterErrorMode and EnterNormalMode switch between two row layouts and
 * add or remove the error label, and IsError reports the current mode.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public abstract class GUIFormInputError<T> : GUIValidationInput, IErrorInput where T : GUIComponent
    {
        public GUILabel Caption { get; private set; }
        public GUILabel Error { get; private set; }

        public T DataInput { get; private set; }

        public GUIFormInputError(PrivotiaApplicationBase app, string name)
            : base(app, name, AppLayoutNames.Unity_Container_Input_Row)
        {
            AddChild(Caption = new GUILabel(app, AppLayoutNames.Unity_Layout_Input_Row_Caption, string.Empty, app.Resources.FormInputErrorCaptionFont));
            Caption.Alignment = TextAnchor.MiddleLeft;
            // CreateInput is a virtual call made from the base constructor, before the subclass
            // constructor body runs, so overrides must not depend on subclass fields.
            AddChild(DataInput = CreateInput());
            // Created here but not added; EnterErrorMode adds it.
            Error = new GUILabel(app, AppLayoutNames.Unity_Field_Input_Row_Error, string.Empty, app.Resources.FormInputErrorFont);
            DataInput.TabIndex = 0;
        }

        public abstract T CreateInput();

        /// <summary>
        /// Removes the error label, clears its text and goes back to the shorter normal layout.
        /// </summary>
        public void EnterNormalMode()
        {
            mIsError = false;
            RemoveChild(Error);
            Error.Text = string.Empty;
            ChangeLayout(AppLayoutNames.Unity_Container_Input_Row);
        }

        /// <summary>
        /// Sets the message, switches to the error layout and adds the label before asking for a
        /// new layout pass.
        /// </summary>
        public void EnterErrorMode(string errorTerm)
        {
            mIsError = true;
            Error.SetResourceText(errorTerm);
            ChangeLayout(AppLayoutNames.Unity_Container_Input_Row_Error);
            AddChild(Error);
            RequestLayout();
        }

        private bool mIsError;

        public bool IsError
        {
            get { return mIsError; }
        }
    }
}
