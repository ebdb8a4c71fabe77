/*
 * Creates the open-file dialog and the two message-box abstractions.
 */
namespace Nortenia.Commons.UI
{
   public interface IDialogFactory
   {
      IOpenFileDialog CreateOpenFileDialog();
      IMessageBox CreateMessageBox();
      IMessageBoxEx CreateMessageBoxEx();
   }
}
