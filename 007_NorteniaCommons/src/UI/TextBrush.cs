/*
 * Keeps a font and a text colour in step with two observable property sources and pushes each
 * change to the WinForms controls it was applied to. The constructor clones the default and
 * current fonts, creates a SolidBrush from the colour and subscribes to both properties'
 * ValueChanged events; those handlers call the Font and BrushColor setters, which update every
 * registered control and raise FontChanged or BrushColorChanged. The font swap and both DrawString
 * overloads share m_fontLock, so a draw in progress finishes with the font it started with.
 * Dispose unsubscribes and releases both fonts and the brush.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Nortenia.Commons.Delegates;
using System.Windows.Forms;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.UI
{
    public class TextBrush : IDisposable, ITextBrush
    {
        public event EventHandler FontChanged;
        public event EventHandler BrushColorChanged;

        private object m_fontLock = new object();
        /// <summary>
        /// ApplyTo appends here once per call; the Font and BrushColor setters walk this list.
        /// </summary>
        private readonly List<Control> m_controlsUsingThisBrush = new List<Control>();
        private LogHelper m_logger = new LogHelper(typeof(TextBrush));
        private Font m_defaultFont;
        private Font m_font;

        private SolidBrush m_brush;
        private PropertyDelegate<Color> m_colorProperty;
        private PropertyDelegate<Font> m_fontProperty;

        public TextBrush(Font defaultFont, 
                         PropertyDelegate<Font> fontProperty, 
                         PropertyDelegate<Color> colorProperty)
        {
            if (defaultFont == null) throw new ArgumentNullException("default font cannot be null");

            // Cloned so the brush owns the copy that Dispose releases.
            m_defaultFont = (Font) defaultFont.Clone();

            m_fontProperty = fontProperty;
            m_colorProperty = colorProperty;

            Font retrievedFont = fontProperty.Value;

            // A null font from the property falls back to the default.
            if (retrievedFont == null) retrievedFont = defaultFont;
            m_font = (Font) retrievedFont.Clone();

            m_brush = new SolidBrush(colorProperty.Value);

            fontProperty.ValueChanged += new EventHandler(fontProperty_ValueChanged);
            colorProperty.ValueChanged += new EventHandler(colorProperty_ValueChanged);
        }

        public void ApplyTo(Control ctrl)
        {
            m_controlsUsingThisBrush.Add(ctrl);

            // The control receives the brush's own Font object, which the setter moves controls
            // off before disposing it.
            ctrl.Font = m_font;
            ctrl.ForeColor = m_brush.Color;
        }

        public Font Font
        {
            get { return m_font; }
            private set 
            { 
                // The check runs before null is replaced, so null while a non-default font is
                // active switches to the default; Font equality compares family, size, style and
                // unit.
                if (!Object.Equals(m_font, value))
                {
                    if (value == null) value = m_defaultFont;
                    Font oldFont;
                    lock (m_fontLock)
                    {
                        oldFont = m_font;
                        // Cloned so the caller's font stays separate from the one this brush later
                        // disposes.
                        m_font = (Font)value.Clone();
                    }
                    foreach (Control controlUsingThisBrush in m_controlsUsingThisBrush)
                    {
                        try
                        {
                            controlUsingThisBrush.Font = m_font;
                        }
                        catch (Exception ex)
                        {
                            m_logger.LogError("Could not update font for control, " + controlUsingThisBrush.Name, ex);
                        }
                    }
                    if (FontChanged != null)
                    {
                        FontChanged(this, EventArgs.Empty);
                    }
                    // The old font is disposed only after all controls and FontChanged listeners
                    // have moved to the new one.
                    oldFont.Dispose();
                }
            }
        }

        public Color BrushColor
        {
            // Reads the property source, not m_brush, so after setting a colour the property
            // lacks, the getter still returns the property's colour.
            get { return m_colorProperty.Value; }
            // Controls are updated and the event raised only when the colour actually differs.
            set { if (m_brush.Color != value)
                  {
                      m_brush.Color = value;
                      foreach (Control controlUsingThisBrush in m_controlsUsingThisBrush)
                      {
                          controlUsingThisBrush.ForeColor = value;
                      }
                      if (BrushColorChanged != null)
                      {
                          BrushColorChanged(this, EventArgs.Empty);
                      }
                  } }
        }

        public SolidBrush Brush
        {
            get { return m_brush; }
        }

        public FontStyle FontStyle
        {
            get { return m_font.Style; }
            // A style change rebuilds the font with the same family and point size and goes
            // through the Font setter, so controls and listeners see it.
            set { if (m_font.Style != value) Font = new Font(m_font.FontFamily, m_font.SizeInPoints, value, GraphicsUnit.Point); }
        }


        private void colorProperty_ValueChanged(object sender, EventArgs e)
        {
            BrushColor = m_colorProperty.Value;
        }

        private void fontProperty_ValueChanged(object sender, EventArgs e)
        {
            Font = m_fontProperty.Value;
        }

        public void Dispose()
        {
            // A new delegate for the same instance and method compares equal to the one added, so
            // this removes the subscription.
            m_fontProperty.ValueChanged -= new EventHandler(fontProperty_ValueChanged);
            m_colorProperty.ValueChanged -= new EventHandler(colorProperty_ValueChanged);
            m_font.Dispose();
            m_defaultFont.Dispose();
            m_brush.Dispose();
        }

        public void DrawString(Graphics g,
                               String s,
                               StringFormat format,
                               RectangleF bounds,
                               PointF insertionPoint,
                               float lineHeight)
        {
            lock (m_fontLock)
            {
                // If the text is wider than the room left on the line, it is drawn lower down;
                // e.g. Right 200 and insertion X 150 leave 50, so text 80 wide moves down by
                // one line height below the insertion point.
                if (MeasureString(g, s, bounds.Size).Width > bounds.Right - insertionPoint.X)
                {
                    // X keeps the rectangle's own left edge, so the text starts at the left margin
                    // one line below the insertion point.
                    bounds.Y = insertionPoint.Y + lineHeight;
                }
                else
                {
                    // The text fits, so it is drawn from the insertion point in a box one line
                    // high.
                    bounds.X = insertionPoint.X;
                    bounds.Y = insertionPoint.Y;
                    bounds.Height = lineHeight;
                }
                g.DrawString(s,
                             m_font,
                             m_brush,
                             bounds,
                             format);
            }
        }

        public void DrawString(Graphics g,
                               String s,
                               RectangleF bounds,
                               StringFormat format)
        {
            lock (m_fontLock)
            {
                g.DrawString(s,
                             m_font,
                             m_brush,
                             bounds,
                             format);
            }
        }

        /// <summary>
        /// Takes no lock itself; when called from DrawString it runs under m_fontLock.
        /// </summary>
        public SizeF MeasureString(Graphics g,
                                   String str,
                                   SizeF maxSize)
        {
            return g.MeasureString(str,
                                   m_font,
                                   maxSize);
        }

        /// <summary>
        /// The copy listens to the same property sources, and the current font clone becomes its
        /// default font.
        /// </summary>
        public ITextBrush Copy()
        {
           return new TextBrush((m_font.Clone() as Font), m_fontProperty, m_colorProperty);
        }
    }
}
