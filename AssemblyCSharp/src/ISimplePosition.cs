namespace AssemblyCSharp
{
    /// <summary>
    /// A position that can tell whether the platform's answer describing it is complete.
    /// </summary>
    public interface ISimplePosition
    {
        bool IsValid();
    }
}
