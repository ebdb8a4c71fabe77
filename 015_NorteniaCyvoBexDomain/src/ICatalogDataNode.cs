using System.Collections.Generic;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// A node of the content catalog tree: a container, or a reference to a domain object
  /// (implemented by CatalogDataNode).
  /// </summary>
  public interface ICatalogDataNode
  {
    ICatalogDataNode Root { get; }
    ICatalogDataNode UnfiledContainer { get; }
    ICatalogDataNode Parent { get; }
    bool HasParent { get; }
    bool HasChildren { get; }
    bool IsContainer { get; }
    string DisplayName { get; }
    IEnumerable<ICatalogDataNode> Children { get; }
    DomainObjectRef DomainObject { get; }

    ICatalogDataNode AddChild( ICatalogDataNode child );
    bool RemoveChild( ICatalogDataNode child );
    ICatalogDataNode AddChildObject( DomainObjectRef domainObjectRef );
  }
}
