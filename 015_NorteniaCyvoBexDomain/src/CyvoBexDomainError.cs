/*
 * Defines this component's numeric error codes, registered under base 410000 and grouped by
 * builders seeded with 1000 and 2000. Static initializers run in textual order, so each code
 * depends on its field's position within its class.
 */
using Nortenia.Commons;

namespace Nortenia.CyvoBex.Domain
{
  public static class CyvoBexDomainError
  {
    public static readonly int COMPONENT = ErrorCodeHelper.RegisterComponentCode( 410000, "CyvoBex.Domain" );

    public static class ContextError
    {
      private static ErrorCodeHelper.Builder builder = new ErrorCodeHelper.Builder( COMPONENT, 1000 );

      public static readonly int DUPLICATE_FACTION_NAME = builder.Next();
      public static readonly int NO_CONTROLLING_PLAYER_FOR_CHARACTER_AND_NO_GM = builder.Next();
    }
    public static class ExtensionPoint
    {
      private static ErrorCodeHelper.Builder builder = new ErrorCodeHelper.Builder( COMPONENT, 2000 );

      public static readonly int DICE_SELECTOR_TYPE_NOT_FOUND = builder.Next();
    }
  }
}
