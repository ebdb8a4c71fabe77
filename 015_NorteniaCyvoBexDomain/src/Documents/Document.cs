/*
 * Represents a named document with a content type and Base64 content, and tells ContentChanged
 * subscribers about each content assignment; its state can be refreshed from another Document or
 * duplicated by Copy.
 */
using Nortenia.CommonInterfaces;
using System;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Domain.Documents
{
  public class Document : BaseDomainObject, ICopyable<Document>
  {
    public EventHandler ContentChanged;

    private Base64EncodedBytes m_content;

    public Document( string id, ContentType contentType ) : this( id, contentType, String.Empty )
    {
    }


    public Document( string id, ContentType contentType, string name ) : base( id, name, CyvoBexObjectTypeEnum.Document )
    {
      ContentType = contentType;
    }

    public string Caption
    {
      get { return Name; }
    }

    public Base64EncodedBytes Content
    {
      get { return m_content; }
      set
      {
        m_content = value;
        // Fires on every assignment, even when the same value is set again.
        EventUtility.FireEvent<EventArgs>( ContentChanged, this, EventArgs.Empty );
      }
    }

    public ContentType ContentType { get; private set; }

    protected override void UpdateTypeSpecificState( IDomainObject obj )
    {
      Document doc = TypeUtility.RequireType<Document>( obj );

      ContentType = doc.ContentType;
      // Goes through the property so that refreshing from another document notifies ContentChanged
      // listeners.
      Content = doc.Content;
    }

    public Document Copy()
    {
      // The copy keeps the same Id, and its ContentChanged starts with no subscribers.
      return new Document( Id, ContentType, Name ) { Content = m_content };
    }
  }
}
