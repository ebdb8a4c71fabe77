/*
 * Declares conversion of an object to its string form and back again.
 */
namespace Nortenia.Commons.Value
{
    public interface IStringRepConverter
    {
        object ObjectFromString( string s );
        string ObjectToString( object obj );
    }
}
