/*
 * Generic contract for producing a copy of type T from an instance.
 */
namespace Nortenia.CommonInterfaces
{
	public interface ICopyable<T>
	{
		T Copy();
	}
}
