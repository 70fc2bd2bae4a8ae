using System;
using AssemblyCSharp;
using SharedCode;

/// <summary>
/// The app's base behaviour: what every screen reads from the game, built in PreStart before the
/// screens load.
/// </summary>
public abstract class PrivotiaApplicationBase : GameBase
{
    /// <summary>
    /// While set, labels linked to terms show nothing instead of the terms' text.
    /// </summary>
    public static bool ClearAllTermsSettings { get; set; }

    AppNativeTerms mNativeTerms;
    AppMainModel mModel;

    public event Action TermsLoaded;

    public GameResources Resources
    {
        get { return mResources; }
    }

    public AppNativeTerms NativeTerms
    {
        get { return mNativeTerms; }
    }

    public AppMainModel Model
    {
        get { return mModel; }
    }

    public IAppConfig Config
    {
        get { return mModel.Config; }
    }

    /// <summary>
    /// This build has no sound device and ships no sounds.
    /// </summary>
    public void PlayAudioClip(IGameAudioClip clip)
    {
    }

    /// <summary>
    /// The trading platform's connection that the model works on.
    /// </summary>
    protected abstract IPlatformConnection CreateConnection();

    /// <summary>
    /// Fills each term with its own string key, which the labels show in the current language,
    /// builds the model and passes each loading of the strings on as TermsLoaded.
    /// </summary>
    public override void PreStart()
    {
        mNativeTerms = new AppNativeTerms();
        mNativeTerms.FillNative();
        mModel = new AppMainModel(new AppConfig(), mNativeTerms, CreateConnection());
        ResourceManager.LanguageChange += (sender, args) =>
        {
            if (TermsLoaded != null)
            {
                TermsLoaded();
            }
        };
    }
}
