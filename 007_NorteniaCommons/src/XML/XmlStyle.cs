using System;
using System.Text;
using System.Xml;

namespace Nortenia.Commons.XML
{
  /// <summary>
  /// An XML style that is associated with a node in an XML DTS. It tells an
  /// <see cref="XmlBuilder">XmlBuilder</see> how to create some XML content,
  /// and it tells an <see cref="XmlNode" /> how to parse it.
  /// </summary>
  public class XmlStyle
  {
    /// <summary>
    /// The writer settings used for controlling how an XML document is built.
    /// </summary>
    private readonly XmlWriterSettings m_writerSettings;

    /// <summary>
    /// The reader settings used for controlling how an XML document is consumed.
    /// </summary>
    private readonly XmlReaderSettings m_readerSettings;

    /// <summary>
    /// Shared default style: UTF-8 output with an XML declaration, two-space indentation and the
    /// platform newline.
    /// </summary>
    public static readonly XmlStyle HumanReadableDocument;

    /// <summary>
    /// Built once per AppDomain, before HumanReadableDocument is first read.
    /// </summary>
    static XmlStyle()
    {
      // CloseOutput is false so the caller keeps ownership of the underlying stream or writer and
      // must close it.
      var writerSettings = new XmlWriterSettings
      {
        Encoding = Encoding.UTF8,
        CheckCharacters = true,
        CloseOutput = false,
        ConformanceLevel = ConformanceLevel.Document,
        Indent = true,
        IndentChars = "  ",
        NewLineChars = Environment.NewLine,
        NewLineHandling = NewLineHandling.None,
        OmitXmlDeclaration = false,
        NewLineOnAttributes = false,
      };

      // CloseInput is false for the same reason as on the writer. Processing instructions are
      // skipped rather than surfaced to the parser.
      var readerSettings = new XmlReaderSettings
      {
        ValidationType = ValidationType.None,
        CheckCharacters = true,
        CloseInput = false,
        ConformanceLevel = ConformanceLevel.Document,
        IgnoreProcessingInstructions = true,
      };

      HumanReadableDocument = new XmlStyle(readerSettings, writerSettings);
    }

    /// <summary>
    /// Both settings objects are held by reference, so changing them later changes every user of
    /// this style.
    /// </summary>
    public XmlStyle(XmlReaderSettings readerSettings, XmlWriterSettings writerSettings)
    {
      m_readerSettings = readerSettings;
      m_writerSettings = writerSettings;
    }

    public XmlWriterSettings WriterSettings
    {
      get { return m_writerSettings; }
    }

    public XmlReaderSettings ReaderSettings
    {
      get { return m_readerSettings; }
    }
  }
}
