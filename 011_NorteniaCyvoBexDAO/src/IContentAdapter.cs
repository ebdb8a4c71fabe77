using System.IO;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.DAO
{
  /// <summary>
  /// This provides the serializing and deserializing capabilities,
  /// out of which DomainObjects are created.
  /// 
  /// Each adapter is specific to some type of content.
  /// </summary>
  public interface IContentAdapter
  {
    /// <summary>
    /// Deserializes the given stream into a domain object.
    /// </summary>
    /// <param name="input">A reader over the stream of data.</param>
    /// <returns>The deserialized domain object.</returns>
    object Deserialize( Stream input );

    /// <summary>
    /// Creates a placeholder domain object of the type specified in the
    /// given ContentSpec.
    /// </summary>
    /// <param name="spec">A content specification.</param>
    /// <returns>The placeholder domain object.</returns>
    object CreatePlaceholder( ContentSpec spec );
  }
}
