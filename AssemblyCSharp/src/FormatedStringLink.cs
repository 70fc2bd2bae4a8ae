/*
 * Localized string link that rebuilds its text by asking the resource manager to format the stored
 * id with the stored arguments.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class FormatedStringLink : StringResourseLinkBase
	{
		string mId;
		object[] mArgs;

		
		public FormatedStringLink (GameResourceManager manager, string id, params object[] args) : base(manager)
		{
			mId = id;
			mArgs = args;
		}


		protected override string Refresh ()
		{
			return mManager.InternalFormatStringResource (mId, mArgs);
		}
	}
}
