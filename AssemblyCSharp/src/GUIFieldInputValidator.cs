using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// Checks a text field. Type -1, the only type used, requires some text: ending the edit with
    /// the field empty shows the missing-fields term, and typing text clears it.
    /// </summary>
    public class GUIFieldInputValidator : IInputValidator
    {
        PrivotiaApplicationBase mApp;
        GUIField mField;
        GUILabel mError;
        int mInputType;

        public GUIFieldInputValidator(PrivotiaApplicationBase app, GUIField field, GUILabel error, int inputType)
        {
            mApp = app;
            mField = field;
            mError = error;
            mInputType = inputType;
            field.DoneEditing += (sender, e) => Apply();
            field.TextChanged += (sender, e) =>
            {
                if (mField.Text.Length > 0)
                {
                    Apply();
                }
            };
        }

        public void Apply()
        {
            if (mField.Text.Length == 0)
            {
                mField.HasError = true;
                mError.SetResourceText(mApp.NativeTerms.mobileApps.missingFields);
            }
            else
            {
                mField.HasError = false;
                mError.Text = string.Empty;
            }
        }

        public bool IsValid()
        {
            return mError.Text.Length == 0;
        }
    }
}
