/*
 * Keeps the renderer that turns a DieInstance into an image. A default renderer is built once, can
 * be swapped through SetDieRenderer, and is restored by ResetDefaults. RenderDieImage draws the
 * rolled result when one exists, otherwise the plain die, both in the instance's colour scheme.
 */
using System.Drawing;
using System.Windows.Forms;
using Nortenia.CyvoBex.Dice;

namespace Nortenia.CyvoBex.DiceUX
{
    static class DieVisuals
    {
        private static readonly DieRenderer DefaultDieRenderer;
        private static DieRenderer s_dieRenderer;

        static DieVisuals()
        {
            DefaultDieRenderer = new DieRenderer();
            ResetDefaults();
        }

        public static void SetDieRenderer( DieRenderer dieRenderer )
        {
            s_dieRenderer = dieRenderer;
        }

        public static void ResetDefaults()
        {
            s_dieRenderer = DefaultDieRenderer;
        }

        public static Image RenderDieImage( DieInstance dieInstance )
        {
            if( null == dieInstance.Result )
                return s_dieRenderer.GetDieImage( dieInstance.Die, dieInstance.ColorScheme );
            else
                return s_dieRenderer.GetDieImage( dieInstance.Result, dieInstance.ColorScheme );
        }
    }
}
