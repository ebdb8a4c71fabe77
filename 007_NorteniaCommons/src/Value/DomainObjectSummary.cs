/*
 * Holds a serializable summary of a domain object: an id, a name, an optional image and an
 * editable description. The image field is NonSerialized, so it is dropped when the object is
 * serialized. Equality checks the id, the name and the image bitmaps, and ignores the description.
 * The hash uses the id only, which keeps equal summaries hashing alike.
 */
using System;
using System.Drawing;
using Nortenia.Commons.Graphic;

namespace Nortenia.Commons.Value
{
  /// <summary>
  /// A simple transport object that holds an id, name and an image representing the object.
  /// </summary>
  [Serializable]
  public class DomainObjectSummary
  {
    private readonly string m_id;
    private readonly string m_name;
    [NonSerialized]
    private readonly Image m_image;
    private string m_description;

    /// <summary>
    /// The chained constructors fill a missing image and description with null.
    /// </summary>
    public DomainObjectSummary( string id, string name )
      : this( id, name, null )
    {
    }

    public DomainObjectSummary( string id, string name, Image image )
     : this( id, name, image, null )
    {
    }

    public DomainObjectSummary( string id, string name, Image image, string description )
    {
      m_id = id;
      m_name = name;
      m_image = image;
      m_description = description;
    }

    public override bool Equals( object obj )
    {
      if ( ReferenceEquals( this, obj ) ) return true;
      var info = obj as DomainObjectSummary;
      if ( info == null ) return false;

      if ( !Equals( m_id, info.m_id ) ) return false;
      if ( !Equals( m_name, info.m_name ) ) return false;
      // Both images are cast to Bitmap first, so an Image of another kind makes the cast throw
      // InvalidCastException.
      if ( !BitmapUtility.AreEqual( (Bitmap) m_image, (Bitmap) info.m_image ) ) return false;
      return true;
    }

    public override int GetHashCode()
    {
      return m_id.GetHashCode();
    }

    public override string ToString()
    {
      return string.Format("{0} ({1})", m_name, m_id );
    }

    public string Id
    {
      get { return m_id; }
    }

    public string Name
    {
      get { return m_name; }
    }

    public Image Image
    {
      get { return m_image; }
    }

    public string Description
    {
      get { return m_description; }
      set { m_description = value; }
    }
  }
}
