using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// The term of the error a validator found.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(string error)
        {
            Error = error;
        }

        public string Error { get; private set; }
    }
}
