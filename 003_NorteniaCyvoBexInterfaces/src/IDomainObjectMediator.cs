/*
 * Exposes a factory delegate for domain objects and a delegate that adds one to the UX.
 */
using System;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Interfaces
{
  public interface IDomainObjectMediator
  {
    Func<IDomainObject> Create { get; }
    Action<IDomainObject, bool> AddToUX { get; }
  }
}
