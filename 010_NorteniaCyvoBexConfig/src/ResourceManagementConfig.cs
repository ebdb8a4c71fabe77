/*
 * Holds the per-user ResourceManagement settings for content caching, transfer block size, size
 * thresholds and the data folder. Each setting is a typed config property under one section name,
 * and the public properties read and write it through Value.
 */
using Nortenia.Commons.Config;

namespace Nortenia.CyvoBex.Config
{
  public class ResourceManagementConfig : AbstractConfig, IResourceManagementConfig
  {
    private const string SectionName = "ResourceManagement";

    /// <summary>
    /// Internal, so only code in this assembly, such as ApplicationConfig, can create it.
    /// </summary>
    internal ResourceManagementConfig( ISettingsSource settingsSource )
      : base( settingsSource )
    {
      Properties = new IConfigProperty[] { m_isContentCachingEnabled, m_contentBlockSizeP2P, m_maxContentSizeBytes, m_warnContentThresholdBytes, m_compressContentThresholdBytes, m_dataFolder };
    }

    public bool IsContentCachingEnabled
    {
      get { return m_isContentCachingEnabled.Value; }
      set { m_isContentCachingEnabled.Value = value; }
    }

    public int ContentBlockSizeP2P
    {
      get { return m_contentBlockSizeP2P.Value; }
      set { m_contentBlockSizeP2P.Value = value; }
    }

    /// <summary>
    /// Stored as an int, so a configured size cannot exceed int.MaxValue, which is 2147483647
    /// bytes.
    /// </summary>
    public int MaxContentSizeBytes
    {
      get { return m_maxContentSizeBytes.Value; }
      set { m_maxContentSizeBytes.Value = value; }
    }

    public int WarnContentThresholdBytes
    {
      get { return m_warnContentThresholdBytes.Value; }
      set { m_warnContentThresholdBytes.Value = value; }
    }

    public int CompressContentThresholdBytes
    {
      get { return m_compressContentThresholdBytes.Value; }
      set { m_compressContentThresholdBytes.Value = value; }
    }

    public string CyvoBexDataFolder
    {
      get { return m_dataFolder.Value; }
      set { m_dataFolder.Value = value; }
    }

    readonly BoolConfigProperty m_isContentCachingEnabled = new BoolConfigProperty( SectionName, "IsContentCachingEnabled", ConfigScope.PerUser, true );

    /// <summary>
    /// The default 1024000 bytes equals 1000 × 1024.
    /// </summary>
    readonly IntConfigProperty m_contentBlockSizeP2P = new IntConfigProperty( SectionName, "ContentBlockSizeP2P", ConfigScope.PerUser, 1024000 );

    // The maximum size of content that can be cached. (Default = 10Meg)
    readonly IntConfigProperty m_maxContentSizeBytes = new IntConfigProperty( SectionName, "MaxContentSizeBytes", ConfigScope.PerUser, 10240000 );

    // The size of content before warning dialog is displayed. (Default = 3Meg)
    readonly IntConfigProperty m_warnContentThresholdBytes = new IntConfigProperty( SectionName, "WarnContentThresholdBytes", ConfigScope.PerUser, 3024000 );

    // The size of content before attempting to compress data. (Default = 1Meg)
    readonly IntConfigProperty m_compressContentThresholdBytes = new IntConfigProperty( SectionName, "CompressContentThresholdBytes", ConfigScope.PerUser, 1024000 );

    // App Data Folder
    readonly StringConfigProperty m_dataFolder = new StringConfigProperty( SectionName, "CyvoBexDataFolder", ConfigScope.PerUser, null );
  }
}
