/*
 * Declares writable resource settings: content caching on or off, a P2P block size, byte
 * thresholds for maximum, warning and compression, and the data folder path as text.
 */
using Nortenia.Commons.Config;

namespace Nortenia.CyvoBex.Config
{
   public interface IResourceManagementConfig : IConfigSet
   {
      bool IsContentCachingEnabled { get; set; }
      int ContentBlockSizeP2P { get; set; }
      int MaxContentSizeBytes { get; set; }
      int WarnContentThresholdBytes { get; set; }
      int CompressContentThresholdBytes { get; set; }
      string CyvoBexDataFolder { get; set; }
   }
}
