using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Nortenia.Commons.Windows
{
  /// <summary>
  /// A Registry Key name defining the Hive representation and the path within that hive.
  /// </summary>
  public class RegistryKeyName
  {

    /// <summary>
    /// The hive representation
    /// </summary>
    public RegistryHive Hive { get; set; }

    /// <summary>
    /// The Relative key path
    /// </summary>
    public string KeyPath { get; set; }

    /// <summary>
    /// Initializes the lookup of hives by their short and long names.
    /// </summary>
    static RegistryKeyName()
    {
      // Keys are case sensitive, so only these exact spellings are recognised, for example "HKLM"
      // but not "hklm".
      HivesByName = new Dictionary<string, RegistryHive>();
      HivesByName[ "HKCR" ] = RegistryHive.ClassesRoot;
      HivesByName[ "HKEY_CLASSES_ROOT" ] = RegistryHive.ClassesRoot;
      HivesByName[ "HKCC" ] = RegistryHive.CurrentConfig;
      HivesByName[ "HKEY_CURRENT_CONFIG" ] = RegistryHive.CurrentConfig;
      HivesByName[ "HKCU" ] = RegistryHive.CurrentUser;
      HivesByName[ "HKEY_CURRENT_USER" ] = RegistryHive.CurrentUser;
      HivesByName[ "HKLM" ] = RegistryHive.LocalMachine;
      HivesByName[ "HKEY_LOCAL_MACHINE" ] = RegistryHive.LocalMachine;
      HivesByName[ "HKDD" ] = RegistryHive.DynData;
      HivesByName[ "HKEY_DYNAMIC_DATA" ] = RegistryHive.DynData;
      HivesByName[ "HKPD" ] = RegistryHive.PerformanceData;
      HivesByName[ "HKEY_PERFORMANCE_DATA" ] = RegistryHive.PerformanceData;
    }

    /// <summary>
    /// Given a path of the form [Root]\Some\part\path, interpret [Root] as a 
    /// hive and 'Some\part\path' as a path; yielding a RegistryKeyName.
    /// </summary>
    /// <param name="path">The registry path</param>
    /// <param name="value">The key name being set.</param>
    public static bool TryParse( string path, out RegistryKeyName value ) 
    {
      value = null;
      // The first delimiter splits off the hive, so "HKCU\Software\App" gives hive "HKCU" and key
      // path "Software\App". A bare hive with no delimiter is rejected.
      int delimIndex       = path.IndexOf( RegistryConstants.RegPathDelimiter );
      if ( delimIndex < 0 ) return false;
      string hiveStr = path.Substring( 0, delimIndex );
      string keyPath        = path.Substring( delimIndex + 1 );

      // An unknown hive name makes the whole parse fail.
      var hive = GetRegistryHive( hiveStr );
      if (!hive.HasValue) return false;
      
      value = new RegistryKeyName
                {
                  Hive = (RegistryHive) hive,
                  KeyPath = keyPath
                };
      return true; 
    }

    private static RegistryHive? GetRegistryHive(string hiveStr)
    {
      if (HivesByName.ContainsKey(hiveStr))
      {
        return HivesByName[hiveStr];
      }
      return null;
    }

    private static readonly Dictionary<string, RegistryHive> HivesByName;
  }
}
