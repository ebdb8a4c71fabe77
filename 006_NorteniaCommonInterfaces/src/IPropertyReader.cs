/*
 * Reads keyed properties, converting strings through a PropertyConverter.ConvertFromString<T>
 * delegate; variants report absence through an out flag, fall back to a default or are named
 * Require, with int, string and string-array shortcuts.
 */
namespace Nortenia.CommonInterfaces
{
	public interface IPropertyReader
	{
		T TryGetValue<T> ( string key, PropertyConverter.ConvertFromString<T> fromString, out bool wasFound );
		T RequireValue<T>(string key, PropertyConverter.ConvertFromString<T> fromString);

		T GetValue<T>(string key, PropertyConverter.ConvertFromString<T> fromString, T defaultValue);

		T GetValue<T>(string key, PropertyConverter.ConvertFromString<T> fromString);

		int GetIntValue(string key, int defaultValue);

		int RequireIntValue(string key);
		string RequireStringValue(string key);

		string GetStringValue(string key);
		string GetStringValue ( string key, string defaultValue );

		string[] GetStringArray(string key);
	}
}
