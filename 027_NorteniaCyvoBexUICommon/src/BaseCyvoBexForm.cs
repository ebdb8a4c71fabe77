using Nortenia.WinControls.DevExpressExtensions;

namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// Base of the application's dialogs and editors: the IForm support of RFXtraForm (025) under
  /// the name the character forms derive from.
  /// </summary>
  public class BaseCyvoBexForm : RFXtraForm
  {
  }
}
