/*
 * Localized string link that rebuilds its text by passing the stored id and text spans to the
 * manager's RTF formatter.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class RTFStringLink : StringResourseLinkBase
	{
		string mId;
		GUITextSpan[] mSpan;

		
		public RTFStringLink (GameResourceManager manager, string id, params GUITextSpan[] span) : base(manager)
		{
			mId = id;
			mSpan = span;
		}


		protected override string Refresh ()
		{
			return mManager.InternalRTFFormatStringResource ( mId, mSpan);
		}
	}
}
