namespace Nortenia.CyvoBex.Data.Dice.V1
{
	/// <summary>
	/// This struct contains constants used for defining elements of the Dice schema.
	/// </summary>
	public struct Declarations
	{
		/// <summary>
		/// The Schema Target Namespace For the Version 1 Dice Schema.
		/// </summary>
		public const string SchemaVersion = "http://xml.tabletop.example/Dice/v1";
	}
}
