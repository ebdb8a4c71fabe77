using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.Specialized;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Allows you to read typed properties from a StringDictionary. 
    /// Supports reading the properties from file and string values.
    /// </summary>
    public class PropertyReader : BasePropertyReader
    {
        private PropertyReader()
        {
        }

        /// <summary>
        /// Creates a PropertyReader wrapping the supplied StringDictionary
        /// </summary>
        /// <param name="propMap"></param>
        /// <returns></returns>
        public static PropertyReader FromStringDictionary(StringDictionary propMap)
        {
            // Wraps the given dictionary without copying, so later changes to it are visible
            // through this reader.
            PropertyReader result = new PropertyReader { m_propMap = propMap };
            return result;
        }

        /// <summary>
        /// Creates a <see cref="PropertyReader"/> wrapping the supplied Dictionary.
        /// </summary>
        /// <param name="propMap">The dictionary to populate.</param>
        /// <returns>A new initialized property reader.</returns>
        public static PropertyReader FromDictionary(Dictionary<string,string> propMap)
        {
            // Keys are copied into a StringDictionary, which stores them lowercase. Lookups become
            // case-insensitive, and keys differing only by case throw on Add.
            PropertyReader result = new PropertyReader { m_propMap = new StringDictionary() };
            foreach (var pair in propMap)	
            {
                result.m_propMap.Add(pair.Key, pair.Value);
            }
            return result;
        }
        /// <summary>
        /// Create a this object from the contents of the reader.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static PropertyReader FromTextReader(TextReader input) 
        {
            // A null reader yields an empty set of properties rather than an error.
            PropertyReader result = new PropertyReader();
            if (input == null)
            {
                return result;
            }
            string line;
            while ((line = input.ReadLine()) != null) 
            {
                // Lines starting with # or ; are comments. Leading whitespace is not trimmed
                // before this check.
                if (IsComment(line)) 
                {
                    continue;
                }

                int pos = line.IndexOf('=');
                if (pos == -1) 
                {
                    continue;
                }
                // Requires a key of at least two characters before "=". "a=1" is skipped, while
                // "ab=1" is kept.
                int keyEnd = pos - 1;
                if(keyEnd < 1)
                {
                    continue;
                }
                int keyLength = keyEnd + 1;
                string key = line.Substring(0, keyLength).Trim();

                int valueStart = pos + 1;
                // A line ending in "=" sets no value, so "key=" leaves any earlier value for that
                // key in place.
                if (valueStart >= line.Length)
                {
                    continue;
                }

                // A later line with the same key overwrites the earlier value.
                string value = line.Substring(valueStart).Trim();

                // The value is every following line up to a "[/MULTILINE]" line, or to the end of
                // input.
                if (value == "[MULTILINE]") 
                {
                    value = ReadMultiLineValue(input);
                }
                result.m_propMap[key] = value;
            }
            return result;

        }

        private static bool IsComment(string line)
        {
            return line.StartsWith("#") || line.StartsWith(";");
        }

        private static string ReadMultiLineValue(TextReader input) 
        {
            StringWriter sw = new StringWriter();
            string line;
            while ((line = input.ReadLine()) != null) 
            {
                if (line.Trim() == "[/MULTILINE]") 
                {
                    break;
                }
                sw.WriteLine(line);
            }
            // Keeps the inner line breaks and drops only trailing whitespace. For example, lines
            // "a" and "b" become "a\r\nb".
            return sw.ToString().TrimEnd();
        }

        /// <summary>
        /// Read properties from a string
        /// </summary>
        /// <param name="props"></param>
        /// <returns></returns>
        public static PropertyReader FromString(string props)
        {
            if (props == null)
            {
                return new PropertyReader();
            }
            return FromTextReader(new StringReader(props));
        }

        /// <summary>
        /// Read propertie from a fileName
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static PropertyReader FromFile(string fileName)
        {
            if (fileName == null)
            {
                return new PropertyReader();
            }
            // A missing file throws FileNotFoundException. A null name returns an empty reader.
            FileStream fs = new FileStream(fileName, FileMode.Open);
            try 
            {
                return FromTextReader(new StreamReader(fs));
            } 
            finally 
            {
                fs.Close();
            }
        }

        /// <summary>
        /// Returns the number of read properties
        /// </summary>
        public int Count
        {
            get { return m_propMap.Count; }
        }

        /// <summary>
        /// Returns null for an absent key, which the base reader sees as missing.
        /// </summary>
        protected override string GetString(string key)
        {
            if (m_propMap.ContainsKey(key))
            {
				return m_propMap[key];
			}
			return null;
		}

    	private StringDictionary m_propMap = new StringDictionary();

	}
}
