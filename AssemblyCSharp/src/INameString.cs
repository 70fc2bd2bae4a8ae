namespace AssemblyCSharp
{
    /// <summary>
    /// An item that is listed by its name.
    /// </summary>
    public interface INameString
    {
        string Name { get; }
    }
}
