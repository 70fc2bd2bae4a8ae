using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// The user's answers in a data dialog.
    /// </summary>
    public interface IDataViewInput
    {
        event Action Approve;
        event Action Cancel;
    }
}
