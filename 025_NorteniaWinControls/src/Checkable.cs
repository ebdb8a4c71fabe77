/*
 * Contract for any object exposing a readable and writable checked state.
 */
namespace Nortenia.WinControls
{
    public interface Checkable
    {
        bool Checked { get; set; }
    }
}
