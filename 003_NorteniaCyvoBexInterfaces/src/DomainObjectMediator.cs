/*
 * Keeps a static registry that maps each object type to a mediator bundling a create function and
 * an add-to-UX action. AddObjectToUX turns a domain object's LogicalTypeName into the enum and
 * passes the object to the registered mediator's action. A mediator must therefore be registered
 * for that type first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Interfaces
{
  public class DomainObjectMediator : IDomainObjectMediator
  {
    private readonly Func<IDomainObject> m_createFunction;
    private readonly Action<IDomainObject, bool> m_addToUXFunction;
    private static readonly Dictionary<CyvoBexObjectTypeEnum, IDomainObjectMediator> s_mediatorsByLogicalType = new Dictionary<CyvoBexObjectTypeEnum, IDomainObjectMediator>();

    public static void Register( CyvoBexObjectTypeEnum objectType, IDomainObjectMediator mediator )
    {
      // Registering a type again replaces the earlier mediator.
      s_mediatorsByLogicalType[objectType] = mediator;
    }

    public static IDomainObjectMediator For( CyvoBexObjectTypeEnum objectType )
    {
      // Returns null for an unregistered type; RequireFor throws InvalidStateException instead.
      return s_mediatorsByLogicalType.ContainsKey( objectType ) ? s_mediatorsByLogicalType[objectType] : null;
    }

    public static IDomainObjectMediator RequireFor( CyvoBexObjectTypeEnum objectType )
    {
      IDomainObjectMediator mediator = For( objectType );
      if( null == mediator )
        throw new InvalidStateException( "No IDomainObjectMediator for " + objectType );
      return mediator;
    }

    public static void AddObjectToUX( IDomainObject domainObject, bool isInitialLoad )
    {
      CyvoBexObjectTypeEnum objectType;
      // The parse ignores letter case; a name that does not parse throws
      // InvalidEnumArgumentException before any lookup, and a parsed type with no mediator throws
      // from RequireFor.
      if( !Enum.TryParse(domainObject.LogicalTypeName, true, out objectType) )
      {
        throw new InvalidEnumArgumentException(string.Format("Logical type name {0} is not an CyvoBexObjectTypeEnum." 
          , domainObject.LogicalTypeName));
      }

      RequireFor( objectType ).AddToUX( domainObject, isInitialLoad );
    }

    /// <summary>
    /// Both delegates are stored as given and exposed unchanged through Create and AddToUX.
    /// </summary>
    public DomainObjectMediator( Func<IDomainObject> createFunction, Action<IDomainObject, bool> addToUXFunction )
    {
      m_createFunction = createFunction;
      m_addToUXFunction = addToUXFunction;
    }

    public Func<IDomainObject> Create
    {
      get { return m_createFunction; }
    }

    public Action<IDomainObject, bool> AddToUX
    {
      get { return m_addToUXFunction; }
    }
  }
}
