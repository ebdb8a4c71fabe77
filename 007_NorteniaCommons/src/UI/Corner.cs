/*
 * Names the four corners of a control as shared singleton objects. Each maps a Control to that
 * corner's point, built from the control's Left, Right, Top and Bottom, which are in its parent's
 * client coordinates.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nortenia.Commons.UI
{
	public abstract class Corner
	{
		public static readonly Corner UpperLeft = new _UpperLeft();
		public static readonly Corner UpperRight = new _UpperRight();
		public static readonly Corner LowerLeft = new _LowerLeft();
		public static readonly Corner LowerRight = new _LowerRight();

		public abstract Point Of(Control ctrl);

		/// <summary>
		/// The private constructor makes the four nested classes the only possible subclasses, so
		/// the static fields are the only instances.
		/// </summary>
		private Corner()
		{
		}

		#region Nested type: _LowerLeft

		private class _LowerLeft : Corner
		{
			public override Point Of(Control ctrl)
			{
				return new Point(ctrl.Left, ctrl.Bottom);
			}
		}

		#endregion

		#region Nested type: _LowerRight

		private class _LowerRight : Corner
		{
			public override Point Of(Control ctrl)
			{
				return new Point(ctrl.Right, ctrl.Bottom);
			}
		}

		#endregion

		#region Nested type: _UpperLeft

		private class _UpperLeft : Corner
		{
			public override Point Of(Control ctrl)
			{
				return new Point(ctrl.Left, ctrl.Top);
			}
		}

		#endregion

		#region Nested type: _UpperRight

		private class _UpperRight : Corner
		{
			public override Point Of(Control ctrl)
			{
				return new Point(ctrl.Right, ctrl.Top);
			}
		}

		#endregion
	}
}
