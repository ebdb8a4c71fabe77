using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.UICommon;

namespace Nortenia.CyvoBex.Characters
{
  /// <summary>
  /// Main interface for controlling Characters on a Game Session.
  /// </summary>
  public interface ICharacterController
  {

    /// <summary>
    /// Called to clean up any remaining collection bookkeeping after the game has been fully joined.
    /// </summary>
    /// <remarks>
    /// We need to wait for the character library to load so we can get the image of the character from 
    /// wherever it was loaded prior to this session.
    /// </remarks>
    void OnJoinComplete();

    /// <summary>
    /// Adds the given character to the chacater set, reporting it to the CharacterStatusBar and CharacterGallery
    /// components.
    /// </summary>
    /// <param name="character">the character to add.</param>
    void AddCharacter(Character character);
    /// <summary>
    /// Loads an existing character into the session as opposed to creating one.
    /// </summary>
    void LoadCharacter(Character character);
    /// <summary>
    /// Set-only wiring for the views the controller reports characters to.
    /// </summary>
    ICharacterStatusControlBar CharacterStatusBar { set; }
    IDomainObjectGallery CharacterGallery { set; }
    Character CreateCharacter();
    void AssignCharacterToParticipant(Character character);
    /// <summary>
    /// Removes the character from the session and its displays.
    /// </summary>
    void RemoveCharacter(Character character);
  }
}
