namespace Nortenia.CyvoBex.Data.Common.V1
{
	/// <summary>
	/// This struct contains constants used for defining elements of the Common schema.
	/// </summary>
	public struct Declarations
	{
		/// <summary>
		/// The Schema Target Namespace For the Version 1 Common Schema.
		/// </summary>
		public const string SchemaVersion = "http://xml.tabletop.example/Common/v1";
	}
}
