/*
 * Puts a stroke in place of the drawing's stroke with the same GUID, and serializes it with a '^'
 * prefix.
 */
using System;
using System.Windows.Ink;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.CyvoBex.Ink.DrawingActions
{
    public class ReplaceStroke : IDrawingAction
    {
        private readonly Stroke m_stroke;
        public ReplaceStroke(Stroke stroke)
        {
            m_stroke = stroke;
        }

        public ReplaceStroke(string serialized) :
            this(InkDrawing.DeserializeSingleStroke(serialized))
        {
        }

        public Stroke Stroke
        {
            get { return m_stroke; }
        }

        public void Apply(IInkDrawing inkDrawing)
        {
            // Only the single stroke that FindStrokeByGuid returns is removed before the new one
            // is added.
            var oldStroke = inkDrawing.Strokes.FindStrokeByGuid(m_stroke.GetGuid());

            // When no stroke has that GUID, the new stroke is simply added, so the replace works
            // as an add.
            if (oldStroke != null)
            {
                inkDrawing.Strokes.Remove(oldStroke);
            }
            inkDrawing.Strokes.Add(m_stroke);
        }

        public string Serialize()
        {
            return String.Format("^{0}", InkDrawing.SerializeSingleStroke(m_stroke));
        }
    }
}
