/*
 * Builds a drop-down bar button whose drop-down holds a colour popup, and passes each colour
 * picked there to the inherited Color property, which recolours the glyph and raises ColorChanged.
 * The constructor first builds the popup container in Initialize, then creates the ColorPopup
 * inside it. The popup uses the bar manager's look and feel when a manager and controller can be
 * reached, and null otherwise. Toggling of the Down state is moved from click to press.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using BarItemLinkAlignment = DevExpress.XtraBars.BarItemLinkAlignment;
using BarButtonStyle = DevExpress.XtraBars.BarButtonStyle;
using BarItemPaintStyle = DevExpress.XtraBars.BarItemPaintStyle;

namespace Nortenia.WinControls.DevExpressExtensions
{
  [SuppressMessage(
    "Microsoft.Maintainability",
    "CA1506:AvoidExcessiveClassCoupling",
    Justification = "DevEx API")]
  [SuppressMessage(
    "Microsoft.Maintainability",
    "CA1501:AvoidExcessiveInheritance",
    Justification = "DevEx API")]
  public class BarGlyphButtonColorSelector
    : ColorizedBarGlyphButton,
      ISupportInitialize
  {
    /// <summary>
    /// Created by Initialize and set as DropDownControl; the colour popup is placed inside this
    /// container.
    /// </summary>
    private PopupControlContainer _popupControlContainer;
    private ColorPopup _colorPopup;

    public BarGlyphButtonColorSelector()
    {
      // Must run first, because the ColorPopup below is given the container that Initialize
      // creates.
      Initialize();

      UserLookAndFeel lookAndFeel = null;
      // Manager may be unset while the item is being constructed; lookAndFeel then stays null and
      // is passed on as null.
      if (null != Manager)
      {
        BarAndDockingController controller = Manager.GetController();
        if (null != controller)
        {
          lookAndFeel = controller.LookAndFeel;
        }
      }

      _colorPopup = new ColorPopup(_popupControlContainer, lookAndFeel);
      _colorPopup.ColorChanged += this._colorPopup_ColorChanged;
    }

    private void _colorPopup_ColorChanged(object sender, Color c)
    {
      // Going through Color means a repeated colour is ignored, while a new one repaints the glyph
      // and raises ColorChanged.
      this.Color = c;
    }

    private void Initialize()
    {
      this._popupControlContainer = new PopupControlContainer();
      this._popupControlContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this._popupControlContainer.Cursor = System.Windows.Forms.Cursors.Default;
      this._popupControlContainer.Location = new Point(458, 26);
      this._popupControlContainer.Manager = this.Manager;
      this._popupControlContainer.Name = "selectPopup";
      this._popupControlContainer.Size = new Size(145, 59);
      this._popupControlContainer.Visible = false;
      this.Alignment = BarItemLinkAlignment.Left;
      // DropDown style together with DropDownControl makes the arrow open the popup container.
      this.ButtonStyle = BarButtonStyle.DropDown;
      this.Down = false;
      this.DropDownControl = _popupControlContainer;
      this.ImageIndex = -1;
      this.PaintStyle = BarItemPaintStyle.CaptionInMenu;
    }

    protected override bool CanPress
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Can the drop down button be pressed?
    /// If this returns true then clicking near the drop down arrow 
    /// will trigger the OnClick handler.
    /// </summary>
    public override bool CanPressDropDownButton
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Left empty so a click does not also run the Toggle from the base OnClick; the Down state
    /// flips once, in OnPress.
    /// </summary>
    protected override void OnClick(BarItemLink link)
    {
    }

    /// <summary>
    /// Show the form __without__ the need to open a drop down
    /// </summary>
    /// <param name="link"></param>
    protected override void OnPress(BarItemLink link)
    {
      Toggle();
      // Repaints the link so the new Down state shows at once.
      link.Invalidate();
    }

    #region ISupportInitialize Members

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    #endregion
  }
}
