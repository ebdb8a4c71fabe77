/*
 * Watches one game for changes and queues the whole game for the periodic background save.
 * StartWatching stores the game, then attaches one handler to change events on the game, on its
 * context and on the shared domain object event channel. Unless the game is loading, each event
 * passes the stored game to the base class's MarkAsDirty, so the next timed save writes it.
 */
using System;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.DAO.Properties;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.DAO
{
    public class AutoSaveGameWatcher : AutoSaveWorker<IGame>, IAutoSaveGameWatcher
    {
        private IGame m_game;

        /// <summary>
        /// The save interval comes from application settings, in seconds. The campaign type only
        /// goes into the name of the background task.
        /// </summary>
        public AutoSaveGameWatcher( ICyvoBexDAO dao )
            : base( CyvoBexObjectTypeEnum.Campaign, dao, TimeSpan.FromSeconds( Settings.Default.AutoSaveIntervalSeconds ) )
        {
        }

        public override void StartWatching( IGame game )
        {
            // The game is stored before any handler is attached, so the handler always has a game
            // to read.
            m_game = game;

            game.Context.UIThemeChanged += MarkAsDirty;
            game.Context.ContextChanged += MarkAsDirty;
            game.Context.DomainObjectAdded += MarkAsDirty;
            game.Context.DomainObjectRemoved += MarkAsDirty;

            game.Context.DomainObjectAdded += MarkAsDirty;

            game.DescriptionChanged += MarkAsDirty;

            game.DomainObjectAdded += MarkAsDirty;
            game.DomainObjectRemoved += MarkAsDirty;
            game.InviteeListChanged += MarkAsDirty;
            game.OrganizerChanged += MarkAsDirty;
            game.NameChanged += MarkAsDirty;
            game.ParticipantAdded += MarkAsDirty;
            game.StateChanged += MarkAsDirty;

            var channel = DomainObjectEventChannel.Instance;
            channel.DomainObjectOwnershipChanged += MarkAsDirty;
            channel.DomainObjectNameChanged += MarkAsDirty;
        }

        /// <summary>
        /// Sender and args are ignored: whatever changed, the unit that gets marked and saved is
        /// the whole stored game.
        /// </summary>
        private void MarkAsDirty( object sender, EventArgs args )
        {
            if( m_game.IsLoading )
                return;

            MarkAsDirty( m_game );
        }
    }
}
