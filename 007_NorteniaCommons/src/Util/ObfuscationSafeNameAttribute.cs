using System;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// Obfuscators cannot rename a class/property that has this attribute and will name any classes/properties used by it
  /// identically.
  /// </summary>
  [AttributeUsage( AttributeTargets.Class )]
  public class ObfuscationSafeNameAttribute : Attribute
  {
    private readonly string m_name;

    public ObfuscationSafeNameAttribute( string name )
    {
      m_name = name;
    }

    public override string ToString()
    {
      return m_name;
    }

    public string Name
    {
      get
      {
        return m_name;
      }
    }
  }
}
