/*
 * Converts data objects to and from XML. The static FromXml and ToXml go through one shared
 * instance, whose serialization utility uses a fixed namespace and a human-readable style. Every
 * call locks that utility, so concurrent calls run one at a time.
 */
using System.IO;
using Nortenia.Commons.XML;

namespace Nortenia.CyvoBex.DAO
{
  public class CyvoBexXmlSerializer
  {
    private readonly XmlSerializationUtility m_xmlSerialization = new XmlSerializationUtility( "http://xml.cyvobex.com/Common/v1", XmlStyle.HumanReadableDocument );
    private static readonly CyvoBexXmlSerializer s_instance = new CyvoBexXmlSerializer();

    public static T FromXml<T>( string xmlString )
    {
      return s_instance.DataFromXml<T>( xmlString );
    }

    public static string ToXml<T>( T data )
    {
      return s_instance.DataToXml( data );
    }

    public T DataFromXml<T>( string xmlString )
    {
      // Locks the shared utility instance, so a call from the static helpers and a direct instance
      // call also exclude each other.
      lock( m_xmlSerialization )
      {
        using( TextReader reader = new StringReader( xmlString ) )
        {
          return m_xmlSerialization.DeserializeFromReader<T>( reader );
        }
      }
    }
    public string DataToXml<T>( T data )
    {
      lock( m_xmlSerialization )
      {
        return m_xmlSerialization.SerializeToString( data );
      }
    }
  }
}
