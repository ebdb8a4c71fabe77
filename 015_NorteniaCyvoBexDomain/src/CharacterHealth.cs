/*
 * Holds a character's health as a free-text description plus a nested numeric record of optional
 * minimum, maximum and current values, with an optional reading of whether more or less is better.
 * The copy constructor, Copy and the NumericalHealth setter all build a new Numerical, so two
 * CharacterHealth objects never share one through these paths.
 */
using System;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Domain
{
	[Serializable]
	public class CharacterHealth : ICopyable<CharacterHealth>
	{
		#region Variables

		private string m_description = "";
		/// <summary>
		/// Never null through the public API, because the setter turns null into an empty
		/// Numerical.
		/// </summary>
		private Numerical m_numericalHealth = new Numerical();

		#endregion

		#region Construction

		public CharacterHealth()
		{
		}

		/// <summary>
		/// Copies the description string and builds a new Numerical from the source's values.
		/// </summary>
		public CharacterHealth( CharacterHealth health )
		{
			m_description = health.m_description;
			m_numericalHealth = new Numerical( health.m_numericalHealth );
		}

		#endregion

		#region Object Implementation

		public override bool Equals( object obj )
		{
			if( ReferenceEquals( this, obj ) ) return true;
			CharacterHealth other = obj as CharacterHealth;
			if( null == other ) return false;
			// Two healths are equal when the descriptions and the Numerical values (Min, Max,
			// Current) are equal.
			return Equals( m_description, other.m_description ) && Equals( m_numericalHealth, other.m_numericalHealth );
		}

		public override int GetHashCode()
		{
			return ( null != m_description ? m_description.GetHashCode() : 0 ) +
					29 * ( null != m_numericalHealth ? m_numericalHealth.GetHashCode() : 0 );
		}

		#endregion

		#region Properties

		public string Description
		{
			get
			{
				return m_description;
			}
			set
			{
				m_description = value;
			}
		}

		public Numerical NumericalHealth
		{
			get
			{
				return m_numericalHealth;
			}
			set
			{
				// Stores a copy of the assigned value, so later changes to the caller's object do
				// not affect this health.
				m_numericalHealth = ( null == value ) ? new Numerical() : new Numerical( value );
			}
		}

		#endregion

		#region ICopyable Members

		public CharacterHealth Copy()
		{
			return new CharacterHealth( this );
		}

		#endregion

		[Serializable]
		public class Numerical : ICopyable<Numerical>
		{
			public enum InterpretationEnum
			{
				MoreIsBetter = 0,
				LessIsBetter = 1
			}
			#region Variables
			/// <summary>
			/// All fields are nullable, and null means "not set".
			/// </summary>
			private int? m_min;
			private int? m_max;
			private int? m_current;
			private InterpretationEnum? m_interpretation;

			#endregion

			#region Constructor

			public Numerical()
			{
			}

			/// <summary>
			/// Leaves Interpretation unset.
			/// </summary>
			public Numerical( int min, int max, int current )
			{
				m_min = min;
				m_max = max;
				m_current = current;
			}

			public Numerical( Numerical other )
			{
				m_min = other.m_min;
				m_max = other.m_max;
				m_current = other.m_current;
				m_interpretation = other.m_interpretation;
			}

			#endregion

			#region Object Implementation

			public override bool Equals( object obj )
			{
				if( ReferenceEquals( this, obj ) ) return true;
				Numerical numerical = obj as Numerical;
				if( null == numerical ) return false;
				// Compares Min, Max and Current, where two nulls count as equal.
				if( !Equals( m_min, numerical.m_min ) ) return false;
				if( !Equals( m_max, numerical.m_max ) ) return false;
				if( !Equals( m_current, numerical.m_current ) ) return false;
				return true;
			}

			public override int GetHashCode()
			{
				// An unset value hashes to 0. For example, Min 0, Max 10 and Current 5 give
				// 29*(29*0+10)+5 = 295.
				int hash = ( m_min.GetHashCode() );
				hash = 29 * hash + m_max.GetHashCode();
				hash = 29 * hash + m_current.GetHashCode();
				return hash;
			}

			#endregion

			#region Properties

			public int? Min
			{
				get
				{
					return m_min;
				}
				set
				{
					m_min = value;
				}
			}

			public int? Max
			{
				get
				{
					return m_max;
				}
				set
				{
					m_max = value;
				}
			}

			public int? Current
			{
				get
				{
					return m_current;
				}
				set
				{
					m_current = value;
				}
			}

			public InterpretationEnum? Interpretation
			{
				get
				{
					return m_interpretation;
				}
				set
				{
					m_interpretation = value;
				}
			}

			#endregion

			#region ICopyable Members

			public Numerical Copy()
			{
				return new Numerical( this );
			}

			#endregion

		}
	}

}
