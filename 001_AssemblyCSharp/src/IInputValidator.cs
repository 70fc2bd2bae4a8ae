namespace AssemblyCSharp
{
    /// <summary>
    /// Checks an input and writes its error text to an error label.
    /// </summary>
    public interface IInputValidator
    {
        void Apply();

        void SetValids(object valids);

        bool IsValid();

        void SetDrawableNames(string normal, string error);
    }
}
