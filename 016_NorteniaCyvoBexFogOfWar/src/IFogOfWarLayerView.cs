using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.CyvoBex.FogOfWar
{
    /// <summary>
    /// What the surface view sees of the fog-of-war layer: the view model it is given once.
    /// </summary>
    public interface IFogOfWarLayerView
    {
        IFogOfWarViewModel ViewModel { set; }
    }
}
