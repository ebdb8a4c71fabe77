/*
 * Wraps a string kept as Base64 text, converted with the StringUtility Base64 delegates; the two
 * factories differ only in whether the given string is stored as already-encoded text or is
 * encoded first.
 */
using System;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Class to wrap a string that is base64 encoded.
    /// </summary>
    public class Base64EncodedString : Base64EncodedValue<String>
    {
        public static Base64EncodedString FromEncoded(String base64EncodedString)
        {
            return new Base64EncodedString(base64EncodedString, true);
        }

        public static Base64EncodedString FromOriginal(String originalString)
        {
            return new Base64EncodedString(originalString, false);
        }

        private Base64EncodedString(String stringData, bool isAlreadyEncoded)
            : base(new ValueConverter<string, string>(StringUtility.ToBase64, StringUtility.FromBase64))
        {
            // The encoded path stores the text as given without running the converter; conversion
            // happens only when OriginalValue is read.
            if (isAlreadyEncoded)
            {
                Base64String = stringData;
            }
            else
            {
                OriginalValue = stringData;
            }
        }

        public bool Equals(Base64EncodedString other)
        {
            return base.Equals(other);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (this == obj) return true;
            return Equals(obj as Base64EncodedString);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
