namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// The main window's host for document windows, handed to every module in ConnectToUI.
  /// </summary>
  public interface IMDIManager
  {
  }
}
