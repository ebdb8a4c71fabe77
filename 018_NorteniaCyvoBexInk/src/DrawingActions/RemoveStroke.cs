/*
 * Removes every stroke whose GUID equals the stored text, and serializes as '-' followed by that
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.CyvoBex.Ink.DrawingActions
{
    public class RemoveStroke : IDrawingAction
    {
        private readonly string m_strokeGuid;

        public RemoveStroke(Guid strokeGuid)
        {
            m_strokeGuid = strokeGuid.ToString();
        }

        /// <summary>
        /// Guid.Parse rejects malformed text. The body then overwrites the formatted GUID with the
        /// caller's original string, which matching and Serialize both use.
        /// </summary>
        public RemoveStroke(string strokeGuid) :
            this(Guid.Parse(strokeGuid))
        {
            m_strokeGuid = strokeGuid;
        }

        public string GuidToRemove
        {
            get { return m_strokeGuid; }
        }

        public void Apply(IInkDrawing inkDrawing)
        {
            // Matches are copied into a list so that removing them does not change the sequence
            // being enumerated.
            var strokesToRemove = new List<System.Windows.Ink.Stroke>(inkDrawing.Strokes
                                                                        .Where(s => s.GetGuid() == m_strokeGuid));

            foreach (var s in strokesToRemove)
                inkDrawing.Strokes.Remove(s);
        }

        public string Serialize()
        {
            return String.Format("-{0}", m_strokeGuid);
        }
    }
}
