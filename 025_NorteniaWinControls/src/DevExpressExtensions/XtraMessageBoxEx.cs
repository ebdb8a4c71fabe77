/*
 * A DevExpress dialog form that acts as a message box. A read-only memo shows the message, a left
 * panel shows an optional system icon, and a bottom flow panel holds buttons built from ButtonSpec
 * values. Each button stores its index in Tag; clicking one records that index and control, then
 * sets the form's DialogResult, which ends a modal ShowDialog call. The constructor installs a
 * single "Close" button returning OK, which a later SetButtons call replaces. Properties show or
 * hide a "remember my decision" check box and a sidebar label, and the memo turns on a vertical
 * scrollbar only when its text is taller than the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;

namespace Nortenia.WinControls.DevExpressExtensions
{
    public partial class XtraMessageBoxEx : XtraForm, IMessageBoxEx
    {
        #region Variables

        private readonly TypeUtility m_typeUtility = new TypeUtility( "Nortenia.WinControls.DevExpressExtension.XtraMessageBoxEx" );
        /// <summary>
        /// Filled by SetButtons in the order given, so array positions match each button's Tag and
        /// the Default and Cancel index properties.
        /// </summary>
        private SimpleButton[] m_buttons;
        /// <summary>
        /// The index setters store any value but apply only in-range ones to the form.
        /// </summary>
        private int m_defaultButtonIndex = 0;
        private int m_cancelButtonIndex = 0;
        private bool m_autoDefaultButtons = true;
        private Control m_resultButton = null;
        /// <summary>
        /// Stays -1, with ResultButton null, until a button is clicked.
        /// </summary>
        private int m_resultButtonIndex = -1;
        private MessageBoxIcon m_messageBoxIcon = MessageBoxIcon.None;
        private bool m_promptToRemember = false;
        private bool m_showSidebar = false;

        #endregion

        #region Control Declarations

        private PanelControl m_panelPromptToRemember;
        private CheckEdit m_ctrlRememberDecision;
        private LabelControl m_ctrlSidebarText;
        private PanelControl m_panelSidebar;
        private FlowLayoutPanel m_buttonFlowPanel;
        private MemoEdit m_ctrlMessageText;
        private PictureBox pictureBox1;
        private PanelControl panelControl1; 

        #endregion

        #region Constructor and Disposal

        public XtraMessageBoxEx()
        {
            InitializeComponent();
            // Must run after InitializeComponent because it fills the designer-created button
            // panel. It also sets m_buttons before DefaultButtonIndex or CancelButtonIndex can be
            // used.
            SetButtons( new ButtonSpec( "Close", true, DialogResult.OK ) );
            m_ctrlMessageText.TextChanged += m_ctrlMessageText_TextChanged;
            // Starts with no scrollbar; the TextChanged handler decides later.
            m_ctrlMessageText.Properties.ScrollBars = ScrollBars.None;
        }

        private void m_ctrlMessageText_TextChanged( object sender, EventArgs e )
        {
            // It only needs to be validated when the message text changes.

            MemoEditViewInfo viewInfo = m_ctrlMessageText.GetViewInfo() as MemoEditViewInfo;
            if ( viewInfo == null )
                return;

            DevExpress.Utils.Drawing.GraphicsCache graphics = new DevExpress.Utils.Drawing.GraphicsCache( m_ctrlMessageText.CreateGraphics() );

            // Height the text needs when wrapped at the current text-area width.
            int calculatedHeight = ( (IHeightAdaptable)viewInfo ).CalcHeight( graphics, viewInfo.MaskBoxRect.Width );

            DevExpress.Utils.Drawing.ObjectInfoArgs args = new DevExpress.Utils.Drawing.ObjectInfoArgs()
            {
                Bounds = new Rectangle( 0, 0, viewInfo.ClientRect.Width, calculatedHeight ),
            };

            // Adds the border painter's frame to the text height so the result can be compared
            // with the control's outer Height. For example, text needing 90 pixels in a memo 67
            // pixels high turns on the vertical scrollbar.
            Rectangle drawingBounds = viewInfo.BorderPainter.CalcBoundsByClientRectangle( args );

            graphics.Dispose();

            m_ctrlMessageText.Properties.ScrollBars = drawingBounds.Height > m_ctrlMessageText.Height ?
	            ScrollBars.Vertical : ScrollBars.None;
        }
        #endregion

        #region MessageIcon Property

        public MessageBoxIcon MessageIcon
        {
            get { return m_messageBoxIcon; }
            set
            {
                m_messageBoxIcon = value;
                Icon sysIcon;
                switch( value )
                {
                    case MessageBoxIcon.Error:
                        sysIcon = SystemIcons.Error;
                        break;
                    case MessageBoxIcon.Information:
                        sysIcon = SystemIcons.Information;
                        break;
                    case MessageBoxIcon.None:
                        sysIcon = null;
                        break;
                    case MessageBoxIcon.Question:
                        sysIcon = SystemIcons.Question;
                        break;
                    case MessageBoxIcon.Warning:
                        sysIcon = SystemIcons.Warning;
                        break;
                    default:
                        sysIcon = null;
                        break;
                }

                // None and unlisted values give no icon, and the picture box keeps whatever image
                // it already had.
                if ( sysIcon != null )
                {
                    Bitmap asBitmap = sysIcon.ToBitmap();
                    pictureBox1.Image = asBitmap;
                }
            }
        }

        #endregion

        #region PromptToRemember Property

        public bool PromptToRemember
        {
            get { return m_promptToRemember; }
            set
            {
                m_promptToRemember = value;
                // Only the panel's visibility changes; the check box keeps its state.
                m_panelPromptToRemember.Visible = value;
            }
        }

        #endregion

        #region SetButton Method

        public void SetButtons( params ButtonSpec[] buttons )
        {
            // An empty array throws before the current buttons are removed, so the previous set
            // stays in place.
            if ( buttons.Length == 0 )
            {
                throw new ArgumentException( "Message box must have at least one button." );
            }

            m_buttons = new SimpleButton[buttons.Length];

            //Remove all controls from button panel
            m_buttonFlowPanel.Controls.Clear();
            // AcceptButton is cleared before rebuilding, while CancelButton is only reassigned
            // when a new spec has DialogResult.Cancel.
            AcceptButton = null;

            int buttonCounter = 0;

            // Every button gets the width of the widest caption.
            int buttonWidth = CalcButtonWidth( buttons );
            foreach ( ButtonSpec t in buttons )
            {
                var btn = new SimpleButton()
                {
                    Width = buttonWidth,
                    Text = t.Text,
                    Margin = new Padding( 0, 6, 6, 6 )
                };
                btn.ToolTip = t.Tip;
                // btn_Click reads this index back as ResultButtonIndex.
                btn.Tag = buttonCounter;

                SimpleButton commandBtn = btn;
                commandBtn.Click += btn_Click;
                // The button's own DialogResult lets a modal form close with that result when the
                // button is clicked.
                commandBtn.DialogResult = t.DialogResult;
                m_buttons[buttonCounter] = commandBtn;
                m_buttonFlowPanel.Controls.Add( commandBtn );

                // If several specs are marked default, the last one becomes AcceptButton.
                // Likewise, the last Cancel spec becomes CancelButton.
                if ( t.IsDefault )
                {
                    AcceptButton = commandBtn;
                }

                if ( t.DialogResult == DialogResult.Cancel )
                {
                    CancelButton = commandBtn;
                }

                buttonCounter++;
            }
        }

        private int CalcButtonWidth( System.Collections.Generic.IEnumerable<ButtonSpec> buttons )
        {
            int width = 0;
            foreach ( ButtonSpec button in buttons )
            {
                int textWidth = GuiTextUtility.MeasureStringWidth( button.Text, Font );
                if ( textWidth > width )
                    width = textWidth;
            }
            // Widest measured caption plus 8, so captions 40 and 55 pixels wide give 63 for every
            // button.
            return width + 8;
        }

        #endregion

        #region ResetSpecialButtons Method

        private void ResetSpecialButtons()
        {
            int newDefaultIndex;
            int newCancelIndex;
            // Automatic mode makes the first button the default and the last one the cancel
            // button, so three buttons give indexes 0 and 2. Otherwise the stored indexes are
            // reapplied to the current buttons.
            if ( AutoDefaultButtons )
            {
                newDefaultIndex = 0;
                newCancelIndex = m_buttons.Length - 1;
            }
            else
            {
                newDefaultIndex = m_defaultButtonIndex;
                newCancelIndex = m_cancelButtonIndex;
            }

            DefaultButtonIndex = newDefaultIndex;
            CancelButtonIndex = newCancelIndex;
        }

        #endregion

        #region AutoDefaultButtons Property

        public bool AutoDefaultButtons
        {
            get { return m_autoDefaultButtons; }
            set
            {
                m_autoDefaultButtons = value;
            }
        }

        #endregion

        #region RememberDecision Property

        /// <summary>
        /// Reads and writes the check box directly, so it holds the user's choice once the dialog
        /// closes. RememberDecisionChecked returns the same value read-only.
        /// </summary>
        public bool RememberDecision
        {
            get
            {
                return m_ctrlRememberDecision.Checked;
            }
            set
            {
                m_ctrlRememberDecision.Checked = value;
            }
        }

        #endregion

        #region MessageText Peoperty

        public string MessageText
        {
            get
            {
                return m_ctrlMessageText.Text;
            }
            set
            {
                // Setting the text raises TextChanged, which recomputes whether the memo needs a
                // scrollbar.
                m_ctrlMessageText.Text = value;
            }
        }

        #endregion

        #region SidebarText Propery

        public string SidebarText
        {
            get
            {
                return m_ctrlSidebarText.Text;
            }
            set
            {
                m_ctrlSidebarText.Text = value;
            }
        }

        #endregion

        #region RememberDecisionChecked Property

        public bool RememberDecisionChecked
        {
            get
            {
                return m_ctrlRememberDecision.Checked;
            }
        }

        #endregion

        #region Button Click and ResultButton

        private void btn_Click( object sender, EventArgs e )
        {
            // The sender is obtained as a SimpleButton through m_typeUtility. Its Tag holds the
            // int index assigned in SetButtons.
            SimpleButton typedSender = m_typeUtility.RequireType<SimpleButton>( sender );
            m_resultButtonIndex = (int)typedSender.Tag;
            m_resultButton = typedSender;

            // Setting DialogResult on a modal form closes it with the clicked button's result.
            DialogResult = typedSender.DialogResult;
        }

        #endregion

        #region Default/Cancel Button Indexes

        public int DefaultButtonIndex
        {
            get
            {
                return m_defaultButtonIndex;
            }
            set
            {
                m_defaultButtonIndex = value;
                // An out-of-range value such as -1 is stored but leaves the current AcceptButton
                // in place.
                if ( value >= 0 && value < m_buttons.Length )
                {
                    AcceptButton = m_buttons[value];
                }
            }
        }

        public int CancelButtonIndex
        {
            get
            {
                return m_cancelButtonIndex;
            }
            set
            {
                m_cancelButtonIndex = value;
                if ( value >= 0 && value < m_buttons.Length )
                {
                    CancelButton = m_buttons[value];
                }
            }
        }

        public Control ResultButton
        {
            get
            {
                return m_resultButton;
            }
        }

        public int ResultButtonIndex
        {
            get
            {
                return m_resultButtonIndex;
            }
        }

        #endregion

        #region Show Sidebar

        public bool ShowSidebar
        {
            get { return m_showSidebar; }
            set
            {
                m_showSidebar = value;
                // Toggles the sidebar label, which sits inside m_panelSidebar.
                m_ctrlSidebarText.Visible = value;
            }
        }

        #endregion

        #region Caption Property

        public string Caption
        {
            get
            {
                return Text;
            }
            set
            {
                // Maps to the form's title text, which the designer sets to a single space.
                Text = value;
            }
        }

        #endregion

        #region Event Handlers

        private void XtraMessageBoxEx_Load( object sender, EventArgs e )
        {
        }

        private void m_ctrlRememberDecision_CheckedChanged( object sender, EventArgs e )
        {
        }

        private void m_ctrlSidebarText_Click( object sender, EventArgs e )
        {
        }

        #endregion 

        #region IMessageBoxEx Methods

        /// <summary>
        /// Explicit IDialog members forward to Form.ShowDialog, so callers holding only the
        /// interface can show the dialog modally.
        /// </summary>
        System.Windows.Forms.DialogResult IDialog.ShowDialog()
        {
            return ShowDialog();
        }

        System.Windows.Forms.DialogResult IDialog.ShowDialog( System.Windows.Forms.IWin32Window owner )
        {
            return ShowDialog( owner );
        }

        #endregion 
    }
}
