using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Interfaces;
using System;
using System.Collections.Generic;

namespace Nortenia.CyvoBex.DAO
{
  public interface ICyvoBexDAO
  {
    /// <summary>
    /// Each logical type needs a handler registered before objects of that type can be read or
    /// written.
    /// </summary>
    void RegisterHandler( CyvoBexObjectTypeEnum logicalType, IDomainObjectIOHandler ioHandler );

    /// <summary>
    /// Loads an owned resource by finding it based off the 
    /// objectId and owner.
    /// </summary>
    /// <typeparam name="T">The type of the resource to find.</typeparam>
    /// <param name="objectIdentity">The owner and name of the object to fetch, accessed via the "Id" property.</param>
    /// <returns>The object, or null if no such object exists.</returns>
    T FindOwnedResourceById<T>( CyvoBexObjectTypeEnum logicalType, Identity<string> objectIdentity )
      where T : class, IDomainObject;

    /// <summary>
    /// Finds a list of domain objects of the given logical type.
    /// </summary>
    /// <returns>The list of domain objects,
    /// or an empty list if there are none.</returns>
    List<T> GetList<T>( CyvoBexObjectTypeEnum logicalType )
      where T : class, IDomainObject;

    /// <summary>
    /// Saves a DomainObject without knowing its specialized sub-type and just its IDomainObject type. This allows us to defer
    /// what is actually done with the save to the actual implementation of the type.
    /// </summary>
    /// <param name="domainObj">Domain object to save</param>
    DomainObjectRef Save( IDomainObject domainObj );

    string AsXml( IDomainObject domainObject );

    /// <summary>
    /// Copies a local file into storage and returns a content spec that refers to it; the overload
    /// without a content type leaves the type to the implementation.
    /// </summary>
    ContentSpec StoreLocalFileResource( ContentType contentType, CyvoBexObjectTypeEnum logicalType, IFileInfo file );

    ContentSpec StoreLocalFileResource( CyvoBexObjectTypeEnum logicalType, IFileInfo file );

    /// <summary>
    /// Resolves the reference, relative or absolute, to the stored object of type T.
    /// </summary>
    T Find<T>( DomainObjectRef domainObjectRef ) 
      where T : class, IDomainObject;

    /// <summary>
    /// This can also act as helper for asynchronous calls because it will return null immediately
    /// in all loads but local loads. onComplete should not even be called when the object was already
    /// in available locally OR when the object doesn't exist 
    /// (which means onComplete won't be called at all outside local loads).
    /// </summary>
    T Find<T>( DomainObjectRef domainObjectRef, Action<T> onComplete )
      where T : class, IDomainObject;

    /// <summary>
    /// The result tells whether an object was deleted.
    /// </summary>
    bool Delete( DomainObjectRef domainObjectRef );

    IFileInfo GetFile( CyvoBexObjectTypeEnum objType, string id );

    /// <summary>
    /// Gives the same local URI form as the file lookup, built from the type and the id.
    /// </summary>
    string GetUri( CyvoBexObjectTypeEnum objType, string id );

    /// <summary>
    /// Reads and writes raw data objects by URI without going through the registered domain object
    /// handlers.
    /// </summary>
    DataObjT FindLocalDataObject<DataObjT>( CyvoBexObjectTypeEnum logicalType, string uri );
    void SaveLocalDataObject<DataObjT>( CyvoBexObjectTypeEnum logicalType, string uri, DataObjT dataObj );
  }
}
