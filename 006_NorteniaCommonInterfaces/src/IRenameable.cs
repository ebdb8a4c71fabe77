/*
 * Lets an object be renamed by passing it the new name.
 */
namespace Nortenia.CommonInterfaces
{
	public interface IRenameable
	{
		void Rename(string newName);
	}
}
