/*
 * Exposes lookup of the domain-object IO handler for a given logical type.
 */
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.DAO
{
  public interface ICyvoBexDAOTestHooks
  {
    IDomainObjectIOHandler FindHandlerForType( CyvoBexObjectTypeEnum logicalType );
  }
}
