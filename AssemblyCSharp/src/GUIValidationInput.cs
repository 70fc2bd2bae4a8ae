namespace AssemblyCSharp
{
    /// <summary>
    /// An input row checked by a validator. When the validator reports an error the row enters
    /// error mode with the validator's text, and it goes back to normal when the error clears.
    /// </summary>
    public class GUIValidationInput : GUILayoutPanel
    {
        IInputValidator mValidator;

        public GUIValidationInput(PrivotiaApplicationBase app, string name, string layoutName)
            : base(app, name, layoutName)
        {
        }

        public void SetInputValidator(IInputValidator validator)
        {
            mValidator = validator;
        }

        protected override void Update()
        {
            base.Update();
            var row = this as IErrorInput;
            if (mValidator == null || row == null)
            {
                return;
            }
            if (mValidator.IsValid())
            {
                if (row.IsError)
                {
                    row.EnterNormalMode();
                }
            }
            else if (!row.IsError)
            {
                row.EnterErrorMode(row.Error.Text);
            }
        }
    }
}
