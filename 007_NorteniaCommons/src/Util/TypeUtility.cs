using System;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Utility class to append type checking features.
    /// </summary>
    public class TypeUtility
    {
        /// <summary>
        /// Evaluated once at type initialization. It is null when no debug symbols are available.
        /// </summary>
        private static readonly string ThisFile = SourceInfo.CurrentSourceFile();

        private readonly ILogHelper m_logger;

        public TypeUtility( Type type )
            : this( new LogHelper( type, ThisFile ) )
        {
        }

        public TypeUtility( string logName )
            : this( new LogHelper( logName, ThisFile ) )
        {
        }

        public TypeUtility( ILogHelper logHelper )
        {
            m_logger = logHelper;
        }

        /// <summary>
        /// Validate the given type of the given object, throwing an exception if the type doesn't match.
        /// Otherwise, return the typed object.
        /// </summary>
        public T RequireType<T>( object obj ) where T : class
        {
            // Uses 'as', so null input and wrong types both fail, and subclasses of T pass.
            var result = obj as T;
            if ( result == null ) {
                var message = buildUnexpectedTypeMessage( "", typeof(T), obj );
                m_logger.LogError( message );
                // Logs the message before throwing, so the mismatch is recorded even if the
                // exception is caught.
                throw new InvalidStateException( message, true );
            }
            return result;
        }

        /// <summary>
        /// Validate an object just like RequireType, but only issue a warning to the logs if the type doesn't match.
        /// </summary>
        public T WarnIfNotType<T>( object obj ) where T : class
        {
            var result = obj as T;
            if ( result == null ) {
                var message = buildUnexpectedTypeMessage( "", typeof(T), obj );
                m_logger.LogWarning( message );
            }
            return result;
        }

        private static string buildUnexpectedTypeMessage( string context, Type expectedType, object receivedObj )
        {
            return string.Format( "Expected type: {0},  Received: {1}. {2}"
                                  , expectedType
                                  , receivedObj == null ? "null" : string.Format( "{0} ({1})."
                                                                                   , receivedObj.GetType()
                                                                                   , receivedObj )
                                  , context );
        }
    }
}
