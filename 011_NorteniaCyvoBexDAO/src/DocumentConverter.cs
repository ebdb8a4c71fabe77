using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Domain.Documents;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.DAO
{
  /// <summary>
  /// Converts shared documents to and from shareable content records, carrying the bytes as Base64.
  /// </summary>
  public class DocumentConverter
  {
    private readonly bool m_compressLargeDocuments;
    private readonly long m_largeDocumentThresholdBytes;

    #region ----  Documents ----

    public ShareableContentData ToData(Document doc)
    {
      // Every converted document is marked as shared.
      var shareableObjectMetadata = new ShareableObjectMetadata { Name = (doc.Caption), IsShared = true };
      // The document id is stored as the content Uri and comes back as the document id on read.
      var contentRef = new ContentRefData { ContentType = doc.ContentType.ToString(), Uri = doc.Id };

      var docObj = new ShareableContentData { Metadata = (shareableObjectMetadata), ContentBase64 = (doc.Content.Base64String), ContentRef = (contentRef) };
      return docObj;
    }

    public Document FromData(ShareableContentData data)
    {
      var contentSpec = ContentSpecConverter.FromData(data.ContentRef);
      return new Document(contentSpec.Uri, contentSpec.ContentType, data.Metadata.Name) { Content = Base64EncodedBytes.FromEncoded(data.ContentBase64) };
    }
    #endregion

    /// <summary>
    /// Defaults: compression off, with a threshold of 10*1024 = 10240 bytes.
    /// </summary>
    public DocumentConverter()
      : this(false, 10*1024)
    {
    }

    private DocumentConverter(bool compressLargeDocuments, long largeDocumentThresholdBytes)
    {
      m_compressLargeDocuments = compressLargeDocuments;
      m_largeDocumentThresholdBytes = largeDocumentThresholdBytes;
    }

    /// <summary>
    /// Gets a value indicating if documents that exceed the <see cref="LargeDocumentThresholdBytes"/> should be
    /// stored in a compressed form when converted to xml.
    /// </summary>
    /// <value>
    /// <c>true</c> if [compress large documents]; otherwise, <c>false</c>.
    /// </value>
    public bool CompressLargeDocuments
    {
      get { return m_compressLargeDocuments; }
    }

    /// <summary>
    /// Gets a value which defines the threshold size where document should be compressed.
    /// </summary>
    /// <value>The size of the large document threshold.</value>
    public long LargeDocumentThresholdBytes
    {
      get { return m_largeDocumentThresholdBytes; }
    }
  }
}
