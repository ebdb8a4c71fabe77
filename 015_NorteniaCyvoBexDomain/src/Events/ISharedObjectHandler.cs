using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Domain.Events
{
  /// <summary>
  /// Reacts to the sharing life cycle of objects of one logical type; subscribed through
  /// IShareableObjectEventChannel.
  /// </summary>
  public interface ISharedObjectHandler
  {
    void Shared( DomainObjectRef objectRef, bool isLocallyInitiated );
    void Unshared( DomainObjectRef objectRef, bool isLocallyInitiated );
    void Removed( DomainObjectRef objectRef, bool isLocallyInitiated );
    void Opened( DomainObjectRef objectRef, bool isLocallyInitiated );
    void Closed( DomainObjectRef objectRef, bool isLocallyInitiated );
  }
}
