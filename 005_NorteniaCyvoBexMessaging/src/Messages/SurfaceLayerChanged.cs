using System.Collections.Generic;
using System.Linq;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Data.Message.V1;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Ink.DrawingActions;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.Messaging.Messages
{
    /// <summary>
    /// A change of one layer of a surface, sent as SurfaceActionData: the drawing actions of its
    /// ink, or the whole fog-of-war layer. The participant who made the change has it already; the
    /// others apply it to their surface of the same id. The surface's owner saves it.
    /// </summary>
    public class SurfaceLayerChanged : AbstractUserAction, ISurfaceAction
    {
        public const string Name = "SurfaceLayerChanged";
        private static readonly ILogHelper s_logger = new LogHelper( typeof( SurfaceLayerChanged ).FullName );
        private readonly ISurface m_surface;
        private readonly string m_layerName;
        private readonly string[] m_changes;

        private SurfaceLayerChanged( bool isLocallyInitiated, ISurface surface, string layerName, IEnumerable<string> changes )
            : base( Name, isLocallyInitiated, true )
        {
            // Drawing actions build on the ones before them, so they are kept in order.
            MessageCategory = MessageCategoryEnum.Sequenced;
            m_surface = surface;
            m_layerName = layerName;
            m_changes = changes.ToArray();
        }

        /// <summary>
        /// Ink drawn on the surface.
        /// </summary>
        public SurfaceLayerChanged( bool isLocallyInitiated, ISurface surface, IEnumerable<IDrawingAction> drawingActions )
            : this( isLocallyInitiated, surface, SurfaceLayers.Ink, drawingActions.Select( action => action.Serialize() ) )
        {
        }

        /// <summary>
        /// The surface's fog-of-war layer as it is now.
        /// </summary>
        public SurfaceLayerChanged( bool isLocallyInitiated, ISurface surface, ISurfaceLayer fogOfWarLayer )
            : this( isLocallyInitiated, surface, fogOfWarLayer.Name, new[] { fogOfWarLayer.Serialize() } )
        {
        }

        public static void Register( IActionRegistrar registrar )
        {
            registrar.Register<SurfaceLayerChanged>( Name, Deserialize );
        }

        public string SurfaceId
        {
            get { return m_surface.Id; }
        }

        /// <summary>
        /// The drawing actions are read back only here, where they are applied.
        /// </summary>
        protected override void ExecAction()
        {
            if( !IsLocallyInitiated )
            {
                if( SurfaceLayers.Ink == m_layerName )
                {
                    m_surface.UpdateDrawingFromRemoteParticipant( m_changes.Select( DrawingAction.Deserialize ).ToList() );
                }
                else
                {
                    var layerData = new AttachedPropertyData { Name = m_layerName, PropertyValue = m_changes[0] };
                    m_surface.FogOfWarLayer.UpdateFrom( SurfaceLayerConverterRegistry.GetConverter( m_layerName ).FromData( layerData ) );
                }
            }

            // As with other domain object changes, only the owning participant saves the surface.
            if( m_surface.OwningParticipant != null
                && Equals( Participant.LocalParticipant.Id, m_surface.OwningParticipant.Id ) )
            {
                DAOBroker.CyvoBexDAO.Save( m_surface );
            }
        }

        public override string Serialize()
        {
            var data = new SurfaceActionData { Action = m_layerName, SurfaceId = m_surface.Id };
            foreach( var change in m_changes )
            {
                data.Args.Add( new KeyValuePairData { Key = m_layerName, Value = change } );
            }
            return MessageSerializer.Serialize( data );
        }

        /// <summary>
        /// Returns null, as for other changes of domain objects, when this participant does not
        /// have the surface in its game context.
        /// </summary>
        public static SurfaceLayerChanged Deserialize( string serialized )
        {
            var data = MessageSerializer.Deserialize<SurfaceActionData>( serialized );
            var surface = ContextBroker.Current.GameContext.FindDomainObjectById( data.SurfaceId ) as ISurface;
            if( null == surface )
            {
                s_logger.LogWarningFormat( "Cannot find surface with id = '{0}'.", data.SurfaceId );
                return null;
            }
            return new SurfaceLayerChanged( false, surface, data.Action, data.Args.ArgCollection.Cast<KeyValuePairData>().Select( arg => arg.Value ) );
        }
    }
}
