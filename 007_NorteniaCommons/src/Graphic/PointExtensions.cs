/*
 * Extension methods that convert between System.Drawing and System.Windows points, and that
 * compare two WPF points coordinate by coordinate at a given precision.
 */
using System.Drawing;
using System.Windows;
using Nortenia.Commons.Util;
using Point = System.Drawing.Point;

namespace Nortenia.Commons.Graphic
{
	public static class PointExtensions
	{
		public static System.Windows.Point ToWPF( this System.Drawing.Point winformsPoint )
		{
			return new System.Windows.Point( winformsPoint.X, winformsPoint.Y );
		}

		public static System.Drawing.Point ToWinForms( this System.Windows.Point wpfPoint )
		{
			// The int cast truncates toward zero: (2.7, -2.7) becomes (2, -2).
			return new System.Drawing.Point( (int)wpfPoint.X, (int)wpfPoint.Y );
		}

		public static bool EqualsWithPrecision( this System.Windows.Point wpfPoint, System.Windows.Point rhs, int precision )
		{
			return
				wpfPoint.X.EqualsWithPrecision( rhs.X, precision ) &&
					wpfPoint.Y.EqualsWithPrecision( rhs.Y, precision );
		}
	}
}
