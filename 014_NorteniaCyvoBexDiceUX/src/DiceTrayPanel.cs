/*
 * Shows a set of DieInstance objects as square panels in a flow layout, each one drawing its die
 * image. The panels are resized to fit whenever the control loads, changes size or receives a new
 * set. LoadDiceSet replaces every panel, and each panel keeps its DieInstance in Tag, which is how
 * SelectedDie finds the focused one. Clicking a panel selects and highlights it and
 * double-clicking rolls it once. Digit keys roll it that many times, with 0 meaning 10, and Escape
 * moves focus back to the layout panel. Dragging a panel offers its DieInstance for copying.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.UICommon.Menus;
using Nortenia.WinControls;

namespace Nortenia.CyvoBex.DiceUX
{
    public partial class DiceTrayPanel : UserControl
    {
        /// <summary>
        /// Size given to newly created panels until AutoSizeDice computes a fitted one.
        /// </summary>
        private int m_dieSize = 32;

        public DiceTrayPanel()
        {
            InitializeComponent();

            flowLayoutPanel1.Padding = new Padding( 2 );
            flowLayoutPanel1.FlowDirection = FlowDirection.LeftToRight;
            // Clicking empty tray space takes focus away from any die panel, whose LostFocus
            // handler then clears its highlight.
            flowLayoutPanel1.Click += ( e, i ) => flowLayoutPanel1.Focus();
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
            DoubleBuffered = true;
            AutoSizeDice();
        }

        protected override void OnSizeChanged( EventArgs e )
        {
            base.OnSizeChanged( e );
            AutoSizeDice();
        }

        protected override void OnGiveFeedback( GiveFeedbackEventArgs e )
        {
            base.OnGiveFeedback( e );
            // Turns off the default drag cursors for drags whose feedback reaches this control.
            e.UseDefaultCursors = false;
        }

        /// <summary>
        /// Picks the orientation from the control's aspect ratio and sizes every die to fit.
        /// Example: at 599×92 with padding 2 and 4 dice, bestSize is 595 and scaledWidth is 595/4 −
        /// (2 + 4·2) = 148 − 10 = 138. The layout flows left to right and the size is min(138, 92 −
        /// 4) = 88.
        /// </summary>
        private void AutoSizeDice()
        {
            int controlCount = flowLayoutPanel1.Controls.Count;
            // With no dice there is nothing to size, and the divisions below would divide by zero.
            if( 0 == controlCount )
                return;

            int newSize;
            Padding padding = flowLayoutPanel1.Padding;
            int bestSize = flowLayoutPanel1.Width - ( padding.Left + padding.Right );
            int vBestSize = flowLayoutPanel1.Height - ( padding.Top + padding.Bottom );

            int scaledWidth = bestSize / controlCount -
                ( padding.Left + controlCount * padding.Right );

            // See if there is enough space for the dice if we put them vertically
            int scaledHeight = vBestSize / controlCount -
                ( padding.Top + controlCount * padding.Bottom );
            // A square or taller control stacks the dice top-down. A wider one lays them out left
            // to right.
            if( Width > Height )
            {
                flowLayoutPanel1.FlowDirection = FlowDirection.LeftToRight;
                newSize = Math.Min( scaledWidth, flowLayoutPanel1.Height -
                    ( padding.Top + padding.Bottom ) );
            }
            else
            {
                flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
                newSize = Math.Min( scaledHeight,
                    flowLayoutPanel1.Width - ( padding.Left + padding.Right ) );
            }

            DieSize = newSize;
        }

        [Browsable( false )]
        public int DieSize
        {
            get
            {
                return m_dieSize;
            }
            set
            {
                m_dieSize = value;
                // Layout is held back while every panel is resized, then performed once.
                flowLayoutPanel1.SuspendLayout();
                foreach( Control control in flowLayoutPanel1.Controls )
                {
                    control.Width = m_dieSize;
                    control.Height = m_dieSize;
                }
                flowLayoutPanel1.ResumeLayout( true );
            }
        }

        [Browsable( false )]
        public Image BackgroundTexture
        {
            get
            {
                return flowLayoutPanel1.BackgroundImage;
            }
            set
            {
                flowLayoutPanel1.BackgroundImage = value;
                // The texture is tiled across the tray.
                flowLayoutPanel1.BackgroundImageLayout = ImageLayout.Tile;
            }
        }

        public DieInstance SelectedDie
        {
            get
            {
                // Returns the Tag of the first focused panel, or null when no die has focus.
                foreach( Panel control in flowLayoutPanel1.Controls )
                    if( control.Focused )
                        return control.Tag as DieInstance;

                return null;
            }
        }

        public void LoadDiceSet( IEnumerable<DieInstance> dice )
        {
            flowLayoutPanel1.Controls.Clear();
            foreach( DieInstance die in dice )
                flowLayoutPanel1.Controls.Add( CreateDieControl( die ) );
            AutoSizeDice();
        }

        private Control CreateDieControl( DieInstance dieInstance )
        {
            // Rejects null, since the image, tag, menu and handlers all depend on the instance.
            if( null == dieInstance )
                throw new ArgumentNullException( "dieInstance" );

            // Rendered once here and reused as the drag image below.
            Image dieImage = DieVisuals.RenderDieImage( dieInstance );
            Panel dieControl = new Panel
            {
                Width = m_dieSize,
                Height = m_dieSize,
                BackColor = Color.Transparent,
                BorderStyle = BorderStyle.None,
                BackgroundImage = dieImage,
                BackgroundImageLayout = ImageLayout.Zoom,
                Tag = dieInstance,
                ContextMenu = DieContextMenu.ForWinForms( dieInstance )
            };

            // A double-click rolls the die once.
            dieControl.DoubleClick += ( e, i ) => RollDice( 1, dieInstance );
            dieControl.KeyPress += ( sender, args ) => OnKeyPress( dieInstance, args );
            dieControl.Click += ( e, i ) =>
            {
                dieControl.Select();
                // Selecting gives the panel focus, so SelectedDie reports it, and tints it until
                // LostFocus resets the colour.
                dieControl.BackColor = HighlightColor.FromBase( Color.YellowGreen, 50 );
            };
            dieControl.LostFocus += ( e, i ) => dieControl.BackColor = Color.Transparent;
            // The delegate supplies the drag data: the DieInstance under the "DieInstance" key
            // plus its image, offered as a copy.
            DraggableFacet.Add( dieControl,
                delegate
                {
                    DataObject data = new DataObject();
                    data.SetData( "DieInstance", dieInstance );
                    data.SetImage( dieImage );
                    return data;
                }, DragDropEffects.Copy );

            return dieControl;
        }

        private void OnKeyPress( DieInstance die, KeyPressEventArgs e )
        {
            int count;

            if( KeyUtility.IsNumericKey( e.KeyChar, out count ) )
            {
                // The 0 key stands for ten rolls. Pressing '3' rolls three times.
                if( 0 == count )
                    count = 10;

                RollDice( count, die );
            }
            else if( KeyUtility.IsKey( e.KeyChar, Keys.Escape ) )
            {
                // Moving focus to the layout panel deselects the die, and its LostFocus handler
                // removes the highlight.
                ActiveControl = flowLayoutPanel1;
            }
        }

        private void RollDice( int count, DieInstance dieInstance )
        {
            // The command is told the roll count and then run against the chosen die.
            RollDieCommand command = new RollDieCommand( count );
            command.Execute( dieInstance );
        }
    }
}
