namespace Nortenia.Commons.Util
{
	/// <summary>
	/// A mutable boolean shared by reference, so code such as AutoFlag can change a value that
	/// every other holder sees. IsTrue is a read-only view of Value.
	/// </summary>
	public class Flag
	{
		#region Member Variables

		/// <summary>
		/// the actual flag
		/// </summary>
		private bool m_flag;
	
		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Constructor for the Flag class.
		/// </summary>
		public Flag(bool flag)
		{
			m_flag = flag;
		}

		/// <summary>
		/// Constructor for the Flag class.
		/// </summary>
		public Flag()
			: this(false)
		{
			
		}
	
		#endregion Constructors

		#region Methods and Properties

		/// <summary>
		/// Value accessor.
		/// </summary>
		public bool IsTrue
		{
			get { return m_flag; }
		}

		/// <summary>
		/// Value accessor.
		/// </summary>
		public bool Value
		{
			get { return m_flag; }
			set { m_flag = value; }
		}
		
		#endregion Methods and Properties

		/// <summary>
		/// Toggles this flag. If the flag is <code>false</code>, it will become <code>true</code>, if the flag is
		/// <code>true</code> it will become <code>false</code>.
		/// </summary>
		/// <returns>the current state of the flag, e.g. true if it was set to false and
		/// false if it was set to true</returns>
		public bool Toggle()
		{
			// Returns the new state, not the previous one.
			m_flag = !m_flag;
			return m_flag;
		}
	}
}
