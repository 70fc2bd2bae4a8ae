using System;
using SharedCode;

namespace AssemblyCSharp
{
    /// <summary>
    /// Holds what the screens and inner models share: the configuration, the terms, the platform
    /// connection and its time, the data models and the game logics.
    /// </summary>
    public class AppMainModel
    {
        private IAppConfig mConfig;
        private AppNativeTerms mNativeTerms;
        private IPlatformConnection mConnection;
        private AppGraphDataModel mGraphDataModel;
        private AppAssetSelectionModel mAssetSelectionModel;
        private AppCustomerSpecificData mCustomerSpecificData;
        private AppForexGame mForexGame;
        private AppBinaryGame mBinaryGame;

        public AppMainModel(IAppConfig config, AppNativeTerms nativeTerms, IPlatformConnection connection)
        {
            mConfig = config;
            mNativeTerms = nativeTerms;
            mConnection = connection;
            mGraphDataModel = new AppGraphDataModel(connection);
            mAssetSelectionModel = new AppAssetSelectionModel();
            mCustomerSpecificData = new AppCustomerSpecificData(connection.CustomerData.data.customers[0].id);
            mForexGame = new AppForexGame(connection);
            mBinaryGame = new AppBinaryGame(connection);
        }

        public IAppConfig Config
        {
            get { return mConfig; }
        }

        public AppNativeTerms NativeTerms
        {
            get { return mNativeTerms; }
        }

        public IPlatformConnection Connection
        {
            get { return mConnection; }
        }

        public IGameTime Time
        {
            get { return mConnection.Time; }
        }

        public AppGraphDataModel GraphDataModel
        {
            get { return mGraphDataModel; }
        }

        public AppAssetSelectionModel AssetSelectionModel
        {
            get { return mAssetSelectionModel; }
        }

        public AppCustomerSpecificData CustomerSpecificData
        {
            get { return mCustomerSpecificData; }
        }

        /// <summary>
        /// "forex" and "binary" have a game logic; any other name gives null.
        /// </summary>
        public GameLogicBase GetGameLogic(string gameName)
        {
            if (gameName == "forex")
            {
                return mForexGame;
            }
            if (gameName == "binary")
            {
                return mBinaryGame;
            }
            return null;
        }

        /// <summary>
        /// Runs the action on the main thread once that many milliseconds have passed.
        /// </summary>
        public void SchedualAction(int milliseconds, Action<object> action, object state)
        {
            MiniTimer.Add(milliseconds, action, state);
        }
    }
}
