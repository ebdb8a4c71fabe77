using System.Windows.Forms;

namespace Nortenia.WinControls
{
  /// <summary>
  /// Forwards Checkable.Checked to ToolStripButton.Checked, so SelectToolStrip can toggle it.
  /// </summary>
  public class ToolStripToggleButton :
    ToolStripButton, Checkable
  {
    // CheckedChanged is already part of the implementation for ToolStripButton, no need to override.

    #region Checkable Members

    bool Checkable.Checked
    {
      get
      {
        return this.Checked;
      }
      set
      {
        this.Checked = value;
      }
    }

    #endregion
  }
}
