/*
 * Serializes objects of any type T to XML and reads them back with XmlSerializer, applying the
 * settings of one XmlStyle and one namespace set to every call. Each public overload turns its
 * target (TextWriter, Stream, FileInfo or string) into a writer or reader. It then goes through
 * either the private Serialize over an XmlWriter or DeserializeFromReader, and both get their
 * serializer from GetSerializer. Serializers are cached per instance and per type, so reusing one
 * instance avoids rebuilding them. Before parsing, deserialization trims the text to the span from
 * the first '<' to the first '\0'.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Nortenia.Commons.Value;

namespace Nortenia.Commons.XML
{
    public class XmlSerializationUtility
    {
        private readonly XmlAttributeOverrides m_attributeOverrides;
        private readonly XmlStyle m_xmlStyle;

        /// <summary>
        /// Defaults to an empty default namespace and the HumanReadableDocument style, without
        /// attribute overrides.
        /// </summary>
        public XmlSerializationUtility()
            : this("", XmlStyle.HumanReadableDocument, null) { }
        public XmlSerializationUtility(string defaultNamespace)
            : this(defaultNamespace, XmlStyle.HumanReadableDocument) { }
        public XmlSerializationUtility(XmlStyle xmlStyle)
            : this("", xmlStyle, null) { }
        public XmlSerializationUtility(string defaultNamespace, XmlStyle xmlStyle)
            : this(defaultNamespace, xmlStyle, null) { }

        private readonly ValueUtility m_valueUtility = new ValueUtility(typeof(XmlSerializationUtility));
        private readonly XmlSerializerNamespaces m_namespaces = new XmlSerializerNamespaces();

        public XmlSerializationUtility(string defaultNamespace, XmlStyle xmlStyle, XmlAttributeOverrides attributeOverrides)
        {
            // Maps the empty prefix to the given namespace; this one set is passed to every
            // Serialize call.
            m_namespaces.Add("", defaultNamespace);
            m_xmlStyle = xmlStyle;
            m_attributeOverrides = attributeOverrides;
        }

        /// <summary>
        /// Cache keyed by the requested type T. It is guarded by locking the dictionary itself, so
        /// concurrent calls on one instance never build two serializers for the same type.
        /// </summary>
        private readonly Dictionary<Type, XmlSerializer> m_serializers = new Dictionary<Type, XmlSerializer>();

        private XmlSerializer GetSerializer<T>()
        {
            lock (m_serializers)
            {
                XmlSerializer serializer;
                if (!m_serializers.TryGetValue(typeof(T), out serializer))
                {
                    // Without overrides the framework-cached constructor is used, so utilities
                    // created per call share one generated serializer per type.
                    serializer = null == m_attributeOverrides
                        ? new XmlSerializer(typeof(T))
                        : new XmlSerializer(typeof(T), m_attributeOverrides);
                    m_serializers.Add(typeof(T), serializer);
                }
                return serializer;
            }
        }

        public void Serialize<T>(TextWriter output, T t)
        {
            XmlWriter writer = m_valueUtility.InvalidIfNull(XmlWriter.Create(output, m_xmlStyle.WriterSettings), "XmlWriter");
            Serialize(writer, t);
        }

        /// <summary>
        /// When disposeStream is true, the stream is disposed even if creating the writer or
        /// serializing throws.
        /// </summary>
        public void Serialize<T>(Stream output, T t, bool disposeStream)
        {
            try
            {
                XmlWriter writer = m_valueUtility.InvalidIfNull(XmlWriter.Create(output, m_xmlStyle.WriterSettings), "XmlWriter");
                Serialize(writer, t);
            }
            finally
            {
                if (disposeStream)
                {
                    output.Dispose();
                }
            }
        }

        private void Serialize<T>(XmlWriter output, T t)
        {
            XmlSerializer serializer = GetSerializer<T>();

            serializer.Serialize(output, t, m_namespaces);
        }

        public string SerializeToString<T>(T t)
        {
            using (MemoryStream outStream = new MemoryStream())
            {
                using (StreamWriter writer = new StreamWriter(outStream))
                {
                    Serialize(writer, t);
                    // The bytes are decoded as UTF-8 because a StreamWriter built without an
                    // explicit encoding writes UTF-8.
                    return Encoding.UTF8.GetString(outStream.ToArray());
                }
            }
        }

        public void Serialize<T>(FileInfo file, T t)
        {
            // File.CreateText creates the file or overwrites an existing one.
            using (TextWriter writer = File.CreateText(file.FullName))
            {
                Serialize(writer, t);
                writer.Close();
            }
        }

        public T DeserializeFromString<T>(String xmlString)
        {
            using (TextReader reader = new StringReader(xmlString))
            {
                return DeserializeFromReader<T>(reader);
            }
        }

        public T DeserializeFromStream<T>(Stream stream)
        {
            // The using block disposes the caller's stream once deserialization returns or throws.
            using (stream)
            {
                return DeserializeFromReader<T>(new StreamReader(stream));
            }
        }

        public T DeserializeFromReader<T>(TextReader reader)
        {
            // this deserialization is generally done to
            // deserialize text content embedded in another
            // file.  As such they may have '\0' they wish
            // to be ignored.
            string content = reader.ReadToEnd();
            // Keeps only the span from the first '<' up to the first '\0'. In "xx<a/>\0\0" these
            // are at 2 and 6, giving the 4 characters "<a/>". A missing '<' starts the span at 0
            // and a missing '\0' ends it at the end of the string; with neither present, the text
            // is left as is.
            int terminatorIndex = content.IndexOf('\0');
            int tagOpenIndex = content.IndexOf('<');
            if (tagOpenIndex != -1 || terminatorIndex != -1)
            {
                if (tagOpenIndex == -1)
                    tagOpenIndex = 0;
                if (terminatorIndex == -1)
                    terminatorIndex = content.Length;
                int contentLength = terminatorIndex - tagOpenIndex;
                content = content.Substring(tagOpenIndex, contentLength);
            }

            XmlSerializer serializer = GetSerializer<T>();
            using (XmlReader xmlReader = XmlReader.Create(new StringReader(content), m_xmlStyle.ReaderSettings))
            {
                try
                {
                    return ((T) serializer.Deserialize(xmlReader));
                }
                catch (InvalidOperationException ioe)
                {
                    // Only InvalidOperationException is rewrapped, adding the target type and the
                    // innermost exception to the message; other exceptions from Deserialize pass
                    // through unchanged.
                    string msg = string.Format("Error deserializing XML.  Attempting to deserialize type '{0}'.  " +
                        "Error is {1}.", typeof (T), ioe.GetBaseException());
                    throw new InvalidOperationException(msg, ioe);
                }
            }
        }

        public T DeserializeFromFile<T>(FileInfo file)
        {
            // A null or missing file is rejected up front with an ArgumentException that names the
            // path, or "<null>".
            if (null == file || !file.Exists)
            {
                throw new ArgumentException("Invalid file provided: " + ((null == file) ? "<null>" : file.FullName));
            }

            // FileShare.Read lets other readers open the file while it is being read.
            using (FileStream fileStream = file.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (TextReader reader = new StreamReader(fileStream))
                {
                    return DeserializeFromReader<T>(reader);
                }
            }
        }
    }
}
