/*
 * Reads a boolean from a registry value given as one path, hive\key\...\valueName. The value is
 * looked up in the 64-bit view first and, if it is missing or blank, in the 32-bit view. Any
 * failure yields null instead of an exception.
 */
using System;
using Microsoft.Win32;

namespace Nortenia.Commons.Windows
{
  public  static class RegistryUtility
  {
    public static bool? ReadBool( string valuePath )
    {
      string str = ReadValue( valuePath );

      if ( string.IsNullOrWhiteSpace( str ) ) return null;

      bool value;
      // Text other than true or false gives null. For example, "TRUE" parses but "1" does not.
      if ( !bool.TryParse( str.ToLower(), out value ) ) return null;

      return value;
    }

    /// <summary>
    /// Read a string value from the registry at the supplied path.
    /// </summary>
    /// <param name="valuePath">A full path such as [Registry Hive]\SubKeys\...\[Value Name]</param>
    /// <returns>The value from the registry.</returns>
    private static string ReadValue( string valuePath )
    {
      string value = ReadValueInView( valuePath, RegistryView.Registry64 );
      if ( !string.IsNullOrWhiteSpace( value ) ) return value;

      return ReadValueInView( valuePath, RegistryView.Registry32 );
    }

    private static string ReadValueInView( string valuePath, RegistryView registryView )
    {
      try
      {
        RegistryValueName valueName;
        if ( !RegistryValueName.TryParse( valuePath, out valueName ) ) return null;
        using ( RegistryKey baseKey = RegistryKey.OpenBaseKey( valueName.Hive, registryView ) )
        {
          using ( RegistryKey key = baseKey.OpenSubKey( valueName.KeyPath ) )
          {
            if ( key == null ) return null;

            // A value that is not a string makes the cast throw, and the catch turns that into
            // null.
            return (string) key.GetValue( valueName.ValueName );
          }
        }
      }
      catch ( Exception )
      {
        return null;
      }
    }
  }
}
