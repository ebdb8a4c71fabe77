/*
 * Shows one DiceEvaluatorControl for each evaluator view model of a bound DiceRollerViewModel,
 * stacked top to bottom in a flow panel inside an outer panel that stays hidden while there are
 * none. BindTo first drops any earlier binding, then builds controls for the evaluators already
 * present, then follows the view model's added and removed events to keep the stack in step. The
 * flow panel's size is kept by hand from each child's size plus its margins, with AutoSize
 * switched off whenever children change. CheckValid asks every child control to check its own
 * entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.CyvoBex.DiceUX
{
    public class DiceEvaluatorStackPanel : XtraUserControl
    {
        private DiceRollerViewModel m_viewModel;
        private ExtendedDotNET.Controls.Panels.Panel m_diceEvaluatorPanel;
        private FlowLayoutPanel m_diceEvaluatorStackPanel;
        private System.ComponentModel.IContainer components = null;

        public DiceEvaluatorStackPanel()
        {
            InitializeComponent();
        }

        internal void BindTo( DiceRollerViewModel viewModel )
        {
            // Unbinding first means rebinding to another view model unhooks the earlier one's
            // events and disposes its controls, so that view model's events no longer reach this
            // panel.
            ClearBindings();

            m_viewModel = viewModel;
            foreach( DiceEvaluatorViewModel diceEvaluatorViewModel in m_viewModel.DiceEvaluators )
            {
                AddDiceEvaluator( diceEvaluatorViewModel );
            }

            // Handlers are attached only after the existing evaluators are added, so none of them
            // is added twice.
            viewModel.DiceEvaluatorAdded += viewModel_DiceEvaluatorAdded;
            viewModel.DiceEvaluatorRemoved += viewModel_DiceEvaluatorRemoved;

            m_diceEvaluatorPanel.Visible = m_viewModel.DiceEvaluatorCount > 0;
        }

        private void ClearBindings()
        {
            if( null == m_viewModel )
            {
                return;
            }

            m_viewModel.DiceEvaluatorAdded -= viewModel_DiceEvaluatorAdded;
            m_viewModel.DiceEvaluatorRemoved -= viewModel_DiceEvaluatorRemoved;

            // Disposing a WinForms control removes it from its parent's Controls, so the loop
            // walks backward to keep the remaining indexes valid.
            for( int i = m_diceEvaluatorStackPanel.Controls.Count - 1; i >= 0; i-- )
            {
                m_diceEvaluatorStackPanel.Controls[i].Dispose();
            }
            // Reset to zero because AddDiceEvaluator grows Height by adding to its current value.
            m_diceEvaluatorStackPanel.Height = 0;
        }

        /// <summary>
        /// Check each entry and return true if all are valid.
        /// </summary>
        /// <returns>true if all entries are valid.</returns>
        public bool CheckValid()
        {
            bool valid = true;
            // Every child is checked with no early exit, so each child's CheckValid runs even
            // after one has failed.
            foreach( DiceEvaluatorControl diceEvaluatorControl in m_diceEvaluatorStackPanel.Controls )
            {
                if( !diceEvaluatorControl.CheckValid() )
                {
                    valid = false;
                }
            }
            return valid;
        }

        private void viewModel_DiceEvaluatorRemoved( object sender, ObjectEventArgs<DiceEvaluatorViewModel> e )
        {
            Console.Out.WriteLine( "viewModel_DieFunctorRemoved" );
            // Reads the count from the view model, which has already dropped the evaluator when
            // this event is handled.
            m_diceEvaluatorPanel.Visible = ( 0 != m_viewModel.DiceEvaluatorCount );

            int width = 0;
            int height = 0;
            Control removedControl = null;
            // Sums the heights of the controls that stay. For example, two remaining controls 40
            // high with margins of 3 above and below give 46 + 46 = 92.
            foreach( Control control in m_diceEvaluatorStackPanel.Controls )
            {
                // The cast assumes every child of the stack is a DiceEvaluatorControl, as
                // AddDiceEvaluator is the only code that adds children.
                if( ((DiceEvaluatorControl) control).HasViewModel( e.Object ) )
                {
                    removedControl = control;
                }
                else
                {
                    width = Math.Max( width, control.Width + control.Margin.Left + control.Margin.Right );
                    height += control.Height + control.Margin.Top + control.Margin.Bottom;
                }
            }
            if( null != removedControl )
            {
                // Removal waits until the loop ends, because changing Controls during the foreach
                // would break the enumeration.
                m_diceEvaluatorStackPanel.Controls.Remove( removedControl );
            }

            m_diceEvaluatorStackPanel.AutoSize = false;
            m_diceEvaluatorStackPanel.Height = height;
        }

        private void viewModel_DiceEvaluatorAdded( object sender, ObjectEventArgs<DiceEvaluatorViewModel> e )
        {
            Console.Out.WriteLine( "viewModel_DieFunctorAdded: " + e.Object );
            AddDiceEvaluator( e.Object );
        }

        private void AddDiceEvaluator( DiceEvaluatorViewModel diceEvaluatorViewModel )
        {
            m_diceEvaluatorPanel.Visible = true;
            DiceEvaluatorControl diceEvaluatorControl = new DiceEvaluatorControl();
            // Needs m_viewModel to be set already, so this can run only after BindTo has assigned
            // it.
            diceEvaluatorViewModel.SetInitialState( m_viewModel.Die );
            diceEvaluatorControl.SetViewModel( diceEvaluatorViewModel );

            m_diceEvaluatorStackPanel.Controls.Add( diceEvaluatorControl );

            m_diceEvaluatorStackPanel.AutoSize = false;
            // Height only accumulates. For example, starting from 0 a control 40 high with margins
            // of 3 above and below makes it 46.
            m_diceEvaluatorStackPanel.Height += diceEvaluatorControl.Height + diceEvaluatorControl.Margin.Top + diceEvaluatorControl.Margin.Bottom;
            // Width only grows, to the widest child plus its left and right margins.
            m_diceEvaluatorStackPanel.Width = Math.Max( m_diceEvaluatorStackPanel.Width, diceEvaluatorControl.Width + diceEvaluatorControl.Margin.Left + diceEvaluatorControl.Margin.Right );
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            m_diceEvaluatorPanel = new ExtendedDotNET.Controls.Panels.Panel();
            m_diceEvaluatorStackPanel = new FlowLayoutPanel();
            m_diceEvaluatorPanel.SuspendLayout();
            SuspendLayout();
            //
            // m_diceEvaluatorPanel
            //
            m_diceEvaluatorPanel.AutoSize = true;
            m_diceEvaluatorPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_diceEvaluatorPanel.Border = false;
            m_diceEvaluatorPanel.BorderColor = Color.Transparent;
            m_diceEvaluatorPanel.BorderWidth = 0;
            m_diceEvaluatorPanel.Caption = false;
            m_diceEvaluatorPanel.CaptionBeginColor = Color.FromArgb( 255, 225, 155 );
            m_diceEvaluatorPanel.CaptionEndColor = Color.FromArgb( 255, 165, 78 );
            m_diceEvaluatorPanel.CaptionGradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            m_diceEvaluatorPanel.CaptionHeight = 24;
            m_diceEvaluatorPanel.CaptionText = "Panel";
            m_diceEvaluatorPanel.CaptionTextAlignment = StringAlignment.Near;
            m_diceEvaluatorPanel.CaptionTextColor = Color.FromArgb( 0, 0, 0 );
            m_diceEvaluatorPanel.Controls.Add( m_diceEvaluatorStackPanel );
            m_diceEvaluatorPanel.Font = new Font( "Arial", 14F );
            m_diceEvaluatorPanel.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            m_diceEvaluatorPanel.GradientEnd = Color.Transparent;
            m_diceEvaluatorPanel.GradientStart = Color.Transparent;
            m_diceEvaluatorPanel.IconVisible = false;
            m_diceEvaluatorPanel.Location = new Point( 0, 0 );
            m_diceEvaluatorPanel.Margin = new Padding( 0 );
            m_diceEvaluatorPanel.Name = "m_diceEvaluatorPanel";
            m_diceEvaluatorPanel.PanelIcon = null;
            m_diceEvaluatorPanel.Size = new Size( 277, 0 );
            m_diceEvaluatorPanel.Style = ExtendedDotNET.Controls.BorderStyle.Flat;
            m_diceEvaluatorPanel.TabIndex = 9;
            m_diceEvaluatorPanel.TextAntialias = true;
            m_diceEvaluatorPanel.Visible = false;
            //
            // m_diceEvaluatorStackPanel
            //
            m_diceEvaluatorStackPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_diceEvaluatorStackPanel.FlowDirection = FlowDirection.TopDown;
            m_diceEvaluatorStackPanel.Location = new Point( 0, 0 );
            m_diceEvaluatorStackPanel.Margin = new Padding( 0 );
            m_diceEvaluatorStackPanel.Name = "m_diceEvaluatorStackPanel";
            m_diceEvaluatorStackPanel.Size = new Size( 277, 0 );
            m_diceEvaluatorStackPanel.TabIndex = 0;
            //
            // DiceEvaluatorStackPanel
            //
            AutoScaleDimensions = new SizeF( 6F, 13F );
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add( m_diceEvaluatorPanel );
            Name = "DiceEvaluatorStackPanel";
            Size = new Size( 277, 0 );
            m_diceEvaluatorPanel.ResumeLayout( false );
            ResumeLayout( false );
            PerformLayout();
        }
    }
}
