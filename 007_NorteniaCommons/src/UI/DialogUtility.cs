/*
 * Wraps the file dialogs used to pick an image or a file to open or save, and loads a chosen image
 * with an optional size limit. Open dialogs and message boxes come from one replaceable static
 * factory shared by the whole class; the save dialog is built directly from WinForms.
 * GetBitmapFromFile chains the open dialog, loading through BitmapUtility and, when the image is
 * too large, a throw, a prompt or an automatic shrink. FileType lists are turned into filter
 * strings for the dialogs.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Nortenia.Commons.ErrorHandling;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.UI
{
	public static class DialogUtility
	{
		#region Nested type: FileType
		public class FileType
		{
			private readonly string formatName;
			private readonly string fileExt;

			public FileType(string formatName,
				string fileExt)
			{
				this.formatName = formatName;
				this.fileExt = fileExt;
			}

			/// <summary>
			/// Yields one description and pattern pair; for example PNG and png give "PNG
			/// (*.png)|*.png".
			/// </summary>
			public override string ToString()
			{
				return this.formatName + " (*." + this.fileExt + ")|*." + this.fileExt;
			}
		}

		#endregion

		private const string IMAGE_FILTER =
			"All Supported Images|*.gif;*.jpg;*.png|GIFs|*.gif|JPGs|*.jpg|PNGs|*.png";

		/// <summary>
		/// The default factory throws NotSupportedException from CreateMessageBoxEx, so the
		/// over-size prompt in GetBitmapFromFile needs a different factory set first.
		/// </summary>
		private static IDialogFactory s_dialogFactory = new WinFormsDialogFactory();

		public static IDialogFactory DialogFactory
		{
			get { return s_dialogFactory; }
			set { s_dialogFactory = value; }
		}

		private static readonly LogHelper m_logger = new LogHelper(typeof(DialogUtility));

		public static string GetBitmapFilename()
		{
			return GetBitmapFilename("Choose Image...");
		}

		public static string GetBitmapFilename(string title)
		{
			return GetOpenFilename(title, "", IMAGE_FILTER, 0);
		}

		public static Bitmap GetBitmapFromFile(string subject,
			Size maxSize,
			long maxBytes,
			bool handleErrors,
			bool autoShrink)
		{
			string filename;
			return GetBitmapFromFile(subject, maxSize, maxBytes, handleErrors, autoShrink, out filename);
		}

		/// <summary>
		/// An empty maxSize means no size check, so this overload returns the loaded image as it
		/// is.
		/// </summary>
		public static Bitmap GetBitmapFromFile()
		{
			return GetBitmapFromFile("Image", Size.Empty, 0, false, false);
		}

		/// <summary>
		/// Returns null when the dialog is cancelled, when the user cancels the over-size prompt,
		/// or when the file cannot be loaded. On a load failure a warning is logged and an error
		/// box is shown whatever handleErrors says. The subject only appears in the prompt text;
		/// the dialog always uses the default title.
		/// </summary>
		public static Bitmap GetBitmapFromFile(string subject,
			Size maxSize,
			long maxBytes,
			bool handleErrors,
			bool autoShrink,
			out string filename)
		{
			Bitmap bitmap = null;
			filename = GetBitmapFilename();
			if (null != filename)
			{
				try
				{
					bitmap = BitmapUtility.OpenBitmapCopy(filename);
				}
				catch (System.Exception e)
				{
					m_logger.LogWarningFormat("Error loading image from file {0}.  Probably user error due to wrong format.  Error: {1}", filename, e);
					IMessageBox errorMsg = s_dialogFactory.CreateMessageBox();
					errorMsg.ShowError(string.Format(PresentationMessages.Default.ErrorLoadingImage, filename));
					return null;
				}
				// The check runs only for a non-empty maxSize, and it triggers when the image
				// exceeds the limit in either dimension.
				if (false == maxSize.IsEmpty
					&& (bitmap.Size.Width > maxSize.Width
					|| bitmap.Size.Height > maxSize.Height))
				{
					if (false == handleErrors)
					{
						throw new ImageSizeException(bitmap, maxSize);
					}
					// ok, in non-silent mode, the method will display an option to use the bitmap anyway or shrink automatically
					// automatic shrink means, that the image will be compressed to fit into the maximum size, but keep it's aspect ratio
					else if (false == autoShrink)
					{
						PresentationMessages msgs = PresentationMessages.Default;
						IMessageBoxEx choice = s_dialogFactory.CreateMessageBoxEx();
						choice.MessageIcon = MessageBoxIcon.Warning;
						choice.PromptToRemember = false;
						choice.ShowSidebar = false;
						choice.Caption = PresentationMessages.Default.CaptionLargeImage;
						choice.MessageText = string.Format(PresentationMessages.Default.BitmapTooLarge,
							subject,
							maxSize.Width,
							maxSize.Height);

						// Button order matters: index 0 is the shrink choice tested below, Ignore
						// keeps the image as it is, and Cancel ends with null.
						choice.SetButtons(new ButtonSpec[] 
						{
							ButtonSpec.DefaultButton(msgs.LargeImageAutoShrinkButtonText, 
								msgs.LargeImageAutoShrinkButtonTip),
							new ButtonSpec(msgs.LargeImageUseAsIsButtonText, 
								msgs.LargeImageUseAsIsButtonTip, false, DialogResult.Ignore),
							ButtonSpec.CancelButton(msgs.ButtonCancel, 
								msgs.LargeImageCancelButtonTip),
						});
						DialogResult result = choice.ShowDialog();

						if (result == DialogResult.Cancel)
						{
							return null;
						}
						else if (0 == choice.ResultButtonIndex)
						{
							autoShrink = true;
						}
					}
					if (autoShrink)
					{
						// BoundSize may return the same object, so the original is disposed only
						// when a new bitmap came back.
						Bitmap old = bitmap;
						bitmap = BitmapUtility.BoundSize(bitmap, maxSize, true);
						if (false == ReferenceEquals(old, bitmap))
							old.Dispose(); // dispose of bitmaps created by shrinking - those are different objects
					}
				}
			}
			return bitmap;
		}

		public static string GetOpenFilename(string title, string defaultExt, FileType[] openFilter, int startingFilterIndex)
		{
			return GetOpenFilename(title, defaultExt, buildFilter(openFilter), startingFilterIndex);
		}

		/// <summary>
		/// Returns null if the dialog is not confirmed with OK or if the chosen path does not exist
		/// on disk.
		/// </summary>
		public static string GetOpenFilename(string title, string defaultExt, string openFilter, int startingFilterIndex)
		{
			IOpenFileDialog dlg = s_dialogFactory.CreateOpenFileDialog();
			dlg.DefaultExt = defaultExt;
			dlg.Filter = openFilter;
			dlg.FilterIndex = startingFilterIndex;
			dlg.RestoreDirectory = true;
			dlg.Title = title;
			if (DialogResult.OK == dlg.ShowDialog())
			{
				if (File.Exists(dlg.FileName))
					return dlg.FileName;
			}

			return null;
		}

		/// <summary>
		/// Returns the chosen path, or null for any result but OK. The dialog adds the default
		/// extension and asks before overwriting an existing file.
		/// </summary>
		public static string GetSaveFilename(string title,
		                                     string defaultFileName,
		                                     string defaultFileExt,
		                                     IEnumerable<FileType> fileTypeFilter,
		                                     string initialDir)
		{
			SaveFileDialog saveDialog = new SaveFileDialog();
			saveDialog.AddExtension = true;
			saveDialog.DefaultExt = defaultFileExt;
			saveDialog.FileName = defaultFileName;
			saveDialog.Filter = buildFilter(fileTypeFilter);
			saveDialog.InitialDirectory = initialDir;
			saveDialog.OverwritePrompt = true;
			saveDialog.RestoreDirectory = true;
			saveDialog.SupportMultiDottedExtensions = true;
			saveDialog.Title = title;
			saveDialog.ValidateNames = true;

			DialogResult r = saveDialog.ShowDialog();

			if (DialogResult.OK == r)
				return saveDialog.FileName;
			else
				return null;
		}

		private static string buildFilter(IEnumerable<FileType> fileTypes)
		{
			return StringUtility.ToString(fileTypes, "|");
		}
	}
}
