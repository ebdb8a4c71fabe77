namespace Nortenia.CommonInterfaces.IO
{
	/// <summary>
	/// Abstraction for physical and virtual directory/file info
	/// </summary>
	public interface IFileSystemInfo
	{
		/// <summary>
		/// SimpleName, FullName and PhysicalName let a virtual path and its physical location
		/// differ.
		/// </summary>
		string SimpleName { get; }
		string FullName { get; }
		string PhysicalName { get; }
		bool Exists { get; }
	}
}
