using DevExpress.Utils;
using DevExpress.XtraBars;

namespace Nortenia.WinControls.DevExpressExtensions
{
  /// <summary>
  /// Useful routines to add the tooltip on button of toolbar
  /// </summary>
  public static class SuperTipExtension
  {
    /// <summary>
    /// Add SuperTip to the button in Toolbar
    /// </summary>
    /// <param name="barItem">the desired button item that to add SuperTip</param>
    /// <param name="title">the Title part of the SuperTip</param>
    /// <param name="body">the Body part of the SuperTip</param>
    public static void AddSuperTip(this BarItem barItem, string title, string body)
    {
      var oSuperTip = new SuperToolTip();
      var toolTipTitle = new ToolTipTitleItem();
      var toolTipItem = new ToolTipItem();

      // The title reuses the button's own glyph; with no glyph the title shows text only.
      var image = barItem.Glyph;
      if (image != null)
      {
        toolTipTitle.Appearance.Image = image;
        toolTipTitle.Appearance.Options.UseImage = true;

        toolTipTitle.Image = image;
      }

      toolTipTitle.Text = title;

      toolTipItem.LeftIndent = 6;
      toolTipItem.Text = body;

      // Creates a super tool tip.
      oSuperTip.Items.Add(toolTipTitle);
      oSuperTip.Items.Add(toolTipItem);
      // This replaces any SuperTip already on the item, so calling twice keeps only the last title
      // and body.
      barItem.SuperTip = oSuperTip;
    }
  }
}
