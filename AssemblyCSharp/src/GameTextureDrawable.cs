/*
 * Draws a whole texture. Draw renders the full UV rect (0,0,1,1) and DrawSubset renders a UV rect
 * the caller gives, both only during Repaint events. CreateMaterial wraps the texture, with the
 * full UV rect, in a GameSubsetMaterial.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Game texture drawable.
	/// </summary>
	public class GameTextureDrawable : IGameDrawable,IMaterialAssignable
	{
		Texture mTexture;
		public GameTextureDrawable (Texture tex)
		{
			mTexture = tex;

			// The null test comes after the assignment, but the throw keeps a null texture from
			// surviving construction.
			if (tex == null) {
				throw new System.ArgumentNullException ();
			}


		}



		public Texture Texture {
			get { return mTexture; }
		}

		public IMaterial CreateMaterial(Material mat)
		{
			return new GameSubsetMaterial(mat, mTexture, new Rect (0, 0, 1, 1));
		}

		public void Draw (Rect position)
		{
			if (Event.current.type == EventType.Repaint) {
				GLRenderer.Render (position, mTexture, new Rect (0, 0, 1, 1));
				
			}
		}

		public void DrawSubset (Rect position, Rect subset)
		{
			if (Event.current.type == EventType.Repaint) {
				GLRenderer.Render (position, mTexture, subset);
			}
		}



		public int Width {
			get {
				return mTexture.width;
			}
		}

		public int Height {
			get {
				return mTexture.height;
			}
		}


	}
}
