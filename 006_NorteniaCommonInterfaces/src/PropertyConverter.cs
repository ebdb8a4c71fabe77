/*
 * Delegate types for converting a value of T to and from its string form.
 */
namespace Nortenia.CommonInterfaces
{
  public class PropertyConverter
  {
    public delegate T ConvertFromString<T>(string value);
    public delegate string ConvertToString<T>(T value);
  }
}
