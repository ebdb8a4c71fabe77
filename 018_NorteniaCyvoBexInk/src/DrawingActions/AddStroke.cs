/*
 * Holds one ink stroke and adds it to a drawing when applied. Serialize puts '+' before the stroke
 * text, and DrawingAction.Deserialize sends that text back to the string constructor.
 */
using System;
using System.Windows.Ink;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.CyvoBex.Ink.DrawingActions
{
    public class AddStroke : IDrawingAction
    {
        private readonly Stroke
            m_stroke;

        public AddStroke(Stroke stroke)
        {
            m_stroke = stroke;
        }

        public AddStroke(string serialized) :
            this(InkDrawing.DeserializeSingleStroke(serialized))
        {
        }

        public Stroke Stroke
        {
            get { return m_stroke; }
        }

        public void Apply(IInkDrawing inkDrawing)
        {
            // The GUID check means applying the same action twice still leaves only one copy of
            // the stroke.
            if (inkDrawing.Strokes.ContainsStrokeWithGuid(m_stroke.GetGuid()))
                return;

            inkDrawing.Strokes.Add(m_stroke);
        }

        public string Serialize()
        {
            return String.Format("+{0}", InkDrawing.SerializeSingleStroke(m_stroke));
        }
    }
}
