/*
 * Draws one rectangular UV region of a texture as a drawable of its own. Draw renders the whole
 * region, DrawSubset maps a rect given relative to the region into texture UVs, and CreateMaterial
 * hands the same texture and region to a GameSubsetMaterial.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class GameSubsetDrawable :IGameDrawable, IMaterialAssignable
	{
		Texture mTexture;
		Rect mSubset;
		IGameDrawable mDrawable;
		Rect? mLastSubset;
		/// <summary>
		/// A scratch rect that each DrawSubset call overwrites.
		/// </summary>
		Rect newSubSet;
		int mWidth;
		int mHeight;

		public GameSubsetDrawable (Texture tex, Rect subset)
		{
			mTexture = tex;
			mDrawable = new GameTextureDrawable (mTexture);

			mSubset = subset;
			// The size in pixels is truncated. Example: a 512-wide texture with region width 0.25
			// gives 128.
			mWidth = (int)(tex.width * mSubset.width);
			mHeight = (int)(tex.height *  mSubset.height);
		}



		public Rect Subset {
			get { return mSubset; }
		}

		public IGameDrawable BaseDrawable {
			get { return mDrawable; }
		}

		public IMaterial CreateMaterial (Material mat)
		{
			return new GameSubsetMaterial (mat, mTexture, mSubset);
		}



		public void Draw (Rect position)
		{
			GLRenderer.Render (position,  mTexture, mSubset);
		}

		public void DrawSubset (Rect position, Rect subset)
		{
			// Example: region x 0.5 and width 0.25 with subset x 0.5 gives texture x 0.5 + 0.125 =
			// 0.625.
			newSubSet.x =  mSubset.x + subset.x * mSubset.width;
			newSubSet.y =  mSubset.y + subset.y * mSubset.height;
			newSubSet.width = subset.width * mSubset.width;
			newSubSet.height =subset.height * mSubset.height;

			GLRenderer.Render (position, mTexture, newSubSet);
		}

		public int Width {
			get { return mWidth; }
		}

		public int Height {
			get { return mHeight; }
		}
	}
}
