namespace AssemblyCSharp
{
    /// <summary>
    /// A dialog that shows data of type T, a processing state and a closing message.
    /// </summary>
    public interface IDataView<T>
    {
        void Open();
        void Close();
        void MessageAndClose(string message);
        void EnterProcessingMode(string message);
        void EnterDataMode(T data);
    }
}
