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
    /// True when none of the bits in flags is present in target.
    /// </summary>
    public static bool IsNotSet( this ContentChange.ChangeTypeEnum target, ContentChange.ChangeTypeEnum flags )
    {
      return ( target & flags ) == 0;
    }
  }
}
