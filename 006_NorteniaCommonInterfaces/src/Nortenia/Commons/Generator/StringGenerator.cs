/*
 * Produces a string each time Next is called on it.
 */
namespace Nortenia.Commons.Generator
{
	public interface StringGenerator
	{
		string Next ();
	}
}
