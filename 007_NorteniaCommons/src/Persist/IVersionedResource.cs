/*
 * Carries a settable revision number and a call that increments it.
 */
namespace Nortenia.Commons.Persist
{
	public interface IVersionedResource
	{
		int IncrementRevisionNumber();
		int Revision { get; set; }
	}
}
