/*
 * A user action tagged with the id of the surface it targets.
 */
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  public interface ISurfaceAction : IUserAction
  {
    string SurfaceId { get; }
  }
}
