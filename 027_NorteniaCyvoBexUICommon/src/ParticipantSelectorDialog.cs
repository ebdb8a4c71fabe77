/*
 * Builds a fixed-size modal picker in code: a list filling the form and OK and Cancel in a bottom
 * strip. Buttons and double-click close it with a DialogResult, and SelectedParticipant reads the
 * list's current item back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// Lets the user pick one of the session's participants. Set Participants, optionally
  /// SelectedParticipant, then ShowDialog; on OK (enabled once one is chosen) SelectedParticipant
  /// holds the choice.
  /// </summary>
  public class ParticipantSelectorDialog : Form
  {
    private readonly ListBox m_participantList;

    public ParticipantSelectorDialog()
    {
      // Each item is shown by its Name property. IntegralHeight off lets the list fill the docked
      // area instead of shrinking to whole rows.
      m_participantList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, DisplayMember = "Name" };
      var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right, Width = 75, Enabled = false };
      var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right, Width = 75 };
      var buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
      // With right-to-left flow the first control added sits rightmost, so Cancel ends at the
      // right edge with OK to its left.
      buttonPanel.Controls.Add( cancelButton );
      buttonPanel.Controls.Add( okButton );

      // Also runs for selections made in code, so setting SelectedParticipant enables OK as well.
      m_participantList.SelectedIndexChanged += ( sender, e ) => okButton.Enabled = null != m_participantList.SelectedItem;
      m_participantList.DoubleClick += ( sender, e ) =>
        {
          if( null != m_participantList.SelectedItem )
          {
            // Setting DialogResult on a modally shown form closes it as clicking OK does; a
            // double-click with nothing selected leaves it open.
            DialogResult = DialogResult.OK;
          }
        };

      Controls.Add( m_participantList );
      // The panel, added last, is docked first, so the filling list takes only the space above it.
      Controls.Add( buttonPanel );
      AcceptButton = okButton;
      CancelButton = cancelButton;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MinimizeBox = false;
      MaximizeBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      ClientSize = new System.Drawing.Size( 280, 240 );
    }

    public IEnumerable<Identity<string>> Participants
    {
      set
      {
        m_participantList.Items.Clear();
        // Replaces the whole list and the old selection with it, which is why SelectedParticipant
        // must be set afterwards.
        m_participantList.Items.AddRange( value.Cast<object>().ToArray() );
      }
    }

    /// <summary>
    /// Setting selects the listed participant with the value's id, if any; set it after
    /// Participants.
    /// </summary>
    public Identity<string> SelectedParticipant
    {
      get { return m_participantList.SelectedItem as Identity<string>; }
      set
      {
        var match = m_participantList.Items.Cast<object>().FirstOrDefault( item => Identity<string>.Matches( (Identity<string>)item, value ) );
        if( null != match )
        {
          m_participantList.SelectedItem = match;
        }
      }
    }
  }
}
