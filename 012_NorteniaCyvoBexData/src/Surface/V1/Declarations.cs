namespace Nortenia.CyvoBex.Data.Surface.V1
{
	/// <summary>
	/// This struct contains constants used for defining elements of the Surface schema.
	/// </summary>
	public struct Declarations
	{
		/// <summary>
		/// The Schema Target Namespace For the Version 1 Surface Schema.
		/// </summary>
		public const string SchemaVersion = "http://xml.studio.example/Surface/v1";
	}
}
