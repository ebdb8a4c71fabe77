/*
 * Turns raw string properties, which a subclass supplies through GetString, into typed values.
 * Most getters funnel through TryGetValue, which treats a null or empty string as missing and logs
 * and swallows any parse failure. Each getter then applies its own policy: throw, return a
 * default, or return null. The enum, color and boolean getters that take defaults instead read
 * GetString directly, treat whitespace as missing and let parse errors propagate. Enum-keyed
 * overloads look up the key by the enum member's ToString text.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Lang;
using Nortenia.Commons.UI;

namespace Nortenia.Commons.Util
{
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly",
    MessageId ="Prevents implementing types from overriding because this class has no unmanaged resources.")]
    public abstract class BasePropertyReader : IPropertyReader
    {
        private readonly LogHelper m_logger = new LogHelper(typeof ( BasePropertyReader));

        protected abstract string GetString( string key );

        private static string NoOp(string value)
        {
            return value;
        }

      
        #region Implementation of IPropertyReader

        /// <summary>
        /// Whitespace-only text is not treated as missing here and goes to the parser: int.Parse("
        /// ") throws, is logged, and the key reports not found, whereas the NoOp string path
        /// returns " " as found.
        /// </summary>
        public T TryGetValue<T>( string key, PropertyConverter.ConvertFromString<T> fromString, out bool wasFound)
        {
            string strValue = GetString( key );

            if( !string.IsNullOrEmpty( strValue ) )
            {
                try
                {   
                    T val = fromString( strValue );
                    wasFound = true;
                    return val;
                }
                catch (Exception e)
                {
                    m_logger.LogErrorFormat(e, "Error getting value of type {0} from string value '{1}' of key {2}.", typeof (T), strValue, key);
                }
            }
            wasFound = false;
            return default( T );
        }

        /// <summary>
        /// A missing key and an unparsable value both end up as the same ArgumentException, since
        /// TryGetValue has already swallowed the parse error.
        /// </summary>
        public T RequireValue<T>(string key, PropertyConverter.ConvertFromString<T> fromString)
        {
            bool wasFound;
            T val = TryGetValue( key, fromString, out wasFound);
            if (!wasFound)            
            {
                throw new ArgumentException(string.Format("Could not retrieve value of type {0} for key, {1}.", typeof(T), key));
            }

            return val;
        }

        public T GetValue<T>(string key, PropertyConverter.ConvertFromString<T> fromString, T defaultValue)
        {
            bool wasFound;
            T val = TryGetValue(key, fromString, out wasFound);
            return wasFound ? val : defaultValue;
        }

        /// <summary>
        /// Gives default(T) when the value is missing or invalid, so for value types a missing key
        /// cannot be told apart from a stored zero or false.
        /// </summary>
        public T GetValue<T>(string key, PropertyConverter.ConvertFromString<T> fromString )
        {
            bool wasFound;
            return TryGetValue(key, fromString, out wasFound);
        }

        public int GetIntValue(string key, int defaultValue)
        {
            return GetValue(key, int.Parse, defaultValue);
        }

        public int GetIntValue(Enum key, int defaultValue)
        {
            return GetIntValue(key.ToString(), defaultValue);
        }

        public int RequireIntValue(Enum key)
        {
            return RequireIntValue(key.ToString());
        }

        public int RequireIntValue(string key)
        {
            return RequireValue(key, int.Parse);
        }

        public int? GetOptionalIntValue(Enum key)
        {
            return GetOptionalIntValue(key.ToString());
        }


        /// <summary>
        /// Unlike GetIntValue, a missing or unparsable value becomes null rather than a default;
        /// for example "abc" yields null.
        /// </summary>
        public int? GetOptionalIntValue(string key)
        {
            bool wasFound;
            int val = TryGetValue(key, int.Parse, out wasFound);
            return wasFound ? val : (int?)null;
        }

        public string RequireStringValue(Enum key)
        {
            return RequireStringValue(key.ToString());
        }
        
        public string RequireStringValue(string key)
        {
            return RequireValue(key, NoOp);
        }

        public string GetStringValue(Enum key)
        {
            return GetStringValue(key.ToString());
        }

        public string GetStringValue(string key)
        {
            return GetValue( key, NoOp );
        }

        public string GetStringValue( Enum key, string defaultValue )
        {
            return GetStringValue(key.ToString(), defaultValue );
        }

        public string GetStringValue( string key, string defaultValue )
        {
            return GetValue( key, NoOp, defaultValue );
        }

        public string[] GetStringArray(Enum key)
        {
            return GetStringArray(key.ToString());
        }

        /// <summary>
        /// An empty or missing value yields an empty array rather than null.
        /// </summary>
        public string[] GetStringArray(string key)
        {
            String str = GetStringValue(key);
            if (str == null)
            {
                return new string[0];
            }
            else
            {
                // Commas and spaces both separate entries and empty pieces are dropped: "a, b,,c"
                // gives a, b and c.
                String[] values = str.Split(new [] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                return values;
            }
        }

        public T RequireEnumValue<T>(Enum key)
        {
            return RequireEnumValue<T>(key.ToString());
        }
        
        /// <summary>
        /// Only a missing key throws ArgumentException here; what an unparsable value does depends
        /// on ParseUtility.ParseEnum.
        /// </summary>
        public T RequireEnumValue<T>(string key)
        {
            string strValue = RequireStringValue(key);
            return ParseUtility.ParseEnum<T>(strValue);
        }

        public bool RequireBoolValue(string key)
        {
            string strValue = RequireStringValue(key);
            // bool.Parse is called outside TryGetValue, so text such as "yes" throws
            // FormatException instead of the ArgumentException that RequireIntValue gives.
            return bool.Parse(strValue);
        }
        
        public bool RequireBoolValue(Enum key)
        {
            return RequireBoolValue(key.ToString());
        }

        /// <summary>
        /// Whitespace counts as missing here, and parsing goes to EnumUtility.Parse with the
        /// default passed along.
        /// </summary>
        public T GetEnumValue<T>(string key, T defaultValue)
        {
            string strValue = GetString(key);
            return string.IsNullOrWhiteSpace( strValue ) ? defaultValue : EnumUtility.Parse( strValue, defaultValue);
        }

        public Color GetColorValue(string key, Color defaultValue)
        {
            string strValue = GetString( key );
            return string.IsNullOrWhiteSpace( strValue ) ? defaultValue : ColorUtility.ParseColor(strValue);
        }

        public bool GetBooleanValue(Enum key, bool defaultValue)
        {
            return GetBooleanValue(key.ToString(), defaultValue);
        }

        public bool GetBooleanValue(string key, bool defaultValue)
        {
            string strValue = GetString(key);

            // " " returns the default, but "yes" throws FormatException from bool.Parse rather
            // than falling back.
            return string.IsNullOrWhiteSpace( strValue ) ? defaultValue : bool.Parse( strValue );
        }


        #endregion Implementation of IPropertyReader
	}
}
