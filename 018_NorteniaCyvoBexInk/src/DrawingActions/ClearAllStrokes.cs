/*
 * Empties a drawing's stroke collection and serializes to the bare marker 'X', which carries no
 * data.
 */
using System;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.CyvoBex.Ink.DrawingActions
{
    public class ClearAllStrokes : IDrawingAction
    {
        public void Apply(IInkDrawing inkDrawing)
        {
            inkDrawing.Strokes.Clear();
        }

        public string Serialize()
        {
            return String.Format("X");
        }
    }
}
