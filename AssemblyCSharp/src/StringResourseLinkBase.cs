/*
 * Caches a localized string produced by the subclass's Refresh. Data computes it on first read,
 * and each LanguageChange event from the manager recomputes it and raises Changed. The finalizer
 * removes the handler from the manager.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
	public abstract class StringResourseLinkBase : IGameLanguageResourceLink
	{
		string mCurrent;
		protected GameResourceManager mManager{ get; private set;}
		public StringResourseLinkBase(GameResourceManager manager)
		{
			mManager = manager;
			mManager.LanguageChange += InnerRefresh;
		}

		~StringResourseLinkBase ()
		{
			mManager.LanguageChange -= InnerRefresh;
		}

		void InnerRefresh (object sender, EventArgs args)
		{
			mCurrent = Refresh ();
			if (Changed != null) {
				Changed ();
			}
		}

		protected abstract string Refresh();
		public event Action Changed;

		public string Data {
			get {
				// A Refresh that returns null is called again on every read.
				if (mCurrent == null)
				{
					mCurrent = Refresh ();
				}
				return mCurrent;
			}
		}

	}

}
