/*
 * Declares three writable base URL strings, for data, support and messaging services, as a config
 * set.
 */
using Nortenia.Commons.Config;

namespace Nortenia.CyvoBex.Config
{
   public interface IServiceConfig : IConfigSet
   {
      string DataServicesBaseUrl { get; set; }
      string SupportServicesBaseUrl { get; set; }
      string MessagingServicesBaseUrl { get; set; }
   }
}
