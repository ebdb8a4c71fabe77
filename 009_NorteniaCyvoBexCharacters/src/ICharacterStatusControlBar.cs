using System.Windows.Forms;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.Characters
{
  /// <summary>
  /// Maintains controls for <see cref="Character">Characters</see> 
  /// </summary>
  public interface ICharacterStatusControlBar
  {
    /// <summary>
    /// Adds the <see cref="CharacterStatus"/> to the Control Bar.
    /// </summary>
    /// <param name="characterStatus"></param>
    void AddCharacterStatus(CharacterStatus characterStatus);
    /// <summary>
    /// The argument is the character id used as the key for its panel; unknown ids are ignored.
    /// </summary>
    void RemoveCharacterStatus(string uri);
  }
}
