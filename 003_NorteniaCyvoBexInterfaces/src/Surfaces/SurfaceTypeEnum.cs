namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
    /// <summary>
    /// Describes a type of surface
    /// </summary>
    public enum SurfaceTypeEnum
    {
        /// <summary>
        /// A surface with a plain white background
        /// like a normal table top surface.
        /// </summary>
        Tabletop,

        /// <summary>
        /// A surface with a background image loaded into it
        /// </summary>
        Map
    }
}
