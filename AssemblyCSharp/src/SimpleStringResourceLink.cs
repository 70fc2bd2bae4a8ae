namespace AssemblyCSharp
{
	/// <summary>
	/// Plain localized string looked up by id.
	/// </summary>
	public class SimpleStringResourceLink : StringResourseLinkBase
	{
		string mId;


		public SimpleStringResourceLink (GameResourceManager app, string id) : base(app)
		{
			mId = id;
		}

		protected override string Refresh ()
		{
			string val = mManager.InternalGetStringResource(mId);
			return val;
		}
	}
}
