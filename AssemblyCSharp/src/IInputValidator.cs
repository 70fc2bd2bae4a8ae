namespace AssemblyCSharp
{
    /// <summary>
    /// Checks an input and writes its error text to an error label.
    /// </summary>
    public interface IInputValidator
    {
        void Apply();

        bool IsValid();
    }
}
