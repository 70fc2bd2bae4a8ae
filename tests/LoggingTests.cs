/*
 * Checks GameLogger against a running test app. It covers lines written to a Log_*.txt file in the
 * data directory, messages split into lines at '^', and exceptions posted as forms to a local HTTP
 * listener. It also covers logs from other threads held back until frames drain them, and the
 * memory, streamer-delay and system-info reports. The totalSend player preference counts reports,
 * and the fiftieth is counted but not posted. LogLines reopens the file with shared access each
 * time, so it sees what the app has written while the app still holds it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LoggingTests
    {
        [Fact]
        public void RunWritesItsLogLinesOneFieldALineAndClosesTheFileAtQuit()
        {
            using (var t = new TestApp())
            {
                var path = Directory.GetFiles(t.Player.DataDir, "Log_*.txt").Single();
                GameLogger.Log("before^after");
                // The '^' splits the message, so before and after land on consecutive lines.
                var lines = LogLines(t);
                Assert.Contains("start", lines);
                Assert.Contains("finish loading", lines);
                // A message is its time, its text, its (empty) trace and two empty fields.
                int i = lines.IndexOf("Version: 1.0.0");
                // The line before the version message is its time, and the three after it are its
                // empty fields.
                Assert.True(DateTime.TryParse(lines[i - 1], out _));
                Assert.Equal(new[] { "", "", "" }, lines.Skip(i + 1).Take(3));
                Assert.Equal("after", lines[lines.IndexOf("before") + 1]);
                // While the app runs it holds the log open, so an exclusive open fails; after Quit
                // the same open succeeds.
                Assert.Throws<IOException>(() => File.Open(path, FileMode.Open, FileAccess.Write, FileShare.None).Dispose());

                t.Player.Quit();
                File.Open(path, FileMode.Open, FileAccess.Write, FileShare.None).Dispose();
            }
        }

        [Fact]
        public void ExceptionInAFrameIsPostedToBaseLoggerAndTheFiftiethReportIsNot()
        {
            // Binding port 0 gets a free port from the system, which is then released and given to
            // the HTTP listener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var posts = new ConcurrentQueue<Tuple<HttpListenerRequest, string>>();
            // Each request is recorded with its body and answered at once, so the app's post
            // completes.
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    posts.Enqueue(Tuple.Create(context.Request, new StreamReader(context.Request.InputStream).ReadToEnd()));
                    context.Response.Close();
                }
            });
            try
            {
                using (var t = new TestApp(baseUrl: "http://127.0.0.1:" + port))
                {
                    // Starting from 48, the first failure is the 49th report and is posted, and
                    // the second becomes the 50th, which is counted but not posted.
                    PlayerPrefs.SetInt("totalSend", 48);
                    bool fail = true;
                    // The handler throws once each time fail is set, and the app is expected to
                    // log and report the exception.
                    t.App.FrameUpdate += () =>
                    {
                        if (fail)
                        {
                            fail = false;
                            throw new InvalidOperationException("frame failed");
                        }
                    };
                    // The post completes in the background, so frames keep running until the log
                    // notes it finished, for up to ten seconds.
                    Assert.True(RunUntil(t, () => LogLines(t).Contains("Finished www post"), 10000));
                    var post = posts.Single();
                    Assert.Equal("POST", post.Item1.HttpMethod);
                    Assert.Equal("/logger", post.Item1.Url.AbsolutePath);
                    Assert.Equal("spot_download_app", post.Item1.UserAgent);
                    var form = HttpUtility.ParseQueryString(post.Item2);
                    Assert.Equal("frame failed", form["ExceptionLog"]);
                    // The trace names this test method, where the throwing handler is defined.
                    Assert.Contains(nameof(ExceptionInAFrameIsPostedToBaseLoggerAndTheFiftiethReportIsNot), form["ExceptionTrace"]);
                    Assert.Equal("Download Version: 1.0.0", form["Description"]);
                    Assert.Equal("1280/720", form["AppResolution"]);
                    var sent = DateTime.ParseExact(form["DateTime"], "yyyy-MM-dd HH:mm:ss", null);
                    // The sent time is compared with UTC, and because the format drops fractions
                    // of a second, the lower bound is -1.
                    Assert.InRange((DateTime.UtcNow - sent).TotalSeconds, -1, 60);
                    Assert.Equal("download-win", form["sourcePlatform"]);
                    Assert.Contains("SystemMemory", form.AllKeys);

                    fail = true;
                    // Frames run for up to a second to give a second post the chance to arrive,
                    // and none must.
                    RunUntil(t, () => posts.Count > 1, 1000);
                    Assert.Single(posts);
                    // Both failures are logged even though only one is posted.
                    Assert.Equal(2, LogLines(t).Count(l => l == "frame failed"));
                    Assert.Equal(50, PlayerPrefs.GetInt("totalSend", 0));
                }
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void BackgroundLogsErrorsAndReportsWaitForTheNextFramesSixAFrame()
        {
            using (var t = new TestApp())
            {
                int sends = PlayerPrefs.GetInt("totalSend", 0);
                var worker = new Thread(() =>
                {
                    for (int i = 0; i < 8; i++)
                    {
                        GameLogger.Log("bg log " + i);
                        GameLogger.ErrorLog("bg error " + i);
                    }
                    GameLogger.ReportToServer("bg report", string.Empty, GameLogger.LogLevel_Exception, false);
                }) { IsBackground = true };
                worker.Start();
                worker.Join();
                // Nothing from the worker reaches the file or the send count until a frame runs.
                Assert.DoesNotContain(LogLines(t), l => l.StartsWith("bg log ") || l.StartsWith("bg error "));
                Assert.Equal(sends, PlayerPrefs.GetInt("totalSend", 0));

                // Each frame takes at most six queued logs and six errors, in order, and sends the
                // held report; the other two of each come out on the next frame.
                t.Player.Frames(1);
                Assert.Equal(Enumerable.Range(0, 6).Select(i => "bg log " + i), LogLines(t).Where(l => l.StartsWith("bg log ")));
                Assert.Equal(6, LogLines(t).Count(l => l.StartsWith("bg error ")));
                Assert.Equal(sends + 1, PlayerPrefs.GetInt("totalSend", 0));

                t.Player.Frames(1);
                Assert.Equal(Enumerable.Range(0, 8).Select(i => "bg log " + i), LogLines(t).Where(l => l.StartsWith("bg log ")));
                Assert.Equal(8, LogLines(t).Count(l => l.StartsWith("bg error ")));
            }
        }

        [Fact]
        public void MemoryOver350MbIsReportedOnce()
        {
            using (var t = new TestApp())
            {
                // About 360 MB is held over two frames to pass the 350 MB threshold, and it yields
                // a single logged line and a single send.
                RunFramesHolding(t, 360000000);
                Assert.Single(LogLines(t), l => l == "System memory exceeded 350 MB");
                Assert.Equal(1, PlayerPrefs.GetInt("totalSend", 0));
            }
            GC.Collect();
        }

        // The array is freed once this returns, so later tests do not see the memory in use.
        static void RunFramesHolding(TestApp t, int bytes)
        {
            // KeepAlive after the frames keeps the array reachable while they run, so memory use
            // stays high throughout.
            var big = new byte[bytes];
            t.Player.Frames(2);
            GC.KeepAlive(big);
        }

        [Fact]
        public void StreamerAnswerAfterThirtySecondsIsReportedAtLevelThreeWhichConfiguredLevelOneKeepsBack()
        {
            // mLogLevel is read and set by reflection and put back to 1 in the finally, so other
            // tests see the configured level.
            var level = typeof(GameLogger).GetField("mLogLevel", BindingFlags.NonPublic | BindingFlags.Static);
            using (var t = new TestApp())
            {
                // A start 45 seconds back makes the answer more than 30 seconds late.
                long late = DateTime.UtcNow.AddSeconds(-45).Ticks;
                int sends = PlayerPrefs.GetInt("totalSend", 0);
                Assert.Equal(1, level.GetValue(null));
                TimeMeasurement.AddAssetToStreamingDictionary("a", late);
                TimeMeasurement.StreamerMessaged("a");
                t.Player.Frames(1);
                // At level 1 the late answer is neither logged nor sent.
                Assert.DoesNotContain("streamer delayed", LogLines(t));
                Assert.Equal(sends, PlayerPrefs.GetInt("totalSend", 0));

                // The app configures level 1 and has no setter, so the level-3 report can only be
                // seen going out with GameLogger's level raised by hand.
                level.SetValue(null, GameLogger.LogLevel_LongStreamerRespond);
                try
                {
                    TimeMeasurement.AddAssetToStreamingDictionary("b", late);
                    // c started 29 seconds ago, under the limit, and b is answered twice; only one
                    // delay line appears, so neither the second answer for b nor the answer for c
                    // reports anything.
                    TimeMeasurement.AddAssetToStreamingDictionary("c", DateTime.UtcNow.AddSeconds(-29).Ticks);
                    TimeMeasurement.StreamerMessaged("b");
                    TimeMeasurement.StreamerMessaged("b");
                    TimeMeasurement.StreamerMessaged("c");
                    t.Player.Frames(1);
                    var lines = LogLines(t);
                    Assert.Single(lines, l => l == "streamer delayed");
                    var trace = Regex.Match(lines[lines.IndexOf("streamer delayed") + 1], @"^error waiting for (\d+) for streamer response$");
                    // The trace gives the wait in milliseconds: at least the 45000 set up, with 9
                    // seconds of slack for the test's own run time.
                    Assert.InRange(long.Parse(trace.Groups[1].Value), 45000, 54000);
                    Assert.Equal(sends + 1, PlayerPrefs.GetInt("totalSend", 0));
                }
                finally
                {
                    level.SetValue(null, 1);
                }
            }
        }

        [Fact]
        public void SystemInfoIsLoggedOnceEachThirtySecondsOfFrames()
        {
            using (var t = new TestApp())
            {
                // The first system-info entry appears between frame 880 and frame 910, and only
                // once in that span.
                t.Player.Frames(880);
                Assert.DoesNotContain(LogLines(t), l => l.StartsWith("Thread Count "));

                t.Player.Frames(30);
                var counts = LogLines(t).Where(l => l.StartsWith("Thread Count ")).ToList();
                Assert.Single(counts);
                Assert.True(int.Parse(counts[0].Substring("Thread Count ".Length)) > 0);
                Assert.Single(LogLines(t), l => l.StartsWith("Application Memory "));
            }
        }

        static List<string> LogLines(TestApp t)
        {
            // Single requires exactly one log file for the run.
            var path = Directory.GetFiles(t.Player.DataDir, "Log_*.txt").Single();
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                // Lines are split on newline with any carriage return trimmed, so Windows line
                // ends compare equal.
                return reader.ReadToEnd().Split('\n').Select(l => l.TrimEnd('\r')).ToList();
            }
        }

        // Runs frames, with a short sleep between them, until done or the time limit.
        static bool RunUntil(TestApp t, Func<bool> done, int milliseconds)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                t.Player.Frames(1);
                // The sleep gives background work, such as the HTTP post, real time to finish
                // between frames.
                Thread.Sleep(10);
            }
            return true;
        }
    }
}
