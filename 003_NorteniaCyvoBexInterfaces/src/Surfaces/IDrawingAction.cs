/*
 * A drawing step that can be applied to an IInkDrawing and serialized as text.
 */
namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  public interface IDrawingAction
  {
    void Apply( IInkDrawing inkDrawing );
    string Serialize();
  }
}
