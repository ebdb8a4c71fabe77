/*
 * Separator between the hive, subkeys and value name in registry paths.
 */
namespace Nortenia.Commons.Windows
{
  internal class RegistryConstants
  {
    internal const char RegPathDelimiter = '\\';
  }
}
