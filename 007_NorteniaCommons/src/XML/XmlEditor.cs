using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace Nortenia.Commons.XML
{
    /// <summary>
    /// Class provides limited mechanism to programmatically transform Xml.
    /// </summary>
    public class XmlEditor
    {
        private readonly XmlDocument m_doc;
        private readonly XPathNavigator m_nav;
        private readonly bool m_omitXmlDecl;
        private readonly Encoding m_encoding;

        public XmlEditor(TextReader reader)
        {
            // Dropping whitespace lets the Indent setting in Save reformat the output. A malformed
            // document throws XmlException here.
            m_doc = new XmlDocument { PreserveWhitespace = false };
            m_doc.LoadXml(reader.ReadToEnd());

            XmlNode firstChild = m_doc.FirstChild;
            // A declaration can only be the first node. Its encoding is reused on save, and an
            // unknown encoding name throws from GetEncoding. Documents without a declaration are
            // saved as UTF-8 without one.
            if (null != firstChild && firstChild.NodeType == XmlNodeType.XmlDeclaration)
            {
                m_omitXmlDecl = false;
                XmlDeclaration xmlDecl = (XmlDeclaration)firstChild;
                m_encoding = string.IsNullOrEmpty(xmlDecl.Encoding) ? Encoding.UTF8 : Encoding.GetEncoding(xmlDecl.Encoding);
            }
            else
            {
                m_omitXmlDecl = true;
                m_encoding = Encoding.UTF8;
            }

            // Edits through this navigator change m_doc in place, so Save writes them out.
            m_nav = m_doc.CreateNavigator();
        }

        /// <summary>
        /// Method saves the transformed XML to an output stream.
        /// </summary>        
        /// <param name="outStream"></param>        
        public void Save(Stream outStream)
        {
            TextWriter writer = new StreamWriter(outStream, m_encoding);
            Save(writer);
        }

        /// <summary>
        /// Method saves the transformed XML to a file.
        /// </summary>        
        /// <param name="filename">Filename where 
        /// transformed document is to be saved.</param>        
        public void Save(string filename)
        {
            // FileMode.Create truncates an existing file.
            using (FileStream outStream = File.Open(filename, FileMode.Create))
            {
                Save(outStream);
            }
        }

        /// <summary>
        /// Method to save transformed XML to a TextWriter
        /// </summary>
        /// <param name="writer">TextWriter for which transformed XML is to be written.</param>
        public void Save(TextWriter writer)
        {
            // We use an XmlWriter over a TextWriter so that
            // we can control the encoding.  In future we may
            // want to replace that with access to the underlying
            // stream so that we can choose encodings dynamically
            // based on the input.
            XmlWriterSettings settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = m_omitXmlDecl,
                Indent = true,
                IndentChars = "    ",
                Encoding = m_encoding
            };

            // With a TextWriter target, the writer's own encoding governs the output and the
            // declaration. settings.Encoding only applies to stream targets.
            XmlWriter xmlWriter = XmlWriter.Create(writer, settings);

            Save(xmlWriter);
        }

        /// <summary>
        /// Method to save transformed XML using a XmlWriter
        /// </summary>
        /// <param name="writer">XmlWriter to write transformed XML to</param>
        public void Save(XmlWriter writer)
        {
            m_doc.Save(writer);
        }

        /// <summary>
        /// Appends an element node to the Xpath specified node.  The element will
        /// have no attributes and will act a simple text node without any sub nodes.
        /// </summary>
        /// <param name="parentNodeXPath">Xpath of parent node</param>
        /// <param name="tagName">name of element node</param>
        /// <param name="content">content of element node</param>
        public void AppendSubElement(string parentNodeXPath, string tagName, string content)
        {
            XPathNavigator nav = m_nav.SelectSingleNode(parentNodeXPath);
            // The parent path must match a node. With no match, nav is null and this call throws.
            // GetText and RemoveNode handle no match instead.
            nav.AppendChildElement(string.Empty, tagName, string.Empty, content);
        }

        /// <summary>
        /// Text of the node specified by the given xpath, null if there is none.
        /// </summary>
        public string GetText(string xpath)
        {
            XPathNavigator nav = m_nav.SelectSingleNode(xpath);
            // Value is the concatenated text of the node and all its descendants.
            return null == nav ? null : nav.Value;
        }

        /// <summary>
        /// Remove the node specified by the given xpath.
        /// </summary>
        /// <param name="xpath">xpath specifying element to remove.</param>
        /// <returns>true if a node was found and removed, false otherwise</returns>
        public bool RemoveNode(string xpath)
        {
            XPathNavigator nav = m_nav.SelectSingleNode(xpath);
            if (null != nav)
            {
                // Only the first matching node is removed, together with its subtree.
                nav.DeleteSelf();
                return true;
            }
            return false;
        }
    }
}
