namespace Nortenia.Commons.UI
{
   /// <summary>
   /// just a mock up of the OpenFileDialog
   /// </summary>
   public interface IOpenFileDialog : IDialog
   {
      string DefaultExt { get; set; }
      string Filter { get; set; }
      int FilterIndex { get; set; }
      bool RestoreDirectory { get; set; }
      string Title { get; set; }
      /// <summary>
      /// The file the user chose; it can only be read.
      /// </summary>
      string FileName { get; }
   }
}
