/*
 * A disposable background for a surface. It draws into a GDI+ Graphics for a clip rectangle and
 * scale, or supplies a WPF brush. Load takes an IContentResolver for its image content, Unload is
 * the matching call, and BackgroundChanged signals changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Media;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
	/// <summary>
	/// A background that is used for an ISurface.  
	/// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
 public interface ISurfaceBackground : IDisposable
	{
    event EventHandler BackgroundChanged;

    void Render( Graphics g, Rectangle clipRectangle, double scale );
    System.Windows.Media.Brush CreateBrush();

    Rectangle Bounds { get; }
	  BackgroundImageLayoutEnum BackgroundImageLayout { get; }
    Content<Image> ImageContent { get; }
    Size Size { get; }
    void Load(IContentResolver contentResolver);
	  void Unload();
	}
}
