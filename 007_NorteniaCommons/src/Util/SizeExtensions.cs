using System.Windows;

namespace Nortenia.Commons.Util
{
    public static class SizeExtensions
    {
        /// <summary>
        /// Method to return true if the values is not zero or NaN.
        /// </summary>
        public static bool IsValidNonZero( this Size value )
        {
            // Both dimensions must pass, so a 0 x 5 size is invalid.
            return value.Width.IsValidNonZero() && value.Height.IsValidNonZero();
        }
    }
}
