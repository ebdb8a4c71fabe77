/*
 * Collects changed domain objects and saves them on a fixed interval from a named recurring
 * background task. MarkAsDirty records each object, under a lock, in a set keyed by its Id. DoWork
 * runs on that task: it takes and empties the set in one locked step, then saves each object
 * through the DAO while holding that object's lock. SavedDomainObject fires after each successful
 * save. Suspend and Resume only gate new marks; Stop removes the task.
 */
using System;
using System.Collections.Generic;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Threading;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Interfaces;
using LogManager=log4net.LogManager;

namespace Nortenia.CyvoBex.DAO
{
    public abstract class AutoSaveWorker<T> : IAutoSaveWorker<T>, IDomainObjectWatcher<T> where T : class, IDomainObject
    {
        public event EventHandler<CommonInterfaces.EventHandling.ObjectEventArgs<T>> SavedDomainObject;

        /// <summary>
        /// Keying by Id means an object marked several times before a save has one entry, which
        /// holds the most recently passed instance.
        /// </summary>
        private readonly Dictionary<string, T> m_dirtySet = new Dictionary<string, T>();

        private readonly ICyvoBexDAO m_dao;
        private readonly RecurringTaskWorker m_worker;
        private readonly string m_name;
        private readonly LogHelper m_logger = new LogHelper( typeof( AutoSaveWorker<T> ) );
        private bool m_isSuspended;

        protected AutoSaveWorker( CyvoBexObjectTypeEnum logicalType, ICyvoBexDAO dao, TimeSpan saveInterval )
        {
            m_dao = dao;
            // The name is both the worker name and the task key, so Stop can remove the task by
            // it; for example, Campaign gives "AutoSave(Campaign)".
            m_name = string.Format( "AutoSave({0})", logicalType );
            m_worker = RecurringTaskWorker.WithName( m_name );
            m_worker.AddTask( m_name, DoWork, saveInterval );
        }


        public void Suspend()
        {
            // Objects already queued are still saved. Marks made while suspended are dropped, not
            // deferred until Resume.
            m_isSuspended = true;
        }

        public void Resume()
        {
            m_isSuspended = false;
        }

        public void Stop()
        {
            m_worker.RemoveTask( m_name );
        }

        public abstract void StartWatching( T obj );

        public void MarkAsDirty( T changedObj )
        {
            if( m_isSuspended )
                return;

            // This checks the current game from ContextBroker, not the marked object, so every
            // mark is skipped while that game is loading.
            if( ContextBroker.Current.Game.IsLoading )
                return;

            lock( m_dirtySet )
            {
                m_dirtySet[changedObj.Id] = changedObj;
            }
        }

        public List<T> DirtySet 
        {
            // Returns a snapshot copy and leaves the queued set intact.
            get { return GetDirtySet( false ); }
        }

        private List<T> GetDirtySet( bool clearIt )
        {
            var list = new List<T>();
            lock( m_dirtySet )
            {
                list.AddRange( m_dirtySet.Values );
                if( clearIt )
                {
                    m_dirtySet.Clear();
                }
            }
            return list;
        }

        protected void DoWork()
        {
            // Copying and clearing in one locked step means marks that arrive during the saves
            // below go into the next round instead of being lost.
            List<T> list = GetDirtySet( true );

            foreach( var obj in list )
            {
                if( obj == null )
                {
                    m_logger.LogWarning( "Encountered a null obj in AutoSaveWorker.  Should never be the case." );
                }
                else
                {
                    try
                    {
                        m_logger.LogDebugFormat( "Auto-saving object {0} ({1}) of type {2}.", obj.Name, obj.Id, obj.LogicalTypeName );
                        // Holding the object's lock during Save keeps other code that locks on the
                        // same object from running at the same time as the save.
                        lock( obj )
                        {
                            m_dao.Save( obj );
                        }
                        m_logger.LogDebugFormat( "Completed auto-save of object {0} ({1}) of type {2}.", obj.Name, obj.Id, obj.LogicalTypeName );
                        // Fires only after Save has returned without an exception.
                        EventUtility.FireEvent( SavedDomainObject, this, new CommonInterfaces.EventHandling.ObjectEventArgs<T>( obj ) );
                    }
                    catch( Exception e )
                    {
                        // A failed save is only logged; the object is not queued again and is
                        // saved again only if something marks it again.
                        m_logger.LogErrorFormat( e, "Error trying to save {0} '{1}' ({2}).", obj.LogicalTypeName, obj.Name, obj.Id );
                    }
                }
            }
        }
    }
}
