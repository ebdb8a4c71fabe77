/*
 * Captures a control into a bitmap with DrawToBitmap and, when a snapshot directory was given,
 * also saves the bitmap there. File names come either from a given base name or from the control
 * name plus a counter. The extension is looked up from the image format.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Nortenia.Commons.UI
{
	public class Snapper
	{
		private readonly string m_snapshotDir;
		private string m_fileExt;
		/// <summary>
		/// Static, so the numbering is shared by every Snapper in the process and keeps rising.
		/// </summary>
		private static int m_snapNum = 1;
		private ImageFormat m_imageFormat;
		private static readonly Dictionary<ImageFormat, string> m_imgFmtToFileExt = new Dictionary<ImageFormat, string>();

		static Snapper()
		{
			m_imgFmtToFileExt[ImageFormat.Png] = "png";
			m_imgFmtToFileExt[ImageFormat.Jpeg] = "jpg";
			m_imgFmtToFileExt[ImageFormat.Gif] = "gif";
			m_imgFmtToFileExt[ImageFormat.Bmp] = "bmp";
		}

		public Snapper() : this(null) {}

		public Snapper(string snapshotDir) : this(snapshotDir, ImageFormat.Png)
		{
		}

		/// <summary>
		/// The directory is created if it is missing. Without a directory no format is set, and
		/// TakeSnapshot only returns the bitmap.
		/// </summary>
		public Snapper(string snapshotDir, ImageFormat imageFormat)
		{
			if (!string.IsNullOrEmpty(snapshotDir))
			{
				m_snapshotDir = snapshotDir;
				Directory.CreateDirectory(snapshotDir);
				ImageFormat = imageFormat;
			}
		}

		/// <summary>
		/// Only the four formats in the table are accepted; any other format raises
		/// KeyNotFoundException from the lookup.
		/// </summary>
		public ImageFormat ImageFormat
		{
			get { return m_imageFormat; }
			set
			{
				m_imageFormat = value;
				m_fileExt = m_imgFmtToFileExt[m_imageFormat];
			}
		}

		public Bitmap TakeSnapshot(Control control)
		{
			return TakeSnapshot(control, null);
		}

		/// <summary>
		/// The caller owns the returned bitmap. Its resolution is set to 96 dpi before drawing.
		/// </summary>
		public Bitmap TakeSnapshot(Control control, string baseName)
		{
			Bitmap snapshot = new Bitmap(control.Width, control.Height);
			snapshot.SetResolution(96,96);
			using (Graphics g = Graphics.FromImage(snapshot))
			{
				control.DrawToBitmap(snapshot, new Rectangle(0, 0, snapshot.Width, snapshot.Height));
			}

			SaveIfDirectorySpecified(snapshot, control, baseName);

			return snapshot;
		}

		private void SaveIfDirectorySpecified(Bitmap snapshot, Control control, string baseName)
		{
			if (null != m_snapshotDir)
			{
				if (string.IsNullOrEmpty(baseName))
				{
					baseName = DeriveBaseFilename(control);
				}
				string path = DeriveFilename(baseName);
				snapshot.Save(path, m_imageFormat);
			}
		}

		private string DeriveBaseFilename(Control control)
		{
			// Example: a control named grid gives grid_1, and then grid_2 on the next snapshot
			// without a base name.
			return (null == m_snapshotDir) ? null : control.Name + "_" + (m_snapNum++); 
		}

		private string DeriveFilename(string baseName)
		{
			// The path is joined with a backslash; for example directory snaps, base grid_1 and
			// png give snaps\grid_1.png.
			return (null == m_snapshotDir) ? null : m_snapshotDir + @"\" + baseName + "." + m_fileExt;
		}
	}
}
