/*
 * A string store addressed by section and key. Its typed getters take a fallback value, and Save
 * and Reload act on the backing storage behind it.
 */
namespace Nortenia.Commons.Config
{
	public interface ISettingsSource
	{
		string Get(string sectionName, string key);
		void Set(string sectionName, string key, string value);
		bool Contains(string sectionName, string key);
		void Remove(string sectionName, string key);
		
		bool GetBoolean(string sectionName, string key, bool defaultValue);
		int GetInt(string sectionName, string key, int defaultValue);
		long GetLong(string sectionName, string key, long defaultValue);
		string GetString(string sectionName, string key, string defaultValue = null);
		
		void Save();
		void Reload();
	}
}
