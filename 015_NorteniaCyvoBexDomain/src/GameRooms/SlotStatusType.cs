namespace Nortenia.CyvoBex.Domain.GameRooms
{
  /// <summary>
  /// The state of a participant slot.
  /// </summary>
  public enum SlotStatusType
  {
    Open,
    InvitationSent,
    Reserved,
    Filled
  }
}
