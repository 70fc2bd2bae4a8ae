/*
 * Localized string link whose text is the manager's plain string resource for the stored id.
 */
namespace AssemblyCSharp
{
	public class SimpleStringResourceLink : StringResourseLinkBase
	{
		string mId;


		public SimpleStringResourceLink (GameResourceManager manager, string id) : base(manager)
		{
			mId = id;
		}

		protected override string Refresh ()
		{
			return mManager.InternalGetStringResource(mId);
		}
	}
}
