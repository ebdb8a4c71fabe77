/*
 * Represents a handout: a domain object that holds image content and raises ContentChanged when
 * that content is replaced. Assigning Content does not store the value directly; the assignment is
 * dispatched to the UI thread and goes through ContentUpdater, which receives the backing field by
 * reference, the handler and the event. UpdateTypeSpecificState merges another Handout into this
 * one. It adopts the incoming content object when none is set yet, and otherwise updates the
 * existing content in place. Log writes debug lines tagged with an identifier that is unique to
 * each instance.
 */
using System;
using System.Drawing;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Persist;
using Nortenia.Commons.Util;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.EventHandling;

namespace Nortenia.CyvoBex.Handouts
{
  public class Handout : BaseDomainObject, IHandout
  {
    /// <summary>
    /// Raised through FireContentChanged; ContentUpdater also receives this event directly.
    /// </summary>
    public event EventHandler ContentChanged;

    /// <summary>
    /// The cast picks the three-argument overload, so a handout built this way has a null owner.
    /// </summary>
    public Handout(string id, string name)
      : this(id, name, (Participant) null)
    {
    }

    public Handout(string id, string name, Participant owner)
      : base(id, name, CyvoBexObjectTypeEnum.Handout, owner)
    {
    }

    /// <summary>
    /// A fresh Guid for each object, so Log lines can tell apart two instances that share the same
    /// domain Id, such as a placeholder and a loaded copy.
    /// </summary>
    private readonly string m_instanceId = Guid.NewGuid().ToString();

    /// <summary>
    /// Builds a handout from a reference alone; HandoutModule uses this for placeholders that are
    /// later filled by UpdateFrom.
    /// </summary>
    public Handout(DomainObjectRef objectRef)
      : base(objectRef)
    {
    }

    public Image ContentValue
    {
      get
      {
        // Passes the field to CopyOfContentValue instead of returning m_content.Value directly;
        // image panes and thumbnails read this property.
        return CopyOfContentValue(m_content);
      }
    }

    private Content<Image> m_content;

    public Content<Image> Content
    {
      get { return m_content; }
      set
      {
        // The field changes only when the dispatched delegate runs, so the new value is not
        // guaranteed to be visible immediately after the setter returns.
        UpdateHandoutContent(value);
      }
    }

    private void UpdateHandoutContent(Content<Image> content)
    {
      ThreadDispatcher.RunOnUIThread(
        delegate
        {
          ContentUpdater.UpdateContent("Handout.Content", ref m_content, content, FireContentChanged, ContentChanged, this);
        }
        );
    }

    /// <summary>
    /// Adapts the EventHandler signature that ContentUpdater expects to the parameterless raiser.
    /// </summary>
    private void FireContentChanged(object sender, EventArgs e)
    {
      FireContentChanged();
    }

    private void FireContentChanged()
    {
      Fire(ContentChanged);
    }

    private static readonly LogHelper s_logger = new LogHelper(typeof (Handout));

    protected override void UpdateTypeSpecificState(IDomainObject source)
    {
      // Fails unless the source is a Handout.
      var incoming = TypeUtility.RequireType<Handout>(source);
      // With no content yet, the incoming content object is adopted through the setter. Otherwise
      // the existing object is updated in place, so handlers already attached to it, such as
      // HandoutModule's ValueChanged thumbnail refresh, stay attached.
      if (null == Content)
      {
        Content = incoming.Content;
      }
      else
      {
        Content.UpdateFrom(incoming.Content);
      }
    }

    public void Log(string msg)
    {
      s_logger.LogDebugFormat("SUPERTRACE: Handout {0} says: {1}", m_instanceId, msg);
    }
  }
}
