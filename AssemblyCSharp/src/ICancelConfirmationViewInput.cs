using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// The user's answers in a take-position dialog: approve, cancel the dialog, or cancel the
    /// position during the cancel window.
    /// </summary>
    public interface ICancelConfirmationViewInput : IDataViewInput
    {
        event Action CancelOperation;
    }
}
