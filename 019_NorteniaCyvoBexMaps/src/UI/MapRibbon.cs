using System;
using System.Drawing;
using DevExpress.XtraBars;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.EventHandling;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.UICommon;
using Nortenia.Surface.Model;

namespace Nortenia.CyvoBex.Maps.UI
{
    /// <summary>
    /// The maps page of the ribbon: New Map commands and a gallery of the game's maps. A new map
    /// is made by the map mediator, named, saved and added to the game, privately or shared. A
    /// new private map, or one clicked in the gallery, is asked to open through
    /// RequestedOpenMapPrivate; a shared one opens as the game context takes it.
    /// </summary>
    public class MapRibbon : IMapRibbon
    {
        private readonly IGame m_game;
        private readonly ICyvoBexDAO m_dao;
        private readonly BarItem[] m_commands;
        private IDomainObjectGallery m_gallery;

        public event EventHandler<DomainObjectEventArgs<Map>> RequestedOpenMapPrivate;

        public MapRibbon( IGame game, ICyvoBexDAO dao )
        {
            m_game = game;
            m_dao = dao;
            m_commands = new BarItem[] { NewMapCommand( MapUI.str_NewMap_Private, false ), NewMapCommand( MapUI.str_NewMap_Shared, true ) };
        }

        public BarItem[] Commands
        {
            get { return m_commands; }
        }

        private BarButtonItem NewMapCommand( string caption, bool isShared )
        {
            var command = new BarButtonItem { Caption = caption, Hint = MapUI.str_MapNew, Glyph = MapUI.img_Map_16x16 };
            command.ItemClick += ( sender, e ) => NewMap( isShared );
            return command;
        }

        /// <summary>
        /// Shows the game's maps, and those added to it later, in the gallery; a click on one asks
        /// for its view.
        /// </summary>
        public void ShowMapsIn( IDomainObjectGallery gallery )
        {
            m_gallery = gallery;
            foreach ( Map map in m_game.FindObjects<Map>() )
            {
                AddToGallery( map );
            }
            m_game.DomainObjectAdded += ( sender, e ) => AddToGallery( e.GetDomainObject() as Map );
            gallery.ItemClicked += ( sender, e ) => RequestOpen( e.Object.ShareableObject.RequireResolvedObject<Map>() );
        }

        private void AddToGallery( Map map )
        {
            if ( null == map ) return;
            var shareableMap = new ShareableDomainObject( map ) { Caption = map.Name, ResolvedObject = map };
            shareableMap.SetThumbnailContent( new TransientContent<Image>( MapUI.img_Map_16x16, false ) );
            m_gallery.Add( shareableMap );
        }

        /// <summary>
        /// A shared map goes into the game context and is shared with the other participants.
        /// </summary>
        private void NewMap( bool isShared )
        {
            var map = (Map) DomainObjectMediator.RequireFor( CyvoBexObjectTypeEnum.Map ).Create();
            map.Name = MapUI.str_MapNew;
            m_dao.Save( map );
            m_game.AddDomainObject( map, isShared );
            if ( isShared )
            {
                ShareableObjectEventChannel.Default.Share( map.Ref, true );
            }
            else
            {
                RequestOpen( map );
            }
        }

        private void RequestOpen( Map map )
        {
            RequestedOpenMapPrivate.FireEvent( this, new DomainObjectEventArgs<Map>( map ) );
        }
    }
}
