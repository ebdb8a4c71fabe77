/*
 * Holds a content type and its Base64-encoded content, both required to be non-null and fixed
 * after construction. Equality and hashing combine the two parts, so instances compare by value
 * and can serve as dictionary keys.
 */
using System;
using Nortenia.CommonInterfaces;

namespace Nortenia.Commons.Util
{
  public class ContentValue
    {
      private readonly ContentType m_contentType;
      private readonly Base64EncodedBytes m_content;

      public ContentValue( ContentType contentType, Base64EncodedBytes content )
      {
        if ( null == contentType )
          throw new ArgumentNullException( "contentType" );
        if ( null == content )
          throw new ArgumentNullException( "content" );

        m_contentType = contentType;
        m_content = content;
      }

      public ContentType ContentType
      {
        get
        {
          return m_contentType;
        }
      }

      public Base64EncodedBytes Content
      {
        get
        {
          return m_content;
        }
      }

      /// <summary>
      /// Counts characters of the Base64 text rather than decoded bytes, where 4 characters encode
      /// 3 bytes.
      /// </summary>
      public long ContentLength
      {
        get
        {
          return null == m_content ? 0 : m_content.Base64String.Length;
        }
      }

      public override string ToString()
      {
        // Prints the whole Base64 text, so the output grows with the content.
        return string.Format( "{0}[{1}]", m_contentType, m_content.Base64String );
      }

      public override bool Equals( object obj )
      {
        if ( ReferenceEquals( null, obj ) )
          return false;
        if ( ReferenceEquals( this, obj ) )
          return true;
        // The runtime types must match exactly, so a subclass instance never equals a base
        // instance even when both parts are equal.
        if ( obj.GetType() != GetType() )
          return false;
        return Equals( (ContentValue)obj );
      }

      protected bool Equals( ContentValue other )
      {
        return Equals( m_contentType, other.m_contentType ) && Equals( m_content, other.m_content );
      }

      public override int GetHashCode()
      {
        // Multiplying by 397 before the XOR keeps two parts with equal hashes from cancelling to
        // zero.
        return ( ( null != m_contentType ? m_contentType.GetHashCode() : 0 ) * 397 ) ^
               ( null != m_content ? m_content.GetHashCode() : 0 );
      }
    }
}
