namespace AssemblyCSharp
{
    /// <summary>
    /// A view that hooks itself to the model when initialized.
    /// </summary>
    public interface IMVCItem
    {
        void Initialize();
    }
}
