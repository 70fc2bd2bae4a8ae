using System;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Splits a drawable into left, middle and right bands; the caps keep their shape at the rect's
	/// height and only the middle stretches horizontally. Mirrored, the drawable is flipped left to
	/// right.
	/// </summary>
	public class GameHorizontalStretchDrawable : IGameDrawable
	{
		IGameDrawable mDrawable;
		float mEdgeSize;
		bool mMirror;

		public GameHorizontalStretchDrawable (IGameDrawable drawable, float edgeSize, bool mirror)
		{
			mDrawable = drawable;
			mEdgeSize = edgeSize;
			mMirror = mirror;
		}

		public void Draw (Rect position)
		{
			if (Event.current.type != EventType.Repaint)
				return;
			float width = Mathf.Min(position.width / 2, position.height * mEdgeSize * mDrawable.Width / mDrawable.Height);
			mDrawable.DrawSubset(new Rect(position.x, position.y, width, position.height), Band(0, mEdgeSize));
			mDrawable.DrawSubset(new Rect(position.x + width, position.y, position.width - 2 * width, position.height), Band(mEdgeSize, 1 - 2 * mEdgeSize));
			mDrawable.DrawSubset(new Rect(position.xMax - width, position.y, width, position.height), Band(1 - mEdgeSize, mEdgeSize));
		}

		Rect Band (float x, float width)
		{
			return mMirror ? new Rect(1 - x, 0, -width, 1) : new Rect(x, 0, width, 1);
		}

		public void DrawSubset (Rect position, Rect subset)
		{
			throw new NotSupportedException ();
		}

		/// <summary>
		/// Natural width is the two caps together; the height is the drawable's.
		/// </summary>
		public int Width {
			get {
				return (int)(mEdgeSize * 2 * mDrawable.Width);
			}
		}

		public int Height {
			get {
				return mDrawable.Height;
			}
		}
	}
}
