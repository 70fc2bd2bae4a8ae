using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Material setup for drawing only one UV region of a texture.
	/// </summary>
	public class GameSubsetMaterial : IMaterial
	{
		Rect mUv;
		Material mMaterial;
		Texture mTexture;


		public GameSubsetMaterial (Material material,Texture texture, Rect uv)
		{
			mUv = uv;
			mMaterial = material;
			mTexture = texture;
		}

		public Rect UV {
			get { return mUv; }
		}

		public Matrix4x4 uvChange(Rect uv)
		{
			var scaleOriginal = Matrix4x4.Scale(new Vector3(1f / mUv.width,1f / mUv.height,1f));
			var translationOriginal = Matrix4x4.TRS(new Vector3(-mUv.xMin ,-mUv.yMin),Quaternion.identity,new Vector3(1,1,1));
			var translationRequired = Matrix4x4.TRS(new Vector3(uv.xMin, uv.yMin), Quaternion.identity,new Vector3(1,1,1));
			var scaleRequired = Matrix4x4.Scale(new Vector3(uv.width,uv.height ,1));
			// Moves the own UV rect to the origin, scales it to the unit square, then to the
			// requested size, and moves it to the requested rect.
			return translationRequired * scaleRequired * scaleOriginal * translationOriginal;
		}


		public bool Start ()
		{

			// Outside Repaint no pass is set, and false tells the caller not to draw.
			if (Event.current.type !=  EventType.Repaint)
				return false;
			mMaterial.mainTexture = mTexture;
			// Tiling and offset restrict sampling to the UV region.
			mMaterial.mainTextureScale = new Vector2 (mUv.width,mUv.height);
			mMaterial.mainTextureOffset = new Vector2 (mUv.xMin,mUv.yMin);
			return mMaterial.SetPass(0);
		}
	}
}
