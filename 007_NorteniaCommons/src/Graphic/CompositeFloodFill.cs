using System.Collections.Generic;
using System.Drawing;

namespace Nortenia.Commons.Graphic
{
	/// <summary>
	/// Class that handles multi-model filling.
	/// Handling a combination of functions and returning true only if ALL models return True.
	/// </summary>
	public class CompositeFloodFill : IFloodFillContinuationPolicy
	{
		private List<IFloodFillContinuationPolicy> m_subPolicies;
		/// <summary>
		/// The array is copied into a list, so later changes to the caller's array are not seen by
		/// this composite.
		/// </summary>
		public CompositeFloodFill(IFloodFillContinuationPolicy[] subPolicies) {
			m_subPolicies = new List<IFloodFillContinuationPolicy>(subPolicies);
		}

		public bool ShouldFill(int x, int y, PixelProvider provider, PixelAcceptor acceptor, PixelVisitTracker tracker) {
			// Stops at the first policy that refuses, so later policies are not called for that
			// pixel. With no sub-policies, every pixel is filled.
			foreach(IFloodFillContinuationPolicy policy in m_subPolicies ) {
				if( ! policy.ShouldFill(x, y, provider, acceptor, tracker) ) {
					return false;
				}
			}
			return true;
		}

		public void SetOrigin(Point origin, Color originColor) {
			foreach (IFloodFillContinuationPolicy policy in m_subPolicies) {
				policy.SetOrigin(origin, originColor);
			}
		}

		public void Reset() {
			foreach( IFloodFillContinuationPolicy policy in m_subPolicies ) {
				policy.Reset();
			}
		}
	}
}
