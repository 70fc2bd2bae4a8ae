/*
 * Animates an integer from one value to another over a duration in real time, unaffected by time
 * scale. Elapsed time is measured from construction. Interpolate turns elapsed time into a
 * fraction clamped to 0–1. CurrentCount builds a new string only when the integer changes.
 * GUILabel polls CurrentCount and HasEnded from its Update.
 */
using UnityEngine;

namespace AssemblyCSharp {
	public class GUILabelCounter {
		private float mStartTime;
		private float mDuration;

		private int mFrom;
		private int mTo;
		
		private int mLastCount;
		private string mCurrent;

		public GUILabelCounter (float duration, int from, int to) {
			this.mFrom = from;
			this.mTo = to;
			this.mDuration = duration;
			this.mLastCount = from;
			this.mCurrent = from.ToString ();
			this.mStartTime = Time.realtimeSinceStartup;
		}

		public int From {
			get {
				return this.mFrom;
			}
		}

		public int To {
			get {
				return this.mTo;
			}
		}
		
		protected virtual float Interpolate (float time) {
			return Mathf.Clamp (time / this.mDuration, 0f, 1f);
		}

		public bool HasEnded {
			get {
				// Becomes true only once elapsed time strictly exceeds the duration.
				return Time.realtimeSinceStartup - this.mStartTime > this.mDuration;
			}
		}

		public string CurrentCount {
			get {
				// Truncates toward zero. For example, going from 0 to 100 over 2 seconds, 0.5
				// seconds in gives 0.25 and so 25.
				int count = (int)Mathf.Lerp (this.mFrom, this.mTo, this.Interpolate (Time.realtimeSinceStartup - this.mStartTime));
				if (count != this.mLastCount) {
					this.mCurrent = count.ToString ();
					this.mLastCount = count;
				}
				return this.mCurrent;
			}
		}
	}
}
