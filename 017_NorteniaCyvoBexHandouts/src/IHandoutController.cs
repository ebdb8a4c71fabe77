namespace Nortenia.CyvoBex.Handouts
{
  /// <summary>
  /// The handout controller as the module holds it (implemented by HandoutController).
  /// </summary>
  public interface IHandoutController
  {
  }
}
