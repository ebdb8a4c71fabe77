/*
 * Describes changes to a domain object's properties as name and value string pairs. ExecAction
 * finds an updater for the object and applies the pairs, then saves the object only when the local
 * participant owns it. Serialize writes the object id and each pair into ObjectChangeData.
 * Deserialize rebuilds the change set and looks for the object first in the game context and then
 * in the domain object cache. It returns null when there are no changes or no object is found, so
 * callers must handle null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Domain;
using Nortenia.MessagingInterfaces;
using Nortenia.CyvoBex.UICommon;

namespace Nortenia.CyvoBex.Messaging.Messages
{
    public class DomainObjectChanged : AbstractUserAction
    {
        public const string Name = "DomainObjectChanged";
        private static readonly ILogHelper s_logger;
        private static readonly ValueUtility s_valueUtility;
        private readonly List<KeyValuePair<string, string>> m_changes;
        private readonly IDomainObject m_domainObject;
        private static readonly PropertyAccessor s_propertyAccessor;

        /// <summary>
        /// s_logger must be assigned before s_valueUtility, which is built from it.
        /// </summary>
        static DomainObjectChanged()
        {
            s_propertyAccessor = new PropertyAccessor();
            s_logger = new LogHelper(typeof (DomainObjectChanged).FullName);
            s_valueUtility = new ValueUtility(s_logger);
        }

        public DomainObjectChanged(bool isLocallyInitiated, IDomainObject domainObject)
            : base(Name, isLocallyInitiated, true)
        {
            m_domainObject = domainObject;
            // The list is created here so the overload with changes can append to it.
            m_changes = new List<KeyValuePair<string, string>>();
        }

        public DomainObjectChanged(bool isLocallyInitiated, IDomainObject domainObject,
                                   IEnumerable<KeyValuePair<string, string>> changes)
            : this(isLocallyInitiated, domainObject)
        {
            // List.AddRange throws ArgumentNullException when changes is null.
            m_changes.AddRange(changes);
        }

        public static void Register(IActionRegistrar registrar)
        {
            registrar.Register<DomainObjectChanged>(Name, Deserialize);
        }

        protected override void ExecAction()
        {

            var updater = DomainObjectUpdaterBroker.Default.UpdaterFor(m_domainObject);

            // Without an updater the changes are logged as skipped, and nothing is saved.
            if( updater == null)
            {
                s_logger.LogWarningFormat( "No updator found for domain object, {0}.", m_domainObject );
            }
            else
            {
                updater.Update( m_domainObject, m_changes );

                // Only the owning participant saves. Other participants apply the update in memory
                // only.
                if( m_domainObject.OwningParticipant != null 
                    && Equals( Participant.LocalParticipant.Id, m_domainObject.OwningParticipant.Id ) )
                {
                    DAOBroker.CyvoBexDAO.Save( m_domainObject );
                }
            }

        }

        /// <summary>
        /// PropertyToKeyValuePair turns the getter expression and value into one name and value
        /// pair appended to the list.
        /// </summary>
        public void AddChange<PropT>(System.Linq.Expressions.Expression<Func<IDomainObject, object>> getter, PropT propValue)
        {
            m_changes.Add(s_propertyAccessor.PropertyToKeyValuePair<IDomainObject,PropT>( getter, propValue) );
        }

        public override string Serialize()
        {
			var changes = new ObjectChangeData { objectId = m_domainObject.Id };
			foreach (var propChange in m_changes)
			{
				changes.PropertyChanges.Add( new PropertyChangeData
				{
					propertyName = propChange.Key,
					newValue = propChange.Value
				});
			}
            return MessageSerializer.Serialize(changes);
        }

        public static DomainObjectChanged Deserialize(string serialized)
        {
            var serObjData = MessageSerializer.Deserialize<ObjectChangeData>(serialized);
            var changeSet = BaseDomainObjectConverter.FromData(serObjData);

            // A message with zero changes is dropped here, before any object lookup takes place.
            if (s_valueUtility.WarnIfZero(changeSet.ChangeCount, "changeCount")) return null;

            var domainObj = ContextBroker.Current.GameContext.FindDomainObjectById(serObjData.objectId);

            if (domainObj == null)
            {
                // The cache is searched only after the game context fails to find the id.
                domainObj = ContextBroker.Current.DomainObjectCache.FindDomainObjectById(serObjData.objectId);
                if (domainObj != null)
                {
                    s_logger.LogDebugFormat("Found object in the DomainObjectCache: {0}.", domainObj);
                }
            }

            if (domainObj == null)
            {
                // Nobody is sharing this object.
                s_logger.LogWarningFormat("Cannot find domain object with id = '{0}.", serObjData.objectId);
                return null;
            }

            // Built as remote with isLocallyInitiated false, so Exec does not send it back out.
            return new DomainObjectChanged(false, domainObj, changeSet.Changes);
        }
    }
}
