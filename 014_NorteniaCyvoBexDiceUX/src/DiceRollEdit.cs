/*
 * Hosts a dice-roll editor: die buttons add dice to the bound DiceRollViewModel, a pool editor is
 * created for each pool the model holds or later adds, and evaluator buttons are drag sources
 * whose view models can be dropped on a single pool or on the whole-roll group. The constructor
 * fixes sizes, registers the die and evaluator buttons, then binds a fresh view model. Two colour
 * scheme editors are kept in step, and their scheme both feeds the model and recolours the die
 * buttons. Roll and CheckValid validate every pool editor and the evaluator stack before
 * delegating to the model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Dice;
using Nortenia.Surface;
using Nortenia.WinControls;
using Nortenia.WinControls.DevExpressExtensions;
using Nortenia.CyvoBex.DiceUX.Properties;


namespace Nortenia.CyvoBex.DiceUX
{
	using Properties;
	internal partial class DiceRollEdit : XtraUserControl
	{
		/// <summary>
		/// Current model; BindTo replaces it, and every handler in this class reads it.
		/// </summary>
		[NonSerialized]
		private DiceRollViewModel m_viewModel;
		/// <summary>
		/// Buttons whose Tag strings are parsed into dice so RepaintDieButtons can redraw them in
		/// the current colour scheme.
		/// </summary>
		[NonSerialized]
		private readonly List<SimpleButton> m_dieButtons = new List<SimpleButton>();
		public DiceRollEdit()
		{
			InitializeComponent();

			// Room for the right margin plus a vertical scroll bar; for example, a margin of 3 and
			// a 17-pixel scroll bar would widen a 309-wide pool panel to 329.
			int extraWidth = m_dicePoolsPanel.Margin.Right + SystemInformation.VerticalScrollBarWidth;

			this.m_dicePoolsPanel.MinimumSize = new Size( m_dicePoolsPanel.Width + extraWidth, m_dicePoolsPanel.Height );
			this.m_dicePoolsPanel.Size = this.m_dicePoolsPanel.MinimumSize;
			this.m_panelContent.Size = new Size( this.m_panelContent.Width + extraWidth, this.m_panelContent.Height );

			m_dieButtons.AddRange( new[] { btnD4, btnD6, btnD8, btnD10, btnD12, btnD20, btnD30, btnD00, btnDF, btnD2, btnD3 } );
			// Each lambda captures the view model instance created here, so every drag from that
			// button builds its data from that one object.
			MakeDraggable( this.btnEvaluatorDrop, new DropDiceEvaluatorViewModel() );
			MakeDraggable( this.btnEvaluatorKeep, new KeepDiceEvaluatorViewModel() );
			MakeDraggable( this.btnEvaluatorSpawn, new SpawnDiceEvaluatorViewModel() );
			MakeDraggable( this.btnEvaluatorReroll, new RerollDiceEvaluatorViewModel() );
			MakeDraggable( this.btnEvaluatorCountSuccesses, new CountSuccessesDiceEvaluatorViewModel() );
			MakeDraggable( this.btnEvaluatorSum, new SumDiceEvaluatorViewModel() );
			MakeDraggable( this.btnEvaluatorSortLH, new SortLowToHighEvaluatorViewModel() );
			MakeDraggable( this.btnEvaluatorSortHL, new SortHighToLowEvaluatorViewModel() );

			this.tabPolyhedral.SuperTip = CreateSuperTip( Resources.str_DiceRollEdit_DiceTabTootTipTitle, Resources.str_DiceRollEdit_DiceTab_ToolTip, null );

			// Binding in the constructor means m_viewModel is set before any click or drop handler
			// can run.
			this.BindTo( new DiceRollViewModel() );
		}

		/// <summary>
		/// A null footer produces a tooltip with only a title and content, with no separator.
		/// </summary>
		private static SuperToolTip CreateSuperTip( string title, string content, string footer )
		{
			var superTip = new SuperToolTip();
			superTip.Items.AddTitle( title );
			superTip.Items.Add( content );
			if ( null != footer )
			{
				superTip.Items.AddSeparator();
				superTip.Items.Add( footer );
			}
			return superTip;
		}

		private static void MakeDraggable( SimpleButton ctrl, DiceEvaluatorViewModel diceEvaluatorViewModel )
		{
			DraggableFacet.GetDragDataDelegate creator = () => CreateDragData( diceEvaluatorViewModel );
			DraggableFacet.Add( ctrl, creator, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link );
			ctrl.SuperTip = CreateSuperTip( diceEvaluatorViewModel.Metadata.Name, diceEvaluatorViewModel.Metadata.ToolTip, Resources.str_HowToUserDiceEvaluator );
		}

		/// <summary>
		/// Keyed by the base type, so drop targets can extract any evaluator subclass with a single
		/// type lookup.
		/// </summary>
		private static DataObject CreateDragData( DiceEvaluatorViewModel diceEvaluatorViewModel )
		{
			var d = new DataObject();
			d.SetData( typeof( DiceEvaluatorViewModel ), diceEvaluatorViewModel );
			return d;
		}

		#region Bind

		/// <summary>
		/// Existing pools get editors before DicePoolAdded is subscribed, so each pool is shown
		/// once; the editor's current colour scheme is pushed into the model before
		/// ColorSchemeChanged is subscribed.
		/// </summary>
		public void BindTo( DiceRollViewModel viewModel )
		{
			ClearBindings();
			m_viewModel = viewModel;
			m_viewModel.BindToLabel( this.m_ctrlDiceRollName );

			foreach ( var model in viewModel.DicePools )
			{
				AddDicePoolEditPanel( model );
			}
			m_viewModel.DicePoolAdded += m_viewModel_DicePoolAdded;
			m_viewModel.DicePoolRemoved += m_viewModel_DicePoolRemoved;

			m_viewModel.ColorScheme = m_ctrlColorSchemeEdit.ColorScheme;
			m_viewModel.ColorSchemeChanged += m_viewModel_ColorSchemeChanged;

			diceEvaluatorStackPanel1.BindTo( viewModel );
		}

		private void m_viewModel_ColorSchemeChanged( object sender, EventArgs e )
		{
			// The guard stops a model change that the editor itself started from being written
			// back to the editor.
			if ( Equals( m_ctrlColorSchemeEdit.ColorScheme, m_viewModel.ColorScheme ) )
				return;

			m_ctrlColorSchemeEdit.ColorScheme = m_viewModel.ColorScheme;
		}

		/// <summary>
		/// The pool editors are removed, and only the pool add and remove events and the caption
		/// binding are detached; the colour scheme handler stays attached to an earlier view model.
		/// </summary>
		private void ClearBindings()
		{
			if ( null == m_viewModel )
				return;

			this.m_ctrlDiceRollName.DataBindings.Clear();
			this.m_dicePoolsPanel.Controls.Clear();
			m_viewModel.DicePoolAdded -= m_viewModel_DicePoolAdded;
			m_viewModel.DicePoolRemoved -= m_viewModel_DicePoolRemoved;
		}

		void m_viewModel_DicePoolAdded( object sender, ObjectEventArgs<DicePoolViewModel> e )
		{
			AddDicePoolEditPanel( e.Object );
		}

		void m_viewModel_DicePoolRemoved( object sender, ObjectEventArgs<DicePoolViewModel> e )
		{
			RemoveDicePoolEditPanel( e.Object );
		}

		private void AddDicePoolEditPanel( DicePoolViewModel model )
		{
			var panel = new DicePoolEdit
			{
				Dock = DockStyle.Top,
				AutoSize = true,
				AutoSizeMode = AutoSizeMode.GrowAndShrink,
				Anchor = AnchorStyles.Left | AnchorStyles.Right
			};
			// A remove request from the panel is passed to the view model, not acted on here.
			panel.DicePoolRemoved += panel_DicePoolRemoved;
			panel.BindTo( model );
			panel.DragEnter += DicePoolEditPanel_DragEnter;
			panel.DragDrop += DicePoolEditPanel_DragDrop;
			this.m_dicePoolsPanel.Controls.Add( panel );
			//Make sure the text in the spin edit is reset
			btnAdHocDie.Text = null;
		}

		private void panel_DicePoolRemoved( object sender, ObjectEventArgs<DicePoolViewModel> e )
		{
			m_viewModel.RemoveDicePool( e.Object );
		}

		private void RemoveDicePoolEditPanel( DicePoolViewModel model )
		{
			// RemoveByKey finds the child control whose Name equals the model's InstanceId.
			this.m_dicePoolsPanel.Controls.RemoveByKey( model.InstanceId );
			m_viewModel.RemoveDicePool( model );
		}

		private static void DicePoolEditPanel_DragDrop( object sender, DragEventArgs e )
		{
			// Only DicePoolEdit panels subscribe this handler, so the cast holds.
			var panel = (DicePoolEdit) sender;
			var evaluatorViewModel = e.ExtractDraggedObject<DiceEvaluatorViewModel>();
			if ( null == evaluatorViewModel ) return;
			panel.Drop( evaluatorViewModel );
		}

		private static void DicePoolEditPanel_DragEnter( object sender, DragEventArgs e )
		{
			var panel = (DicePoolEdit) sender;
			var evaluatorViewModel = e.ExtractDraggedObject<DiceEvaluatorViewModel>();
			// The effect stays None unless the dragged data holds an evaluator that this pool
			// accepts.
			e.Effect = DragDropEffects.None;

			if ( null == evaluatorViewModel ) return;
			if ( panel.CanAccept( evaluatorViewModel ) )
			{
				e.Effect = DragDropEffects.Copy | DragDropEffects.Link;
			}

		}

		private void panelControl1_DragLeave( object sender, EventArgs e )
		{
			Console.Out.WriteLine("layoutControlDicePools_DragLeave");
		}

		#endregion


		#region DicePoolBuilderPanel event handlers

		private void DicePoolBuilderPanel_Load( object sender, EventArgs e )
		{
			// Rendering is skipped in the designer, where the dice renderer is not run.
			if ( !DesignMode )
			{
				RepaintDieButtons();
			}
			// The glyph button starts disabled; btnAdHocDie_TextChanged enables it once text is
			// typed.
			AdHocDieButton.Enabled = false;
			//Make sure the text in the spin edit is reset
			btnAdHocDie.Text = null;
		}

		private void m_ctrlColorSchemeEdit_ColorSchemeChanged( object sender, EventArgs e )
		{
			var scheme = (ColorSchemeEdit) sender;
			// Whichever editor raised the event updates the model, then the other editor is set to
			// match.
			m_viewModel.ColorScheme = scheme.ColorScheme;
			if ( sender != m_ctrlColorSchemeEdit )
			{
				m_ctrlColorSchemeEdit.ColorScheme = scheme.ColorScheme;
			}
			if(sender != colorSchemeEdit1)
			{
				colorSchemeEdit1.ColorScheme = scheme.ColorScheme;
			}
			// The repaint reads m_ctrlColorSchemeEdit, which was updated above, so it gets the new
			// scheme even when colorSchemeEdit1 fired the event.
			RepaintDieButtons();
		}

		private void RepaintDieButtons()
		{

			var colorScheme = m_ctrlColorSchemeEdit.ColorScheme;
			using ( var renderer = new DieRenderer() )
			{
				foreach ( var dieButton in m_dieButtons )
				{
					// The Tag is a die string, such as "d100" for the d% button or "dF" for the
					// Fudge die.
					Die die = Die.FromString( dieButton.Tag as string );
					Image image = renderer.GetDieImage( die, colorScheme );
					dieButton.Image = image;
				}
			}
		}

		private EditorButton AdHocDieButton
		{
			// Index 0 is the spin editor's default button; index 1 is the "Any-Sided Die" glyph
			// button added in the designer.
			get { return btnAdHocDie.Properties.Buttons[1]; }
		}

		private void dieButtonClicked( object sender, EventArgs e )
		{
			var button = sender as Control;
			if ( null == button ) return;

			Die die = Die.FromString( button.Tag as string );

			m_viewModel.PutDie( die );
		}

		private void btnDN_ButtonClick( object sender, ButtonPressedEventArgs e )
		{
			if ( e.Button.Index == 1 )
			{
				Die die;
				// Typed text such as "112" becomes "d112"; text that does not parse adds nothing.
				if( Die.TryParse( "d" + btnAdHocDie.Text, out die))
				{
					m_viewModel.PutDie( die );
				}
			}
		}
		#endregion

		public DiceRollResult Roll()
		{
			// Returns null, and rolls nothing, when any pool editor or the evaluator stack fails
			// validation.
			if ( !CheckValid() ) return null;
			return m_viewModel.Roll();
		}

		public DiceRoll DiceRoll
		{
			get
			{
				return m_viewModel.GetDiceRoll();
			}
		}

		private void m_ctrlRollEvaluatorsGroup_DragEnter( object sender, DragEventArgs e )
		{
			e.Effect = DragDropEffects.None;
			var evaluatorViewModel = e.ExtractDraggedObject<DiceEvaluatorViewModel>();
			if ( null == evaluatorViewModel ) return;
			// Any evaluator can be dropped on the whole roll, with no CanAccept check as there is
			// for a pool.
			e.Effect = DragDropEffects.Copy | DragDropEffects.Link;
		}

		private void m_ctrlRollEvaluatorsGroup_DragDrop( object sender, DragEventArgs e )
		{
			var evaluatorViewModel = e.ExtractDraggedObject<DiceEvaluatorViewModel>();
			if ( null == evaluatorViewModel ) return;
			// The evaluator is given the roll's Die before it joins the model's evaluator list.
			evaluatorViewModel.SetInitialState( m_viewModel.Die );
			m_viewModel.AddDiceEvaluator( evaluatorViewModel );
		}

		public bool CheckValid()
		{
			bool valid = true;
			// Every child is cast to DicePoolEdit, which holds because AddDicePoolEditPanel adds
			// only those; the loop does not stop at the first failure, so every editor's
			// CheckValid runs.
			foreach ( DicePoolEdit edit in m_dicePoolsPanel.Controls )
			{
				if ( !edit.CheckValid() )
				{
					valid = false;
				}
			}

			// The evaluator stack is checked only when every pool editor passed.
			return valid && diceEvaluatorStackPanel1.CheckValid();
		}

		private void btnAdHocDie_EditValueChanged( object sender, EventArgs e )
		{
		}

		private void btnAdHocDie_TextChanged( object sender, EventArgs e )
		{
			// The glyph button is enabled only while the text holds a non-whitespace character.
			AdHocDieButton.Enabled = false == string.IsNullOrWhiteSpace( btnAdHocDie.Text );
		}
	}
}
