/*
 * Lets the user type a roll expression into a button edit and roll it in place. Each button click
 * parses the text again and adds a sum evaluator. The first button sends the rolled result to the
 * chat event channel.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Nortenia.Commons.EventHandling;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.Dice.Evaluators;
using Nortenia.CyvoBex.UICommon.Events;

namespace Nortenia.CyvoBex.DiceUX {
    public partial class DiceRollTextEdit : DevExpress.XtraEditors.XtraUserControl {
        public DiceRollTextEdit() {
            InitializeComponent();
        }

        private void m_ctrlDiceRollButtonEdit_ButtonClick( object sender, ButtonPressedEventArgs e ) {
            DiceRoll roll = GetRoll();
            if ( roll == null ) return;
            // Indexes follow the order the designer adds the buttons: index 0 is the Roll glyph
            // button and index 1 the default button.
            switch ( e.Button.Index ) {
                case 0: // Roll
                    DiceRollResult result = roll.Roll();
                    EventChannelBroker.ChatEventChannel.FireDiceRollResultMessageRequested( this, result );
                    break;
                case 1: // Pop editor
                    MessageBox.Show( "Pop editor" );
                    break;
            }
        }

        /// <summary>
        /// Any parse failure returns null, so clicking on text that doesn't parse does nothing.
        /// </summary>
        private DiceRoll GetRoll() {
            try {
                var roll = DiceRoll.FromString( m_ctrlDiceRollButtonEdit.Text );
                roll.AddEvaluator( new SumDiceEvaluator() );
                return roll;
            } catch ( Exception ) {
                return null;
            }
        }
    }
}
