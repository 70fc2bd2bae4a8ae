/*
 * Routes game log text to Unity's console, a per-session text file and a remote endpoint. Static
 * calls made on background threads are queued and drained on the main thread by FlushLogs, at most
 * six per queue per call, through the same static methods. Start creates the single instance,
 * opens a timestamped file under persistentDataPath and hooks Unity's log callback, so each Unity
 * log line, including those written here, passes through AllLogHandler. End unhooks it and closes
 * the file. Exception-type entries are posted as a form to the application's BaseUrl, capped by a
 * counter kept in PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace AssemblyCSharp
{
    public class GameLogger
    {
        /// <summary>
        /// Thresholds checked against mLogLevel in ReportToServer; a higher number needs a higher
        /// configured level, and constants that share a value switch on together.
        /// </summary>
        public const int LogLevel_Over350Mb = 1;
        public const int LogLevel_Exception = 1;
        public const int LogLevel_InvalidResponse = 2;
        public const int LogLevel_LongServerRespond = 3;
        public const int LogLevel_LongStreamerRespond = 3;

        PrivotiaApplication mApp;

        /// <summary>
        /// Constructed with 4's larger counterpart 30; it limits how often Update writes system
        /// info.
        /// </summary>
        TimedAccumilator mSystemLog = new TimedAccumilator(30);
        public static GameLogger mInstance = null;
        /// <summary>
        /// Messages and errors logged from background threads, waiting for the main thread to
        /// re-log them.
        /// </summary>
        private ConcurrentQueue<string> mLogs, mErrors;
        /// <summary>
        /// Work handed over from background threads, such as sending an exception report, which
        /// runs on the main thread during Update.
        /// </summary>
        private ConcurrentQueue<WaitCallback> mPostQueue = new ConcurrentQueue<WaitCallback>();
        /// <summary>
        /// Static and set only by the constructor, so DebugLog and Log silently drop everything
        /// until Start has created the instance.
        /// </summary>
        private static bool mIsDebugBuild = false;
        private string mStringToFile;
        private System.IO.StreamWriter mOutfile;
        bool mHasReportedOnMemory;
        GameLogger()
        {
            mIsDebugBuild = UnityEngine.Debug.isDebugBuild;
            mLogs = new ConcurrentQueue<string>();
            mErrors = new ConcurrentQueue<string>();
        }

        /// <summary>
        /// Starts at 1 and is replaced in OnInitialized; 0 stops all server sends in AllLogHandler,
        /// and ReportToServer sends only when this is at least the requested level.
        /// </summary>
        static int mLogLevel = 1;
        static System.Text.StringBuilder mSystemInfoBuilder = new System.Text.StringBuilder();
        /// <summary>
        /// The version line is logged before the file and callback exist, so it reaches only the
        /// Unity console, and only in debug builds.
        /// </summary>
        public static void Start(PrivotiaApplication app)
        {
            if (mInstance == null)
            {
                mInstance = new GameLogger();
            }
            mInstance.mApp = app;
            DebugLog("Version: " + app.Version);
            // Built from local time parts without zero padding, so a single-digit month, hour and
            // so on appears as one digit.
            var logPath = UnityEngine.Application.persistentDataPath + "/Log_" + System.DateTime.Now.Year +
                "." + System.DateTime.Now.Month +
                "." + System.DateTime.Now.Day +
                "_" + System.DateTime.Now.Hour +
                "." + System.DateTime.Now.Minute +
                "." + System.DateTime.Now.Second + ".txt";
            mInstance.mOutfile = new System.IO.StreamWriter(logPath);
            UnityEngine.Application.RegisterLogCallback(mInstance.AllLogHandler);
        }
        /// <summary>
        /// Must run after Start, since it reads through the stored application's model config.
        /// </summary>
        public static void OnInitialized()
        {
            mLogLevel = mInstance.mApp.Model.Config.LogLevel;
        }
        /// <summary>
        /// Unhooks the callback before closing the file; afterwards Log and ErrorLog fall back to
        /// the not-initialized warning.
        /// </summary>
        public static void End()
        {
            UnityEngine.Application.RegisterLogCallback(null);
            mInstance.mOutfile.Close();
            mInstance = null;
        }

        public static void DebugLog(string tag, object log)
        {
            if (mIsDebugBuild)
            {
                if (log == null)
                {
                    Log(tag + " : null");
                }
                else
                {
                    Log(tag + " : " + log.ToString());
                }
            }

        }
        public static void DebugLog(object log)
        {
            if (mIsDebugBuild)
            {
                if (log == null)
                {
                    Log("null");
                }
                else
                {
                    Log(log.ToString());
                }
            }

        }

        public static void Log(object log)
        {
            if (log == null)
            {
                Log("null");
            }
            else
            {
                Log(log.ToString());
            }
        }
        /// <summary>
        /// Appends the current stack trace to the text, or to a null marker.
        /// </summary>
        public static void ErrorLog(object log)
        {
            if (log == null)
            {
                ErrorLog("null object at" + Environment.StackTrace);
            }
            else
            {
                ErrorLog(log.ToString() + " at " + Environment.StackTrace);
            }

        }
        /// <summary>
        /// Unlike Log, this also runs in release builds. Main-thread errors go to Unity as errors,
        /// which the callback then writes to file; background-thread errors wait in mErrors.
        /// </summary>
        public static void ErrorLog(string log)
        {
            if (mInstance == null)
            {
                if (!Thread.CurrentThread.IsBackground)
                {
                    UnityEngine.Debug.Log("Warning , game logger not initialized");
                }
                return;
            }
            if (Thread.CurrentThread.IsBackground)
            {
                mInstance.mErrors.Enqueue(log);
            }
            else
            {
                UnityEngine.Debug.LogError(log);

            }
        }
        /// <summary>
        /// Thread.IsBackground is what separates worker threads, whose messages are queued, from
        /// the main thread, which logs directly.
        /// </summary>
        public static void Log(string log)
        {
            if (!mIsDebugBuild)
            {
                return;
            }
            if (mInstance == null)
            {
                if (!Thread.CurrentThread.IsBackground)
                {
                    UnityEngine.Debug.Log("Warning , game logger not initialized");
                }
                return;
            }
            if (Thread.CurrentThread.IsBackground)
            {
                mInstance.mLogs.Enqueue(log);
            }
            else
            {
                UnityEngine.Debug.Log(log);
            }
        }

        public static void FlushLogs()
        {
            if (mInstance != null)
            {
                mInstance.Update();
            }
        }

        /// <summary>
        /// Queued messages go back through DebugLog and ErrorLog, now on the main thread, so they
        /// reach Unity and the callback there. Taking at most six of each kind per call bounds one
        /// frame's work and leaves the rest for later frames.
        /// </summary>
        public void Update()
        {
            if (mLogs == null)
            {
                return;
            }
            if (LogManager.ShouldLogSystemInfo && mSystemLog.Update())
            {
                LogSystemInfo();
            }
            int maxAmount = 6;
            string logString;
            while (maxAmount > 0 && mLogs.TryDequeue(out logString))
            {
                maxAmount--;
                GameLogger.DebugLog(logString);
            }
            maxAmount = 6;
            while (maxAmount > 0 && mErrors.TryDequeue(out logString))
            {
                maxAmount--;
                GameLogger.ErrorLog(logString);
            }
            maxAmount = 6;
            WaitCallback action;
            while (maxAmount > 0 && mPostQueue.TryDequeue(out action))
            {
                maxAmount--;
                action(null);
            }
            // Reported once per instance when the managed heap passes 350,000,000 bytes, and sent
            // only if mLogLevel is at least 1.
            if (!mHasReportedOnMemory && System.GC.GetTotalMemory(false) > 350000000)
            {
                mHasReportedOnMemory = true;
                ReportToServer("System memory exceeded 350 MB", string.Empty, LogLevel_Over350Mb, false);
            }
        }
        /// <summary>
        /// Calls AllLogHandler directly as an Exception, so the text is written to file and sent
        /// without passing through Unity's log. Start must have run first, because mInstance is
        /// dereferenced here.
        /// </summary>
        public static void ReportToServer(string logString, string trace, int reportLogLevel, bool printInConsole)
        {
            if (mLogLevel >= reportLogLevel)
            {
                if (printInConsole)
                {
                    ErrorLog(logString);
                }
                mInstance.AllLogHandler(logString, trace, UnityEngine.LogType.Exception);
            }
        }
        /// <summary>
        /// Reuses one static builder; any exception is swallowed so that gathering system info
        /// never throws out of Update.
        /// </summary>
        public static void LogSystemInfo()
        {
            try
            {
                mSystemInfoBuilder.Length = 0;
                mSystemInfoBuilder.Append("Thread Count ");
                mSystemInfoBuilder.AppendLine(GetThreadCount().ToString());
                mSystemInfoBuilder.Append("Application Memory ");
                mSystemInfoBuilder.AppendLine(System.GC.GetTotalMemory(false).ToString());
                DebugLog(mSystemInfoBuilder.ToString());
            }
            catch
            {

            }
        }
        /// <summary>
        /// -1 means that reading LogManager.ThreadCount threw.
        /// </summary>
        public static int GetThreadCount()
        {
            try
            {
                return LogManager.ThreadCount;
            }
            catch (Exception)
            {
            }
            return -1;
        }
        /// <summary>
        /// The PlayerPrefs counter is incremented before the check, so calls 1 to 49 send, and the
        /// 50th and every later call return early on this device.
        /// </summary>
        private void SendLogToServer(string logString, string stackTrace)
        {
            var currentAmount = UnityEngine.PlayerPrefs.GetInt("totalSend", 0);
            currentAmount++;
            UnityEngine.PlayerPrefs.SetInt("totalSend", currentAmount);
            if (currentAmount >= 50)
            {
                return;
            }
            var form = new WWWForm();
            // Each field has its own try, so a failure reading one value, such as a missing model
            // part, drops only that field.
            try
            {
                form.AddField("ExceptionLog", logString);
            }
            catch { }
            try
            {
                form.AddField("ExceptionTrace", stackTrace);

            }
            catch { }
            try
            {
                form.AddField("Description", "Download Version: " + mApp.Version);
            }
            catch { }

            try
            {
                form.AddField("LabelName", mApp.Model.Connection.LabelName);
            }
            catch { }
            try
            {
                form.AddField("AccountNumber", mApp.Model.CustomerSpecificData.id.ToString());
            }
            catch { }
            try
            {
                form.AddField("Processor", UnityEngine.SystemInfo.processorType);
            }
            catch { }
            try
            {
                form.AddField("Graphics", UnityEngine.SystemInfo.graphicsDeviceName);
            }
            catch { }
            try
            {
                form.AddField("GraphicsMemory", UnityEngine.SystemInfo.graphicsMemorySize.ToString());
            }
            catch { }
            try
            {
                form.AddField("OS", UnityEngine.SystemInfo.operatingSystem);
            }
            catch { }
            try
            {
                form.AddField("SystemMemory", UnityEngine.SystemInfo.systemMemorySize + " App GC Memory " + System.GC.GetTotalMemory(false));
            }
            catch { }
            try
            {
                form.AddField("AppResolution", UnityEngine.Screen.width + "/" + UnityEngine.Screen.height);
            }
            catch { }
            try
            {
                form.AddField("DateTime", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            catch { }
            try
            {
                form.AddField("ScreenAmount", string.Empty);
            }
            catch { }
            try
            {
                form.AddField("DirectXVersion", string.Empty);
            }
            catch { }
            try
            {
                form.AddField("OpenglVersion", string.Empty);
            }
            catch { }
            try
            {
                form.AddField("RenderingApi", UnityEngine.SystemInfo.graphicsDeviceVersion);
            }
            catch { }
            try
            {
                form.AddField("sourcePlatform", "download-win");
            }
            catch { }
            // StartCoroutine is main-thread Unity API, which is why AllLogHandler routes
            // background-thread reports through mPostQueue.
            mApp.StartCoroutine(Send(mApp.BaseUrl + "/logger", form));
        }
        /// <summary>
        /// Called by Unity for every log line once Start has registered it, and directly by
        /// ReportToServer.
        /// </summary>
        private void AllLogHandler(string logString, string stackTrace, UnityEngine.LogType type)
        {
            if (mIsDebugBuild || mApp.CollectLogs)
            {
                try
                {
                    // Carets separate the fields; ExportToFile splits on them and writes each part
                    // on its own line, so carets inside the message also break lines, and the
                    // trailing ^^ yields two blank lines.
                    mStringToFile = DateTime.Now + "^" + logString + "^" + stackTrace + "^^";
                }
                catch
                {
                }


                try
                {
                    ExportToFile();
                }
                catch { }
            }

            // Level 0 keeps local file output but stops every server send.
            if (mLogLevel == 0)
            {
                return;
            }
            if (type == UnityEngine.LogType.Exception)
            {
                if (Thread.CurrentThread.IsBackground)
                {
                    mPostQueue.Enqueue((state) =>
                    {
                        SendLogToServer(logString, stackTrace);
                    });
                }
                else
                {
                    SendLogToServer(logString, stackTrace);
                }
            }
        }
        /// <summary>
        /// Yielding the WWW suspends the coroutine until the request finishes; the result is only
        /// logged, with no retry.
        /// </summary>
        IEnumerator Send(string logUrl, WWWForm form)
        {

            var headers = new Dictionary<string, string>();
            headers["User-Agent"] = "spot_download_app";
            WWW www = new WWW(logUrl, form.data, headers);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                GameLogger.DebugLog(www.error);
            }
            else
            {
                GameLogger.DebugLog("Finished www post");
            }
        }

        private void ExportToFile()
        {
            string[] lines;
            lines = mStringToFile.Split('^');

            foreach (string lineToSave in lines)
            {
                mOutfile.WriteLine(lineToSave);
            }

            mOutfile.Flush();
        }
    }
}
