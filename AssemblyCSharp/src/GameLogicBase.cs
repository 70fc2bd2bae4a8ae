namespace AssemblyCSharp
{
    /// <summary>
    /// One game of the platform: sends the game's requests to the connection and hands each
    /// answer back to the caller that asked.
    /// </summary>
    public abstract class GameLogicBase
    {
        private string mGameName;
        protected IPlatformConnection mConnection;

        protected GameLogicBase(string gameName, IPlatformConnection connection)
        {
            mGameName = gameName;
            mConnection = connection;
        }

        public string GameName
        {
            get { return mGameName; }
        }

        /// <summary>
        /// True when the platform marks the customer as abusing cancels; such a customer gets no
        /// cancel window.
        /// </summary>
        public bool AbuseCancel
        {
            get
            {
                var customers = mConnection.CustomerData.data.customers;
                return customers.Length > 0 && customers[0].cancelAbuse;
            }
        }

        /// <summary>
        /// The connection fills the data's Position or Errors before the confirmation gets it.
        /// </summary>
        public void TakePosition(AppTakePositionData data, AppTakePositionConfirmation confirmation)
        {
            mConnection.TakePosition(data, confirmation.OnPositionResult);
        }

        public void CancelPosition(AppTakePositionData data, AppTakePositionConfirmation confirmation)
        {
            mConnection.CancelPosition(data.Position, CancelDone);
        }

        private void CancelDone(string error)
        {
            if (error != null)
            {
                GameLogger.ErrorLog("cancel position failed: " + error);
            }
        }
    }
}
