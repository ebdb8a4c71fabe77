/*
 * Object-valued property bag indexed by string key, with an existence check.
 */
namespace Nortenia.CommonInterfaces
{
	public interface IPropertySet
	{
		object this [ string key ] { get; set; }
		bool HasProperty(string key);
	}
}
