/*
 * Serializable base for named, grouped resources bound to a ContentSpec. The thumbnail and its
 * change event are excluded from serialization, so a deserialized instance has no thumbnail and no
 * subscribers.
 */
namespace Nortenia.Commons.IO
{
  using System;
  using System.Drawing;
  using CommonInterfaces;
  using EventHandling;

  [Serializable]
  public abstract class Resource
    : IResource
  {
    private readonly ContentSpec m_contentSpec;

    [NonSerialized]
    private Image m_thumbnail;

    public string HoverText { get; set; }

    public object Tag { get; set; }

    public string Name { get; set; }

    public string Group { get; set; }

    /// <summary>
    /// field: applies NonSerialized to the event's backing delegate.
    /// </summary>
    [field: NonSerialized]
    public event EventHandler ThumbnailChanged;

    protected Resource( ContentSpec contentSpec )
      : this( contentSpec, string.Empty, string.Empty )
    {
    }

    protected Resource( ContentSpec contentSpec, string name, string group )
    {
      m_contentSpec = contentSpec;
      Group = group;
      Name = name;
    }

    /// <summary>
    /// An empty Group prints as "root", so Name "logo" gives "root.logo = " followed by the spec's
    /// Uri.
    /// </summary>
    public override string ToString()
    {
      return string.Format( "{0}.{1} = {2}", ( string.IsNullOrEmpty( Group ) ? "root" : Group ), Name,
                            m_contentSpec.Uri );
    }


    public ContentSpec ContentSpec
    {
      get { return m_contentSpec; }
    }

    public Image Thumbnail
    {
      get
      {
        return m_thumbnail;
      }
      // The event goes through EventUtility.FireEvent on every assignment, including null or the
      // same image.
      set
      {
        m_thumbnail = value;
        EventUtility.FireEvent( ThumbnailChanged, this, EventArgs.Empty );
      }
    }
  }
}
