/*
 * Models a pool of identical dice: one Die, an optional color scheme and a count, on top of the
 * label, evaluators and modifiers of BaseDiceRoller. Dice are added only when they match the
 * pool's die and scheme; the first die and scheme added are adopted, and changes to die, count and
 * scheme raise events. Roll makes one DieResult per die, wraps them in a DicePoolResult named
 * after the label, and passes that through the evaluators. AsString renders count, die,
 * properties, modifiers, evaluators and label, and the string constructor goes through the grammar
 * parser.
 */
using System;
using System.Text;
using System.Windows;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Lang;
using Nortenia.Commons.UI;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Dice
{
	[Serializable]
	public class DicePool : BaseDiceRoller
	{
		public event EventHandler DiceCountChanged;
		public event EventHandler DieChanged;
		public event EventHandler ColorSchemeChanged;
		private Die m_die;
		private ColorScheme m_colorScheme;
		private int m_diceCount;

		public DicePool()
		{
		}

		public DicePool( Die die )
			: this( 0, die )
		{
		}

		public DicePool( int count, Die die )
		{
			m_diceCount = count;
			m_die = die;
		}

		/// <summary>
		/// Parses into a temporary pool, then copies its pool fields and, through
		/// SetStateFromOther, its label, evaluators, modifiers and any explicit modifier total.
		/// </summary>
		public DicePool( string asString )
		{
			DiceRollGrammar.Parser parser = new DiceRollGrammar.Parser();
			DicePool pool = parser.ParsePool( asString );

			m_die = pool.m_die;
			m_colorScheme = pool.m_colorScheme;
			m_diceCount = pool.m_diceCount;
			SetStateFromOther( pool );
		}

		/// <summary>
		/// The Die object is shared with the source, while the color scheme is duplicated through
		/// Copy.
		/// </summary>
		public DicePool( DicePool copy )
			: base( copy )
		{
			m_die = copy.m_die;
			m_diceCount = copy.m_diceCount;
			if( copy.m_colorScheme != null )
			{
				m_colorScheme = copy.m_colorScheme.Copy();
			}
		}

		public static DicePool FromString( string str )
		{
			DiceRollGrammar.Parser parser = new DiceRollGrammar.Parser();
			return parser.ParsePool( str );
		}

		public bool Equals( DicePool other )
		{
			if( null == other ) return false;
			else if( ReferenceEquals( this, other ) ) return true;
			else if( !base.Equals( other ) ) return false;
			else if( !Equals( other.m_die, m_die ) ) return false;
			else if( !Equals( other.m_colorScheme, m_colorScheme ) ) return false;
			else if( !Equals( other.m_diceCount, m_diceCount ) ) return false;
			else return true;
		}

		public override bool Equals( object obj )
		{
			if( null == obj ) return false;
			else if( ReferenceEquals( this, obj ) ) return true;
			else return Equals( obj as DicePool );
		}

		/// <summary>
		/// The base hash depends on the type only; die, scheme and count are folded in with the
		/// multiply-by-397 and XOR steps.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked // Overflow is fine, just wrap
			{
				int result = base.GetHashCode();
				result = ( result * 397 ) ^ ( m_die != null ? m_die.GetHashCode() : 0 );
				result = ( result * 397 ) ^ ( m_colorScheme != null ? m_colorScheme.GetHashCode() : 0 );
				result = ( result * 397 ) ^ m_diceCount;
				return result;
			}

		}

		public Die Die
		{
			get
			{
				return m_die;
			}
			set
			{
				m_die = value;
				EventUtility.FireEvent( DieChanged, this, EventArgs.Empty );
			}
		}

		public override IDiceRoller Copy()
		{
			return new DicePool( this );
		}

		public int DiceCount
		{
			get
			{
				return m_diceCount;
			}
			// The lock makes the validation and the update one step for callers that also lock on
			// the pool.
			set
			{
				lock( this )
				{
					SetDiceCount( value );
				}
			}
		}

		/// <summary>
		/// A negative value throws InvalidStateException before anything changes, so RemoveDie on
		/// an empty pool leaves the count at 0 and fires no event.
		/// </summary>
		private void SetDiceCount( int value )
		{
			if( value < 0 )
			{
				throw new InvalidStateException( "Attempted to remove die from empty dice pool." );
			}
			m_diceCount = value;
			EventUtility.FireEvent( DiceCountChanged, this, EventArgs.Empty );
		}

		public void Add( Die die )
		{
			Add( die, null );
		}

		/// <summary>
		/// The die and scheme must pass Matches against the pool's current ones, or
		/// MismatchedDieException is thrown. The pool then adopts them only where it has none yet,
		/// and the count rises by one.
		/// </summary>
		public void Add( Die die, ColorScheme colorScheme )
		{
			if( !Matches( die, colorScheme ) )
			{
				throw new MismatchedDieException( "New die doesn't match the pool with respect to color or number of sides." );
			}

			if( m_die == null )
			{
				Die = die;
			}

			if( m_colorScheme == null )
			{
				ColorScheme = colorScheme;
			}

			AddDie();
		}

		public void AddDie()
		{
			// Monitor locks are re-entrant, so taking the lock here and again in the DiceCount
			// setter does not deadlock and keeps the read and the increment together.
			lock( this )
			{
				DiceCount += 1;
			}
		}

		public void RemoveDie()
		{
			lock( this )
			{
				DiceCount -= 1;
			}
		}

		public ColorScheme ColorScheme
		{
			get
			{
				return m_colorScheme;
			}
			set
			{
				// Setting an equal scheme does nothing and raises no event; otherwise a copy is
				// stored, not the caller's object.
				if( Equals( m_colorScheme, value ) ) return;
				m_colorScheme = value == null ? null : value.Copy();
				EventUtility.FireEvent( ColorSchemeChanged, this, EventArgs.Empty );
			}
		}

		public override string ToString()
		{
			return AsString();
		}

		public string AsString()
		{
			return AsString( true, true );
		}

		public string AsSimpleString()
		{
			return AsString( false, false );
		}

		public string AsString( bool includeDetails )
		{
			return AsString( includeDetails, includeDetails );
		}

		/// <summary>
		/// A count of 0 gives an empty string even when the pool has a label. includeEvaluators
		/// also controls the modifier text, since StringForModsEvalsProps starts with it. The
		/// label, if not blank, is appended in parentheses.
		/// </summary>
		public string AsString( bool includeEvaluators, bool includeProperties )
		{
			if( 0 == m_diceCount ) return Constants.EmptyString;
			else
			{
				StringBuilder value = new StringBuilder();
				value.AppendFormat( "{0:d}{1}{2}", DiceCount, m_die, includeProperties ? DerivePropertiesString() : Constants.EmptyString );
				if( includeEvaluators )
				{
					value.Append( StringForModsEvalsProps( true ) );
				}
				value.Append( String.IsNullOrWhiteSpace( Label ) ? Constants.EmptyString : String.Format( " ({0})", Label ) );

				return value.ToString().Trim();
			}
		}

		public bool Matches( DieInstance other )
		{
			return Matches( other.Die, other.ColorScheme );
		}

		public bool Matches( DicePool other )
		{
			return Matches( other.Die, other.ColorScheme );
		}

		public bool Matches( Die die, ColorScheme colorScheme )
		{
			return ValueUtility.MatchesOrNoValue( m_die, die ) &&
				   ValueUtility.MatchesOrNoValue( m_colorScheme, colorScheme );

		}

		/// <summary>
		/// A pool with no die counts as empty even if its count is above 0.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return null == m_die ||
					   0 == m_diceCount;
			}
		}

		/// <summary>
		/// An empty pool returns a result with no dice, skipping the evaluators and leaving the
		/// name unset. Otherwise each die is rolled separately, and the evaluators then work on the
		/// finished result in list order.
		/// </summary>
		public DicePoolResult Roll()
		{
			if( IsEmpty ) return new DicePoolResult( this, new DieResult[0] );
			else
			{
				DieResult[] dieResults = new DieResult[m_diceCount];
				for( int n = 0; n < m_diceCount; n++ )
				{
					dieResults[n] = m_die.Roll();
				}

				DicePoolResult result = new DicePoolResult( this, dieResults ) { Name = Label };
				ApplyDiceEvaluators( result );

				return result;
			}
		}

		/// <summary>
		/// Produces a braced colorScheme entry with the foreground and then the background, or
		/// nothing when no scheme is set.
		/// </summary>
		private String DerivePropertiesString()
		{
			if( null != m_colorScheme )
			{
				return String.Format( "{{colorScheme={0}/{1}}}", ColorUtility.ToString( m_colorScheme.Foreground ), ColorUtility.ToString( m_colorScheme.Background ) );
			}
			else
				return Constants.EmptyString;
		}
	}
}
