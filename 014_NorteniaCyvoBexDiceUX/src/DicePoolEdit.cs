/*
 * A user control edits one dice pool. BindTo attaches a DicePoolViewModel, passes it to the
 * evaluator stack panel, binds the name, dice count and modifier editors, and subscribes to die
 * and colour scheme changes so the die picture is redrawn. The dice count spinner and the colour
 * editor write back into the view model. The delete button only raises DicePoolRemoved. Handlers
 * read m_viewModel, so BindTo must run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Nortenia.Commons.EventHandling;
using Nortenia.CommonInterfaces.EventHandling;


namespace Nortenia.CyvoBex.DiceUX
{
	public partial class DicePoolEdit
		: XtraUserControl
	{
		[NonSerialized] private DicePoolViewModel m_viewModel;

		internal event EventHandler<ObjectEventArgs<DicePoolViewModel>> DicePoolRemoved;

		public DicePoolEdit()
		{
			InitializeComponent();
            // m_viewModel is still null here, so the error provider has no source until BindTo
            // assigns one.
            dxErrorProvider1.DataSource = m_viewModel;
            dxErrorProvider1.ContainerControl = this;
		}

        public bool CheckValid()
        {
            bool valid = diceEvaluatorStackPanel1.CheckValid();

            return valid;
        }

	    #region Databinding

		internal void BindTo(DicePoolViewModel viewModel)
		{
			m_viewModel = viewModel;
			dxErrorProvider1.DataSource = m_viewModel;

            diceEvaluatorStackPanel1.BindTo(viewModel);

			Name = viewModel.InstanceId;

			//Databind controles
			m_viewModel.BindTextToLabel(m_ctrlPoolName);
			m_viewModel.BindTextToDiceCount(m_ctrlDiceCount);
			m_viewModel.BindTextToModifierTotal(m_ctrlModifierTotal);
            m_ctrlModifierTotal.TextChanged += m_ctrlModifierTotal_TextChanged;

			// Scheme changes are followed, and the picture first drawn, only when the pool has a
			// scheme at bind time.
			if (null != viewModel.ColorScheme)
			{
				viewModel.ColorSchemeChanged += viewModel_ColorSchemeChanged;
				colorSchemeEdit1.ColorScheme = viewModel.ColorScheme;
				RepaintDiePic();
			}
			viewModel.DieChanged += viewModel_DieChanged;

            AllowDrop = true;
		}

        public bool CanAccept(DiceEvaluatorViewModel evaluator)
        {
            return m_viewModel.CanAccept(evaluator);
        }

		#endregion

		#region UI Event Handlers

		private void viewModel_ColorSchemeChanged(object sender, EventArgs e)
		{
			colorSchemeEdit1.ColorScheme = m_viewModel.ColorScheme;
			RepaintDiePic();
		}

		private void viewModel_DieChanged(object sender, EventArgs e)
		{
			RepaintDiePic();
		}

		private void m_ctrlModifierTotal_TextChanged(object sender, EventArgs e)
		{
            // The editor hides while its text is empty and reappears once text is set.
            m_ctrlModifierTotal.Visible = false == string.IsNullOrEmpty(m_ctrlModifierTotal.Text);
        }

        private void m_ctrlModifierTotal_EditValueChanged(object sender, EventArgs e)
        {
        }

		private void m_ctrlDiceCount_EditValueChanged(object sender, EventArgs e)
		{
			// The spinner allows whole numbers 1 to 99, so the cast keeps the count exactly, e.g.
			// 3.0 gives 3.
			m_viewModel.DiceCount = (int) m_ctrlDiceCount.Value;
		}

		private void colorSchemeEdit1_ColorSchemeChanged(object sender, EventArgs e)
		{
			m_viewModel.ColorScheme = colorSchemeEdit1.ColorScheme;
		}

		#endregion

		private void RepaintDiePic()
		{
			using (DieRenderer renderer = new DieRenderer())
			{
				// The image uses the scheme held by the colour editor, which the callers set from
				// the view model first.
				m_ctrlDiePicture.Image = renderer.GetDieImage(m_viewModel.Die, colorSchemeEdit1.ColorScheme);
			}
		}

		private void DicePoolEditPanel_Click(object sender, EventArgs e)
		{
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			EventUtility.FireEvent(DicePoolRemoved, this, new ObjectEventArgs<DicePoolViewModel>(m_viewModel));
		}

		public void Drop(DiceEvaluatorViewModel diceEvaluatorViewModel)
		{
            // CanAccept is the separate check for this; Drop does not call it.
            m_viewModel.AddDiceEvaluator(diceEvaluatorViewModel);
        }
	}
}
