namespace Nortenia.CyvoBex.Data.Session.V1
{
	/// <summary>
	/// This struct contains constants used for defining elements of the Session schema.
	/// </summary>
	public struct Declarations
	{
		/// <summary>
		/// The Schema Target Namespace For the Version 1 Session Schema.
		/// </summary>
		public const string SchemaVersion = "http://xml.tabletop.example/Session/v1";
	}
}
