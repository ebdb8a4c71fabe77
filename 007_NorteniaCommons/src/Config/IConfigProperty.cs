/*
 * A named setting that reads and writes its own value through an ISettingsSource.
 */
namespace Nortenia.Commons.Config
{
	public interface IConfigProperty
	{
		string Name { get; }
		void ReadValue(ISettingsSource config);
		void WriteValue(ISettingsSource config);
	}
}
