using System;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Value
{
  /// <summary>
  /// Represents a reference to another domain object where the object itself is not included.
  /// </summary>
  [Serializable]
  public class DomainObjectRef
  {
    /// <summary>
    /// The name of the ref.
    /// </summary>
    private string m_name;
    /// <summary>
    /// The logical type name.
    /// </summary>
    private string m_typeName;
    /// <summary>
    /// The URI of the object within the source.
    /// </summary>
    private string m_uri;

    /// <summary>
    /// Owner takes part in Equals but not in GetHashCode, which stays consistent because equal refs
    /// still hash alike.
    /// </summary>
    public string Owner { get; set; }

    /// <summary>
    /// Property keys read by From.
    /// </summary>
    private static class ParamNames
    {
      public const string Name = "Name";
      public const string Type = "Type";
      public const string URI = "URI";
    }

    /// <summary>
    /// Name and URI come from the identity's Name and Id.
    /// </summary>
    public DomainObjectRef(string typeName, Identity<string> identity) : this(identity.Name, typeName, identity.Id )
    {
    }

    /// <param name="name">The name of the domain object.</param>
    /// <param name="typeName">The logical type name.</param>
    /// <param name="uri">The URI of the domain object.</param>
    public DomainObjectRef( string name, string typeName, string uri )
    {
      m_name = name;
      m_typeName = typeName;
      m_uri = uri;
    }

    /// <summary>
    /// Constructs a ref from properties.
    /// </summary>
    /// <param name="propertyReader">The properties to construct the ref from.</param>
    /// <returns>The ref or null of the properties are not set.</returns>
    public static DomainObjectRef From( PropertyReader propertyReader )
    {
      var name = propertyReader.GetStringValue( ParamNames.Name );
      var type = propertyReader.GetStringValue( ParamNames.Type );
      var uri = propertyReader.GetStringValue( ParamNames.URI );

      // All three properties are required; if any is missing, no ref is built.
      if ( name == null || type == null || uri == null )
      {
        return null;
      }
      else
      {
        return new DomainObjectRef( name, type, uri );
      }
    }

    public override string ToString()
    {
      return string.Format( "name='{0}' type='{1}' uri='{2}' owner='{3}'", m_name, m_typeName, m_uri, Owner );
    }

    public bool Equals( DomainObjectRef other )
    {
      if ( other == null ) return false;
      if ( ReferenceEquals( this, other ) ) return true;
      return Equals( other.m_name, m_name ) &&
             Equals( other.m_typeName, m_typeName ) &&
             Equals( other.m_uri, m_uri ) && 
             Equals( other.Owner, Owner );
    }

    public override bool Equals( object obj )
    {
      if ( obj == null ) return false;
      if ( ReferenceEquals( this, obj ) ) return true;
      // Exact type match, so a subclass instance never equals a base instance.
      if ( obj.GetType() != typeof ( DomainObjectRef ) ) return false;
      return Equals( (DomainObjectRef) obj );
    }

    /// <summary>
    /// Name, type and URI are mutable, so changing them after the ref is in a hashed collection
    /// makes it impossible to find.
    /// </summary>
    public override int GetHashCode()
    {
      unchecked
      {
        int result = ( m_name != null ? m_name.GetHashCode() : 0 );
        result = ( result * 397 ) ^ ( m_typeName != null ? m_typeName.GetHashCode() : 0 );
        result = ( result * 397 ) ^ ( m_uri != null ? m_uri.GetHashCode() : 0 );
        return result;
      }
    }

    /// <summary>
    /// The identity of the domain object.
    /// </summary>
    public Identity<string> Identity
    {
      // A new Identity is built on every read, with the URI as the id.
      get { return new Identity<string>( m_uri, m_name ); }
    }

    public string Name
    {
      get { return m_name; }
      set { m_name = value; }
    }

    public string TypeName
    {
      get { return m_typeName; }
      set { m_typeName = value; }
    }

    public bool IsRelativeURI
    {
      get { return !IsAbsoluteURI; }
    }

    public bool IsAbsoluteURI
    {
      get { return IsAbsolute( m_uri ); }
    }

    /// <summary>
    /// Absolute means starting with "/", so "/a/b" is absolute and "a/b" relative. Throws on a null
    /// URI.
    /// </summary>
    public static bool IsAbsolute( string uri )
    {
      return uri.StartsWith( "/" );
    }

    public string URI
    {
      get { return m_uri; }
      set { m_uri = value; }
    }
  }
}
