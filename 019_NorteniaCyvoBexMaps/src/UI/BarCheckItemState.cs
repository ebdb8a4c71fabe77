/*
 * Read-only state of a DevExpress BarCheckItem: adds its checked flag to the enabled flag the base
 * class reports, both read live from the item.
 */
using DevExpress.XtraBars;

namespace Nortenia.CyvoBex.Maps.UI
{
    public class BarCheckItemState : BarItemState
    {
        public BarCheckItemState( BarCheckItem barCheckItem )
            : base( barCheckItem )
        {
        }

        private BarCheckItem Item
        {
            get
            {
                return (BarCheckItem) BarItem;
            }
        }

        public bool IsChecked
        {
            get
            {
                return Item.Checked;
            }
        }
    }
}
