using System;
using System.Windows.Forms;

namespace Nortenia.Commons.Delegates
{
  /// <summary>
  ///  Extension method for Gui thread invocation.  Can be used to cut down on typing.
  /// 
  /// ExampleCode: 
  /// Control ctrl; 
  /// ABitmap bitmapToUpdateCtrlWith;
  /// 
  /// ctrl.Invoke( (Invoker) delegate { ctrl.Image = bitmapToUpdateCtrlWith; } );
  /// 
  /// could now be converted to:
  /// 
  /// ctrl.InvokeIfRequired( ( ctrlParm ) => { ctrlParm.Image = bitmapToUpdateCtrlWith; } ); 
  /// </summary>
  public static class InvokeExtension
  {
    /// <summary>
    /// Runs action with c on the thread that owns c. When called from another thread, it blocks in
    /// Control.Invoke until the action has finished.
    /// </summary>
    public static void InvokeIfRequired( this Control c, Action<Control> action )
    {
      if( c.InvokeRequired )
      {
        c.Invoke( new Action( () => action( c ) ) );
      }
      else
      {
        action( c );
      }
    }
  }
}
