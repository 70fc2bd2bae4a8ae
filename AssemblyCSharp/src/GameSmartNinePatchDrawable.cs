/*
 * Draws a wrapped drawable as a nine-patch. The source is split by fractional edge sizes into four
 * corners, four edges and a centre, and the edges and centre stretch to fill the target. Edge and
 * pad fractions are given in the source's UV space and turned into target pixels by scaling
 * against the target's width or height. GetPaddedRect shrinks a rect by the pad fractions with the
 * same conversion, and Width and Height give the size of both edges together in source pixels.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

namespace AssemblyCSharp
{
	public class GameSmartNinePatchDrawable : IGameDrawable
	{
		float mHorizEdgeSize;
		float mVertEdgeSize;
		IGameDrawable mDrawable;
		float mPadLeft;
		float mPadTop;
		float mPadRight;
		float mPadBottom;
		public GameSmartNinePatchDrawable(IGameDrawable drawable,float horizEdge,float vertEdge,float padLeft,float padTop,float padRight,float padBottom)
		{
			mHorizEdgeSize = horizEdge;
			mVertEdgeSize = vertEdge;
			mDrawable = drawable;
			mPadLeft = padLeft;
			mPadRight = padRight;
			mPadBottom = padBottom;
			mPadTop = padTop;
		}

		public Rect GetPaddedRect(Rect position)
		{
			float VertEdgeSize  = mVertEdgeSize * mDrawable.Height;
			VertEdgeSize = position.width * (VertEdgeSize / (2 * mDrawable.Width));
			// Horizontal pads scale with the target height and vertical pads with the target
			// width. Example: for a 100x50 source, padLeft 0.1 and target height 40, the pad is 40
			// * (0.1 * 100 / 100) = 4 pixels.
			float LeftPad = position.height * (mPadLeft * mDrawable.Width / (2 * mDrawable.Height));
			float RightPad = position.height * (mPadRight * mDrawable.Width / (2 * mDrawable.Height));
			float TopPad = position.width * (mPadTop * mDrawable.Height / (2 * mDrawable.Width));
			float BottomPad = position.width * (mPadBottom * mDrawable.Height / (2 * mDrawable.Width));
			return new Rect(position.x + LeftPad,position.y + TopPad,position.width - LeftPad - RightPad,position.height - TopPad - BottomPad);
		}
		public void Draw(Rect position)
		{
			// Only Repaint events draw; every other IMGUI pass returns at once.
			if (Event.current.type !=  EventType.Repaint)
				return;
			float VertEdgeSize  = mVertEdgeSize * mDrawable.Height;
			// The cap height follows the target width. Example: for a 100x50 source, vertical edge
			// 0.2 and target width 200, it is 200 * (10 / 200) = 10 pixels, and a 400-wide target
			// gets 20.
			VertEdgeSize = position.width * (VertEdgeSize / (2 * mDrawable.Width));
			float HorizEdgeSize = mHorizEdgeSize * mDrawable.Width;
			// The cap width follows the target height in the same way.
			HorizEdgeSize = position.height * (HorizEdgeSize  / (2 * mDrawable.Height));
			// Source UV rects, in the same order as the targets array: four corners, left and right
			// edges, top and bottom edges, then the centre.
			Rect[] tex = {new Rect(0, 0, mHorizEdgeSize, mVertEdgeSize),
				     new Rect(0, 1 - mVertEdgeSize, mHorizEdgeSize, mVertEdgeSize),
				     new Rect(1 - mHorizEdgeSize, 0, mHorizEdgeSize, mVertEdgeSize),
				     new Rect(1 - mHorizEdgeSize, 1 - mVertEdgeSize, mHorizEdgeSize, mVertEdgeSize),
				     new Rect(0, mVertEdgeSize, mHorizEdgeSize, 1 - 2 * mVertEdgeSize),
				     new Rect(1 - mHorizEdgeSize, mVertEdgeSize, mHorizEdgeSize, 1 - 2 * mVertEdgeSize),
				     new Rect(mHorizEdgeSize, 0, 1 - 2 * mHorizEdgeSize, mVertEdgeSize),
				     new Rect(mHorizEdgeSize, 1 - mVertEdgeSize, 1 - 2 * mHorizEdgeSize, mVertEdgeSize),
				     new Rect(mHorizEdgeSize, mVertEdgeSize, 1 - 2 * mHorizEdgeSize, 1 - 2 * mVertEdgeSize)
			};
			// The targets are built relative to the origin and moved to the position in the loop
			// below.
			Rect[] targets = {new Rect(0,0,HorizEdgeSize,VertEdgeSize),
				     new Rect(0,position.height - VertEdgeSize,HorizEdgeSize,VertEdgeSize),
				     new Rect(position.width - HorizEdgeSize,0,HorizEdgeSize,VertEdgeSize),
				     new Rect(position.width - HorizEdgeSize,position.height - VertEdgeSize,HorizEdgeSize,VertEdgeSize),
				     new Rect(0,VertEdgeSize,HorizEdgeSize,position.height - 2 * VertEdgeSize),
				     new Rect(position.width - HorizEdgeSize,VertEdgeSize,HorizEdgeSize,position.height - 2 * VertEdgeSize),
				     new Rect(HorizEdgeSize,0,position.width - 2 * HorizEdgeSize,VertEdgeSize),
				     new Rect(HorizEdgeSize,position.height - VertEdgeSize,position.width - 2 * HorizEdgeSize,VertEdgeSize),
				     new Rect(HorizEdgeSize,VertEdgeSize,position.width - 2 * HorizEdgeSize,position.height - 2 * VertEdgeSize)
			};

			for (int i = 0 ; i < targets.Length; i++)
			{
				targets[i].x += position.x;
				targets[i].y += position.y;
				Rect fixUv = tex[i];
				// The rect is mirrored vertically to match texture V, which grows upward. Example:
				// a corner band at y 0 with height 0.2 becomes y 0.8, so it samples the top of the
				// image.
				fixUv.y = 1 - fixUv.yMax;
				mDrawable.DrawSubset(targets[i]	,fixUv);
			}
		}

		/// <summary>
		/// This drawable can only be drawn whole, so this method always throws
		/// NotSupportedException.
		/// </summary>
		public void DrawSubset(Rect position, Rect subset)
		{
			throw new NotSupportedException();
		}
		public int Width
		{
			get
			{
				// Example: an edge of 0.25 on a 64-pixel-wide source gives 32, the two horizontal
				// caps together.
				return (int)(mHorizEdgeSize * 2 * mDrawable.Width);
			}
		}
		public int Height
		{
			get
			{
				return (int)(mVertEdgeSize * 2 * mDrawable.Height);
			}
		}
	}
}
