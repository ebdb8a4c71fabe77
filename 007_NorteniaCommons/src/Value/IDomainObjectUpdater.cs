/*
 * Declares updaters that apply string key-value property changes to a target object, and a broker
 * that registers updaters by logical type name and returns the updater for a given domain object.
 */
using System.Collections.Generic;

namespace Nortenia.Commons.Value
{
    public interface IDomainObjectUpdater
    {
        void Update( object targetObject, IEnumerable<KeyValuePair<string, string>> updatedProps );
    }
    public interface IDomainObjectUpdaterBroker
    {
        IDomainObjectUpdater UpdaterFor( IDomainObject domainObject );
        void RegisterUpdater( string logicalTypeName, IDomainObjectUpdater updater );
    }
}
