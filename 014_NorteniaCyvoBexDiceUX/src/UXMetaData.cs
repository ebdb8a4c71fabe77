/*
 * Bundles the display name, tooltip and small and large icons for one evaluator type, set once in
 * the constructor. DiceEvaluatorViewModel compares and hashes this object as part of its own
 * equality. Strings are compared by value and bitmaps through BitmapUtility.AreEqual. The object
 * overload of Equals requires the exact UXMetaData type, so an instance of a subclass never equals
 * a plain one.
 */
using System.Drawing;
using Nortenia.Commons.Graphic;

namespace Nortenia.CyvoBex.DiceUX
{
    public class UXMetaData
    {
        private readonly string m_name;
        private readonly string m_toolTip;
        private readonly Bitmap m_smallIcon;
        private readonly Bitmap m_largeIcon;

        public UXMetaData( string name, string toolTip, Bitmap smallIcon, Bitmap largeIcon )
        {
            // The bitmaps are stored as the references passed in.
            m_name = name;
            m_largeIcon = largeIcon;
            m_smallIcon = smallIcon;
            m_toolTip = toolTip;
        }

        public bool Equals( UXMetaData other )
        {
            if( ReferenceEquals( null, other ) )
                return false;

            if( ReferenceEquals( this, other ) )
                return true;

            // Icons are compared through BitmapUtility rather than by reference, so two separately
            // loaded copies of one resource image can still count as equal.
            if( !BitmapUtility.AreEqual( other.m_largeIcon, m_largeIcon ) )
                return false;

            if( !Equals( other.m_name, m_name ) )
                return false;

            if( !BitmapUtility.AreEqual( other.m_smallIcon, m_smallIcon ) )
                return false;

            if( !Equals( other.m_toolTip, m_toolTip ) )
                return false;

            return true;
        }

        public override bool Equals( object obj )
        {
            if( ReferenceEquals( null, obj ) )
                return false;

            if( ReferenceEquals( this, obj ) )
                return true;

            // Exact type match: a subclass instance is never equal through this overload.
            if( obj.GetType() != typeof( UXMetaData ) )
                return false;

            return Equals( (UXMetaData)obj );
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Icons are left out of the hash because Equals compares their content, so equal
                // instances with different Bitmap objects must still hash alike.
                int result = ( null != m_name ? m_name.GetHashCode() : 0 );
                result = ( result * 397 ) ^ ( null != m_toolTip ? m_toolTip.GetHashCode() : 0 );
                return result;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public Bitmap SmallIcon
        {
            get
            {
                return m_smallIcon;
            }
        }

        public Bitmap LargeIcon
        {
            get
            {
                return m_largeIcon;
            }
        }

        public string ToolTip
        {
            get
            {
                return m_toolTip;
            }
        }
    }
}
