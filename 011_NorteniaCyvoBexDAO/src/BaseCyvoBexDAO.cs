/*
 * Gives DAO subclasses one shared XML serializer for human-readable documents, built once from the
 * namespace each subclass passes in.
 */
using Nortenia.Commons.XML;

namespace Nortenia.CyvoBex.DAO
{
    public abstract class BaseCyvoBexDAO
    {
        protected BaseCyvoBexDAO( string defaultNamespace )
        {
            m_xmlSerialization = new XmlSerializationUtility( defaultNamespace, XmlStyle.HumanReadableDocument );
        }

        protected XmlSerializationUtility XmlSerializationUtility
        {
            get { return m_xmlSerialization; }
        }

        private readonly XmlSerializationUtility m_xmlSerialization;
    }
}
