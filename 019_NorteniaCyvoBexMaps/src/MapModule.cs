/*
 * Wires maps into the application. Initialize stores the messenger, builds an IO handler from a
 * MapDataConverter, an XML namespace and a factory that makes a Map from an identifier's id, name
 * and owner, registers it with the DAO, and subscribes to shared maps. ConnectToUI then registers
 * a mediator pairing CreateMap with AddMapToUX and uses the stored messenger, so Initialize must
 * run first. Maps passed to AddMapToUX get drawing and fog-of-war changes relayed as
 * SurfaceLayerChanged user actions.
 */
using System;
using System.Collections.Generic;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Value;
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.CyvoBex.Maps.DAO;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.CyvoBex.UICommon;
using Nortenia.CyvoBex.UICommon.Events;
using Nortenia.MessagingInterfaces;
using Nortenia.Surface;
using Nortenia.Surface.Model;
using Nortenia.Surface.View;
using DevExpress.XtraBars.Ribbon;
using Map = Nortenia.Surface.Model.Map;

namespace Nortenia.CyvoBex.Maps
{
    public class MapModule : IAppModule
    {
        private IMessenger m_messenger;
        /// <summary>
        /// Built once in Initialize; the same instance is registered with the DAO.
        /// </summary>
        private DomainObjectIOHandler<Map, Data.Map.V1.Map> m_ioHandler;

        public void Initialize( IContentStore contentStore, IContentResolver contentResolver, ICyvoBexDAO dao, IMessenger messenger )
        {
            m_messenger = messenger;
            m_ioHandler =
                new DomainObjectIOHandler<Map, Data.Map.V1.Map>(
                    new MapDataConverter( contentResolver ),
                    "http://xml.cyvobex.com/Map/v1",
                    id => new Map( id.Identity.Id, id.Identity.Name, id.Owner ) );
            dao.RegisterHandler( CyvoBexObjectTypeEnum.Map, m_ioHandler );
            // Maps that other participants share come into the game context.
            ShareableObjectEventChannel.Default.Subscribe( CyvoBexObjectTypeEnum.Map, new SharedObjectHandler<Map>( dao ) );
        }

        /// <summary>
        /// Anything that is not a Map is ignored. Every map is connected for change relay, but a
        /// new view is opened only when this is not the initial load.
        /// </summary>
        private void AddMapToUX( IDomainObject domainObject, bool isInitialLoad )
        {
            SurfaceModel viewModel = domainObject as Map;
            if ( viewModel == null )
            {
                return;
            }

            ConnectChanges( viewModel );
            if ( isInitialLoad )
            {
                return;
            }

            SurfaceViewManager.Instance.NewView( (Map)viewModel );
        }

        /// <summary>
        /// Ink drawn on the map and edits of its fog-of-war zones are handed on as user actions,
        /// which save the map (by its owner) and send the change to the other participants.
        /// Connecting a map again adds no second handler.
        /// </summary>
        private static void ConnectChanges( SurfaceModel map )
        {
            map.DrawingUpdated -= OnDrawingUpdated;
            map.DrawingUpdated += OnDrawingUpdated;
            // The direct cast throws InvalidCastException if the layer is some other type; by then
            // the drawing handler is already attached.
            var fogOfWarLayer = (FogOfWarLayer) map.FogOfWarLayer;
            fogOfWarLayer.ZonesChanged -= OnZonesChanged;
            fogOfWarLayer.ZonesChanged += OnZonesChanged;
        }

        /// <summary>
        /// The sender is cast to ISurface, so it must be the surface itself; the drawing actions go
        /// along as the change.
        /// </summary>
        private static void OnDrawingUpdated( object sender, ObjectEventArgs<IEnumerable<IDrawingAction>> e )
        {
            UserActionChannel.FireUserActionEvent( sender, new SurfaceLayerChanged( true, (ISurface) sender, e.Object ) );
        }

        /// <summary>
        /// Here the sender is the layer, so the surface comes from its Surface property and the
        /// whole layer is sent.
        /// </summary>
        private static void OnZonesChanged( object sender, EventArgs e )
        {
            var fogOfWarLayer = (FogOfWarLayer) sender;
            UserActionChannel.FireUserActionEvent( sender, new SurfaceLayerChanged( true, fogOfWarLayer.Surface, fogOfWarLayer ) );
        }

        private IDomainObject CreateMap()
        {
            return Map.New();
        }

        public void ConnectToUI( IMDIManager mdiManager, IUIThemeController themeController, RibbonControl ribbonControl, IGame game )
        {
            DomainObjectMediator.Register( CyvoBexObjectTypeEnum.Map,
                                           new DomainObjectMediator( CreateMap,
                                                                     AddMapToUX ) );
            // Registers an empty array, so no action factories are added; m_messenger must already
            // be set by Initialize.
            m_messenger.ActionRegistry.RegisterActionFactories( new IMessageActionFactory[0] );
        }
    }
}
