using System;

namespace Nortenia.Commons.Windows
{
  /// <summary>
  /// Holds information on a registry value name including the Hive it is stored as, 
  /// the Key path and the value path.
  /// </summary>
  public class RegistryValueName
  {
    /// <summary>
    /// The Key Name
    /// </summary>
    public RegistryKeyName KeyName { get; private set; }
    
    /// <summary>
    /// The Sub Key name
    /// </summary>
    public string ValueName { get; private set; }

    /// <summary>
    /// Try and parse the supplied path into a value.
    /// </summary>
    /// <param name="path">The Registry path that contains the value.</param>
    /// <param name="value">Outputs a <see cref="RegistryValueName"/></param>
    public static bool TryParse(string path, out RegistryValueName value )
    {
      // The last delimiter splits off the value name, so "HKLM\Software\App\Flag" gives key
      // "HKLM\Software\App" and value "Flag". Throws on a null path.
      int delimIndex = path.LastIndexOf(RegistryConstants.RegPathDelimiter);
      // A path with no delimiter has no key part and cannot name a value.
      if ( delimIndex < 0 )
      {
        value = null;
        return false;
      }
      // Get path to key
      string keyPath = path.Substring(0, delimIndex);
      // Get sub key
      string valueName = path.Substring(delimIndex + 1);
      
      value = null;
      RegistryKeyName keyName;
      // The key part must itself start with a known hive, otherwise value stays null and false is
      // returned.
      if (! RegistryKeyName.TryParse(keyPath, out keyName ) ) return false;

      value = new RegistryValueName { KeyName = keyName, ValueName = valueName };
      return true;
    }

    /// <summary>
    /// The Hive representation that this value occurs at.
    /// </summary>
    public Microsoft.Win32.RegistryHive Hive 
    {
      get
      {
        return KeyName.Hive;
      }
    }

    /// <summary>
    /// The Key yielded from the path minus the sub key name
    /// </summary>
    public string KeyPath
    {
      get 
      {
        return KeyName.KeyPath;
      }
    }
  }
}
