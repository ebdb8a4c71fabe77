/*
 * Contract for objects that load their state from an ISettingsSource.
 */
namespace Nortenia.Commons.Config
{
	public interface IConfigReader
	{
		void Read(ISettingsSource config);
	}
}
