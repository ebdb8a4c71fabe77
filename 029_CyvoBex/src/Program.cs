using System;
using System.Windows.Forms;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;

namespace CyvoBex
{
  /// <summary>
  /// Start program: creates the start-up classes and sets them going, then shows the main window.
  /// </summary>
  public static class Program
  {
    [STAThread]
    public static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      AppInfo.SetAppAssembly(typeof(Program).Assembly);
      ProgramHelper helper = new ProgramHelper(AppInfo.Current, new WinFormsDialogFactory());
      helper.SetupLogging(false, AppInfo.Current);
      helper.SetupVirtualFileSystem();

      Form mainForm = new Form { Text = AppInfo.Current.ProductName };
      ThreadDispatcher.Current = new GuiThreadUtility(mainForm);
      Application.Run(mainForm);
    }
  }
}
