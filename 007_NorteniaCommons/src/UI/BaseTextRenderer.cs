/*
 * Abstract base for text renderers that owns its own Font and StringFormat and rebuilds the font
 * whenever the size or face changes. Each font it holds is a new Font built from the given family
 * and style at FontEmSize, so the caller keeps the Font it passed in. The font being replaced is
 * disposed. Derived classes supply Render and Copy, and the copying constructor gives a copy its
 * own font and format.
 */
using System;
using System.Drawing;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Value;

namespace Nortenia.Commons.UI
{
    public abstract class BaseTextRenderer : ITextRenderer, ICopyable<ITextRenderer>
    {
        private bool m_isDisposed;
        private int m_fontSizeEms = 10;
        private Font m_font;
        public StringFormat m_stringFormat;

        public Color TextColor { get; set; }

        public abstract void Render( Graphics graphics, Rectangle containingRectangle, string text );

        public abstract ITextRenderer Copy();

        protected BaseTextRenderer( Font font, int sizeEms )
        {
            m_fontSizeEms = sizeEms;
            // Assigned after m_fontSizeEms so the new font is built at sizeEms rather than the
            // field's initial 10.
            Font = font;
            TextColor = Color.Black;
            m_stringFormat = new StringFormat();
            m_stringFormat.Alignment = StringAlignment.Near;
            m_stringFormat.LineAlignment = StringAlignment.Near;
            m_stringFormat.Trimming = StringTrimming.EllipsisCharacter;
        }

        protected BaseTextRenderer( BaseTextRenderer copy )
        {
            m_fontSizeEms = copy.FontEmSize;
            // Goes through the Font setter and copies the format, so the copy shares neither
            // object with the source, and disposing one renderer leaves the other usable.
            Font = copy.Font;
            TextColor = copy.TextColor;
            m_stringFormat = new StringFormat( copy.StringFormat );
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        protected virtual void Dispose( bool isDisposing )
        {
            // Repeat calls return here; without it the fields nulled below would be dereferenced.
            if ( m_isDisposed ) return;

            if ( isDisposing ) {
                m_font.Dispose();
                m_font = null;
                m_stringFormat.Dispose();
                m_stringFormat = null;
            }

            m_isDisposed = true;
        }

        public int FontEmSize
        {
            get { return m_fontSizeEms; }
            set
            {
                // An equal size rebuilds nothing. A size set before any font exists is only
                // stored, and the next Font assignment uses it.
                if ( m_fontSizeEms == value ) return;
                m_fontSizeEms = value;
                if ( m_font != null ) {
                    SetFont( new Font( m_font.FontFamily, m_fontSizeEms, m_font.Style ) );
                }
            }
        }

        public Font Font
        {
            get { return m_font; }
            set
            {
                SetFont( new Font( value.FontFamily, m_fontSizeEms, value.Style ) );
            }
        }

        /// <summary>
        /// Takes ownership of the given font and disposes the one it replaces.
        /// </summary>
        private void SetFont( Font font )
        {
            if ( m_font != null ) {
                m_font.Dispose();
            }

            m_font = font;
        }

        public StringFormat StringFormat
        {
            get { return m_stringFormat; }
            set
            {
                m_stringFormat.Dispose();
                m_stringFormat = new StringFormat( value );
            }
        }
    }
}
