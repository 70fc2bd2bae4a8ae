namespace AssemblyCSharp
{
    /// <summary>
    /// Base of a model that shows data in a view, sends it on Confirm and offers a window to cancel
    /// the operation. The view input's Approve, Cancel and CancelOperation call Confirm, Cancel and
    /// OperationCancelled.
    /// </summary>
    public abstract class AppCancelConfirmationModelBase : AppInnerModelBase
    {
        protected IDataView<AppTakePositionData> mView;
        private ICancelConfirmationViewInput mInput;

        protected AppCancelConfirmationModelBase(AppMainModel mainModel)
            : base(mainModel)
        {
        }

        /// <summary>
        /// Takes a view and its input; the input given before is let go, so setting the same one
        /// again does not call the handlers twice.
        /// </summary>
        protected void Set(ICancelConfirmationView view, ICancelConfirmationViewInput input)
        {
            if (mInput != null)
            {
                mInput.Approve -= Confirm;
                mInput.Cancel -= Cancel;
                mInput.CancelOperation -= OperationCancelled;
            }
            mView = view;
            mInput = input;
            if (mInput != null)
            {
                mInput.Approve += Confirm;
                mInput.Cancel += Cancel;
                mInput.CancelOperation += OperationCancelled;
            }
        }

        public abstract void Confirm();

        public abstract void Cancel();

        public abstract void OperationCancelled();
    }
}
