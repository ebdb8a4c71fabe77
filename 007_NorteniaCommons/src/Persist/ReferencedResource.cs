namespace Nortenia.Commons.Persist
{
	public interface ReferencedResource
	{
		/// <summary>
		/// The id of the underlying resource.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Returns true if this object and the specfied other refer to the same
		/// underlying resource.  This might be a test to determine whether a lock
		/// file is the lock file against which this object should compare itself,
		/// or which reservation representation in the library database represents
		/// the same persisted reservation as another instance of the same data.
		/// </summary>
		bool ReferencesSameEntity(ReferencedResource other);
	}
}
