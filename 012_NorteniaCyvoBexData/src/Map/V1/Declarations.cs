namespace Nortenia.CyvoBex.Data.Map.V1
{
	/// <summary>
	/// This struct contains constants used for defining elements of the Map schema.
	/// </summary>
	public struct Declarations
	{
		/// <summary>
		/// The Schema Target Namespace For the Version 1 Map Schema.
		/// </summary>
		public const string SchemaVersion = "http://xml.tabletop.example/Map/v1";
	}
}
