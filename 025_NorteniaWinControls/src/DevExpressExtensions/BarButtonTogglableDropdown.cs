using System.Diagnostics.CodeAnalysis;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace Nortenia.WinControls.DevExpressExtensions
{
  /// <summary>
  /// Togglable dropdown.
  /// You have to use this togglable dropdown button, else you will run into issues as iirc they 
  /// attempt to make the toggle happen twice
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance",
    Justification = "DevEx API")]
  public class BarButtonTogglableDropdown
    : BarButtonItem
  {
    /// <summary>
    /// Return true if this if the Down state can be toggled.
    /// </summary>
    public override bool CanDown
    {
      // Returning true lets this button keep a Down state, which the Toggle in OnClick flips.
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Ensure we only toggle ONCE
    /// </summary>
    /// <param name="link"></param>
    protected override void OnClick(BarItemLink link)
    {
      // The base OnClick is not called, so Toggle is the only thing a click does here.
      Toggle();
    }
  }
}
