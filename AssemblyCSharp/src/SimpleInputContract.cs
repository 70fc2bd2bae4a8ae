/*
 * Adapts Unity mouse and touch input into a pointer position, a pressed state, one-frame press and
 * release flags, and a wheel delta. OnGUI must see every IMGUI event: MouseDown and MouseUp set a
 * just-changed flag, the next Layout event copies it into mPrevJust and clears it, and IsJustDown
 * and IsJustUP read that copy.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class SimpleInputContract : IGameInputContract
	{
		bool mJust;
		bool mPrevJust;
		bool mDown;
		Vector2 mMousePosition;
		float mLastWheelDelta;
		float mCurrentWheelDelta;

		public SimpleInputContract ()
		{}

		public bool IsEscape {
			get { return Input.GetKeyDown (KeyCode.Escape); }
		}

		public Vector2 Position {
			get {
				if (Application.platform != RuntimePlatform.IPhonePlayer)
				{
					Vector2 position = Input.mousePosition;
					// Converts to a top-left origin. Example: with a screen 1000 high, a mouse y
					// of 100 becomes 900.
					position.y =	Screen.height -  position.y;
					return position;
				}
				else
				{
					// With no touch present, the last touch position is returned again.
					if (Input.touchCount > 0)
					{
						mMousePosition = Input.touches[0].position;
						mMousePosition.y = Screen.height -  mMousePosition.y;
					}
					return mMousePosition;
				}
			}
		}

		public void StartFrame ()
		{
			mJust = false;
		}

		public void OnGUI()
		{
			if (Event.current.type == EventType.Layout)
			{
				mPrevJust = mJust;
				mJust = false;
			}
			
			if (Event.current.type == EventType.MouseDown) {
				// Repeated MouseDown events while already down do not set the flag again.
				if (!mDown) {
					mDown = true;
					mJust = true;
				}
			} else if (Event.current.type == EventType.MouseUp) {
				if (mDown) {
					mDown = false;
					mJust = true;
				}
			}else if (Event.current.type == EventType.Repaint)
			{
				mLastWheelDelta = mCurrentWheelDelta;
				// The scroll axis is negated, and the previous value is kept for HasWheelChanged.
				mCurrentWheelDelta = - Input.GetAxis("Mouse ScrollWheel");
			}
		}

		/// <summary>
		/// Reads Unity input directly rather than mDown, so it need not agree with the event-based
		/// flags.
		/// </summary>
		public bool IsDown {
			get {
				if (Application.platform != RuntimePlatform.IPhonePlayer) {
					return  Input.GetMouseButton (0);
				} else {
					return Input.touchCount > 0;
				}
			}
		}

		public bool IsJustDown {
			get {
				if (mPrevJust && mDown) return true;
				return false;
			}
		}

		public bool IsJustUP {
			get {
				if (mPrevJust && !mDown)
					return true;
				else
					return false;
			}
		}

		public float WheelDelta {
			get {
				return mCurrentWheelDelta;
			}
		}

		public bool HasWheelChanged {
			get {
				return mLastWheelDelta != WheelDelta;
			}
		}
	}
}
