/*
 * Holds one process-wide IErrorReporter in a static, freely settable property.
 */
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Interfaces
{
  public static class CommonServicesObjectBroker
  {
    public static IErrorReporter ErrorReporter
    {
      get;
      set;
    }
  }
}
