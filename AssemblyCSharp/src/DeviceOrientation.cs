namespace AssemblyCSharp
{
    /// <summary>
    /// The orientation a screen configuration is laid out for. Its names are part of the saved
    /// configuration format.
    /// </summary>
    public enum DeviceOrientation
    {
        Portrait,
        Landscape
    }
}
