/*
 * Exposes a read-only revision number.
 */
namespace Nortenia.Commons.Persist
{
	public interface VersionedResource
	{
		int Revision { get; }
	}
}
