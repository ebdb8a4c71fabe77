/*
 * Declares four parameterless view commands for backgrounds, adding objects and new tabletops.
 */
namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
    public interface ISurfaceViewLogic
    {
        void ChooseBackgroundTexture();
        void AddObject();
        void ChooseBackgroundImage();
        void NewTabletop();
    }
}
