namespace Nortenia.Surface
{
  /// <summary>
  /// The viewpoint a map is shown from (a game master's or a character's). A map view exposes it;
  /// nothing reads more than the reference yet.
  /// </summary>
  public interface IPointOfView
  {
  }
}
