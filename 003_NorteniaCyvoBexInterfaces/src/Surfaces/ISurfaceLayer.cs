/*
 * A named, serializable layer that attaches to an ISurface, copies state from another layer and
 * signals invalidation.
 */
using System.ComponentModel;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public interface ISurfaceLayer
  {
    string Name { get; }
    void AttachTo(ISurface surface);
    string Serialize();
    void UpdateFrom(ISurfaceLayer other);
    event System.EventHandler Invalidated;
  }
}
