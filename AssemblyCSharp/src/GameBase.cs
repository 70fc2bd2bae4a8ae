/*
 * Holds a screen's pixel size, dpi and orientation, and drives the game's frame loop from a Unity
 * MonoBehaviour. On Start, GameBase loads prefabs, sets screen and timing options, and starts the
 * logger and timers. It then builds the input contract, the resource manager, the animation
 * factories and the state machine from the subclass's abstract members, and enters the initial
 * state. Update, OnGUI and OnApplicationQuit return at once until that setup sets mLoaded. After
 * that, Update checks for resolution changes, ticks resources, raises FrameUpdate, then calls
 * OnUpdate and the state machine, in that order.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
    [Serializable]
    public struct ScreenConfiguration
    {
        public float InchX;
        public float InchY;
        public int PixelsX;
        public int PixelsY;
        public float Dpi;
        public DeviceOrientation Orientation;

        /// <summary>
        /// InchX and InchY become -1 and orientation Portrait; Dpi is read from the live screen
        /// rather than passed in.
        /// </summary>
        public ScreenConfiguration(int xPixels, int yPixels)
        {
            PixelsX = xPixels;
            PixelsY = yPixels;
            this.Dpi = Screen.dpi;
            InchX = InchY = -1;
            Orientation = DeviceOrientation.Portrait;
        }

        /// <summary>
        /// Requests a windowed resolution of the stored size plus the offsets, e.g. 1280x720 with
        /// (10, 0) asks for 1290x720.
        /// </summary>
        public void SwitchTo(int xAdd, int yAdd)
        {
            Screen.SetResolution(PixelsX + xAdd, PixelsY + yAdd, false);
        }

        public float MinSize
        {
            // Shorter pixel side as a float, e.g. 1920x1080 gives 1080.
            get { return Mathf.Min(PixelsX, PixelsY); }
        }

        public float ScreenRatio
        {
            // The float cast avoids integer division, so 1920x1080 gives about 1.78 rather than 1;
            // a PixelsY of zero yields infinity or NaN.
            get { return ((float)PixelsX / PixelsY); }
        }

        public Rect GetConfigurationRect()
        {
            return new Rect(0, 0, PixelsX, PixelsY);
        }

        /// <summary>
        /// Snapshots the live screen through the default constructor, so InchX and InchY stay 0.
        /// Only a handheld in LandscapeLeft is marked Landscape; any other handheld orientation
        /// becomes Portrait, and non-handheld devices are always Landscape.
        /// </summary>
        public static ScreenConfiguration CreateFromResulotion()
        {
            ScreenConfiguration res = new ScreenConfiguration();
            res.PixelsX = Screen.width;
            res.PixelsY = Screen.height;
            res.Dpi = Screen.dpi;
            if (SystemInfo.deviceType == DeviceType.Handheld)
            {
                if (Screen.orientation == ScreenOrientation.LandscapeLeft)
                {
                    res.Orientation = DeviceOrientation.Landscape;
                }
                else
                {
                    res.Orientation = DeviceOrientation.Portrait;
                }
            }
            else
            {
                res.Orientation = DeviceOrientation.Landscape;
            }
            return res;
        }

        /// <summary>
        /// Reads one configuration from XML written by the same serializer type.
        /// </summary>
        private static ScreenConfiguration Load(System.IO.Stream stream)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ScreenConfiguration));
            return (ScreenConfiguration)serializer.Deserialize(stream);
        }

        private void SaveScreenConfiguraion(System.IO.StreamWriter writer)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ScreenConfiguration));
            serializer.Serialize(writer, this);
        }
    }
}

public abstract class GameBase : MonoBehaviour
{
    /// <summary>
    /// Kept out of Unity serialization; FinishDownloading fills it from the ResourcesMonobehavior
    /// found in the scene.
    /// </summary>
    [NonSerialized]
    public AssemblyCSharp.GameResources mResources;

    AssemblyCSharp.GameResourceManager mResourceManager;
    AssemblyCSharp.GUITimedInterpolatorFactory mInterpolatorFactory;
    AssemblyCSharp.GUIAnimationFactory mAnimationFactory;
    AssemblyCSharp.GameStateMachine mMachine;
    /// <summary>
    /// Last seen screen size; Update compares against it so ScreenSizeChange fires once per change.
    /// </summary>
    int mLastWidth;
    /// <summary>
    /// Null until the first loaded Update, which records the full-screen flag and resolution once.
    /// </summary>
    bool? mLastFullScreen;
    int mLastHeight;
    /// <summary>
    /// Set only at the very end of FinishDownloading, so a failure during setup leaves every Unity
    /// callback inert.
    /// </summary>
    bool mLoaded;
    AssemblyCSharp.IGameInputContract mMyInputContract;
    public AssemblyCSharp.IGameInputContract Input
    {
        get { return mMyInputContract; }
    }
    /// <summary>
    /// Constructed with 4; each time its Update returns true, the frame loop forces a garbage
    /// collection.
    /// </summary>
    AssemblyCSharp.TimedAccumilator mGCCollect = new AssemblyCSharp.TimedAccumilator(4);


    public AssemblyCSharp.GameStateMachine StateMachine
    {
        get
        {
            return mMachine;
        }
    }

    /// <summary>
    /// Raised on each loaded frame after resource updates and before OnUpdate and the state
    /// machine.
    /// </summary>
    public event Action FrameUpdate;
    public AssemblyCSharp.GameResourceManager ResourceManager { get { return mResourceManager; } }

    protected abstract AssemblyCSharp.ScreenConfiguration[] SupportedConfigurations { get; }

    public abstract AssemblyCSharp.IGameInputContract CreateInputContract();
    public abstract object[] InitialParams { get; }
    public abstract AssemblyCSharp.GameState[] States { get; }
    public abstract string InitialState { get; }
    public AssemblyCSharp.GUIComponentAnimation CreateAnimation(AssemblyCSharp.GUIAnimationInfo animation, AssemblyCSharp.IGameInterpolator interp)
    {
        return mAnimationFactory.Create(interp, animation);
    }
    /// <summary>
    /// Builds an interpolator from the animation's own Interpolator info before creating the
    /// animation.
    /// </summary>
    public AssemblyCSharp.GUIComponentAnimation CreateAnimation(AssemblyCSharp.GUIAnimationInfo animation)
    {
        var interp = CreateInterpolator(animation.Interpolator);
        return mAnimationFactory.Create(interp, animation);
    }

    public AssemblyCSharp.GUIInterpolatorBase CreateInterpolator(AssemblyCSharp.GUIInterpolatorInfo info)
    {
        return mInterpolatorFactory.Create(info);
    }
    public abstract void OnStart();
    public abstract void OnEnd();
    public abstract void OnUpdate();
    public abstract void DoGUI();

    /// <summary>
    /// Hook that runs after the state machine is constructed but before it enters the initial
    /// state.
    /// </summary>
    public virtual void PreStart()
    {

    }
    public T PublicFindObjectOfType<T>() where T : UnityEngine.Object
    {
        return FindObjectOfType<T>();
    }
    public void FinishDownloading()
    {
        UnityEngine.Debug.Log("finish loading");
        // Instantiates every asset under the Resources "prefabs" folder; the typed foreach casts
        // each one, so each asset there must be a GameObject.
        foreach (GameObject prefab in UnityEngine.Resources.LoadAll("prefabs"))
        {
            UnityEngine.Debug.Log(prefab.name);
            GameObject.Instantiate(prefab);
        }

        Screen.orientation = ScreenOrientation.LandscapeLeft;
        var refreshRate = UnityEngine.Screen.currentResolution.refreshRate;
        // Refresh rates of 59 or more use vSyncCount 2, which waits for every second vertical
        // blank (about 30 fps at 60 Hz); lower rates sync on every blank.
        if (refreshRate >= 59)
        {
            QualitySettings.vSyncCount = 2;
        }
        else
        {
            QualitySettings.vSyncCount = 1;
        }

        // -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen awake.
        Screen.sleepTimeout = -1;
        Application.runInBackground = true;
        // This cast throws unless the concrete subclass derives from PrivotiaApplication.
        GameLogger.Start((PrivotiaApplication)this);

        TimeMeasurement.Start();
        RTL.Init();
        MiniTimer.StartAll();
        mLastWidth = Screen.width;
        mLastHeight = Screen.height;
        mMyInputContract = CreateInputContract();
        // Requires a ResourcesMonobehavior in the scene; its mCopy becomes the shared resources.
        mResources = GameObject.FindObjectOfType<ResourcesMonobehavior>().mCopy;
        IGameLanguageResource languageres = new GameLanguageDefaultResource(mResources);
        mResourceManager = new GameResourceManager(mResources, languageres, SupportedConfigurations);

        mInterpolatorFactory = new GUITimedInterpolatorFactory();
        mAnimationFactory = new GUIAnimationFactory();


        // Order matters: the machine is built, PreStart runs, Start loads every state's resources
        // and enters InitialState with InitialParams, and only then does OnStart run.
        mMachine = new GameStateMachine(InitialState, States);
        PreStart();
        mMachine.Start(InitialParams);

        OnStart();
        mLoaded = true;
    }



    void Start()
    {
        UnityEngine.Debug.Log("start");
        FinishDownloading();

    }

    void Update()
    {
        if (!mLoaded)
        {
            return;
        }

        if (mGCCollect.Update())
        {
            System.GC.Collect();
        }

        // Outside play mode only the subclass hook runs, after the periodic collection.
        if (!Application.isPlaying)
        {
            OnUpdate();
            return;
        }

        if (Input.IsEscape)
        {
            Application.Quit();
        }
        GUIScrollList.UpdateFocus();

        if (!this.mLastFullScreen.HasValue)
        {
            mLastFullScreen = Screen.fullScreen;
            this.mFullScreenResolution = Screen.currentResolution;
        }

        // A change notifies all states through ScreenSizeChange before the stored size is updated.
        if (mLastWidth != UnityEngine.Screen.width || mLastHeight != UnityEngine.Screen.height)
        {
            mMachine.ScreenSizeChange();
            mLastWidth = UnityEngine.Screen.width;
            mLastHeight = UnityEngine.Screen.height;
        }

        if (mResources != null)
        {
            mResources.Update();
        }

        if (mResourceManager != null)
        {
            mResourceManager.Update();
        }
        GUIComponent.UpdateMouseData(this);
        if (null != FrameUpdate)
        {
            FrameUpdate();
        }
        // OnUpdate runs before mMachine.Update, so a SwitchState requested here takes effect in
        // this same frame.
        OnUpdate();
        mMachine.Update();
        MiniTimer.UpdateAll();
        GameLogger.FlushLogs();
        TimeMeasurement.Update();
    }
    Resolution mFullScreenResolution;

    void OnGUI()
    {
        if (!mLoaded)
        {
            return;
        }

        // Layout events are skipped, so input, states and DoGUI see only the other event types,
        // such as Repaint and input.
        if (UnityEngine.Event.current.type == EventType.Layout) { return; }

        mMyInputContract.OnGUI();

        mMachine.OnGUI();
        // DoGUI drawing is wrapped between StartGL and DoneGl.
        GLRenderer.StartGL();
        DoGUI();
        GLRenderer.DoneGl();
    }

    void OnApplicationQuit()
    {
        if (!mLoaded)
        {
            return;
        }

        // Shuts down networking first, then the state machine (exiting the current state and
        // unloading all states), then the subclass and timers, and the logger last.
        WindowsHttp.Instance.Dispose();
        WebSocket2.OnApplicationQuit();
        mMachine.Dispose();
        OnEnd();
        MiniTimer.EndAll();
        GameLogger.End();
    }
}
