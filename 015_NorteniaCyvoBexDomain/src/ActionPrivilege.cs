namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// Rights a ParticipantRole grants; holding All grants every other privilege.
  /// </summary>
  public enum ActionPrivilege
  {
    All,
    MoveOwnedObject,
    EditAnyCharacter
  }
}
