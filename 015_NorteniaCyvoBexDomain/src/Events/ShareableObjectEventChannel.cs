/*
 * Routes sharing notifications for domain object references (shared, unshared, opened, closed,
 * removed) to handlers registered under a logical type name. Handlers live in a multi-dictionary
 * keyed by that name, and the key "*" receives every type. Each public notification looks up the
 * handlers for the reference's TypeName plus the wildcard handlers, then calls the matching
 * handler method on each in turn. Any exception is logged and swallowed, so one failing handler
 * does not stop the rest. A Default instance is created by the static constructor, and the private
 * constructor leaves ResetDefault as the only place this class is instantiated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nortenia.Commons.Collections;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Domain.Events
{
    public class ShareableObjectEventChannel : IShareableObjectEventChannel
    {
        private static IShareableObjectEventChannel s_defaultInstance;

        static ShareableObjectEventChannel()
        {
            ResetDefault();
        }

        public static IShareableObjectEventChannel Default
        {
            get { return s_defaultInstance; }
            // Unlike DomainObjectEventChannel.Instance, this setter has no guard; any
            // implementation may replace the default at any time.
            set { s_defaultInstance = value; }
        }

        public static void ResetDefault()
        {
            s_defaultInstance = new ShareableObjectEventChannel();
        }

        private readonly MultiDictionary<string, ISharedObjectHandler> m_handlersByLogicalTypeName =
            new MultiDictionary<string, ISharedObjectHandler>();

        private readonly LogHelper m_logger = new LogHelper("ShareableObjectEventChannel");

        private ShareableObjectEventChannel()
        {
        }

        #region ISharedObjectChannel Members

        public void Subscribe(string logicalType, ISharedObjectHandler handler)
        {
            m_handlersByLogicalTypeName.Add(logicalType, handler);
        }

        public void Subscribe(CyvoBexObjectTypeEnum logicalType, ISharedObjectHandler handler)
        {
            // Registers under the enum member's name, so the handler sees references whose
            // TypeName equals that string.
            Subscribe(logicalType.ToString(), handler);
        }

        public void Unsubscribe(string logicalType, ISharedObjectHandler handler)
        {
            m_handlersByLogicalTypeName.Remove(logicalType, handler);
        }

        #endregion

        private IEnumerable<ISharedObjectHandler> HandlersForType(string logicalTypeName)
        {
            // Type-specific handlers come first, then wildcard ones; keys with no registration are
            // filtered out by ContainsKey, so the indexer is only read for existing keys.
            var lookupKeys = new[] {logicalTypeName, "*"};

            return lookupKeys.Where(key => m_handlersByLogicalTypeName.ContainsKey(key)).
                SelectMany(key => m_handlersByLogicalTypeName[key]);
        }

        /// <summary>
        /// The flag is used here only for the log message; each caller's lambda captures it
        /// separately to pass on to the handler.
        /// </summary>
        private void DoWith<T>(string logicalTypeName, T objRef, bool isLocallyInitiated,
                               Action<ISharedObjectHandler, T> action)
        {
            foreach (var handler in HandlersForType(logicalTypeName))
            {
                try
                {
                    action(handler, objRef);
                }
                catch (Exception x)
                {
                    // Logs the reference and flag, then continues with the next handler.
                    m_logger.LogErrorFormat(x, "Error handling shared object: {0}. Locally initiated? = {1}.", objRef, isLocallyInitiated);
                }
            }
        }

        public void Remove(DomainObjectRef shareableObject, bool isLocallyInitiated)
        {
            DoWith(shareableObject.TypeName, shareableObject, isLocallyInitiated, (handler,objRef) => handler.Removed(objRef, isLocallyInitiated));
        }

        public void Share(DomainObjectRef domainObjectRef, bool isLocallyInitiated)
        {
            DoWith(domainObjectRef.TypeName, domainObjectRef, isLocallyInitiated, (handler, objRef) => handler.Shared(objRef, isLocallyInitiated));
        }

        public void StopSharing(DomainObjectRef shareableObject, bool isLocallyInitiated)
        {
            DoWith(shareableObject.TypeName, shareableObject, isLocallyInitiated, (handler, objRef) => handler.Unshared(objRef, isLocallyInitiated));
        }

        public void Open(DomainObjectRef shareableObject, bool isLocallyInitiated)
        {
            DoWith(shareableObject.TypeName, shareableObject, isLocallyInitiated, (handler, objRef) => handler.Opened(objRef, isLocallyInitiated));
        }

        public void Close(DomainObjectRef shareableObject, bool isLocallyInitiated)
        {
            DoWith(shareableObject.TypeName, shareableObject, isLocallyInitiated, (handler, objRef) => handler.Closed(objRef, isLocallyInitiated));
        }
    }
}
