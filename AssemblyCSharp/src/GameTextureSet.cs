/*
 * Serializable resource that holds four pad values and three textures, X1, X2 and X4, and has no
 * behaviour of its own.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

namespace AssemblyCSharp
{
	[Serializable]
	public class GameTextureSet : GameResourceBase
	{
		public float PadLeft;
		
		public float PadTop;

		public float PadRight;

		public float PadBottom;

		public Texture X1;

		public Texture X2;

		public Texture X4;


		public GameTextureSet ()
		{
		}
	}
}
