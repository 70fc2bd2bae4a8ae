namespace AssemblyCSharp
{
    /// <summary>
    /// Marks a class that is filled from the platform's JSON.
    /// </summary>
    public interface IJsonParsable
    {
    }
}
