using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.DAO
{
  /// <summary>
  /// Builds the local store address "/store/{logical type}/{id}" for domain objects; an id that is
  /// already absolute is returned unchanged.
  /// </summary>
  internal static class UriBasedIdentificationScheme
  {
    public static DomainObjectRef GetDomainObjectRef( CyvoBexObjectTypeEnum logicalType, IDomainObject obj )
    {
      var uri = DeriveAbsoluteLocalUri( logicalType, obj.Id );
      // The reference carries the local URI, not the bare id, and records the owning participant's
      // id as its owner.
      return new DomainObjectRef( obj.Name, logicalType.ToString(), uri ){Owner = obj.OwningParticipant.Id}; 
    }

    //Accepts a DomainObjectRef and converts it to an absolute URI string
    public static string DeriveAbsoluteLocalUri( DomainObjectRef objectRef )
    {
      // Relative references are resolved using the reference's own type name, so that name must
      // match the logical type name used on storage.
      return (objectRef.IsAbsoluteURI) ? objectRef.URI : DeriveAbsoluteLocalUri( objectRef.TypeName, objectRef.URI );
    }

    //Accepts a logical type and a guid and converts to a URI string
    public static string DeriveAbsoluteLocalUri( CyvoBexObjectTypeEnum logicalType, string objGuid )
    {
      // An id that is already an absolute URI is passed through, so the same value is never
      // prefixed twice.
      return (DomainObjectRef.IsAbsolute( objGuid )) ? objGuid : DeriveAbsoluteLocalUri( logicalType.ToString(), objGuid );
    }

    private static string DeriveAbsoluteLocalUri( string logicalTypeName, string objGuid )
    {
      // For example, type "Deck" and id "abc" give "/store/Deck/abc". No escaping is done, so the
      // parts must not contain slashes.
      return "/store/" + logicalTypeName + "/" + objGuid;
    }
  }
}
