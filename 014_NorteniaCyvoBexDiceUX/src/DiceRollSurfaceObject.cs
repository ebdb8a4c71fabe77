/*
 * Shows a dice roll as a 24x24 surface object that can be edited, dragged, copied and rolled. The
 * static constructor registers the type with a factory and a Ctrl+R context menu entry, and binds
 * the same key chord to the Roll command. Activation, the context menu and the command all roll
 * the represented DiceRoll and send the result to the chat event channel. Editing opens a
 * non-modal DiceRollEditForm, and saving that form replaces the represented roll.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Input;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.CyvoBex.UICommon.Events;
using Nortenia.Surface;
using Nortenia.Surface.View;

namespace Nortenia.CyvoBex.DiceUX {
    public class DiceRollSurfaceObject : AbstractSurfaceObject<DiceRollSurfaceObject> {
        public static readonly SurfaceObjectTypeId ObjectTypeId = new SurfaceObjectTypeId( "DiceRoll" );
        private static readonly LogHelper m_logger = new LogHelper( typeof( DiceRollSurfaceObject ).FullName );
        /// <summary>
        /// One command instance serves every DiceRollSurfaceObject, and GetTypeSpecificCommands
        /// hands it out. The static constructor attaches its key gesture.
        /// </summary>
        private static readonly SurfaceObjectCommand Roll = CommandRegistry.SetupCommand<RollDiceCommand>( new RollDiceCommand(), "Roll", null, null, null );
        private static readonly ContextMenuItemSpec CtxRoll = ContextMenuItemSpec.Button( "ctxRollDice", "Roll", Keys.Control | Keys.R, null );
        private static readonly ContextMenuItemSpec[] DiceRollContextMenuItems = new ContextMenuItemSpec[] { CtxRoll };

        static DiceRollSurfaceObject() {
            Roll.InputGestures.Add( new KeyGesture( Key.R, ModifierKeys.Control ) );
            // Registration runs once, the first time the class is used. FromDiceRoll is the
            // factory for this type.
            SurfaceObjectRegistry.RegisterSurfaceObjectType( ObjectTypeId, FromDiceRoll, DiceRollContextMenuItems );
        }

        private static ISurfaceObject FromDiceRoll( object arg ) {
            var diceRoll = arg as DiceRoll;
            // Anything that is not a DiceRoll yields null. A real roll gets a fresh Guid each
            // time.
            return null == diceRoll ? null : new DiceRollSurfaceObject( System.Guid.NewGuid(), diceRoll );
        }

        public DiceRollSurfaceObject( System.Guid id, DiceRoll diceRoll )
            : base( ObjectTypeId, id, diceRoll, null, new Size( 24, 24 ) ) {
            BeginUpdate();
            IsEditable = true;
            HasEditor = true;
            TooltipText = CalcTooltipText();
            EndUpdate();
        }

        /// <summary>
        /// The base receives the result of DiceRoll.Copy() rather than the same roll instance. Only
        /// the tooltip is recomputed here.
        /// </summary>
        private DiceRollSurfaceObject( DiceRollSurfaceObject other )
            : base( other, other.DiceRoll.Copy() ) {
            BeginUpdate();
            TooltipText = CalcTooltipText();
            EndUpdate();
        }

        /// <summary>
        /// Returns the label alone when it equals the roll text, and the label and roll text on two
        /// lines when the label is non-empty. Otherwise it returns the roll text alone. For
        /// example, label "Attack" with roll text "1d20+5" gives "Attack", a newline, then
        /// "1d20+5"; a null or empty label gives "1d20+5".
        /// </summary>
        private string CalcTooltipText() {
            string label = DiceRoll.Label;
            string rollText = DiceRoll.AsString( true, false );
            if ( object.Equals( label, rollText ) ) {
                return label;
            } else if ( !string.IsNullOrEmpty( label ) ) {
                label += System.Environment.NewLine;
                return label + rollText;
            } else
                return rollText;
        }

        public override ISurfaceObject Copy() {
            return new DiceRollSurfaceObject( this );
        }

        public DiceRoll DiceRoll {
            get { return RepresentedObject as DiceRoll; }
            set { RepresentedObject = value; }
        }

        protected override Image GetImageValue() {
            return DiceRoll.Image.Value;
        }

        /// <summary>
        /// Every call rolls again, so repeated activations send independent results.
        /// </summary>
        private void SendNewDiceRollMessage() {
            DiceRoll roll = DiceRoll;
            DiceRollResult result = roll.Roll();
            EventChannelBroker.ChatEventChannel.FireDiceRollResultMessageRequested( this, result );
        }

        private void EditDiceRoll() {
            try {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // The form is shown non-modally, and each edit opens a new form.
                var form = new DiceRollEditForm( DiceRoll );
                // The result the form rolled from its current DiceRoll is sent.
                form.DiceRolled += ( roller, args ) => EventChannelBroker.ChatEventChannel.FireDiceRollResultMessageRequested( this, args.Object );
                // Saved fires only after the editor validates. The form's roll then becomes the
                // represented object.
                form.Saved += ( e, i ) => {
                                  DiceRoll = form.DiceRoll;
                              };
                form.Show();
            } catch ( System.Exception e ) {
                // The exception is logged, not rethrown. The finally block still restores the
                // cursor if the form fails to build.
                m_logger.LogError( "Unable to edit dice roll: " + DiceRoll, e );
            } finally {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        protected override void UpdateTypeSpecificState( DiceRollSurfaceObject updated ) {
            DiceRoll = updated.DiceRoll;
        }

        public override IEnumerable<KeyValuePair<string, object>> GetDragData() {
            // Drag data is a single entry, keyed by the DiceRoll enum name, that carries the roll
            // itself.
            yield return new KeyValuePair<string, object>( CyvoBexObjectTypeEnum.DiceRoll.ToString(), DiceRoll );
        }

        /// <summary>
        /// Each read builds a new array with the base entries first and the Roll entry last. The
        /// Roll entry is wired to SendNewDiceRollMessage.
        /// </summary>
        public override ContextMenuItemRef[] ContextMenuRefs {
            get {
                var refs = new List<ContextMenuItemRef>();
                refs.AddRange( base.ContextMenuRefs );
                refs.AddRange( new[] { new ContextMenuItemRef( CtxRoll,
                    new Nortenia.Commons.Delegates.GenericDelegate.NoArgs( SendNewDiceRollMessage ) ) } );
                return refs.ToArray();
            }
        }

        /// <summary>
        /// Activation rolls; editing goes through Edit instead.
        /// </summary>
        public override void Activate( ISurfaceView2 surfaceView, Point clientLocation ) {
            SendNewDiceRollMessage();
        }

        public override void Edit( ISurfaceView2 surfaceView, Point clientLocation ) {
            EditDiceRoll();
        }

        public override RoutedCommand[] GetTypeSpecificCommands() {
            return new[] { Roll };
        }

        public class RollDiceCommand : SurfaceObjectCommand {
            public RollDiceCommand()
                : base( "RollDiceCommand" ) {
            }

            protected override bool CanExecuteOn( ISurfaceObject obj ) {
                return ( obj is DiceRollSurfaceObject );
            }

            /// <summary>
            /// Objects of any other type are skipped. A roll returns no ISurfaceAction.
            /// </summary>
            protected override ISurfaceAction ExecuteOn( ISurfaceObject surfaceObject ) {
                var diceRollObject = surfaceObject as DiceRollSurfaceObject;
                if ( diceRollObject == null ) return null;
                diceRollObject.SendNewDiceRollMessage();
                return null;
            }
        }
    }
}
