// Stand-in for the DevExpress.XtraEditors.DXErrorProvider types and the DevExpress.XtraRichEdit
// namespace, written from the callers in this project. The error provider is the WinForms one.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
  public enum ErrorType { None, Warning }
  public enum ValidationMode { Auto }

  public class ErrorInfo
  {
    public string ErrorText { get; set; }
    public ErrorType ErrorType { get; set; }
  }

  /// <summary>Implemented by view models that report errors of their properties.</summary>
  public interface IDXDataErrorInfo
  {
  }

  public class DXErrorProvider : ErrorProvider
  {
    public DXErrorProvider( IContainer container ) : base( container ) { }
  }

  /// <summary>Holds the validation mode; no rules are ever added.</summary>
  public class DXValidationProvider : Component, ISupportInitialize
  {
    public DXValidationProvider( IContainer container )
    {
      if( null != container )
        container.Add( this );
    }

    public ValidationMode ValidationMode { get; set; }

    public void BeginInit() { }
    public void EndInit() { }
  }
}

namespace DevExpress.XtraRichEdit
{
  /// <summary>Empty: the namespace is imported (ContentListBox.cs) but none of its types are used.</summary>
  public static class NamespaceMarker { }
}
