using Nortenia.Commons.Delegates;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Class to provide a representation for providing custom conversion between
    /// a restrictive type and something else.  For example, use this class to convert
    /// an enum to a string human-friendly format (going left to right) and back again (going right
    /// to left).
    /// </summary>
    public class ValueConverter<T1,T2>
    {
        /// <summary>
        /// The delegate fields store T2-to-T1 and T1-to-T2 conversions respectively. The names of
        /// the two GenericDelegate type parameters are reversed relative to this class.
        /// </summary>
        private readonly GenericDelegate<T1>.OneArg<T2> m_rightToLeft;
        private readonly GenericDelegate<T2>.OneArg<T1> m_leftToRight;

        public ValueConverter( GenericDelegate<T2>.OneArg<T1> leftToRight, GenericDelegate<T1>.OneArg<T2> rightToLeft )
        {
            m_leftToRight = leftToRight;
            m_rightToLeft = rightToLeft;
        }

        public T2 ConvertLeftToRight( T1 value )
        {
            return m_leftToRight( value );
        }

        public T1 ConvertRightToLeft( T2 value )
        {
            return m_rightToLeft( value );
        }
    }
}
