/*
 * Maps a logical type name to the updater for objects of that type, and keeps a process-wide
 * default instance. Updaters are registered once per name and looked up by the object's
 * LogicalTypeName. Both operations lock the dictionary.
 */
using System;
using System.Collections.Generic;

namespace Nortenia.Commons.Value
{
  public class DomainObjectUpdaterBroker : IDomainObjectUpdaterBroker
  {
    #region Statics

    private static IDomainObjectUpdaterBroker m_default;

    static DomainObjectUpdaterBroker()
    {
      Reset();
    }

    public static void Reset()
    {
      // Replaces the default with a new, empty broker, which discards every earlier registration.
      m_default = new DomainObjectUpdaterBroker();
    }

    public static IDomainObjectUpdaterBroker Default
    {
      get { return m_default; }
      set { m_default = value; }
    }
    #endregion

    private readonly Dictionary<string, IDomainObjectUpdater> m_updaters = new Dictionary<string, IDomainObjectUpdater>();

    public void RegisterUpdater( string logicalTypeName, IDomainObjectUpdater updater )
    {
      lock ( m_updaters )
      {
        // Dictionary.Add throws ArgumentException when the name is already registered.
        m_updaters.Add( logicalTypeName, updater );
      }
    }

    public IDomainObjectUpdater UpdaterFor( IDomainObject domainObject )
    {
      if (domainObject == null) throw new ArgumentNullException( "domainObject" );
      lock ( m_updaters )
      {
        if ( m_updaters.ContainsKey( domainObject.LogicalTypeName ) )
        {
          return m_updaters[ domainObject.LogicalTypeName ];
        }

        // An unknown type name throws instead of returning null.
        throw new ArgumentException( string.Format( "No updater for '{0}'.", domainObject.LogicalTypeName ) );
      }
    }
  }
}
