namespace Nortenia.CyvoBex.UICommon.Events
{
  /// <summary>
  /// The process-wide event channels that UI parts use to talk to each other without references.
  /// </summary>
  public static class EventChannelBroker
  {
    private static readonly CharacterEventChannel s_characterEventChannel = new CharacterEventChannel();
    private static readonly ChatEventChannel s_chatEventChannel = new ChatEventChannel();

    public static CharacterEventChannel CharacterEventChannel
    {
      get { return s_characterEventChannel; }
    }

    public static ChatEventChannel ChatEventChannel
    {
      get { return s_chatEventChannel; }
    }
  }
}
