/*
 * Wraps a byte array held only as its Base64 text. It is built either from raw bytes (or a
 * string's UTF-8 bytes), which are encoded at once, or from text that is already Base64. Reading
 * the original value decodes the stored text again on each read. Equality comes from the base
 * class, which compares only the Base64 text.
 */
using System;
using System.Text;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Class to wrap bytes that are base64 encoded.
    /// </summary>
    public class Base64EncodedBytes : Base64EncodedValue<Byte[]>
    {
        public static Base64EncodedBytes FromOriginal(string str)
        {
            // A null string stays null, so the stored Base64 text is null too and
            // OriginalValueAsString later returns null.
            return new Base64EncodedBytes(str == null ? null : Encoding.UTF8.GetBytes(str));
        }

        public static Base64EncodedBytes FromOriginal(Byte[] bytes)
        {
            return new Base64EncodedBytes(bytes);
        }

        public static Base64EncodedBytes FromOriginal(Byte[] bytes, int offset, int length)
        {
            return new Base64EncodedBytes(bytes, offset, length);
        }

        public static Base64EncodedBytes FromEncoded(String bytesAsBase64)
        {
            return new Base64EncodedBytes( bytesAsBase64);
        }

        private Base64EncodedBytes(Byte[] bytes)
            : base(new ValueConverter<byte[], string>(Convert.ToBase64String, Convert.FromBase64String))
        {
            OriginalValue = bytes;
        }

        /// <summary>
        /// Only the slice is encoded: for bytes {1,2,3,4}, offset 1 and length 2, the stored text
        /// encodes {2,3}, and OriginalValue then returns just those two bytes.
        /// </summary>
        private Base64EncodedBytes(Byte[] bytes, int offset, int length )
            : base(new ValueConverter<Byte[], string>(delegate(Byte[] bytearray){ return Convert.ToBase64String(bytearray, offset, length ); }, Convert.FromBase64String))
        {
            OriginalValue = bytes;
        }

        private Base64EncodedBytes(String bytesAsBase64)
            : base(new ValueConverter<Byte[], string>(Convert.ToBase64String, Convert.FromBase64String))
        {
            Base64String = bytesAsBase64;
        }

        public bool Equals(Base64EncodedBytes other)
        {
            return base.Equals(other);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (this == obj) return true;
            // An object that is only a Base64EncodedValue<byte[]> and not this subclass becomes
            // null here and compares unequal.
            return Equals(obj as Base64EncodedBytes);
        }

        public override int GetHashCode()
        {
           return base.GetHashCode();
        }

        public string OriginalValueAsString
        {
            get
            {
                byte[] original = OriginalValue;
                return original == null ? null : Encoding.UTF8.GetString( original );
            }
        }
    }
}
