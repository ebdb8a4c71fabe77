/*
 * Contract for a group of settings that are loaded and saved together.
 */
namespace Nortenia.Commons.Config
{
	public interface IConfigSet
	{
		void Load();
		void Save();
	}
}
