/*
 * Contract for hosting a control in a borderless or sizable toolbox form, returning that form.
 */
using System.Windows.Forms;

namespace Nortenia.WinControls
{
  public interface IFormFactory
  {
    Form ShowInBorderlessForm( Control control );

    Form ShowInSizableToolbox( Control control );
  }
}
