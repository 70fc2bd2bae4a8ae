using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// The desktop HTTP client that the game shuts down when it quits. Requests here go through
    /// the engine's WWW, so it holds nothing.
    /// </summary>
    public class WindowsHttp : IDisposable
    {
        static WindowsHttp mInstance = new WindowsHttp();

        public static WindowsHttp Instance
        {
            get { return mInstance; }
        }

        public void Dispose()
        {
        }
    }
}
