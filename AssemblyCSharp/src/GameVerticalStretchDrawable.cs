using System;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Splits a drawable into top, middle and bottom bands; only the middle stretches vertically.
	/// </summary>
	public class GameVerticalStretchDrawable : IGameDrawable
	{
		IGameDrawable mDrawable;
		float mEdgeSize;
		GameResourceManager mConverter;


		public GameVerticalStretchDrawable (IGameDrawable drawable,float edgeSize,GameResourceManager converter)
		{
			mConverter = converter;
			mDrawable = drawable;
			mEdgeSize = edgeSize;
		}
		
		public void Draw (Rect position)
		{
			if (Event.current.type != EventType.Repaint)
								return;
			float height = mEdgeSize * mDrawable.Height;
			// Edge height is converted to screen units through the resource manager, so the caps
			// follow the display scale.
			height = mConverter.AdjustDimention((int)height);
			Rect uptex = new Rect(0, 0, 1, mEdgeSize);
			Rect downtex = new Rect(0, 1 - mEdgeSize, 1, mEdgeSize);
			Rect midtex = new Rect(0, mEdgeSize, 1, 1 - 2 * mEdgeSize);
			
			// topPos sits at the top of the target and receives the bottom UV band.
			// Because V is flipped, that band is the top of the image.
			Rect topPos = position;
			topPos.height = height;
			
			Rect bottomPos = position;
			bottomPos.y = position.y + position.height - height;
			bottomPos.height = height;
			// middlePos is the stretched middle region between the two caps, and it receives the
			// middle UV band.
			Rect middlePos = new Rect(position.xMin, position.yMin + height, position.width, position.height - 2 * height);

			mDrawable.DrawSubset(topPos, downtex);
			mDrawable.DrawSubset(bottomPos, uptex);
			mDrawable.DrawSubset(middlePos, midtex);
		}

		public void DrawSubset (Rect position, Rect subset)
		{
			throw new NotSupportedException ();
		}


		public int Width {
			get {
				return mDrawable.Width;
			}
		}

		public int Height {
			get {
				// Both caps plus 5 px, so the middle region is never zero at the natural height.
				return ((int)(mEdgeSize * 2 * mDrawable.Height)) + 5;
			}
		}
	}
}
