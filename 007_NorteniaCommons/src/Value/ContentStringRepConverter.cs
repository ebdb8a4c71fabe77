/*
 * Converts Content<T> to and from a five-field pipe-separated string, uri|type|owner|hash|size.
 * Parsing builds a ContentSpec and asks the content resolver for the content, passing the
 * placeholder stored at construction. Formatting writes the same five fields from the content's
 * spec.
 */
using System;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Value
{
  public class ContentStringRepConverter<T> : StringRepConverter<Content<T>> where T : class
  {
    private readonly IContentResolver m_contentResolver;
    private readonly T m_placeholder;

    public ContentStringRepConverter( IContentResolver contentResolver, T placeholder )
    {
      m_contentResolver = contentResolver;
      m_placeholder = placeholder;
      // Hooks both directions into the base converter, so callers holding the base class reach
      // these methods.
      FromStringConversion = FromStringRep;
      ToStringConversion = ToStringRep;
    }

    public Content<T> FromStringRep( string s )
    {
      var vals = s.Split( '|' );
      // Any '|' inside a field changes the part count and fails here.
      if ( vals.Length != 5 ) throw new InvalidStateException( String.Format( "Content spec {0} should have 5 parts.  It has {1} parts.", s, vals.Length ) );
      var uri = vals[ 0 ];
      var type = ContentType.Parse( vals[ 1 ] );
      var owner = vals[ 2 ];
      var hash = vals[ 3 ];
      // An empty size field means 0, so "u|t|o|h|" yields size 0.
      var size = string.IsNullOrEmpty( vals[ 4 ] ) ? 0 : int.Parse( vals[ 4 ] );

      var spec = new ContentSpec( owner, type, uri, hash, size );
      var content = m_contentResolver.Resolve<T>( spec, m_placeholder );

      return content;
    }

    public string ToStringRep( Content<T> content )
    {
      return String.Format( "{0}|{1}|{2}|{3}|{4}", content.Spec.Uri, content.Spec.ContentType, content.Spec.Owner, content.Spec.Hash, content.Spec.Size );
    }
  }
}
