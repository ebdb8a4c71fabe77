/*
 * Null-tolerant string helpers: comparison, joining, trimming, Base64 over UTF-8, and formatting
 * that does not throw.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Lang
{
	internal class CaseInsensitiveStringComparer : IEqualityComparer<string>
	{
		public bool Equals(string x, string y)
		{
			return String.Equals(x, y, StringComparison.OrdinalIgnoreCase);
		}

		public int GetHashCode(string obj)
		{
			// Null hashes to 0. Other strings hash their lower-cased form, so case variants fall
			// into the same bucket as the ordinal, case-insensitive Equals expects.
			return obj == null ? 0 : obj.ToLower().GetHashCode();
		}
	}

	public static class StringUtility
	{
		private static readonly CaseInsensitiveStringComparer s_CaseInsensitiveStringComparer = new CaseInsensitiveStringComparer();

		public static IEqualityComparer<string> CaseInsensitiveStringComparer
		{
			get { return s_CaseInsensitiveStringComparer; }
		}

		private static bool IsNullOrEmpty(string s)
		{
			return string.IsNullOrEmpty(s);
		}

		private static bool IsNotNullOrEmpty(string s)
		{
			return !IsNullOrEmpty(s);
		}

		public static string IfNotNullOrEmptyS1ElseS2(string s1, string s2)
		{
			return IsNotNullOrEmpty(s1) ? s1 : s2;
		}

		/// <summary>
		/// Puts the delimiter only between items: [a, b, c] with "," gives "a,b,c", and an empty
		/// sequence gives "". A null item adds nothing but still gets its delimiter.
		/// </summary>
		public static string ToString<T>(IEnumerable<T> items, string delimiter)
		{
			bool isFirst = true;
			StringBuilder sb = new StringBuilder();
			foreach (T item in items)
			{
				if (isFirst)
				{
					isFirst = false;
				}
				else
				{
					sb.Append(delimiter);
				}
				sb.Append(item);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Drops every whitespace character, not just spaces: "a b\tc\n" gives "abc". A null
		/// argument throws.
		/// </summary>
		public static string RemoveSpaces(string s)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char ch in s)
			{
				if (!char.IsWhiteSpace(ch))
				{
					sb.Append(ch);
				}
			}
			return sb.ToString();
		}

		public static string NullIfEmpty(string s)
		{
			if (s != null && s.Length == 0)
			{
				return null;
			}
			return s;
		}

		public static string NullIfEmptyOrWhitespace(string s)
		{
			// Trims first, so "  " becomes "" and then null.
			return NullIfEmpty(Trim(s));
		}

		// Do nothing if null, otherwise trim
		public static string Trim(string s)
		{
			if (s != null)
			{
				s = s.Trim();
			}
			return s;
		}

		public static bool NoneNullOrEmpty(params string[] text)
		{
			return text.All(s => !String.IsNullOrEmpty(s));
		}

		public static bool EqualsIgnoreCase(string s1, string s2)
		{
			// Uses the current culture, unlike the ordinal CaseInsensitiveStringComparer above.
			// Two nulls compare equal.
			return StringComparer.CurrentCultureIgnoreCase.Compare(s1, s2) == 0;
		}

		/// <summary>
		/// Null and "" count as equivalent; other values need an exact ordinal match.
		/// </summary>
		public static bool Equivalent(string s1, string s2)
		{
			if (String.IsNullOrEmpty(s1))
				return String.IsNullOrEmpty(s2);
			else return Object.Equals(s1, s2);
		}

		public static string ToBase64(this string toEncode)
		{
			byte[] toEncodeAsBytes = Encoding.UTF8.GetBytes(toEncode);
			// For example, "hi" encodes to "aGk=".
			return System.Convert.ToBase64String(toEncodeAsBytes);
		}

		public static string FromBase64(this string base64String)
		{
			byte[] asBytes = System.Convert.FromBase64String(base64String);
			return Encoding.UTF8.GetString(asBytes);
		}

		public static byte[] ToByteArray(string str)
		{
			return Encoding.UTF8.GetBytes(str);
		}

		public static MemoryStream AsStream(string str, Encoding encoding = null)
		{
			if (encoding == null)
			{
				encoding = Encoding.UTF8;
			}
			return new MemoryStream(encoding.GetBytes(str));
		}

		/// <summary>
		/// Never throws. A blank format, or a null or empty args array, returns a fixed message
		/// instead of formatting, so SafeFormat("done") gives the empty-args message and not
		/// "done".
		/// </summary>
		public static string SafeFormat(string format, params object[] args)
		{
			try
			{
			    if (string.IsNullOrWhiteSpace(format))
			    {
			        return "Null or empty format string in call to message.";
			    }

				// Checked before formatting.
				if (ArrayUtility.IsNullOrEmpty(args))
				{
					return "Null or empty arg array on format message.";
				}

				return string.Format(format, args);
			}
			catch (Exception e)
			{
				try
				{
					return string.Format("Exception thrown formatting message: {0}", e);
				}
					// ReSharper disable EmptyGeneralCatchClause
				catch (Exception)
					// ReSharper restore EmptyGeneralCatchClause
				{
				}
				return "[ERROR FORMATTING MESSAGE]";
			}
		}

		/// <summary>
		/// Splits around the last delimiter found and drops that delimiter. With '.', "a.b.c" gives
		/// ["a.b", "c"], ".x" gives ["", "x"], "a." gives ["a", ""], and "abc" gives ["abc", ""].
		/// Null input returns null.
		/// </summary>
		public static string[] SplitAtLast(string value, params char[] delimiters)
		{
			if (value == null)
				return null;

			int i = value.LastIndexOfAny(delimiters);
			string firstHalf;
			string secondHalf;
			if (i < 0)
			{
				firstHalf = value;
				secondHalf = string.Empty;
			}
			else if (i == 0)
			{
				firstHalf = string.Empty;
				secondHalf = value.Length > 1 ? value.Substring(1) : string.Empty;
			}
			else
			{
				firstHalf = value.Substring(0, i);
				secondHalf = value.Length > i + 1 ? value.Substring(i + 1) : string.Empty;
			}
			return new[] { firstHalf, secondHalf };
		}
	}
}
