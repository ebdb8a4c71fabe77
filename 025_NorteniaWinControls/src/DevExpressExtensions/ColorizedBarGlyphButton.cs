using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using Color = System.Drawing.Color;
using Graphics = System.Drawing.Graphics;
using DevExpress.Utils;
using DevExpress.XtraBars;
using Image = System.Drawing.Image;
using Nortenia.Commons.Util;

namespace Nortenia.WinControls.DevExpressExtensions
{
  /// <summary>
  /// A bar button that can hold a Down state and whose glyph is redrawn in the colour held by
  /// Color.
  /// </summary>
  [SuppressMessage(
    "Microsoft.Maintainability",
    "CA1501:AvoidExcessiveInheritance",
    Justification = "DevEx API")]
  public class ColorizedBarGlyphButton
    : BarButtonItem
  {
    private Color _color = Color.Black;
    private Image _templateImage;
    private object _templateImageLock = new object();
    private static TypeUtility _typeUtility = new TypeUtility(typeof(ColorizedBarGlyphButton));

    public event EventHandler ColorChanged;

    public Color Color
    {
      get
      {
        return _color;
      }
      set
      {
        // Assigning the current colour does nothing. Any other assignment repaints the glyph and
        // raises ColorChanged.
        if (_color == value)
        {
          return;
        }
        _color = value;
        UpdateImageWithSelectedColor();
        if (null != ColorChanged)
        {
          ColorChanged(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Circular binding
    /// </summary>
    /// <param name="other"></param>
    public void BindColorTo(ColorizedBarGlyphButton other)
    {
      // Copies the other button's colour now and then follows its ColorChanged. The handler is
      // never removed, and changes made here do not flow back to other.
      Color = other.Color;
      other.ColorChanged += other_ColorChanged;
    }

    private void other_ColorChanged(object sender, EventArgs e)
    {
      var button = sender as ColorizedBarGlyphButton;
      if (null != button)
      {
        Color = button.Color;
      }
    }

    /// <summary>
    /// Template image. You should ALWAYS use this property. You should NOT use Image as this property self initializes with a copy of image.
    /// This way the user is free to overwrite original image and we can still use it as a template
    /// </summary>
    private Image TemplateImage
    {
      get
      {
        if (null == _templateImage)
        {
          // Double-checked lock, so the template copy is made once. It stays null while no image
          // exists, and is tried again on the next read.
          lock (_templateImageLock)
          {
            if (null == _templateImage)
            {
              if (IsImageExist)
              {
                // The copy has to be taken before the first tint, because
                // UpdateImageWithSelectedColor draws over ExistingImage itself.
                _templateImage = new System.Drawing.Bitmap(ExistingImage);
              }
            }
          }
        }
        return _templateImage;
      }
    }

    private void UpdateImageWithSelectedColor()
    {
      if (IsImageExist)
      {
        // The tint always starts from the untouched template, so repeated colour changes do not
        // build on each other.
        Image colorized = GlyphColorizer.UpdateImageWithSelectedColor(TemplateImage, _color);
        var existingImage = ExistingImage;
        using (var g = Graphics.FromImage(existingImage))
        {
          using (var brush = new System.Drawing.SolidBrush(_color))
          {
            // Stretches the tinted image to the full size of ExistingImage.
            g.DrawImage(colorized, 0, 0, existingImage.Width, existingImage.Height);
          }
        }
        var list = Images as System.Windows.Forms.ImageList;
        if (null != list)
        {
          // An ImageList hands out copies, so the tinted copy is stored back and then released.
          list.Images[ImageIndex] = existingImage;
          existingImage.Dispose();
        }
      }
    }

    /// <summary>
    /// Null when Images is neither an ImageCollection nor an ImageList.
    /// </summary>
    private Image ExistingImage
    {
      get
      {
        var images = Images;
        Image image = null;
        if(images is ImageCollection)
        {
          ImageCollection collection = _typeUtility.RequireType<ImageCollection>(images);
          image = collection.Images[ImageIndex];
        }
        else if( images is System.Windows.Forms.ImageList)
        { 
          System.Windows.Forms.ImageList list = _typeUtility.RequireType<System.Windows.Forms.ImageList>(images);
          image = list.Images[ImageIndex];
        }
        return image;
      }
    }

    /// <summary>
    /// Return true if this if the Down state can be toggled.
    /// </summary>
    public override bool CanDown
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Ensure we only toggle ONCE
    /// </summary>
    /// <param name="link"></param>
    protected override void OnClick(BarItemLink link)
    {
      // The base OnClick is not called, so Toggle is the only thing a click does here.
      Toggle();
    }
  }
}
