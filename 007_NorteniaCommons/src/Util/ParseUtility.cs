using System;
using System.Drawing;
using Nortenia.Commons.UI;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Text-to-value helpers. The Parse* forms with a default fall back instead of throwing.
    /// </summary>
    public static class ParseUtility
    {
        /// <summary>
        /// Method shorthand for int.TryParse
        /// </summary>
        public static int ParseInt(String s, int defaultValue)
        {
            return TryParse(s, defaultValue, int.TryParse);
        }

        /// <summary>
        /// Method shorthand for long.TryParse
        /// </summary>
        public static long ParseLong(String s, long defaultValue)
        {
            return TryParse(s, defaultValue, long.TryParse);
        }

        public static bool TryParseSize(String s, ref Size size)
        {
            Exception ignored;
            return TryParseSize(s, ref size, out ignored);
        }

        public static bool TryParseSize(String s, ref Size size, out Exception ex)
        {
            ex = null;
            if (!String.IsNullOrEmpty(s))
            {
                // Accepts several spellings by splitting on labels and separators, for example
                // "{Width=640, Height=480}", "640x480" or "640, 480" all give 640 and 480.
                var parts = s.Split(
                    new[]
                        {
                            "Size", "{", "}", "Width", "Height", " ", ",", "=", "x", "X"
                        }, StringSplitOptions.RemoveEmptyEntries);
                // Exactly two numeric pieces must remain, otherwise the reason is returned in ex.
                if (2 != parts.Length)
                {
                    ex = new ArgumentException("Invalid format for size.");
                    return false;
                }
                // Non-numeric pieces return false with the reason in ex.
                int width, height;
                if (!Int32.TryParse(parts[0], out width) || !Int32.TryParse(parts[1], out height))
                {
                    ex = new FormatException("Invalid format for size.");
                    return false;
                }
                size = new Size(width, height);
                return true;
            }
            // Null or empty input returns false with ex left null. ParseSize relies on this to
            // tell "missing" from "invalid".
            return false;
        }

        public static Size ParseSize(String s)
        {
            return ParseSize(s, null);
        }

        public static Size ParseSize(String s, Size? defaultValue)
        {
            Exception ex;
            var size = Size.Empty;
            if (TryParseSize(s, ref size, out ex))
            {
                return size;
            }
            // A null ex means the input was empty, so the default applies. An invalid format is
            // always rethrown, even when a default is given.
            if(null == ex)
            {
                if (defaultValue.HasValue)
                {
                    return defaultValue.Value;
                }
                throw new ArgumentException("Missing value for size");
            }
            throw ex;
        }

        public static FontAttributes ParseFontAttributes(this string s, FontAttributes defaultValue)
        {
            return TryParse(s, defaultValue, FontAttributes.TryParse);
        }

        private delegate bool ParseFunc<T>(string s, out T value);

        private static T TryParse<T>(String s, T defaultValue, ParseFunc<T> parser)
        {
            T value;
            if (parser(s, out value))
            {
                return value;
            }
            return defaultValue;
        }

        public static int? ParseNullableInt(string s)
        {
            int value;
            // Null, empty or non-numeric text yields null.
            if (int.TryParse(s, out value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Parses the supplied <paramref name="value"/> into an enumeration of the containing type argument.
        /// </summary>
        /// <remarks>
        /// This method is a shortcut to the following expression: (<![CDATA[<TypeParm>]]>)Enum.Parse(typeof(<![CDATA[<TypeParm>]]>), <paramref name="value"/>, true).
        /// </remarks>
        /// <typeparam name="T">The enumeration type.</typeparam>
        /// <param name="value">The value string (is case-insensitive).</param>
        /// <returns>An enumeration value.</returns>
        public static T ParseEnum<T>(string value)
        {
            return (T) Enum.Parse(typeof (T), value, true);
        }

        /// <summary>
        /// Tries to parse the supplied <paramref name="value"/> into an enumeration of the containing type argument.
        /// </summary>
        /// <remarks>
        /// This method is equivalent to <see cref="ParseEnum{T}"/> but will never throw an exception and instead return false.
        /// </remarks>
        /// <typeparam name="T">The enumeration type.</typeparam>
        /// <param name="value">The value string (is case-insensitive).</param>
        /// <param name="t">An enumeration value.</param>
        /// <returns><c>true</c> if the parse operation was successful.</returns>
        public static bool TryParseEnum<T>(string value, out T t)
        {
            if (string.IsNullOrEmpty(value))
            {
                t = default(T);
                return false;
            }

            // Enum.Parse also accepts numeric strings, including values that are not defined
            // members.
            try
            {
                t = ParseEnum<T>(value);
                return true;
            }
            catch (ArgumentException)
            {
                t = default(T);
                return false;
            }
        }

        /// <summary>
        /// Null, empty or unrecognized names yield null.
        /// </summary>
        public static T? ParseNullableEnum<T>(string value) where T : struct
        {
            T enumValue;
            if (TryParseEnum(value, out enumValue))
            {
                return enumValue;
            }
            return null;
        }

        /// <summary>
        /// Parses the supplied <paramref name="str"/> into a Point.
        /// </summary>
        /// <returns>The parsed point.</returns>
        public static Point ParsePoint(string str)
        {
            Point pt;
            if (!TryParsePoint(str, out pt))
            {
                throw new ArgumentException(string.Format("'{0}' is not a valid Point representation", str));
            }
            return pt;
        }

        public static bool TryParsePoint(string str, out Point pt)
        {
            pt = Point.Empty;
            if (string.IsNullOrEmpty(str))
                return false;
            str = str.Trim();
            string[] strParts = str.Split(',');
            if (strParts.Length != 2)
                return false;
            // Both the count of parts and their contents are checked, so "a,b" returns false.
            int x, y;
            if (!int.TryParse(strParts[0].Trim(), out x) || !int.TryParse(strParts[1].Trim(), out y))
                return false;
            pt = new Point(x, y);
            return true;
        }

        /// <summary>
        /// Parses the WPF Point format, for example "1.5,2" or "1.5 2", using the invariant
        /// culture. Any failure returns false with the default point.
        /// </summary>
        public static bool TryParsePoint(string str, out System.Windows.Point focalPoint)
        {
            try
            {
                focalPoint = System.Windows.Point.Parse(str);
                return true;
            }
            catch (Exception)
            {
                focalPoint = default(System.Windows.Point);
                return false;
            }
        }
    }
}
