using System;
using System.Collections.Generic;
using Nortenia.Commons.Value;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// The singleton broker implements a general point-of-access design pattern that meant to
    /// radically simplify singleton access and instantiation
    /// </summary>
    public class SingletonBroker
    {
        /// <summary>
        /// Keyed by the interface type, not the implementation type, so one registry entry serves
        /// every caller asking for that interface. All access goes through a lock on this
        /// dictionary.
        /// </summary>
        private static readonly Dictionary<Type, Object> singletonsByType = new Dictionary<Type, Object>();
        private static readonly ValueUtility m_valueUtility = new ValueUtility(typeof (SingletonBroker));

        /// <summary>
        /// Total number of known singletons from all namespaces.
        /// </summary>
        public static int RegisteredObjectCount
        {
            get
            {
                // Locked so the count is never read while another thread is adding or removing an
                // entry.
                lock ( singletonsByType ) {
                    return singletonsByType.Count;
                }
            }
        }

        /// <summary>
        /// Returns the instance of the registered singleton without failing against null
        /// but, as a convenience, reporting a warning to the logs if the value is null.
        /// To return null without the warning, invoke GetInstance( false ).
        /// </summary>
        /// <typeparam name="InterfaceT">The interface type whose singleton is to be accessed.</typeparam>
        /// <returns>the singleton instance linked to the given interface</returns>
        public static InterfaceT GetInstance<InterfaceT>() where InterfaceT : class
        {
            return GetInstance<InterfaceT>( true );
        }

        /// <summary>
        /// Returns the instance of the registered singleton with an optional warning
        /// to the logs when the value returned is null.  
        /// </summary>
        /// <typeparam name="InterfaceT">The interface type whose singleton is to be accessed.</typeparam>
        /// <param name="warnIfNull">True to warn to logs if singleton is null.</param>
        /// <returns>the singleton instance, may be null if not registered.</returns>
        public static InterfaceT GetInstance<InterfaceT>( bool warnIfNull ) where InterfaceT : class
        {
            InterfaceT result = default( InterfaceT );

            // Lookup and cast happen under the lock, but the warning below is logged outside it so
            // logging never holds the registry.
            lock ( singletonsByType ) {
                if ( singletonsByType.ContainsKey( typeof (InterfaceT) ) ) {
                    // The cast cannot fail for entries added through GetInstance with a default,
                    // because DefaultImplT derives from InterfaceT. An entry set under a different
                    // type key could fail here with InvalidCastException.
                    result = (InterfaceT) singletonsByType[ typeof (InterfaceT) ];
                }
            }

            if ( warnIfNull ) {
                m_valueUtility.WarnIfNull( result, typeof (InterfaceT).Name );
            }

            return result;
        }

        /// <summary>
        /// Returns the instance found in registry, or throws an exception noting the value is null
        /// and the class requirements are invalid.
        /// </summary>
        /// <typeparam name="InterfaceT">The interface type whose singleton is to be accessed.</typeparam>
        /// <returns>The instance of the singleton type requested.</returns>
        /// <exception cref="Nortenia.Commons.Lang.InvalidStateException">if the value is null</exception>
        public static InterfaceT RequireInstance<InterfaceT>() where InterfaceT : class
        {
            // The warning is suppressed because InvalidIfNull reports the null case itself.
            var singleton = GetInstance<InterfaceT>( false );
            return m_valueUtility.InvalidIfNull( singleton, typeof (InterfaceT).ToString() );
        }

        /// <summary>
        /// Empty the broker completely.  
        /// </summary>
        /// <remarks>
        /// WARNING!  Invoking this method will break any existing singleton discipline in your
        /// application, depending on your needs and request for caution...
        /// </remarks>
        public static void Clear()
        {
            lock ( singletonsByType ) {
                singletonsByType.Clear();
            }
        }

        /// <summary>
        /// Clears the singleton instance for a given type to null.
        /// Watch out...after this, there's no guarantee which instance any external references
        /// outside the broker may get.  We will warning you...messing with singletons directly
        /// breaks their promise that you'll always get the same object, independent of the
        /// application design.
        /// </summary>
        public static void Clear<InterfaceT>()
        {
            // A null instance goes through SetInstance's unregister path, so the key is removed
            // rather than mapped to null.
            SetInstance<InterfaceT>( typeof (InterfaceT), default( InterfaceT ) );
        }

        /// <summary>
        /// Get the singleton object instance for a given interface type.  If no singleton is
        /// associated with the given type, the associated default implementation specified
        /// in the method parameters is instantiated, registered, and returned.  It is therefore
        /// a
        /// guarantee that this method will always return non-null. If your applications registers
        /// additional singletons at start, this can be very useful in applications that use
        /// singletons heavily.
        /// </summary>
        /// <typeparam name="InterfaceT">An interface type serving as a registry/broker key for the associated singleton instance you wish to access. </typeparam>
        /// <typeparam name="DefaultImplT">The name of the default (built in) implementation
        /// that should be used when no explicit singleton has been registered with the broker</typeparam>
        /// <returns>the singleton object, registered with the given interface, or the explicit
        /// default singleton value.</returns>
        public static InterfaceT GetInstance<InterfaceT, DefaultImplT>() where InterfaceT : class
            where DefaultImplT : InterfaceT, new()
        {
            // The check and the insert share one lock, so two threads racing on an empty slot
            // create only one default instance. The lock is re-entrant, so the nested GetInstance
            // can take it again.
            lock ( singletonsByType ) {
                // With the warning on, a miss is logged once before the default is created.
                var singleton = GetInstance<InterfaceT>();

                if ( null == singleton ) {
                    singleton = new DefaultImplT();
                    singletonsByType[ typeof (InterfaceT) ] = singleton;
                }
                return singleton;
            }
        }

        /// <summary>
        /// Associate an instance of the given implementation with the given interface.  Subsequent
        /// calls to the appropriate getInstance method will return this instance 
        /// until it is cleared.
        /// </summary>
        /// <param name="t">The singleton interface with which the singleton is to be registered.</param>
        /// <param name="singleton">The singleton instance to use</param>
        public static InterfaceT SetInstance<InterfaceT>( Type t, InterfaceT singleton )
        {
            lock ( singletonsByType ) {
                // Null means remove, so the registry never holds a null value and ContainsKey
                // always implies a non-null instance.
                if ( singleton == null ) {//unregister
                    if ( singletonsByType.ContainsKey( t ) ) {
                        singletonsByType.Remove( t );
                    }
                }
                else {
                    // Overwrites any earlier instance for the same key without notice.
                    singletonsByType[ t ] = singleton;
                }
            }

            return singleton;
        }

        /// <summary>
        /// With inference, the key becomes the static type of the argument, which may be a concrete
        /// class rather than the interface callers ask for.
        /// </summary>
        [ Obsolete( "Use the overload that takes an explicit type to avoid possible confusion due to type inference." ) ]
        public static InterfaceT SetInstance<InterfaceT>( InterfaceT singleton )
        {
            return SetInstance( typeof (InterfaceT), singleton );
        }

        /// <summary>
        /// Returns the live dictionary itself, without a copy or the lock. Enumerating it while
        /// another thread registers can throw InvalidOperationException.
        /// </summary>
        public static IEnumerable<KeyValuePair<Type, Object>> GetRegisteredObjects()
        {
            return singletonsByType;
        }
    }
}
