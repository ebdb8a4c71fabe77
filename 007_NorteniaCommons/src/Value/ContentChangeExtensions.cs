namespace Nortenia.Commons.Value
{
  public static class ContentChangeExtensions
  {
    /// <summary>
    /// True only when every bit in flags is present in target. With flags of NoChange this is
    /// always true.
    /// </summary>
    public static bool IsSet( this ContentChange.ChangeTypeEnum target, ContentChange.ChangeTypeEnum flags )
    {
      return ( target & flags ) == flags;
    }

    /// <summary>
    /// True when target has no bits outside flags, so this checks that nothing else is set rather
    /// than that flags are absent.
    /// </summary>
    public static bool IsNotSet( this ContentChange.ChangeTypeEnum target, ContentChange.ChangeTypeEnum flags )
    {
      return ( target & ~flags ) == 0;
    }
  }
}
