/*
 * Stores and loads domain objects as XML in a content store, using an IO handler picked by a
 * logical type enum parsed from each object's LogicalTypeName or reference TypeName. Save has the
 * handler write the object, then stores the bytes under a URI derived from the object; any change
 * signalled on the domain object event channel is saved the same way. Find reads local objects
 * straight from the store. Objects owned by another participant, and local misses whose reference
 * has no owner, get a placeholder that is returned at once and filled later on the UI thread when
 * the content retriever completes. Every operation needs a handler registered for the object's
 * type, or GetHandler throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using Nortenia.Commons;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Persist;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.CommonInterfaces.IO;
using Nortenia.CyvoBex.Config;
using Nortenia.CyvoBex.Data.Message.V1;
using Nortenia.CyvoBex.Data.Session.V1;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Resources;

namespace Nortenia.CyvoBex.DAO
{
  public class CyvoBexDAO : ICyvoBexDAO, ICyvoBexDAOTestHooks
  {
    /// <summary>
    /// Backs every save, find, list and delete in this class; its keys are absolute URIs built by
    /// UriBasedIdentificationScheme.
    /// </summary>
    private readonly IContentStore m_contentStore;
    private readonly IContentRetriever m_contentRetriever;
    private readonly TypeUtility m_typeUtility;
    private readonly ValueUtility m_valueUtility;
    private readonly LogHelper m_logger = new LogHelper( "Nortenia.CyvoBex.DAO.CyvoBexDAO" );
    /// <summary>
    /// Filled by LoadKnownHandlers in the constructor and then by RegisterHandler; registering a
    /// type again replaces its handler.
    /// </summary>
    private readonly Dictionary<CyvoBexObjectTypeEnum, IDomainObjectIOHandler> m_handlersByType =
      new Dictionary<CyvoBexObjectTypeEnum, IDomainObjectIOHandler>();
    private readonly IDomainObjectEventChannel m_domainObjectEventChannel;
    private readonly IInvitationDAO m_invitationDao;

    public IInvitationDAO InvitationDAO
    {
      get
      {
        return m_invitationDao;
      }
    }

    /// <summary>
    /// Any object changed on the channel goes through Save, so its type needs a registered handler
    /// or GetHandler throws inside this event.
    /// </summary>
    void m_domainObjectEventChannel_DomainObjectChanged( object sender, ObjectEventArgs<IDomainObject> e )
    {
      m_logger.LogDebugFormat( "Saving domain object due to change signaled through the domain object event channel." );
      Save( e.Object );
    }

    /// <summary>
    /// The utilities are created first because the argument checks use m_valueUtility;
    /// contentResolver is not checked and only reaches GameConverter. Subscribing to the channel is
    /// the last step, after the handlers exist.
    /// </summary>
    public CyvoBexDAO( IContentStore contentStore, IContentResolver contentResolver, IContentRetriever contentRetriever, IDomainObjectEventChannel domainObjectEventChannel )
    {
      m_typeUtility = new TypeUtility( m_logger );
      m_valueUtility = new ValueUtility( m_logger );
      m_contentStore = m_valueUtility.InvalidIfNull( contentStore, "contentStore" );
      m_contentRetriever = m_valueUtility.InvalidIfNull( contentRetriever, "contentRetriever" );
      m_invitationDao = new InvitationDAO( this );

      LoadKnownHandlers( contentResolver );

      m_domainObjectEventChannel = m_valueUtility.InvalidIfNull( domainObjectEventChannel, "domainObjectEventChannel" );
      m_domainObjectEventChannel.DomainObjectChanged += new EventHandler<ObjectEventArgs<IDomainObject>>( m_domainObjectEventChannel_DomainObjectChanged );
    }

    /// <summary>
    /// The store is rooted at the virtual "/etdata" directory, and caching follows the
    /// application's resource management setting; the external source may be null.
    /// </summary>
    public static IContentStore CreateContentStore(IApplicationConfig appConfig, IErrorReporter errorReporter, IContentSource externalContentSource = null )
    {
      var store = 
        new ContentStore( VirtualFileSystem.Default.GetDirectory( "/etdata" ), externalContentSource, errorReporter )
          {
            IsCachingOn = appConfig.ResourceManagementConfig.IsContentCachingEnabled
          };

      return store;
    }

    /// <summary>
    /// One GameConverter serves both registered types. Campaign reads and writes IGame, and
    /// CampaignParticipantView reads and writes itself; any other type needs RegisterHandler before
    /// use.
    /// </summary>
    private void LoadKnownHandlers( IContentResolver contentResolver )
    {
      var gameConverter = new GameConverter( contentResolver, this );
      RegisterHandler( CyvoBexObjectTypeEnum.CampaignParticipantView, 
        new DomainObjectIOHandler<CampaignParticipantView, CampaignParticipantViewData>( gameConverter, "http://xml.cyvobex.com/Session/v1", null ) );
      RegisterHandler( CyvoBexObjectTypeEnum.Campaign, 
        new DomainObjectIOHandler<IGame, CampaignData>( gameConverter, "http://xml.cyvobex.com/Session/v1", null ) );
    }

    /// <summary>
    /// A null handler is ignored, so any handler already mapped to that type stays in place.
    /// </summary>
    public void RegisterHandler( CyvoBexObjectTypeEnum domainObjectType, IDomainObjectIOHandler ioHandler )
    {
      if( null != ioHandler )
      {
        m_handlersByType[domainObjectType] = ioHandler;
      }
    }

    /// <summary>
    /// The returned reference is the one Find expects later, because its URI is the same key the
    /// bytes are stored under.
    /// </summary>
    public DomainObjectRef Save( IDomainObject domainObj )
    {
      var objType = ParseUtility.ParseEnum<CyvoBexObjectTypeEnum>( domainObj.LogicalTypeName );
      var ioHandler = GetHandler( objType );
      var objRef = UriBasedIdentificationScheme.GetDomainObjectRef( objType, domainObj );
      using( MemoryStream memStream = new MemoryStream() )
      {
        ioHandler.WriteDomainObject( domainObj, memStream, false);
        // GetBuffer returns the whole backing array, which can be longer than what was written, so
        // only Length bytes are copied: 100 bytes written into a 256-byte buffer gives a 100-byte
        // array.
        byte[] bytes = new byte[memStream.Length];
        Array.Copy(memStream.GetBuffer(), bytes, bytes.Length);
        using( Stream stream = new MemoryStream( bytes ) )
        {
          m_contentStore.Save( objRef.URI, stream );
        }
      }

      return objRef;
    }

    /// <summary>
    /// Uses the handler's TextWriter overload and stores nothing; the XML is only returned as a
    /// string.
    /// </summary>
    public string AsXml( IDomainObject domainObj )
    {
      var objType = ParseUtility.ParseEnum<CyvoBexObjectTypeEnum>( domainObj.LogicalTypeName );
      var ioHandler = GetHandler( objType );
      var writer = new StringWriter();
      ioHandler.WriteDomainObject( domainObj, writer );
      return writer.ToString();
    }

    /// <summary>
    /// Parsing objType's name gives back the same enum value; the "as" cast yields null when the
    /// handler reads an object that is not T.
    /// </summary>
    private T LoadFromXmlString<T>( CyvoBexObjectTypeEnum objType, string source )
      where T : class, IDomainObject
    {
      using( TextReader sr = new StringReader( source ) )
      {
        var type = ParseUtility.ParseEnum<CyvoBexObjectTypeEnum>( objType.ToString() );
        var handler = GetHandler( type );
        object s = handler.ReadDomainObject( sr );
        return s as T;
      }
    }

    /// <summary>
    /// Writes the handler's output decoded as UTF-8 and flushes it, but leaves output open for the
    /// caller to dispose.
    /// </summary>
    public void WriteTo( IDomainObject domainObj, TextWriter output )
    {
      var objType = ParseUtility.ParseEnum<CyvoBexObjectTypeEnum>( domainObj.LogicalTypeName );
      var ioHandler = GetHandler( objType );
      using( MemoryStream memStream = new MemoryStream())
      {
        ioHandler.WriteDomainObject( domainObj, memStream, false);
        output.Write( Encoding.UTF8.GetString( memStream.ToArray() ) );
      }
      output.Flush();
    }

    public ContentSpec StoreLocalFileResource( CyvoBexObjectTypeEnum logicalType, IFileInfo file )
    {
      ContentType contentType = ContentType.FromFile( file );
      return StoreLocalFileResource( contentType, logicalType, file );
    }

    /// <summary>
    /// The URI comes from the logical type and a GUID the store computes for the file. The file is
    /// copied only when the store has no unchanged entry for this spec, so storing the same file
    /// twice writes once. The spec is returned either way.
    /// </summary>
    public ContentSpec StoreLocalFileResource( ContentType contentType, CyvoBexObjectTypeEnum logicalType, IFileInfo file )
    {
      var guid = m_contentStore.ComputeFileGuid( file );
      var absUri = UriBasedIdentificationScheme.DeriveAbsoluteLocalUri( logicalType, guid );
      string hash = HashCalculator.ComputeFileContentHash( file );
      long length = file.CalcLength();
      var spec = new ContentSpec( Participant.LocalParticipant.Id, contentType, absUri, hash, length );

      if( !m_contentStore.ExistsUnchanged( spec ) )
      {
        using( var stream = file.OpenRead() )
        {
          m_contentStore.Save( absUri, stream );
        }
      }
      return spec;
    }

    /// <summary>
    /// Returns null when the file is missing. Otherwise the spec is tagged ContentType.ImageJpeg
    /// and carries the file's hash and length, and the image is a bitmap copy from the file.
    /// </summary>
    public Content<Image> ContentFromManagedImage( string uri )
    {
      var file = VirtualFileSystem.Default.GetFile( uri );
      if( file.Exists )
      {
        long length = file.CalcLength();
        string hash = HashCalculator.ComputeFileContentHash( file );
        var spec = new ContentSpec( Participant.LocalParticipant.Id, ContentType.ImageJpeg, uri, hash, length );
        var image = file.OpenBitmapCopy();
        return new Content<Image>( spec, image );
      }
      return null;
    }

    public T Find<T>( DomainObjectRef domainObjectRef ) where T : class, IDomainObject
    {
      m_logger.LogDebugFormat( "Enter Find<{0}>({1})", typeof(T), domainObjectRef );
      return Find<T>( domainObjectRef, DoNothing );
    }

    /// <summary>
    /// An Action of IDomainObject can stand in for an Action of T here because Action is
    /// contravariant and T is a reference type deriving from IDomainObject.
    /// </summary>
    private static readonly Action<IDomainObject> DoNothing = delegate { };

    /// <summary>
    /// An unparsable TypeName logs a warning and returns null without calling onComplete.
    /// </summary>
    public T Find<T>( DomainObjectRef domainObjectRef, Action<T> onComplete ) where T : class, IDomainObject
    {
      m_logger.LogDebugFormat( "Enter Find<{0}>({1}, {2})", typeof(T), domainObjectRef.TypeName, onComplete );

      CyvoBexObjectTypeEnum logicalType;
      if( !ParseUtility.TryParseEnum( domainObjectRef.TypeName, out logicalType ) )
      {
        m_logger.LogWarning( "Unrecognized domain object type: " + domainObjectRef.TypeName );
        return default(T);
      }

      return Find( logicalType, domainObjectRef, onComplete );
    }
    /// <summary>
    /// Also used by FindOwnedResourceById, which already has the parsed type.
    /// </summary>
    internal T Find<T>( CyvoBexObjectTypeEnum logicalType, DomainObjectRef objRef, Action<T> onComplete ) where T : class, IDomainObject
    {
      m_logger.LogDebugFormat( "Enter Find<{0}>({1}, {2}, {3}", typeof(T), logicalType, objRef, onComplete );
      var result = PrimaryFind( logicalType, objRef, onComplete );
      m_logger.LogDebug( "Exit Find" );
      return result;
    }

    /// <summary>
    /// For example, with Owner "p2" and local participant "p1", the object is retrieved remotely.
    /// With Owner null, the local store is tried first and a miss goes remote. With Owner equal to
    /// the local id, a local miss returns null and onComplete never runs. GetHandler throws rather
    /// than return null for unknown types.
    /// </summary>
    private T PrimaryFind<T>( CyvoBexObjectTypeEnum logicalType, DomainObjectRef objRef, Action<T> onComplete )
      where T : class, IDomainObject
    {
      m_logger.LogDebugFormat( "Enter PrimaryFind({0}, {1}, {2}", logicalType, objRef, onComplete );
      T result = default( T );
      IDomainObjectIOHandler ioHandler = GetHandler( logicalType );
      if( ( null != ioHandler ) ) 
      {
        m_logger.LogDebug( "PrimaryFind: Got ioHandler" );
        if( IsOwnedByAnotherParticipant( objRef ) )
        {
          m_logger.LogDebug( "PrimaryFind: IsOwnedByAnotherParticipant, asking originator" );
          result = AskOriginatorForObject( objRef, ioHandler, onComplete );
        }
        else
        {
          m_logger.LogDebug( "PrimaryFind: TryToResolveLocally" );
          result = TryToResolveLocally( objRef, ioHandler, onComplete );
          m_logger.LogDebugFormat( "PrimaryFind: after TryToResolveLocally, found = '{0}', objRef.Owner='{1}'", result, objRef.Owner );
          if( null == result && String.IsNullOrWhiteSpace( objRef.Owner ) )
          {
            // If we haven't found it and don't know who the owner is...
            m_logger.LogDebug( "PrimaryFind: not found locally and no owner, so polling all participants" );
            result = AskOriginatorForObject( objRef, ioHandler, onComplete );
          }
        }
      }
      m_logger.LogDebug( "Exit PrimaryFind" );
      return result;
    }

    /// <summary>
    /// Returns null without calling onComplete when the store has no entry. When the local
    /// participant is host, a differently owned copy is re-owned and saved before it is marked
    /// LOCAL. onComplete runs synchronously and only for a non-null result of type T.
    /// </summary>
    private T TryToResolveLocally<T>( DomainObjectRef objRef, IDomainObjectIOHandler ioHandler, Action<T> onComplete) where T : class, IDomainObject
    {
      Stream stream = m_contentStore.Find( UriBasedIdentificationScheme.DeriveAbsoluteLocalUri( objRef ) );
      if( null != stream )
      {
        IDomainObject obj;
        using( stream )
        {
          obj = ioHandler.ReadDomainObject( stream );
        }
        if( Participant.LocalParticipant.IsHost && !Identity<string>.Matches( Participant.LocalParticipant.Identity, obj.OwningParticipant ) )
        {
          m_logger.LogDebugFormat( "Taking ownership of domain object found locally, because we're the host: {0}. Used to belong to: {1}.", obj, obj.OwningParticipant );
          obj.OwningParticipant = Participant.LocalParticipant.Identity;
          Save( obj );
        }
        obj.RetrievalStatus = ContentStatusEnum.LOCAL;
        T result = m_typeUtility.WarnIfNotType<T>( obj );
        if( null != result )
        {
          onComplete( result );
        }
        return result;
      }
      return default(T);
    }

    /// <summary>
    /// The caller gets the placeholder right away. The closures below capture that same instance
    /// and onComplete, so the later completion fills the object the caller already holds. If the
    /// handler's placeholder is not a T, this throws before any request is made.
    /// </summary>
    private T AskOriginatorForObject<T>( DomainObjectRef objRef, IDomainObjectIOHandler ioHandler, Action<T> onComplete )
      where T : class, IDomainObject
    {
      /*
       * Steps performed are:
       * 1. create the placeholder
       * 2. mark it as retrieving
       * 3. go to originator and request it
       * 
       */
      var placeholder = ioHandler.CreatePlaceholder( objRef ) as T;
      if( null == placeholder )
      {
        throw new InvalidStateException( "Null placeholder for domain object: " + objRef );
      }

      m_logger.LogDebugFormat( "Returning a placeholder for {0} {1})", objRef.TypeName, objRef.Identity );
      placeholder.RetrievalStatus = ContentStatusEnum.AWAITING_RETRIEVAL;
      void AsyncRequestCompleteDelegate( AsyncContentRequestStatus<ContentRequestData> requestStatus )
      {
        // Both callbacks hand off to the UI thread, so OnContentRequestComplete and onComplete run
        // there and not on the retriever's thread.
        ThreadDispatcher.Current.RunOnUIThread( () => OnContentRequestComplete( placeholder, requestStatus, onComplete ) );
      }

      void AsyncRequestProgressDelegate( AsyncContentRequestStatus<ContentRequestData> requestStatus )
      {
        ThreadDispatcher.Current.RunOnUIThread( () => OnContentRequestProgress( placeholder, requestStatus ) );
      }

      m_logger.LogDebugFormat( "Retrieving {0}, '{1}' from {2}.", objRef.TypeName, objRef.Name, objRef.Owner );
      var uri = UriBasedIdentificationScheme.DeriveAbsoluteLocalUri( objRef );
      // objRef.Owner may be null here when PrimaryFind falls through after a local miss on a
      // reference with no owner.
      m_contentRetriever.BeginRetrieve( objRef.Owner, uri, AsyncRequestProgressDelegate, AsyncRequestCompleteDelegate );
      placeholder.RetrievalStatus = ContentStatusEnum.RETRIEVING;
      return placeholder;
    }

    /// <summary>
    /// Only logs each update; the placeholder is not changed.
    /// </summary>
    private void OnContentRequestProgress<T>( T placeholder, AsyncContentRequestStatus<ContentRequestData> status )
      where T : class, IDomainObject
    {
      m_logger.LogDebugFormat( "Received content request progress update: {0}.", status );
    }

    /// <summary>
    /// This runs in a fixed order: load and validate the object, copy it into the placeholder, let
    /// a host take ownership, call onComplete, drop a stale local copy, and fire the retrieved
    /// event. When the content is null, the placeholder becomes Unavailable and neither onComplete
    /// nor the retrieved event fires.
    /// </summary>
    private void OnContentRequestComplete<T>( T placeholder, AsyncContentRequestStatus<ContentRequestData> status, Action<T> onComplete )
      where T : class, IDomainObject
    {
      if( null == status.Content )
      {
        // The owner had nothing to give, so the placeholder is all there is.
        m_logger.LogWarningFormat( "No content for '{0}' from {1}.", placeholder, placeholder.OwningParticipant );
        placeholder.RetrievalStatus = ContentStatusEnum.Unavailable;
        return;
      }
      m_logger.LogDebugFormat( "Retrieved '{0}' from {1}.", placeholder, placeholder.OwningParticipant );

      CyvoBexObjectTypeEnum logicalType = ParseUtility.ParseEnum<CyvoBexObjectTypeEnum>( placeholder.LogicalTypeName );
      string xmlString = status.Content.OriginalValueAsString;
      var obj = LoadFromXmlString<IDomainObject>( logicalType, xmlString );
      // An object upgraded while loading is saved at once, before the owner is reconciled below,
      // so that saved copy carries the owner read from the XML.
      if( obj.WasTransformedOnLoad )
      {
        Save( obj );
      }
      obj.RetrievalStatus = ContentStatusEnum.COMPLETE_SUCCESS;

      // The owner on the reference, held by the placeholder, overrides the owner inside the
      // retrieved XML.
      if( !Identity<string>.Matches( obj.OwningParticipant, placeholder.OwningParticipant ) )
      {
        m_logger.LogWarningFormat( "Owner ({0}) of retrieved domain object, '{1}', does not match owner on object reference, '{2}'.",
                                  obj.OwningParticipant, obj, placeholder.OwningParticipant );
        obj.OwningParticipant = placeholder.OwningParticipant;
      }

      // UpdateFrom copies the loaded data into the placeholder instance the caller was given,
      // instead of handing over the new object.
      placeholder.UpdateFrom( obj );

      if( Participant.LocalParticipant.IsHost )
      {
        //We are the host, so it should not be owned by organizer in the met time. Take ownership of the object.
        Identity<string> oldOwner = placeholder.OwningParticipant; 
        m_logger.LogInfoFormat( "Local participant is game organizer and is taking ownership of '{0}' from {1}.", placeholder, oldOwner );
        placeholder.OwningParticipant = Participant.LocalParticipant.Identity;
        Save( placeholder );
        // Listeners receive the previous owner's Id, taken before the placeholder was re-owned and
        // saved.
        m_domainObjectEventChannel.FireDomainObjectOwnershipChanged( this, placeholder, oldOwner.Id );
      }

      placeholder.RetrievalStatus = ContentStatusEnum.COMPLETE_SUCCESS;

      // onComplete sees the final owner and status, but runs before any stale local copy is
      // deleted and before the retrieved event.
      onComplete( placeholder );

      // if some other participant has ownership then...
      if( !Equals( placeholder.OwningParticipant.Id, Participant.LocalParticipant.Id ) ) 
      {
        // If we already have a copy locally then delete it because it is now stale and some other participant is now the master
        if( InLocalStore( placeholder.Ref ) && Delete( placeholder.Ref ) )
        {
          m_logger.LogInfoFormat( "Deleted local copy of domain object, {0} ({1}:{2}) due to change in ownership to participant {3}.", 
                                  placeholder.LogicalTypeName, placeholder.Name, placeholder.Id, placeholder.OwningParticipant );
        }
      }

      m_domainObjectEventChannel.FireDomainObjectRetrieved( this, placeholder );
    }

    /// <summary>
    /// Only a null Owner counts as unowned. An empty Owner differs from any participant id, so it
    /// is treated as remote, and PrimaryFind's blank-owner fallback is reached only for null.
    /// </summary>
    private static bool IsOwnedByAnotherParticipant(DomainObjectRef objectRef)
    {      
      return ( null != objectRef.Owner && !Equals( objectRef.Owner, Participant.LocalParticipant.ParticipantId ) );
    }

    /// <summary>
    /// Builds a reference from the identity's id and name and resolves it with the no-op callback.
    /// </summary>
    public T FindOwnedResourceById<T>( CyvoBexObjectTypeEnum logicalType, Identity<string> identity ) where T : class, IDomainObject
    {
      string uri = UriBasedIdentificationScheme.DeriveAbsoluteLocalUri( logicalType, identity.Id );
      var objectRef = new DomainObjectRef( identity.Name, logicalType.ToString(), uri );
      return Find<T>( logicalType, objectRef, DoNothing );
    }

    /// <summary>
    /// Every URI listed under the type name is read. A read that throws is logged and skipped, and
    /// a read object that is not T is added as null.
    /// </summary>
    public List<T> GetList<T>( CyvoBexObjectTypeEnum logicalType ) where T : class, IDomainObject
    {
      var results = new List<T>();
      IDomainObjectIOHandler ioHandler = GetHandler( logicalType );
      if( null != ioHandler )
      {
        IEnumerable<string> list = m_contentStore.List( logicalType.ToString() );
        foreach( string uri in list )
        {
          try
          {
            using( Stream stream = m_contentStore.Find( uri ) )
            {
              T obj = ioHandler.ReadDomainObject( stream ) as T;
              results.Add( obj );
            }
          }
          catch( Exception e )
          {
            m_logger.LogErrorFormat( e, "Skipping invalid object {0}.", uri );
          }
        }
      }
      return results;
    }

    private IDomainObjectIOHandler GetHandler( CyvoBexObjectTypeEnum logicalType )
    {
      return GetTypeSpecificFunctor( logicalType, m_handlersByType );
    }

    /// <summary>
    /// Throws InvalidStateException, with the map's value type and the logical type in the message,
    /// so callers never receive null.
    /// </summary>
    private static T GetTypeSpecificFunctor<T>( CyvoBexObjectTypeEnum logicalType, Dictionary<CyvoBexObjectTypeEnum, T> map )
    {
      if( map.ContainsKey( logicalType ) )
      {
        return map[logicalType];
      }
      throw new InvalidStateException( string.Format( "No {0} for domain object of type {1}", typeof(T), logicalType ) );
    }

    #region ICyvoBexDAOTestHooks Members

    /// <summary>
    /// Explicit interface implementation, so this is reachable only through ICyvoBexDAOTestHooks.
    /// </summary>
    IDomainObjectIOHandler ICyvoBexDAOTestHooks.FindHandlerForType( CyvoBexObjectTypeEnum logicalType )
    {
      return GetHandler( logicalType );
    }

    #endregion

    /// <summary>
    /// Returns the store's result, which the ownership cleanup in OnContentRequestComplete uses to
    /// decide whether to log.
    /// </summary>
    public bool Delete( DomainObjectRef domainObjectRef )
    {
      m_logger.LogDebugFormat( "Deleting domain object {0}.", domainObjectRef );
      var absUri = UriBasedIdentificationScheme.DeriveAbsoluteLocalUri( domainObjectRef );
      return m_contentStore.Delete( absUri );
    }

    /// <summary>
    /// Opens the entry only to test that it exists; a using block accepts a null stream, so a miss
    /// disposes nothing and returns false.
    /// </summary>
    private bool InLocalStore( DomainObjectRef domainObjectRef )
    {
      var absUri = UriBasedIdentificationScheme.DeriveAbsoluteLocalUri( domainObjectRef );
      using( var stream = m_contentStore.Find( absUri ) )
      {
        if( null != stream )
        {
          return true;
        }
      }
      return false;
    }

    public IFileInfo GetFile( CyvoBexObjectTypeEnum logicalType, string id )
    {
      return m_contentStore.GetFile( logicalType.ToString(), id );
    }

    public string GetUri( CyvoBexObjectTypeEnum logicalType, string id )
    {
      return UriBasedIdentificationScheme.DeriveAbsoluteLocalUri( logicalType, id );
    }

    /// <summary>
    /// Here uri is an id that is turned into a full URI. With no entry, this returns default, which
    /// is null for reference types; otherwise the XML is deserialized through the shared
    /// serializer.
    /// </summary>
    public DataObjT FindLocalDataObject<DataObjT>( CyvoBexObjectTypeEnum logicalType, string uri )
    {
      DataObjT dataObj = default(DataObjT);
      using( Stream stream = m_contentStore.Find( UriBasedIdentificationScheme.DeriveAbsoluteLocalUri( logicalType, uri ) ) )
      {
        if( null != stream )
        {
          using( var reader = new StreamReader( stream ) )
          {
            string xmlString = reader.ReadToEnd();
            dataObj = CyvoBexXmlSerializer.FromXml<DataObjT>( xmlString );
          }
        }
      }
      return dataObj;
    }

    /// <summary>
    /// Saving with the same logical type and id replaces the entry that FindLocalDataObject reads
    /// back.
    /// </summary>
    public void SaveLocalDataObject<DataObjT>( CyvoBexObjectTypeEnum logicalType, string uri, DataObjT dataObj )
    {
      uri = UriBasedIdentificationScheme.DeriveAbsoluteLocalUri( logicalType, uri );
      var xml = CyvoBexXmlSerializer.ToXml( dataObj );
      using( Stream s = IOUtility.StringIntoStream( xml ) )
      {
        m_contentStore.Save( uri, s );
      }
    }
  }
}
