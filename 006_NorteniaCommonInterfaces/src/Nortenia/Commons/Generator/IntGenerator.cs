/*
 * Produces an int each time Next is called on it.
 */
namespace Nortenia.Commons.Generator
{
	public interface IntGenerator
	{
		int Next();
	}
}
