namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// The part of the UI that a drag is dropped on; it decides what the drop may carry.
  /// </summary>
  public enum CyvoBexUXRoleType
  {
    CharacterStatusBar
  }
}
