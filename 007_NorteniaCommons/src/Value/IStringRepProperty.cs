/*
 * Declares reading and writing a named property of an object through string values.
 */
namespace Nortenia.Commons.Value
{
    public interface IStringRepProperty
    {
        string GetAsString( object obj );
        void SetAsString( object obj, string strValue );
        string PropertyName { get; }
    }
}
