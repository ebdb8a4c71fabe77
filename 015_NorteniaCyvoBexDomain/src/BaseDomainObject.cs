using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Nortenia.Commons;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Persist;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// Base class for any CyvoBex Domain Object.
  /// </summary>
  public abstract class BaseDomainObject : BaseVersionedResource, IDomainObject
  {
    /// <summary>
    /// Global counter for instance numbers
    /// </summary>
    private static int s_nextInstanceNumber = 0;
    /// <summary>
    /// This datum is used for internal bookkeeping.
    /// </summary>
    [Equality(EqualityType.Skip)]
    private readonly int m_instanceNumber;

    /// <summary>
    /// Flag indicating whether this object was saved in a previous
    /// format and needed to have its data transformed to match the
    /// current format.
    /// </summary>
    /// <value>
    /// <code>true</code> if was transformed; <code>false</code> otherwise.
    /// </value>
    public bool WasTransformedOnLoad { get; set; }

    /// <summary>
    /// Zero-arg constructor for the class.
    /// </summary>
    static BaseDomainObject()
    {
      // Registers bitmap-aware equality for image content, so content comparisons use
      // BitmapUtility.AreEqual rather than the default equality. This runs once, before any domain
      // object is created.
      Content<System.Drawing.Bitmap>.RegisterEqualsFunction( BitmapUtility.AreEqual );
      Content<System.Drawing.Image>.RegisterEqualsFunction( BitmapUtility.AreEqual );
    }

    /// <summary>
    /// Calls nest, and each BeginUpdate must be matched by one EndUpdate. The counter is changed
    /// with Interlocked so that concurrent callers do not lose increments.
    /// </summary>
    protected void BeginUpdate()
    {
      Interlocked.Increment(ref m_updateDepth);
    }

    protected void EndUpdate()
    {
      Interlocked.Decrement(ref m_updateDepth);
    }

    /// <summary>
    /// This is true while at least one BeginUpdate has no matching EndUpdate yet. Subclasses can
    /// test it to hold back side effects during a bulk update.
    /// </summary>
    protected bool IsUpdating
    {
      get
      {
        return m_updateDepth > 0;
      }
    }

    #region IDomainObject Members

    /// <summary>
    /// Constructor for the class.
    /// </summary>
    /// <param name="domainObjectRef"></param>
    protected BaseDomainObject(DomainObjectRef domainObjectRef)
      :
      this( domainObjectRef.URI, domainObjectRef.Name, ParseUtility.ParseEnum<CyvoBexObjectTypeEnum>( domainObjectRef.TypeName ), domainObjectRef.Owner )
    {
    }

    /// <summary>
    /// Constructor for the class.
    /// </summary>
    /// <param name = "id">The id of the underlying unique object and the uri of the resource.</param>
    /// <param name="name">The display name of this object.</param>
    /// <param name="logicalType">The logical type of the object.</param>
    protected BaseDomainObject(string id, string name, CyvoBexObjectTypeEnum logicalType)
      :
      this( id, name, logicalType, (string) null )
    {
    }

    /// <summary>
    /// Constructor for the class.
    /// </summary>
    /// <param name = "id">The id of the underlying unique object and the uri of the resource.</param>
    /// <param name="name">The display name of this object.</param>
    /// <param name="logicalType">The logical type of the object.</param>
    protected BaseDomainObject(string id, string name, CyvoBexObjectTypeEnum logicalType, Participant owner)
      :
      this( id, name, logicalType, owner != null ? owner.Id : Participant.LocalParticipant.Id )
    {
    }

    /// <summary>
    /// Constructor for the class.
    /// </summary>
    /// <param name = "id">The id of the underlying unique object and the uri of the resource.</param>
    /// <param name="name">The display name of this object.</param>
    /// <param name="logicalType">The logical type of the object.</param>
    protected BaseDomainObject(Guid id, string name, CyvoBexObjectTypeEnum logicalType)
      :
      this( id, name, logicalType, (string) null )
    {
    }

    /// <summary>
    /// Constructor for the class.
    /// </summary>
    /// <param name = "id">The id of the underlying unique object and the uri of the resource.</param>
    /// <param name="name">The display name of this object.</param>
    /// <param name="logicalType">The logical type of the object.</param>
    protected BaseDomainObject(Guid id, string name, CyvoBexObjectTypeEnum logicalType, string owner)
      :
      this( id.ToString(), name, logicalType, owner )
    {
    }

    /// <summary>
    /// Constructor for the class.
    /// </summary>
    /// <param name = "id">The id of the underlying unique object and the uri of the resource.</param>
    /// <param name="name">The display name of this object.</param>
    /// <param name="logicalType">The logical type of the object.</param>
    protected BaseDomainObject(string id, string name, CyvoBexObjectTypeEnum logicalType, string owner)
      :
      this(id, name, logicalType, owner != null ? new Identity<string>(owner, string.Empty) : null)
    {
    }

    /// <summary>
    /// Constructor for the class.
    /// </summary>
    /// <param name = "id">The id of the underlying unique object and the uri of the resource.</param>
    /// <param name="name">The display name of this object.</param>
    /// <param name="logicalType">The logical type of the object.</param>
    protected BaseDomainObject(string id, string name, CyvoBexObjectTypeEnum logicalType, Identity<string> owner)
      :
      base(NormalizeUriAndId(id))
    {
      // Instance numbers start at 1 and stay unique across threads. They are only used to tell
      // objects apart in logs and in ToString.
      m_instanceNumber = Interlocked.Increment(ref s_nextInstanceNumber);
      ContainmentLevel = 0;
      m_name = name;
      m_logicalType = logicalType;
      // A null owner falls back to the local participant. Controller and owner start out as the
      // same identity.
      OwningParticipant = owner ?? Participant.LocalParticipant.Identity;
      ControllingParticipant = owner ?? Participant.LocalParticipant.Identity;
    }

    /// <summary>
    /// This is used to identify an object in log messages.
    /// </summary>
    [Category( "Internal Bookkeeping" )]
    public int InstanceNumber
    {
      get
      {
        return m_instanceNumber;
      }
    }

    private bool m_isShared = false;
    /// <summary>
    /// Indicates if this object can be shared with other participants in the CyvoBex network.
    /// </summary>
    public bool IsShared
    {
      get
      {
        return m_isShared;
      }
      set
      {
        m_isShared = value;
        // The event fires on every set, even when the value does not change, and it ignores
        // IsInitializing.
        EventUtility.FireEvent( IsSharedChanged, this, EventArgs.Empty );
      }
    }

    /// <summary>
    /// This static method is designed to be used to convert a URL or URI that
    /// are used as arguments to constructors into the unique id of a resource.
    /// That is the id of the format "/store/[participant-id]/[resource-id]".
    /// Note that the simple method of just taking everything after the last "/"
    /// will not work as we need ids in previous format to be valid.
    /// </summary>
    public static string NormalizeUriAndId(string idOrUri)
    {
      // Null, empty or whitespace input yields null, so the base resource is built with a null id.
      if (string.IsNullOrWhiteSpace(idOrUri)) return null;

      // Only store paths are reduced to their last segment. For example, "/store/p1/abc" becomes
      // "abc". Ids in any other form are passed through unchanged.
      if (idOrUri.StartsWith("/store"))
      {
        int lastSlashIndex = idOrUri.LastIndexOf('/');
        // A path ending in "/" has nothing after the slash and is returned whole rather than as an
        // empty id.
        if (-1 != lastSlashIndex && idOrUri.Length > (lastSlashIndex + 1))
        {
          idOrUri = idOrUri.Substring(lastSlashIndex + 1);
        }
      }

      return idOrUri;
    }

    public override string ToString()
    {
      return string.Format("{0} {1} \"{2}\" - {3}", m_logicalType, m_instanceNumber, m_name, Id);
    }

    #endregion IDomainObject Members

    #region INamed Members

    private string m_name;

    /// <summary>
    /// The name of the object.
    /// </summary>
    [Category("Common")]
    public string Name
    {
      get
      {
        return m_name;
      }
      set
      {
        // An unchanged name raises no NameChanged event.
        if (Equals(m_name, value)) return;
        m_name = value;
        EventUtility.FireEvent( NameChanged, this, new ObjectEventArgs<INamed>( this ) );
      }
    }

    /// <summary>
    /// Event raised after the name of this object is changed.
    /// </summary>
    public event EventHandler<ObjectEventArgs<INamed>> NameChanged;

    #endregion INamed Members

    #region IReferenceable Members

    /// <summary>
    /// Property that represents a reference to this object.
    /// </summary>
    [Category( "Retrieval" )]
    public DomainObjectRef Ref
    {
      get
      {
        // A new reference is built on each call. It reads OwningParticipant.Id, so it needs a
        // non-null owner.
        return new DomainObjectRef( Name, LogicalTypeName, Id ) { Owner = OwningParticipant.Id };
      }
    }

    /// <summary>
    /// Retrieve the name of the Logical Type of the object.
    /// </summary>
    [Category( "Retrieval" )]
    public string LogicalTypeName
    {
      get
      {
        return LogicalType.ToString();
      }
    }

    /// <summary>
    /// Property that represents the logical type of the object.
    /// </summary>
    [Category("Retrieval")]
    public CyvoBexObjectTypeEnum LogicalType
    {
      get
      {
        return m_logicalType;
      }
    }

    [Category( "Retrieval" )]
    public event EventHandler<ObjectEventArgs<IDomainObject>> RetrievalStatusChanged;

    #endregion IReferenceable Members

    #region IOwnable Members

    private ContentStatusEnum m_retrievalStatus = ContentStatusEnum.NotRetrieved;

    [NonSerialized]
    [Equality(EqualityType.Skip)]
    private readonly List<Action> m_actionsPendingCompletion = new List<Action>();
    /// <summary>
    /// Stores the type of object.
    /// </summary>
    private readonly CyvoBexObjectTypeEnum m_logicalType;

    [Category("Ownership")]
    public Identity<string> ControllingParticipant
    {
      get
      {
        // When no controller is set, the owner counts as the controller.
        return m_controllingParticipant ?? OwningParticipant;
      }
      set
      {
        if (Equals(m_controllingParticipant, value)) return;
        m_controllingParticipant = value;
        Fire(ControllingParticipantChanged);
      }
    }

    [Category("Ownership")]
    public Identity<string> OwningParticipant
    {
      get
      {
        return m_owningParticipant;
      }
      set
      {
        if (Equals(m_owningParticipant, value)) return;
        m_owningParticipant = value;
        Fire(OwningParticipantChanged);
      }
    }

    /// <summary>
    /// Utility method for determining if the node viewed on the local client
    /// belongs to the local participant.
    /// </summary>
    [Category("Ownership")]
    public bool BelongsToLocalParticipant
    {
      get
      {
        // An object with no owner is treated as local.
        return null == OwningParticipant || Equals(OwningParticipant.Id, Participant.LocalParticipant.ParticipantId);
      }
    }

    /// <summary>
    /// Utility method for determining if the node of the local participant belongs to
    /// the participant viewed on the local client
    /// </summary>
    [Category("Ownership")]
    public bool ControlledByLocalParticipant
    {
      get
      {
        return null == ControllingParticipant || Equals(ControllingParticipant.Id, Participant.LocalParticipant.ParticipantId);
      }
    }

    [Category("Retrieval")]
    public ContentStatusEnum RetrievalStatus
    {
      get
      {
        lock (m_retrievalStatusLock)
        {
          return m_retrievalStatus;
        }
      }
      set
      {
        int pendingActionsRun = 0;
        lock (m_retrievalStatusLock)
        {
          // Every set raises RetrievalStatusChanged. It does so even when the status is unchanged
          // and even when the new status is not terminal.
          m_retrievalStatus = value;

          // Run all the pending actions because they can not wait and then clear out the pending
          // actions because they are no longer required to be run
          if (ContentStatusEnum.Completed == m_retrievalStatus || ContentStatusEnum.Loaded == m_retrievalStatus)
          {
            // Pending actions run while the status lock is held. An action that reads
            // RetrievalStatus re-enters the same lock on the same thread, which is allowed. If an
            // action throws, the rest are skipped and the queue is not cleared.
            m_actionsPendingCompletion.ForEach(action => action.Invoke());
            pendingActionsRun = m_actionsPendingCompletion.Count;
            m_actionsPendingCompletion.Clear();
          }
        }

        // Logging and the event are kept outside the lock, so handlers never run while the lock is
        // held.
        if (pendingActionsRun > 0)
        {
          Logger.LogDebugFormat("Ran {0} pending actions upon retrieval of {1} and cleared pending actions list.", pendingActionsRun, this);
        }

        EventUtility.FireEvent( RetrievalStatusChanged, this, new ObjectEventArgs<IDomainObject>( this ) );
      }
    }

    private Identity<string> m_controllingParticipant;
    private Identity<string> m_owningParticipant;

    /// <summary>
    /// Update the state of this object from a source object.
    /// </summary>
    /// <param name="source">The object to update state from.</param>
    public void UpdateFrom(IDomainObject source)
    {
      // The copy is deferred until the source has finished loading, so partially retrieved state
      // is never copied.
      source.AfterRetrieval(
        () =>
        {
          lock (this)
          {
            // BeginUpdate marks a bulk update, but the setters below still raise their own change
            // events.
            BeginUpdate();
            Logger.LogDebugFormat("Updating {0} from {1}.", this, source);
            Name = source.Name;
            ControllingParticipant = CopyUtility.Copy(source.ControllingParticipant);
            OwningParticipant = CopyUtility.Copy(source.OwningParticipant);
            Revision = source.Revision;
            UpdateTypeSpecificState(source);
            // Status is copied last. If it becomes Completed or Loaded, this object's queued
            // actions run only after all of its other state has been updated.
            RetrievalStatus = source.RetrievalStatus;
            // EndUpdate is not in a finally block, so an exception in UpdateTypeSpecificState
            // leaves IsUpdating stuck at true.
            EndUpdate();
          }
        }
        );
    }

    /// <summary>
    /// Run <code>action</code> once content is ready to be retrieved.
    /// If content is currently available then the action will be run
    /// immediately, otherwise it will be run once all the content is
    /// retrieved.
    /// </summary>
    /// <param name="action">The action to run.</param>
    public void AfterRetrieval(Action action)
    {
      bool pending = false;
      ContentStatusEnum status;
      lock (m_retrievalStatusLock)
      {
        status = m_retrievalStatus;
        // Completed and Loaded are the ready states; any other status queues the action. The check
        // and the enqueue happen under the same lock the status setter uses, so an action cannot
        // be queued after the queue has been drained.
        if (ContentStatusEnum.Completed == status || ContentStatusEnum.Loaded == status)
        {
          pending = false;
        }
        else
        {
          pending = true;
          m_actionsPendingCompletion.Add(action);
        }
      }

      if (pending)
      {
        Logger.LogDebugFormat("Queued action to run upon retrieval of object {0}.", this);
      }
      else
      {
        Logger.LogDebugFormat("Running action immediately because retrieval status was {0} for object {1}.", status, this);
        // The action is invoked outside the lock, on the caller's thread.
        action.Invoke();
      }
    }

    protected abstract void UpdateTypeSpecificState( IDomainObject source );

    #endregion IOwnable Members

    #region Relationship Members

    [Category( "Relationships" )]
    public virtual IEnumerable<IDomainObject> ChildObjects
    {
      get
      {
        yield break;
      }
    }

    [Category("Relationships")]
    public int ContainmentLevel { get; protected set; }

    #endregion Relationship Members

    #region State management

    public event EventHandler ControllingParticipantChanged;

    public event EventHandler OwningParticipantChanged;

    public event EventHandler IsSharedChanged;

    public event EventHandler ThumbnailChanged;

    public bool IsInitializing { get; set; }

    protected void Fire(EventHandler handler)
    {
      // Ownership change events are suppressed while IsInitializing is true.
      if (IsInitializing) return;
      EventUtility.FireEvent(handler, this, EventArgs.Empty);
    }

    [NonSerialized]
    [Equality(EqualityType.Skip)]
    private readonly object m_retrievalStatusLock = new object();
    [NonSerialized]
    [Equality(EqualityType.Skip)]
    private TypeUtility m_typeUtility;
    protected TypeUtility TypeUtility
    {
      get
      {
        // The helper is created lazily because it is not serialized, so it may be missing after
        // deserialization.
        return m_typeUtility ?? (m_typeUtility = new TypeUtility(Logger));
      }
    }

    [NonSerialized]
    [Equality(EqualityType.Skip)]
    private int m_updateDepth = 0;


    #endregion State managment

    #region Logging 

    [NonSerialized]
    [Equality(EqualityType.Skip)]
    private static readonly Dictionary<string, LogHelper> s_loggersByName = new Dictionary<string, LogHelper>();

    private string LogName
    {
      get
      {
        // The name is part of the key, so renaming an object switches it to a different logger.
        return string.Format("{0}:{1}:{2}", GetType().Name, InstanceNumber, Name);
      }
    }
    protected LogHelper Logger
    {
      get
      {
        string instanceKey = "Nortenia.CyvoBex.Domain.BaseDomainObject!" + LogName;
        // Loggers are cached per key and the cache is never pruned. Every distinct type, instance
        // and name combination keeps its own entry for the life of the process.
        lock (s_loggersByName)
        {
          if (!s_loggersByName.ContainsKey(instanceKey))
          {
            s_loggersByName[instanceKey] = new LogHelper(instanceKey);
          }
          return s_loggersByName[instanceKey];
        }
      }
    }
    #endregion

    /// <summary>
    /// Helper method to copy the value from a Content variable into a
    /// new image and return the new content.
    /// </summary>
    /// <param name="content">The content containing the value to copy.</param>
    /// <returns>The copied value or null if <paramref name="content"/> is null.</returns>
    protected static System.Drawing.Image CopyOfContentValue(Content<System.Drawing.Image> content)
    {
      System.Drawing.Image value = null;
      if (null != content)
      {
        // The value is read and copied under the content's lock, so it cannot change partway
        // through the copy. The result is an independent Bitmap that the caller owns.
        lock (content)
        {
          if (null == content.Value) return null;
          value = new System.Drawing.Bitmap(content.Value);
        }
      }
      return value;
    }

    public virtual Content<System.Drawing.Image> Thumbnail
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// Fire the ThumbnailChanged event.
    /// </summary>
    protected void FireThumbnailChanged()
    {
      EventUtility.FireEvent(ThumbnailChanged, this, EventArgs.Empty);
    }
  }
}
