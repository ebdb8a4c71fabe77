/*
 * Exposes one cursor as both a Windows Forms cursor and a WPF cursor.
 */
using System.Windows;
using System.Windows.Input;

namespace Nortenia.WinControls
{
    public interface ICursorHolder
    {
        System.Windows.Forms.Cursor ToWinformsCursor();

        System.Windows.Input.Cursor ToWpfCursor();
    }
}
