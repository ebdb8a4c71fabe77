/*
 * Holds three per-user base addresses for the data, support and messaging services under the
 * Services section; each property reads or writes a string config property whose default is an
 * https address.
 */
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Config;

namespace Nortenia.CyvoBex.Config
{
  public class ServiceConfig : AbstractConfig, IServiceConfig
  {
    public const string SectionName = "Services";

    public ServiceConfig( ISettingsSource settingsSource )
      : base( settingsSource )
    {
      // Field initializers have already built all three objects when this array is filled.
      Properties = new IConfigProperty[] { m_dataServicesBaseUrl, m_supportServicesBaseUrl, m_messagingServicesBaseUrl };
    }

    public string DataServicesBaseUrl
    {
      get { return m_dataServicesBaseUrl.Value; }
      set { m_dataServicesBaseUrl.Value = value; }
    }

    public string SupportServicesBaseUrl
    {
      get { return m_supportServicesBaseUrl.Value; }
      set { m_supportServicesBaseUrl.Value = value; }
    }

    public string MessagingServicesBaseUrl
    {
      get { return m_messagingServicesBaseUrl.Value; }
      set { m_messagingServicesBaseUrl.Value = value; }
    }

    /// <summary>
    /// The three defaults share one host and differ only in their last path segment.
    /// </summary>
    readonly StringConfigProperty m_dataServicesBaseUrl = new StringConfigProperty( SectionName, "DataServicesBaseUrl", ConfigScope.PerUser, "https://www.vendor.example/cyvobex" );

    readonly StringConfigProperty m_supportServicesBaseUrl = new StringConfigProperty( SectionName, "SupportServicesBaseUrl", ConfigScope.PerUser, "https://www.vendor.example/support" );

    readonly StringConfigProperty m_messagingServicesBaseUrl = new StringConfigProperty( SectionName, "MessagingServicesBaseUrl", ConfigScope.PerUser, "https://www.vendor.example/messaging" );
  }
}
