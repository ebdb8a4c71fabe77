namespace Nortenia.CyvoBex.Interfaces
{
  /// <summary>
  /// Empty is pinned to 0 so a default or uninitialized value means no type. Later members take
  /// implicit values, so inserting one shifts every following number.
  /// </summary>
  public enum CyvoBexObjectTypeEnum
  {
    /// <summary>
    /// Empty/null root element.
    /// </summary>
    Empty = 0,

    /// <summary>
    /// A member of the core application.
    /// </summary>
    Participant,

    /// <summary>
    /// A character-like entity that a Participant can use to manifest itself.
    /// </summary>
    Persona,

    /// <summary>
    /// A user's local information about a Game.
    /// </summary>
    GameAdaptation,

    /// <summary>
    /// A user's view of a shared Campaign.
    /// </summary>
    Campaign,

    /// <summary>
    /// A user's view of a shared Campaign.
    /// </summary>
    CampaignParticipantView,

    /// <summary>
    /// A user's view of a shared Session.
    /// </summary>
    Session,

    GameContext,

    Character,

    Tabletop,
    Map,
    Note,
    Sheet,
    Token,
    Portrait,
    Texture,
    LightSource,
    GamePiece,
    Image,
    Sound,
    Music,
    Video,

    DiceRoll,
    Handout,
    DieInstance,
    /// <summary>
    /// Members after Session are numbered by position; append new types here if numeric values are
    /// stored anywhere.
    /// </summary>
    SurfaceView,
    DomainObjectSet,
    Document,
  } ;
}
