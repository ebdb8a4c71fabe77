/*
 * Exposes a read-only string identifier for the implementing object.
 */
namespace Nortenia.CommonInterfaces
{
	public interface IReferencable
	{
		string Id { get; }
	}
}
