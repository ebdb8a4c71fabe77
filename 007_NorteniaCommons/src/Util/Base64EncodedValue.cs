/*
 * Holds a value of type T only as its Base64 string, using a supplied converter pair to encode
 * when the original is set and to decode each time it is read. Equality depends solely on the
 * stored Base64 text, with the converter excluded. Subclasses reuse this through the protected
 * setters and Equals.
 */
using System;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Util
{
    public class Base64EncodedValue<T>
    {
        /// <summary>
        /// The actual data being wrapped.
        /// </summary>
        private String m_base64EncodedData;

        /// <summary>
        /// Converts to or from the <code>m_orginalValue</code> and the <code>m_base64EncodedData</code>.
        /// </summary>
        [Equality(EqualityType.Ignore )]
        private readonly ValueConverter<T, string> m_base64Converter;

        /// <summary>
        /// Both factories use an object initializer, so the protected setters run after the
        /// constructor has assigned the converter they need.
        /// </summary>
        public static Base64EncodedValue<T> FromOriginal( T original, ValueConverter<T, string> base64Converter )
        {
            return new Base64EncodedValue<T>(base64Converter) { OriginalValue = original };
        }

        public static Base64EncodedValue<T> FromEncoded(string encoded, ValueConverter<T, string> base64Converter )
        {
            return new Base64EncodedValue<T>(base64Converter) { Base64String = encoded };
        }

        protected Base64EncodedValue(ValueConverter<T, string> base64Converter)
        {
            m_base64Converter = base64Converter;
        }

        public bool Equals(Base64EncodedValue<T> other)
        {
            if (other == null) return false;
            if (this == other) return true;
            return Equals(other.m_base64EncodedData, m_base64EncodedData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (this == obj) return true;
            // IsAssignableFrom lets any subclass with the same T compare by Base64 text here.
            if (!(typeof(Base64EncodedValue<T>).IsAssignableFrom(obj.GetType()))) return false;
            return Equals((Base64EncodedValue<T>)obj);
        }

        public override int GetHashCode()
        {
            // A constant hash stays consistent with Equals whatever Base64 text an instance holds.
            return 0;
        }

        public override string ToString( )
        {
            return m_base64EncodedData;
        }

        public T OriginalValue
        {
            get
            {
                return !Equals(m_base64EncodedData, null) ? m_base64Converter.ConvertRightToLeft(m_base64EncodedData) : default(T);
            }
            // Equals(value, null) is used because T is unconstrained; a null original maps to null
            // text, which the getter turns back into default(T).
            protected set { m_base64EncodedData = Equals(value, null) ? null : m_base64Converter.ConvertLeftToRight(value); }
        }

        public string Base64String
        {
            get { return m_base64EncodedData; }
            protected set { m_base64EncodedData = value; }
        }
    }
}
