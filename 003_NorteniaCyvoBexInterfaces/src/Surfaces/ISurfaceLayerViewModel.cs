/*
 * Tool state for a surface layer: the current tool, type checks on it, setting it from a
 * SurfaceToolEnum, and starting tool use on an input canvas.
 */
using System.ComponentModel;
using Nortenia.Commons.Wpf.Controls;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  public interface ISurfaceLayerViewModel : INotifyPropertyChanged
  {
    ISurfaceTool CurrentSurfaceTool { get; }
    bool CurrentSurfaceToolIs<T>();
	  void StartToolUse( IInputElementContainer canvas );
    bool IsCurrentSurfaceToolSelection { get; }

	  string SurfaceId { get; }
	  void SetSurfaceTool( SurfaceToolEnum value );
	}
}
