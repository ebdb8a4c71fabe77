/*
 * Contract for turning on drag support, with a caller callback that augments the drag data.
 */
using System;
using System.Windows.Forms;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public interface IGalleryManager
  {
    void SupportDrag( Action<IDataObject, object> augmentDragData );
  }
}
