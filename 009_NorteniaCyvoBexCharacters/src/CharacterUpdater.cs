using Nortenia.CommonInterfaces;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.UICommon;

namespace Nortenia.CyvoBex.Characters
{
  /// <summary>
  /// Updates a character from a form, handling things like the portrait
  /// picture.
  /// </summary>
  public class CharacterUpdater: GenericObjectUpdater
  {

    /// <summary>
    /// The no-portrait image is the default when the form gives no picture.
    /// </summary>
    public CharacterUpdater(IContentResolver contentResolver)
        : base(contentResolver, UIResources.img_NoPortrait)
    {
    }
  }
}
