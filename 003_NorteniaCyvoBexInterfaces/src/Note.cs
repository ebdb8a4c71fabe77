/*
 * Models a titled note whose content is Base64 bytes tagged with a content type. Every constructor
 * passes the type and content through the static Transformer before storing them. Setting Content
 * detects RTF, recomputes ContentHash and raises ContentChanged. Notes round-trip as Json.NET JSON
 * wrapped in Base64 through Serialize and Deserialize, and Update copies another note's state into
 * this instance.
 */
using System;
using System.Reflection;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Util;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Value;
using Newtonsoft.Json;

namespace Nortenia.CyvoBex.Interfaces
{
  [Serializable]
  [JsonObject( MemberSerialization.OptIn )]
  public class Note : IReferencable
  {
    private static readonly LogHelper Logger = new LogHelper( "Nortenia.CyvoBex.Domain.Notes.Note" );
    private static readonly ValueUtility ValueUtility = new ValueUtility( Logger );

    private readonly string m_id;
    private string m_title = string.Empty;
    private Base64EncodedBytes m_content;
    private ContentType m_contentType;

    /// <summary>
    /// Shared by every note; the static constructor installs a pass-through transformer, and
    /// setting it to null makes any later construction throw.
    /// </summary>
    public static INoteTransformer Transformer { get; set; }

    [JsonProperty]
    public string Id { get { return m_id; } }
    [JsonProperty]
    public string[] ContentUrls { get; set; }
    [JsonProperty]
    public string ContentHash { get; private set; }
    [JsonProperty]
    public string Context { get; set; }

    public event EventHandler TitleChanged;
    public event EventHandler ContentChanged;

    static Note()
    {
      Transformer = new IdentityNoteTransformer();
    }

    public Note()
        : this(null,
               string.Empty,
               ContentType.TextRtf,
               null)
    {
    }

    private sealed class IdentityNoteTransformer : INoteTransformer
    {
      public ContentValue Transform( ContentValue input )
      {
        return input;
      }
    }

    /// <summary>
    /// Json.NET matches these parameter names to the JSON properties Id, Title, ContentTypeAsString
    /// and ContentAsBase64String; missing content becomes empty rather than null.
    /// </summary>
    [JsonConstructor]
    private Note( string id, string title, string contentTypeAsString, string contentAsBase64String )
        : this( id, title, ContentType.Parse( contentTypeAsString ), Base64EncodedBytes.FromEncoded( contentAsBase64String ?? string.Empty ) )
    {
    }

    public Note( string id, string title, ContentType contentType, Base64EncodedBytes content )
    {
      // A null id gets a fresh GUID, so the default constructor always yields a new identity.
      m_id = id ?? Guid.NewGuid().ToString();

      // Stored directly, so unlike the Title setter it is neither trimmed nor announced.
      m_title = title;

      if( null == content ) content = Base64EncodedBytes.FromOriginal( string.Empty );
      
      if( null == Transformer )
      {
        throw new InvalidStateException( "Note.Transformer not initialized." );
      }
      // Construction therefore goes through the same RTF detection and hashing as later content
      // changes.
      ContentValue = Transformer.Transform(new ContentValue(contentType, content));
      Context = null;
    }

    public static Note Deserialize( string serialized )
    {
      // The input is Base64 text wrapping the JSON that Serialize produces.
      string json = StringUtility.FromBase64( serialized );
      
      try
      {
        Note note = JsonConvert.DeserializeObject<Note>( json );
        return note;
      }
      catch( TargetInvocationException e )
      {
        // Unwraps a TargetInvocationException so callers receive the exception thrown inside it.
        throw e.InnerException;
      }
    }

    public string Serialize()
    {
      // Only members marked JsonProperty are written, as opted in by the class attribute.
      string json = JsonConvert.SerializeObject( this );
      return StringUtility.ToBase64( json );
    }

    public override string ToString()
    {
      return string.Format("Note: {0}", m_title);
    }

    /// <summary>
    /// Compares content through ContentHash rather than the bytes, and leaves ContentUrls out.
    /// </summary>
    public bool Equals( Note other )
    {
      if( !Equals(m_id, other.m_id) ) return false;
      if( !Equals(m_title, other.m_title) ) return false;
      if( !Equals(ContentType, other.ContentType) ) return false;
      if( !Equals(ContentHash, other.ContentHash) ) return false;
      if( !Equals(Context, other.Context) ) return false;
      return true;
    }

    public override bool Equals( object obj )
    {
      if( null == obj ) return false;
      if( ReferenceEquals( this, obj ) ) return true;
      if( obj.GetType() != typeof( Note ) ) return false;
      return Equals( (Note)obj );
    }

    public override int GetHashCode()
    {
      // Uses only Id, which Equals also requires to match, so equal notes hash alike.
      return Id.GetHashCode();
    }

    [JsonProperty]
    public string Title
    {
      get { return m_title; }
      set
      {
        // The comparison runs before trimming, so only an exact repeat is ignored; any other value
        // is trimmed, stored and raises TitleChanged.
        if( Equals( m_title, value ) ) return;
        if( null != value ) value = value.Trim();
        m_title = value;
        EventUtility.FireEvent( TitleChanged, this, EventArgs.Empty );
      }
    }

    public ContentType ContentType
    {
      get { return m_contentType; }
      set { m_contentType = value; }
    }

    [JsonProperty]
    public string ContentTypeAsString
    {
      get { return ContentType.Value; }
      set
      {
        // A null string falls back to RTF instead of being parsed.
        if( null == value )
        {
          m_contentType = ContentType.TextRtf;
        }
        else
        {
          m_contentType = ContentType.Parse( value );
        }
      }
    }

    [JsonProperty]
    public string ContentAsBase64String
    {
      get { return null == Content ? null : Content.Base64String; }
      set
      {
        // Assigning the same Base64 text is skipped, which avoids another hash and another
        // ContentChanged event.
        if( Equals(Content.Base64String, value) ) return;
        Content = Base64EncodedBytes.FromEncoded( value );
      }
    }

    public Base64EncodedBytes Content
    {
      get
      {
        return m_content;
      }

      set
      {
        m_content = value;

        //Heuristic used to detect if a content type is RTF. We need to do this as use use ContentType.TextPlain if 
        //we switch between the two content editor widgets. This way we prevent data loss and auto detect the type of content
        if( ContentType != ContentType.TextRtf && 
            ( m_content.Base64String.StartsWith( "e1xydGYx" ) || m_content.OriginalValueAsString.StartsWith( "{\rtf1" ) )
          )
        {
          // Only ever switches to RTF, based on the start of either the Base64 text or the decoded
          // string; it never switches away from RTF.
          ContentType = ContentType.TextRtf;
        }
        // The hash is taken over the Base64 text and is what Equals compares.
        ContentHash = null == value ? String.Empty : HashCalculator.ComputeStringContentHash( Content.Base64String );
        
        // Fires on every assignment, including the one made during construction.
        EventUtility.FireEvent( ContentChanged, this, EventArgs.Empty );
      }
    }

    public ContentValue ContentValue
    {
      get
      {
        return new ContentValue(ContentType, Content);
      }
      set
      {
        // The type must come first: the Content setter's RTF check compares against the current
        // type, and assigning the type after the content would overwrite a type that check just
        // switched to RTF.
        ContentType = value.ContentType;
        Content = value.Content;
      }
    }

    /// <summary>
    /// Id is not copied, so this note keeps its own identity while taking the other note's state.
    /// </summary>
    public void Update( Note other )
    {
      // Assigns the fields directly, which skips RTF detection and the content setter's own event;
      // ContentHash is recomputed here.
      m_content = other.Content;
      ContentHash = null == m_content ? String.Empty : HashCalculator.ComputeStringContentHash( m_content.Base64String );
      m_contentType = other.ContentType;
      // Goes through the setter, so TitleChanged fires only when the title differs.
      Title = other.Title;
      ContentUrls = other.ContentUrls;
      Context = other.Context;
      // ContentChanged is raised once at the end, even when nothing changed.
      EventUtility.FireEvent( ContentChanged, this, EventArgs.Empty );
    }
  }
}
