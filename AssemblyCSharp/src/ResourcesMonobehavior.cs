/*
 * Abstract Unity component whose subclasses supply a GameResources instance through mCopy.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	[System.Serializable]
	public abstract class ResourcesMonobehavior : MonoBehaviour
	{
		private void Start ()
		{
		}

		public abstract GameResources mCopy
		{
			get;
		}
		
	}
}
