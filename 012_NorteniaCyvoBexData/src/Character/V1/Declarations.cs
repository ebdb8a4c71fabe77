namespace Nortenia.CyvoBex.Data.Character.V1
{
	/// <summary>
	/// This struct contains constants used for defining elements of the Character schema.
	/// </summary>
	public struct Declarations
	{
		/// <summary>
		/// The Schema Target Namespace For the Version 1 Character Schema.
		/// </summary>
		public const string SchemaVersion = "http://xml.tabletop.example/Character/v1";
	}
}
