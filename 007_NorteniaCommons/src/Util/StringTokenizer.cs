using System;
using System.Collections.Generic;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// This class permits spliting of a string into a list of strings at the points where
    /// the given delimiters occur.  Unlike the split method of StringUtility, this method
    /// will actually include the the delimiter characters as tokens in the returned list
    /// of strings.
    /// </summary>
    public static class StringTokenizer
    {
        /// <summary>
        /// This method takes a string and a character array consisting of the delimiter characters, 
        /// and splits the input string into individual tokens, where a token represents either the 
        /// entire string at one end of a delimiter, or a sub string located between two delimiter
        /// characters.  Every delimiter character itself is ALSO returned as a token seperately.<p/>
        ///
        /// i.e. StringTokenizer.Tokenize( "this=that and not=lor", new Char [] { '=', ' ' } ) will produce
        /// the token list 'this' '=' 'that' ' ' 'and' ' ' 'not' '=' 'lor'
        /// </summary>
        /// <param name="str">The string to split into tokens</param>
        /// <param name="delimiters">A list of string delimiters</param>
        /// <returns>The tokens, delimiters included, in order.</returns>
        public static string[] Tokenize( string str, char[] delimiters )
        {
            var startIndex = 0;
            var list = new List<string>();
            // An empty string yields an empty array. A null string throws NullReferenceException.
            while ( startIndex < str.Length ) {
                int indexOf = str.IndexOfAny( delimiters, startIndex );
                if ( indexOf == -1 ) { // not found, get the tail bit and break.
                    list.Add( str.Substring( startIndex ) );
                    break;
                }
                else if ( indexOf == startIndex ) { // special case, add the delimiter and skip over it
                    list.Add( str.Substring( startIndex, 1 ) );
                    startIndex += 1;
                }
                else { // normal case, got a delimiter.  Add in the substring at startIndex up to whereever the delimiter occured, and the delimiter itself
                    list.Add( str.Substring( startIndex, indexOf - startIndex ) );
                    list.Add( str.Substring( indexOf, 1 ) );
                    // Skip the single delimiter character just added.
                    startIndex = indexOf + 1;
                }
            }

            return list.ToArray();
        }
    }
}
