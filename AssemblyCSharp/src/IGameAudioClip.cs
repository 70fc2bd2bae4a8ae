namespace AssemblyCSharp
{
    /// <summary>
    /// A sound the app can play.
    /// </summary>
    public interface IGameAudioClip
    {
    }
}
