/*
 * Declares the writable presentation settings: the chat portrait size, whether the layout is
 * locked, and a separate FontAttributes value for in-character, out-of-character, action, whisper,
 * die, portrait and note text.
 */
using Nortenia.Commons.Config;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Config
{
   public interface IPresentationConfig : IConfigSet
   {
      PortraitSize ChatPortraitSize { get; set; }
      bool IsLayoutLocked { get; set; }

      FontAttributes InCharacterFont { get; set; }
      FontAttributes OutOfCharacterFont { get; set; }
      FontAttributes ActionFont { get; set; }
      FontAttributes WhisperFont { get; set; }
      FontAttributes DieFont { get; set; }
      FontAttributes PortraitFont { get; set; }
      FontAttributes NoteTitleFont { get; set; }
      FontAttributes NoteBodyFont { get; set; }
   }
}
