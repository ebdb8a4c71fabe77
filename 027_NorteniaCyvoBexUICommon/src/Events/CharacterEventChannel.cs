using System;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.EventHandling;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.UICommon.Events
{
  /// <summary>
  /// Requests about characters: a portrait asks for a character sheet to be shown, and the
  /// character controller decides whether and how.
  /// </summary>
  public class CharacterEventChannel
  {
    public event EventHandler<ObjectEventArgs<Character>> RequestedViewCharacter;
    public event EventHandler<ObjectEventArgs<Character>> CharacterRemoved;

    public void FireRequestedViewCharacter( object sender, Character character )
    {
      RequestedViewCharacter.FireEventWithObject( sender, character );
    }
  }
}
