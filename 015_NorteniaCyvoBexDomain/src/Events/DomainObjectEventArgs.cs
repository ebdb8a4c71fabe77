using System;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Domain.Events
{
  public class DomainObjectEventArgs : EventArgs
  {
    private readonly CyvoBexObjectTypeEnum m_logicalType;

    private readonly DomainObjectRef m_objRef;

    /// <summary>
    /// Does the receiver of this event need to add the associated domainObject to the current context.
    /// </summary>
    /// <remarks>Defaults to false</remarks>
    public bool AutoAddToContext { get; set; }

    /// <summary>
    /// Does the receiver of this event need to activate the object.
    /// </summary>
    /// <remarks>Defaults to false</remarks>
    public bool AutoActivate { get; set; }

    protected IDomainObject DomainObject { get; private set; }

    /// <summary>
    /// Builds the reference from the enum's name, so the chained constructor parses that same name
    /// back. The assignment below then sets the type straight from the argument.
    /// </summary>
    public DomainObjectEventArgs( CyvoBexObjectTypeEnum logicalType, 
                                        string name, 
                                        string uri ) : this( new DomainObjectRef( name, 
                                                                                  logicalType.ToString(), 
                                                                                  uri ) )
    {
      m_logicalType = logicalType;
    }

    /// <summary>
    /// The object's Id serves as the reference URI. Its LogicalTypeName must parse as
    /// CyvoBexObjectTypeEnum, or construction fails before the object is stored.
    /// </summary>
    public DomainObjectEventArgs( IDomainObject domainObject ) : this( Commons.Util.ParseUtility.ParseEnum<CyvoBexObjectTypeEnum>( domainObject.LogicalTypeName ), 
                                                                       domainObject.Name, 
                                                                       domainObject.Id )
    {
      // Only this constructor stores the object, so HasObject is true only for events built from
      // an IDomainObject.
      DomainObject = domainObject;
    }

    public DomainObjectEventArgs( DomainObjectRef domainObjectRef )
    {
      m_objRef = domainObjectRef;
      // The reference's TypeName must name an CyvoBexObjectTypeEnum value, because the logical
      // type is derived from it here.
      m_logicalType = Commons.Util.ParseUtility.ParseEnum<CyvoBexObjectTypeEnum>( domainObjectRef.TypeName );
    }

    public override string ToString()
    {
      return m_objRef.ToString();
    }

    #region Properties


    public CyvoBexObjectTypeEnum LogicalType
    {
      get { return m_logicalType; }
    }


    public string ObjectURI
    {
      get { return m_objRef.URI; }
    }

    public string Name
    {
      get { return m_objRef.Name; }
    }

    /// <summary>
    /// False for events built from a type, name and URI or from a bare reference. Receivers then
    /// have only the reference to locate the object.
    /// </summary>
    public bool HasObject
    {
      get { return DomainObject != null; }
    }

    #endregion

    public IDomainObject GetDomainObject()
    {
      return DomainObject;
    }

    public DomainObjectRef ObjectRef
    {
      get { return m_objRef; }
    }
  }
}
