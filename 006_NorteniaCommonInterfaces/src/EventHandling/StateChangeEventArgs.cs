/*
 * Event data for a move between two values of any type StateT, with an optional note and
 * exception. Every shorter constructor chains to the four-argument one, passing null for any
 * omitted note or exception. ToString, Equals and GetHashCode all work from the two states and the
 * note.
 */
using System;

namespace Nortenia.CommonInterfaces.EventHandling
{
	public class StateChangeEventArgs<StateT> : EventArgs
	{
		private StateT m_fromState;
		private StateT m_toState;
		private string m_note;

		private Exception m_exception;

		public StateChangeEventArgs ( StateT fromState,
		                              StateT toState )
			: this(fromState, toState, null, null)
		{
			this.m_fromState = fromState;
			this.m_toState = toState;
		}

		public StateChangeEventArgs(StateT fromState,
		                            StateT toState,
		                            string note)
			: this(fromState, toState, note, null)
		{
		}

		public StateChangeEventArgs(StateT fromState,
		                            StateT toState,
		                            Exception ex)
			: this(fromState, toState, null, ex)
		{
		}

		public StateChangeEventArgs(StateT fromState,
		                            StateT toState,
		                            string note,
		                            Exception ex)
		{
			this.m_fromState = fromState;
			this.m_toState = toState;
			this.m_note = note;
			this.m_exception = ex;
		}

		public override string ToString()
		{
			// States Idle and Busy give "State changed from Idle to Busy " with a trailing space,
			// or "...Busy (retry)" with the note "retry"; an empty note still prints "()".
			string retval =
				string.Format("State changed from {0} to {1} {2}",
				              FromState,
				              ToState,
				              (m_note == null ? string.Empty : string.Format("({0})", m_note))
					);
			return retval;
		}

		/// <summary>
		/// Compares the states and the note with Object.Equals, so two nulls match; the exception
		/// is left out, so args that differ only in their exception are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;
			StateChangeEventArgs<StateT> eventArgs = obj as StateChangeEventArgs<StateT>;
			if (eventArgs == null)
				return false;

			if (!Object.Equals(this.m_fromState, eventArgs.m_fromState))
				return false;
			if (!Object.Equals(this.m_toState, eventArgs.m_toState))
				return false;
			if (!Object.Equals(this.m_note, eventArgs.m_note))
				return false;
			return true;
		}

		/// <summary>
		/// Combines the same three values as Equals with a multiplier of 29; a null note adds 0.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = this.m_fromState.GetHashCode();
			hashCode = 29 * hashCode + this.m_toState.GetHashCode();
			hashCode = 29 * hashCode + (this.m_note != null ? this.m_note.GetHashCode() : 0);
			return hashCode;
		}

		public StateT FromState
		{
			get
			{
				return m_fromState;
			}
		}

		public StateT ToState
		{
			get
			{
				return m_toState;
			}
		}

		public string Note
		{
			get
			{
				return m_note;
			}
		}

		public Exception Exception
		{
			get
			{
				return m_exception;
			}
		}

		public bool HasException
		{
			get
			{
				return (m_exception != null);
			}
		}

		public bool HasNote
		{
			get
			{
				return (!string.IsNullOrEmpty(m_note));
			}
		}
	}
}
