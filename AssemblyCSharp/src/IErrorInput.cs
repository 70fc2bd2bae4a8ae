namespace AssemblyCSharp
{
    /// <summary>
    /// An input row that can show an error under its input.
    /// </summary>
    public interface IErrorInput
    {
        bool IsError { get; }

        GUILabel Error { get; }

        void EnterErrorMode(string errorTerm);

        void EnterNormalMode();
    }
}
