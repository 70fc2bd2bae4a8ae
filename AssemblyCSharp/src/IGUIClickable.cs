using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// A component that reports clicks with itself as the sender.
    /// </summary>
    public interface IGUIClickable
    {
        event EventHandler OnClickWithArgs;
    }
}
