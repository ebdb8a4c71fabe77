/*
 * Saves and restores a BarManager's layout through streams opened on an IFileInfo settings file.
 * Both methods return at once when no file is given. Any exception thrown inside their try blocks
 * is swallowed, so a failed save or load does not reach the caller.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Nortenia.CommonInterfaces.IO;
using DevExpress.XtraBars;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public static class BarManagerExtensions
  {
    [SuppressMessage(
      "Microsoft.Design",
      "CA1031:DoNotCatchGeneralExceptionTypes",
      Justification = "Swallow exception as failing to save settings is not exceptional.")]
    public static void SaveLayout(
      this BarManager barManager,
      IFileInfo settingsFile)
    {
      if (null == settingsFile)
      {
        return;
      }

      try
      {
        // The using block closes the stream even when saving throws, before the exception is
        // swallowed.
        using (Stream outputStream = settingsFile.OpenCreate())
        {
          barManager.SaveLayoutToStream(outputStream);
        }
      }
      catch (Exception)
      {
        // Ignore exceptions...
      }
    }

    [SuppressMessage(
      "Microsoft.Design",
      "CA1031:DoNotCatchGeneralExceptionTypes",
      Justification = "Swallow exception as failing to load settings is not exceptional.")]
    public static void RestoreLayout(
      this BarManager barManager,
      IFileInfo settingsFile)
    {
      // With no file to read, the method returns and the current layout stays as it is.
      if (null == settingsFile || !settingsFile.Exists)
      {
        return;
      }

      try
      {
        using (Stream outputStream = settingsFile.OpenRead())
        {
          barManager.RestoreLayoutFromStream(outputStream);
        }
      }
      catch (Exception)
      {
        // Swallow exceptions...
      }
    }
  }
}
