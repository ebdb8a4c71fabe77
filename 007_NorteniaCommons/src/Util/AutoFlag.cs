using System;

namespace Nortenia.Commons.Util
{
	/// <summary>
	/// This class implements the automated thread safe following pattern:
	/// <code>
	///		flag.On();
	///		try
	///		{
	///			...code goes here...
	///		}
	///		finally
	///		{
	///			flag.Off();
	///		}
	/// </code>
	///	The AutoFlag implements the IDisposible interface. In order to use it in conjonction
	///	with the using statement, use the static method On() to generate an AutoFlag
	///	instance. It will also ensure that the flag is turned On as needed
	/// by the code within the using statement and restored afterwards.
	/// </summary>
	public class AutoFlag : IDisposable
	{
		#region Member Variables

		/// <summary>
		/// our flag
		/// </summary>
		private Flag m_flag;

		/// <summary>
		/// whether we should toggle on dispose
		/// </summary>
		private readonly bool m_toggleOnDispose;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Constructor for the AutoFlag class that uses the desired state of the flag before entry
		/// as well as after using.
		/// </summary>
		/// <param name="desiredState">the desired state</param>
		/// <param name="value">the flag instance.</param>
		private AutoFlag(bool desiredState, Flag value)
		{
			// Locks the Flag instance itself, so any other code that locks the same Flag is
			// serialized with this check and toggle.
			lock (value)
			{
				m_flag = value;
				// The flag is toggled back on dispose only if it was changed here. An inner On for
				// a flag that is already true leaves it true until the outer scope ends.
				if (value.Value == desiredState)
				{
					m_toggleOnDispose = false;
				}
				else
				{
					m_toggleOnDispose = true;
					m_flag.Toggle();
				}
			}
		}
		#endregion // Constructors

		#region Methods and Properties

		/// <summary>
		/// Turn the given flag on. Return a AutoFlag that must be released.
		/// </summary>
		/// <param name="flag">the flag instance to manage.</param>
		/// <returns>Returns an AutoFlag which must be released. This object is to be used within the restricted block of the using statement.</returns>
		public static AutoFlag On(Flag flag)
		{
			return new AutoFlag(true, flag);
		}

		/// <summary>
		/// Release the flag back to its original state by implemting the IDisposable interface.
		/// </summary>
		public void Dispose()
		{
			lock (m_flag)
			{
				if (m_toggleOnDispose)
				{
					m_flag.Toggle();
				}
			}
			// Cleared after use, so a second Dispose fails when it tries to lock a null reference.
			// Dispose each instance only once.
			m_flag = null;
		}
		#endregion // Methods and Properties
	}
}
