using System.Drawing;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Domain.GameSystems
{
  /// <summary>
  /// The rules a game system gives the rest of the program (implemented by GameSystem).
  /// </summary>
  public interface IGameSystem
  {
    /// <summary>
    /// Character sizes in map squares, with the default size for new characters.
    /// </summary>
    NamedValueSet<Size> CharacterSizes { get; }
  }
}
