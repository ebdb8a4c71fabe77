/*
 * Writes one "key = value" entry per call to a TextWriter, skipping null or blank values and
 * fencing multi-line values between [MULTILINE] markers.
 */
using System;
using System.IO;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// Helper class that can write out multiple PropertyName = Value pairs to a TextWriter like a stream.
  /// </summary>
  public class PropertyWriter
  {
    private readonly TextWriter m_sink;
    private readonly String m_propertyDelimiter = Environment.NewLine;

    private const string PropertyFormat = "{0} = {1}{2}";

    public PropertyWriter( TextWriter sink ) : this( sink, Environment.NewLine )
    {
    }

    public PropertyWriter( TextWriter sink, String propertyDelimiter )
    {
      m_sink = sink;
      m_propertyDelimiter = propertyDelimiter;

    }
    public void Write( Enum key, object value )
    {
      this.Write( key.ToString(), value );
    }

    public void Write( string key, object value )
    {
      if ( null == value) return;

      if ( value.GetType().IsArray )
      {
        // Arrays are flattened by ArrayUtility.ToStringList with ',' before the blank check, so
        // the joined text is what gets tested and written.
        value = ArrayUtility.ToStringList((Array)value, ',' );
      }

      if ( String.IsNullOrEmpty( value.ToString().Trim() ) ) return;

      String stringValue = value.ToString();
      if ( stringValue.IndexOf( Environment.NewLine ) != -1 ) 
      {
        // A value "a", newline, "b" is written as [MULTILINE], newline, a, newline, b, newline,
        // [/MULTILINE].
        stringValue = String.Format( "[MULTILINE]{0}{1}{0}[/MULTILINE]", Environment.NewLine, stringValue );
      }
      // With key "Size", value 3 and the default delimiter this writes "Size = 3" followed by a
      // newline.
      m_sink.Write( PropertyFormat, key, stringValue, m_propertyDelimiter );
    }
  }
}
