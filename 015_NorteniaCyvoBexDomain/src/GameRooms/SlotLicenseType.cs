namespace Nortenia.CyvoBex.Domain.GameRooms
{
  /// <summary>
  /// Who supplies the licence for a participant slot.
  /// </summary>
  public enum SlotLicenseType
  {
    HostProvided,
    GuestProvided
  }
}
