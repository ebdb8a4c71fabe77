namespace Nortenia.CyvoBex.Data.GameSystem.V1
{
	/// <summary>
	/// This struct contains constants used for defining elements of the GameSystem schema.
	/// </summary>
	public struct Declarations
	{
		/// <summary>
		/// The Schema Target Namespace For the Version 1 GameSystem Schema.
		/// </summary>
		public const string SchemaVersion = "http://xml.tabletop.example/GameSystem/v1";
	}
}
