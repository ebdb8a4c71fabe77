namespace Nortenia.Commons.Persist
{
	/// <summary>
	/// Combines a revision number with the resource's identity, so two versions of the same
	/// resource can be compared.
	/// </summary>
	public interface VersionedReferencedResource : VersionedResource, ReferencedResource
	{
		/// <summary>
		/// Returns true if this object is based on the same resource as another object,
		/// but represents a newer version of that object.  Most often, both objects
		/// would be constructed around the same physical file.
		/// </summary>
		/// <param name="other">The object to which to compare this object.</param>
		/// <returns>True if both objects relate to the same conceptual resource, but the
		/// parameter relates to an older version of that same conceptual resource.</returns>
		/// <remarks>If <see cref="VersionedResource.Revision" /> is implemented by the class
		/// that implements this interface, this method generally would return true if 
		/// <c>this.Id == other.Id &amp;&amp; this.Revision &gt; other.Revision</c>, but can also
		/// incorporate other factors like creation time or creator name, and can be optimized
		/// to take account of subclass data known to it.</remarks>
		/// <seealso cref="IVersionedResource" />
		bool IsLaterVersion(VersionedReferencedResource other);
	}
}
