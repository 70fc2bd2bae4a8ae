using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// Asks the platform for graph data; the callback gets the request back with its Result or
    /// Error filled.
    /// </summary>
    public class AppGraphDataModel
    {
        private IPlatformConnection mConnection;

        public AppGraphDataModel(IPlatformConnection connection)
        {
            mConnection = connection;
        }

        public void RequestGraphData(AppGraphDataRequest request, Action<AppGraphDataRequest> callback)
        {
            mConnection.RequestGraphData(request, callback);
        }
    }
}
