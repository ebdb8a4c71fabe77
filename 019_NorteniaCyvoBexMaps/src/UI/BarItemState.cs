/*
 * Wraps a DevExpress BarItem and reports whether it is enabled, read live on each call; subclasses
 * reach the item through the protected BarItem property.
 */
using DevExpress.XtraBars;

namespace Nortenia.CyvoBex.Maps.UI
{
    public class BarItemState
    {
        private readonly BarItem m_barItem;

        public BarItemState( BarItem barItem )
        {
            m_barItem = barItem;
        }

        public bool IsEnabled
        {
            get
            {
                return m_barItem.Enabled;
            }
        }

        protected BarItem BarItem
        {
            get
            {
                return m_barItem;
            }
        }
    }
}
