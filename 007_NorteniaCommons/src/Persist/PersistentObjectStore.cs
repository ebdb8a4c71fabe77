/*
 * Static registry that hands out object stores by stored type or by store name. An explicitly
 * added store wins. Otherwise a file-based PersistentObjectStoreImpl is created on first request,
 * cached, and rooted in a directory of the virtual file system under /User/store. The shortcuts
 * Lookup, GetAll, Delete, MarkInvalid and Save all go through the type-keyed store, never a named
 * one. The dictionaries are static fields shared by every caller.
 */
using System;
using System.Collections.Generic;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.IO;
using Nortenia.Commons.Util;
using Nortenia.Commons.XML;
using Nortenia.Commons.Value;

namespace Nortenia.Commons.Persist
{	
	public class PersistentObjectStore
	{
            /// <summary>
            /// Values are typed as object because each entry holds an IPersistentObjectStore for a
            /// different T; GetStore casts them back.
            /// </summary>
            private static Dictionary<Type, object> managersByType = new Dictionary<Type, object>();
            private static Dictionary<string, object> managersByName = new Dictionary<string, object>();
            private static Dictionary<Type, object> defaultManagersByType = new Dictionary<Type, object>();
            private static Dictionary<string, object> defaultManagersByName = new Dictionary<string, object>();
            private static readonly VirtualRoot m_rootDir = new VirtualRoot( "/User/store" );

            /// <summary>
            /// Maps types and store names to directories below the root; the root is fetched from
            /// VirtualFileSystem.Default on each access and not held.
            /// </summary>
            private class VirtualRoot
            {
                  private string m_rootDir;

                  public VirtualRoot( string rootDir )
                  {
                        m_rootDir = rootDir;
                  }

                  private IDirectoryInfo Root
                  {
                        get { return VirtualFileSystem.Default.GetDirectory( m_rootDir ); }
                  }

                  /// <summary>
                  /// Uses the simple type name, so types with the same name in different namespaces
                  /// share a directory; for example Invoice maps to /User/store/Invoice.
                  /// </summary>
                  public IDirectoryInfo DirectoryForStoredObjectType( Type type )
                  {
                        return Root.GetDirectory( type.Name );
                  }

                  /// <summary>
                  /// For example, type Invoice with store name archive gives
                  /// /User/store/Invoice.archive.
                  /// </summary>
                  public IDirectoryInfo DirectoryForNamedStore( Type type, string storeName )
                  {
                        return Root.GetDirectory( type.Name + "." + storeName );
                  }
            }

            public static void AddStore<T>( IPersistentObjectStore<T> store ) where T : class
            {
                  managersByType[ typeof( T ) ] = store;
            }

            /// <summary>
            /// Keyed by name alone, with T not recorded. A later GetStore&lt;U&gt; with the same
            /// name casts this store to IPersistentObjectStore&lt;U&gt; and throws
            /// InvalidCastException when U differs.
            /// </summary>
            public static void AddStore<T>( IPersistentObjectStore<T> store, string storeName ) where T : class
            {
                  managersByName[ storeName ] = store;
            }

		/// <summary>
		/// Explicit registrations are checked before the default cache. An AddStore made after a
		/// default was created therefore takes over for later calls, while the cached default stays
		/// underneath.
		/// </summary>
		public static IPersistentObjectStore<T> GetStore<T>() where T : class, new()
		{
			Type typeOfT = typeof(T);
            if (managersByType.ContainsKey(typeOfT))
            {
            	return (IPersistentObjectStore<T>) managersByType[typeOfT];            	
            }
            else
            {
				if( ! defaultManagersByType.ContainsKey( typeOfT ) )
				{
                                    IDirectoryInfo persistDir =
                                           m_rootDir.DirectoryForStoredObjectType( typeOfT );
                                    IPersistenceMechanism persist = new FileBasedPersistenceMechanism( persistDir );
                                    IPersistentObjectStore<T> manager = new PersistentObjectStoreImpl<T>( persist );
                                    defaultManagersByType[typeOfT] = manager;
                                    return manager;
				}
				else
				{
					return (IPersistentObjectStore<T>) defaultManagersByType[typeOfT];
				}
            }
		}

            public static IPersistentObjectStore<T> GetStore<T>( string storeName ) where T : class, new()
            {
                  Type typeOfT = typeof( T );
                  if( managersByName.ContainsKey( storeName ) )
                  {
                        return (IPersistentObjectStore<T>)managersByName[ storeName ];
                  }
                  else
                  {
                        // Defaults are cached by name only, so a second type asking for the same
                        // name receives the first type's store and the cast throws.
                        if( !defaultManagersByName.ContainsKey( storeName ) )
                        {
                              IDirectoryInfo persistDir =
                                     m_rootDir.DirectoryForNamedStore( typeOfT, storeName );
                              IPersistenceMechanism persist = new FileBasedPersistenceMechanism( persistDir );
                              IPersistentObjectStore<T> manager = new PersistentObjectStoreImpl<T>( persist );
                              defaultManagersByName[ storeName ] = manager;
                              return manager;
                        }
                        else
                        {
                              return (IPersistentObjectStore<T>)defaultManagersByName[ storeName ];
                        }
                  }
            }   

            public static T Lookup<T>(string id) where T : class, new()
            {
	            return GetStore<T>().Lookup(id);
            }
            
            public static List<T> GetAll<T>() where T : class, new()
            {
            	return GetStore<T>().GetAll();
            }

            public static void Delete<T>(string id) where T : class, new()
            {
				GetStore<T>().Delete(id);
            }
            
            public static void MarkInvalid<T>(string id) where T : class, new()
            {
                  GetStore<T>().MarkInvalid(id);
            }
            
            public static void Save<T>(string id, T obj) where T : class, new()
            {
                  GetStore<T>().Save(id, obj);
            }

            /// <summary>
            /// Clears only the type-keyed maps. Named registrations and named defaults remain, and
            /// the next GetStore&lt;T&gt;() builds a fresh default store.
            /// </summary>
            public static void ClearPolicies()
            {
                  managersByType.Clear();
                  defaultManagersByType.Clear();
            }
        }
}
