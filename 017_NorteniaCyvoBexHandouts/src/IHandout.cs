namespace Nortenia.CyvoBex.Handouts
{
  /// <summary>
  /// Marks a domain object that is handed out to participants (implemented by Handout).
  /// </summary>
  public interface IHandout
  {
  }
}
