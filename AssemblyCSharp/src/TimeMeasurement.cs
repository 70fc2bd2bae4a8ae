/*
 * Measures how long server requests and streamer messages take and reports slow ones through
 * GameLogger. The public recording methods only enqueue closures on a concurrent queue, and the
 * queued actions, which read and write the two dictionaries, run only inside Update. Start creates
 * the dictionaries and must run before any Update that dequeues work.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class TimeMeasurement
	{
		/// <summary>
		/// Thresholds are in seconds and are turned into ticks by CheckResponseTimeInvalid.
		/// </summary>
		private const long TimeToLogIfNoResponseFromServer = 60;
		private const long TimeToLogIfNoMassageFromStreamer = 30;
		private const float mTimeToCheckTiming = 20;
		
		private static Dictionary<string, long> mStreamingTimingDictionary;
		private static Dictionary<long, long> mServerTimingDictionary;
		private static float mLastTimeCheckedTiming;

		static ConcurrentQueue<Action> mPostQueue = new ConcurrentQueue<Action>();

		public static void Start()
		{
			mStreamingTimingDictionary = new Dictionary<string, long>();
			mServerTimingDictionary = new Dictionary<long, long>();
		}

		public static void Update()
		{
			Action action;
			// At most ten actions run per call. Example: 25 queued actions take three calls,
			// running 10, 10 and 5.
			int count = 10;
			while((count--) > 0 && mPostQueue.TryDequeue(out action))
			{
				action();
			}
		}

		public static void ServerRequestSent(long id)
		{
			mPostQueue.Enqueue(() => {
				// A repeated id keeps its first timestamp, which is in DateTime.UtcNow ticks.
				if (!mServerTimingDictionary.ContainsKey(id))
				{
					mServerTimingDictionary.Add(id, DateTime.UtcNow.Ticks);
				}
			});
		}

		public static void StreamerMessaged(string id)
		{
			mPostQueue.Enqueue(() => {
				// Unknown ids are ignored, and a known entry is removed whether or not it was
				// slow.
				if (mStreamingTimingDictionary.ContainsKey(id))
				{
					var sentTicks = mStreamingTimingDictionary[id];
					mStreamingTimingDictionary.Remove(id);
					if (CheckResponseTimeInvalid(sentTicks, TimeToLogIfNoMassageFromStreamer))
					{
						GameLogger.ReportToServer("streamer delayed", "error waiting for " + GetTimeInMs(sentTicks) + " for streamer response", GameLogger.LogLevel_LongStreamerRespond, false);
					}
				}
			});
		}

		public static void ServerResponsed(long id)
		{
			mPostQueue.Enqueue(() => {
				if (mServerTimingDictionary.ContainsKey(id))
				{
					var sentTicks = mServerTimingDictionary[id];
					mServerTimingDictionary.Remove(id);
					if (CheckResponseTimeInvalid(sentTicks, TimeToLogIfNoResponseFromServer))
					{
						GameLogger.ReportToServer("server delayed", "error waiting for " + GetTimeInMs(sentTicks) + " seconds for server response", GameLogger.LogLevel_LongServerRespond, false);
					}
				}
			});
		}

		private static void CheckServerTime()
		{
			foreach (var entry in mServerTimingDictionary)
			{
				if (Time.time - entry.Value > TimeToLogIfNoResponseFromServer)
				{
					GameLogger.ReportToServer("server delayed", "error waiting more than " + TimeToLogIfNoResponseFromServer + " seconds for server response", GameLogger.LogLevel_LongServerRespond, false);
					mServerTimingDictionary.Remove(entry.Key);
				}
			}
		}

		public static void RemoveAssetFromStreamingDictionary(string id)
		{
			mPostQueue.Enqueue(() => {
				if (mStreamingTimingDictionary.ContainsKey(id))
				{
					mStreamingTimingDictionary.Remove(id);
				}
			});
		}

		public static void AddAssetToStreamingDictionary(string id, long time)
		{
			mPostQueue.Enqueue(() => {
				if (!mStreamingTimingDictionary.ContainsKey(id))
				{
					// The caller's time is later subtracted from DateTime.UtcNow.Ticks, so it must
					// be in the same units for the delay to mean anything. An existing id keeps
					// its first time.
					mStreamingTimingDictionary.Add(id, time);
				}
			});
		}

		static long GetTimeInMs(long startTicks)
		{
			// With 10,000 ticks per millisecond, 15,000,000 ticks give 1500.
			return (long)System.TimeSpan.FromTicks(DateTime.UtcNow.Ticks - startTicks).TotalMilliseconds;
		}

		private static bool CheckResponseTimeInvalid(long startTicks, long maxTime)
		{
			// Example: a 30-second limit is 300,000,000 ticks, and only a longer delay counts.
			if (DateTime.UtcNow.Ticks - startTicks  > maxTime * TimeSpan.TicksPerSecond) //ticks in seconds
			{
				return true;
			}
			return false;
		}

		private static void CheckStreamerTime()
		{
			
		}
	}

}
