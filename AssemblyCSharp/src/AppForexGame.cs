/*
 * A game logic whose base receives the name "forex" and the connection.
 */
namespace AssemblyCSharp
{
    public class AppForexGame : GameLogicBase
    {
        public AppForexGame(IPlatformConnection connection)
            : base("forex", connection)
        {
        }
    }
}
