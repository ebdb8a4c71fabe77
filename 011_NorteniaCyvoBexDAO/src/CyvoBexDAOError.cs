/*
 * Defines DAO error codes as fixed offsets from the component base code registered for
 * "CyvoBex.DAO".
 */
using Nortenia.Commons;

namespace Nortenia.CyvoBex.DAO
{
  internal class CyvoBexDAOError
  {
    public static readonly int COMPONENT = ErrorCodeHelper.RegisterComponentCode( 430000, "CyvoBex.DAO" );

    public static class ProviderError
    {
      /// <summary>
      /// Provider errors sit at 1001 and 1002 above the component base.
      /// </summary>
      public static readonly int CANNOT_LOAD_PROVIDER_ASSEMBLY = COMPONENT + 1001;
      public static readonly int CANNOT_INSTANTIATE_CONNECTION_CLASS = COMPONENT + 1002;
    }
  }
}
