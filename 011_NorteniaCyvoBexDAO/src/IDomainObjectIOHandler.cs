/*
 * Reads and writes domain objects over byte streams or text readers and writers, and builds a
 * placeholder object from a domain object reference.
 */
using System.IO;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.DAO
{
  public interface IDomainObjectIOHandler
  {
    IDomainObject ReadDomainObject( Stream input );

    IDomainObject ReadDomainObject( TextReader input );

    IDomainObject CreatePlaceholder( DomainObjectRef domainObjectRef );

    void WriteDomainObject( IDomainObject domainObj, Stream output, bool disposeStream );

    void WriteDomainObject( IDomainObject domainObj, TextWriter output );
  }
}
