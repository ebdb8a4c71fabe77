using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Domain.Events
{
  /// <summary>
  /// Hands sharing actions to the handlers subscribed for the object's logical type
  /// (implemented by ShareableObjectEventChannel). observedOnly is false when a peer started the
  /// action, so it is not broadcast again.
  /// </summary>
  public interface IShareableObjectEventChannel
  {
    void Subscribe( string logicalType, ISharedObjectHandler handler );
    void Subscribe( CyvoBexObjectTypeEnum logicalType, ISharedObjectHandler handler );

    void Share( DomainObjectRef objectRef, bool observedOnly );
    void StopSharing( DomainObjectRef objectRef, bool observedOnly );
    void Remove( DomainObjectRef objectRef, bool observedOnly );
    void Open( DomainObjectRef objectRef, bool observedOnly );
    void Close( DomainObjectRef objectRef, bool observedOnly );
  }
}
