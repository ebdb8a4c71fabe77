/*
 * A split toggle button whose drop-down part picks a colour. The chosen colour fills the
 * transparent areas of the button image and becomes its background, and the button is checked.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nortenia.WinControls
{

    public class ToolStripColorSplitToggleButton : ToolStripSplitToggleButton
    {
        /// <summary>
        /// An untinted copy of the last image set. It is kept so each new colour is applied to the
        /// original rather than to an already filled image.
        /// </summary>
        private Bitmap originalBitmap;
        private Color selectedColor;

        public event System.EventHandler SelectedColorChanged;

        /// <summary>
        /// Base is not called here. Opening the drop-down shows a modal ColorDialog, and only OK
        /// changes the colour.
        /// </summary>
        protected override void OnDropDownShow(System.EventArgs e)
        {
            if (!this.DesignMode)
            {
                var colorPicker = new ColorDialog();
                if (colorPicker.ShowDialog() == DialogResult.OK)
                {
                    SelectedColor = colorPicker.Color;
                    Checked = true;
                }
            }
        }

        public override Image Image
        {
            get { return base.Image; }

            set
            {
                this.originalBitmap = value == null ? null : new Bitmap(value);
                base.Image = replaceTransparentParts(this.originalBitmap, this.selectedColor);
            }
        }

        /// <summary>
        /// Fills a new bitmap with the colour and draws the original over it, so transparent pixels
        /// show the colour. With Color.Empty or no image, the original is returned as is.
        /// </summary>
        private static Image replaceTransparentParts(Image original, Color newColor)
        {
            if (newColor == Color.Empty || original == null)
            {
                return original;
            }

            var newImage = new Bitmap(original.Width, original.Height);
            using (var g = Graphics.FromImage(newImage))
            {
                using (var b = new SolidBrush(newColor))
                {
                    g.Clear(newColor);
                    g.DrawImage(original, 0, 0);
                }
            }
            return newImage;
        }

        public Color SelectedColor
        {
            get { return this.selectedColor; }
            set
            {
                this.selectedColor = value;
                this.BackColor = this.selectedColor;
                base.Image = replaceTransparentParts(this.originalBitmap, this.selectedColor);
                if (SelectedColorChanged != null)
                {
                    SelectedColorChanged(this, EventArgs.Empty);
                }
                Checked = true;
            }
        }
    }
}
