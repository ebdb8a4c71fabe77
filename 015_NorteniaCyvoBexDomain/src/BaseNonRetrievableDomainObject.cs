using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Domain
{
  public class BaseNonRetrievableDomainObject : BaseDomainObject 
  {
    #region Construction Methods

    /// <summary>
    /// Constructor for the class.
    /// </summary>
    /// <param name="domainObjectRef">The domain object ref.</param>
    protected BaseNonRetrievableDomainObject(DomainObjectRef domainObjectRef)
      :
      base( domainObjectRef )
    {
    }

    /// <summary>
    /// Constructor for the class.
    /// </summary>
    /// <param name="id">The id of the object. Used for Uri of reference to the object.</param>
    /// <param name="name">The name of the object.</param>
    /// <param name="logicalType">The logical type of the object.</param>
    protected BaseNonRetrievableDomainObject( string id, string name, CyvoBexObjectTypeEnum logicalType )
      :
      base( id, name, logicalType )
    {
    }

    /// <summary>
    /// Constructor for the class, with an explicit owner.
    /// </summary>
    protected BaseNonRetrievableDomainObject( string id, string name, CyvoBexObjectTypeEnum logicalType, Identity<string> owner )
      :
      base( id, name, logicalType, owner )
    {
    }

    #endregion

    /// <summary>
    /// This type carries no extra state, so UpdateFrom copies only the base fields.
    /// </summary>
    protected override void UpdateTypeSpecificState( IDomainObject source )
    {
    }
  }
}
