using AssemblyCSharp;

/// <summary>
/// The app's behaviour in the scene: one screen, the main one, on the trading platform's
/// connection. BaseUrl is set by the scene; error reports go to it.
/// </summary>
public class PrivotiaApplication : PrivotiaApplicationBase
{
    GameState[] mStates;

    public string Version
    {
        get { return "1.0.0"; }
    }

    public string BaseUrl { get; set; }

    public bool CollectLogs
    {
        get { return false; }
    }

    protected override ScreenConfiguration[] SupportedConfigurations
    {
        get { return new[] { new ScreenConfiguration(1280, 720) }; }
    }

    public override IGameInputContract CreateInputContract()
    {
        return new SimpleInputContract();
    }

    public override object[] InitialParams
    {
        get { return new object[0]; }
    }

    public override GameState[] States
    {
        get
        {
            if (mStates == null)
            {
                mStates = new GameState[] { new AppMainScreen(this) };
            }
            return mStates;
        }
    }

    public override string InitialState
    {
        get { return "Main"; }
    }

    protected override IPlatformConnection CreateConnection()
    {
        return new AppPlatformConnection();
    }

    public override void PreStart()
    {
        base.PreStart();
        GameLogger.OnInitialized();
    }

    public override void OnStart()
    {
    }

    public override void OnEnd()
    {
    }

    public override void OnUpdate()
    {
    }

    public override void DoGUI()
    {
    }
}
