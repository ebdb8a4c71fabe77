/*
 * Lists three snapping modes: by object, never, or always.
 */
namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
    public enum SnapToGridEnum
    {
        ByObject,
        Never,
        Always,
    }
}
