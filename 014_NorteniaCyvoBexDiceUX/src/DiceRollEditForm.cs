/*
 * Hosts a DiceRollEdit in a dialog with Roll, Save and Cancel buttons. The roll passed in is
 * wrapped in a view model and bound to the editor. Roll raises DiceRolled with the editor's
 * result, and Save raises Saved only once the editor validates, after which callers read the
 * DiceRoll property.
 */
using System;
using System.Windows.Forms;
using Nortenia.CyvoBex.Dice;
using Nortenia.Commons.EventHandling;
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.CyvoBex.DiceUX {
    public partial class DiceRollEditForm : DevExpress.XtraEditors.XtraForm {
        public event EventHandler<ObjectEventArgs<DiceRollResult>> DiceRolled;
        public event EventHandler Saved;

        public DiceRollEditForm()
            : this( null ) {
        }

        public DiceRollEditForm( DiceRoll roll ) {
            InitializeComponent();
            // A null roll, which the parameterless constructor passes, leaves the editor unbound.
            if ( null != roll ) {
                var viewModel = new DiceRollViewModel( roll );
                diceRollEdit1.BindTo( viewModel );
            }
        }

        private void btnRoll_Click( object sender, EventArgs e ) {
            DiceRollResult result = diceRollEdit1.Roll();
            if ( result == null ) return;
            EventUtility.FireEventWithObject( DiceRolled, sender, result );
        }

        public DiceRoll DiceRoll {
            get { return diceRollEdit1.DiceRoll; }
        }

        private void btnSave_Click( object sender, EventArgs e ) {
            if ( !diceRollEdit1.CheckValid() ) {
                // The designer gives Save a DialogResult of OK, so resetting it to None keeps a
                // modal dialog open while the input is invalid.
                DialogResult = DialogResult.None;
                return;
            }
            EventUtility.FireEvent( Saved, this, EventArgs.Empty );
            Close();
        }

        private void btnCancel_Click( object sender, EventArgs e ) {
            Close();
        }
    }
}
