/*
 * Shared base for dice rollers: it holds a label, an ordered list of evaluators and a list of
 * modifiers, and raises events when the label, name, modifier total or evaluator membership
 * changes. Subclasses roll dice and then call ApplyDiceEvaluators, which hands the result to each
 * evaluator in list order, and they build their text through StringForModsEvalsProps. The modifier
 * total is either an explicit override or the live sum of the modifiers. Equality ignores
 * evaluator and modifier order, while the protected Matches compares label and evaluators in
 * order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.CyvoBex.Dice.Evaluators;

namespace Nortenia.CyvoBex.Dice
{
	[Serializable]
	public abstract class BaseDiceRoller : IDiceRoller
	{
		public event EventHandler LabelChanged;
		public event EventHandler ModifierTotalChanged;
		public event EventHandler< ObjectEventArgs< IDiceEvaluator > > EvaluatorAdded;
		public event EventHandler< ObjectEventArgs< IDiceEvaluator > > EvaluatorRemoved;

		#region EpicObjects Implementation Details
		private string m_label;
		/// <summary>
		/// Insertion order is the order in which ApplyDiceEvaluators runs the evaluators and the
		/// order in which they appear in text.
		/// </summary>
		[Equality( Commons.Lang.EqualityType.Reference )]
		private List< IDiceEvaluator > m_evaluators;
		#endregion

		#region Internal State Implementation Details
		/// <summary>
		/// Null means no explicit total, so ModifierTotal sums the modifiers; once set through the
		/// setter it stays set and overrides the sum.
		/// </summary>
		private int? m_modifierTotal;
		#endregion

		[Equality( Commons.Lang.EqualityType.Reference )]
		private List< Modifier > m_modifiers = new List< Modifier >();

		public abstract IDiceRoller Copy();

		protected BaseDiceRoller() :
			this( Constants.EmptyString )
		{
		}

		protected BaseDiceRoller( string label )
		{
			m_label = label;
			m_evaluators = new List< IDiceEvaluator >();
		}

		/// <summary>
		/// Label, evaluators and modifiers all come from SetStateFromOther; the modifier total
		/// stays null unless the source has one specified.
		/// </summary>
		protected BaseDiceRoller( IDiceRoller other )
		{
			SetStateFromOther( other );
		}

		/// <summary>
		/// Label, evaluator set, modifier set and effective modifier total must all agree;
		/// evaluators and modifiers are compared regardless of order.
		/// </summary>
		public bool Equals( BaseDiceRoller other )
		{
			if( null == other ) return false;
			else if( ReferenceEquals( this, other ) ) return true;
			else if( !Equals( other.m_label, m_label ) ) return false;
			else if( !EqualElementsAnyOrder.AreEqual( m_evaluators, other.m_evaluators ) ) return false;
			else if( !EqualElementsAnyOrder.AreEqual( m_modifiers, other.m_modifiers ) ) return false;
			else if( !EquivalentModifierTotal( other ) ) return false;
			else return true;
		}

		/// <summary>
		/// With no modifiers, an unspecified total and an explicit 0 count as the same, e.g. null
		/// against 0 is equal; with modifiers present only identical totals match, so null against
		/// 0 is unequal even if the modifiers sum to 0.
		/// </summary>
		private bool EquivalentModifierTotal( BaseDiceRoller other )
		{
			if( m_modifierTotal.Equals( other.m_modifierTotal ) ) return true;
			else if( CollectionUtility.IsEmptyOrNull( m_modifiers ) )
			{
				return IsZeroOrNonSpecified( m_modifierTotal ) &&
					   IsZeroOrNonSpecified( other.m_modifierTotal );
			}
			else return false;
		}

		private static bool IsZeroOrNonSpecified( int? intValue )
		{
			return !intValue.HasValue ||
				   intValue.Value == 0;
		}

		public override bool Equals( object obj )
		{
			if( null == obj ) return false;
			else if( ReferenceEquals( this, obj ) ) return true;
			else if( obj.GetType() != GetType() ) return false;
			else return Equals( ( BaseDiceRoller ) obj );
		}

		/// <summary>
		/// Only the runtime type feeds the hash, so rollers that Equals(object) finds equal, which
		/// requires the same type, always share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			int result = GetType().GetHashCode();
			return result;
		}

		/// <summary>
		/// Evaluators go into a new list holding the same evaluator objects; a source without a
		/// specified total leaves this roller's current total untouched instead of clearing it.
		/// </summary>
		protected void SetStateFromOther( IDiceRoller other )
		{
			m_label = other.Label;
			m_evaluators = new List< IDiceEvaluator >( other.Evaluators );
			m_modifiers = CollectionUtility.CopyList( other.Modifiers );
			if( other.IsModifierTotalSpecified )
			{
				m_modifierTotal = other.ModifierTotal;
			}
		}

		public string Label
		{
			get
			{
				return m_label;
			}
			set
			{
				m_label = value;
				EventUtility.FireEvent( LabelChanged, this, EventArgs.Empty );
			}
		}

		public string Name
		{
			get
			{
				return Label;
			}
			// Goes through Label, so LabelChanged fires first and then NameChanged.
			set
			{
				Label = value;
				EventUtility.FireEventWithObject< INamed >( NameChanged, this, this );
			}
		}

		public event EventHandler< ObjectEventArgs< INamed > > NameChanged;

		public int EvaluatorCount
		{
			get
			{
				return m_evaluators.Count;
			}
		}

		/// <summary>
		/// Returns the internal list itself, not a copy.
		/// </summary>
		public IEnumerable< IDiceEvaluator > Evaluators
		{
			get
			{
				return m_evaluators;
			}
		}

		public int ModifierCount
		{
			get
			{
				return m_modifiers.Count;
			}
		}

		public bool HasEvaluator( IDiceEvaluator evaluator )
		{
			return m_evaluators.Contains( evaluator );
		}

		public bool HasFinishingEvaluator()
		{
			return m_evaluators.Any( diceEvaluator => diceEvaluator.Precedence == EvaluatorPrecedence.Finishing );
		}

		public IEnumerable< Modifier > Modifiers
		{
			get
			{
				return m_modifiers;
			}
		}

		/// <summary>
		/// Unlike Equals, evaluator order matters here and modifiers are ignored.
		/// </summary>
		protected bool Matches( BaseDiceRoller other )
		{
			if( null == other ) return false;
			else if( !Equals( m_label, other.m_label ) ) return false;
			else if( !EqualElementsInOrder.AreEqual( m_evaluators, other.m_evaluators ) ) return false;
			else return true;
		}

		protected string DeriveEvaluatorString()
		{
			return DeriveEvaluatorString( evaluator => true );
		}

		/// <summary>
		/// Each selected evaluator contributes its LeadingSeparator and then its GrammarString, in
		/// list order, with nothing added between them.
		/// </summary>
		protected string DeriveEvaluatorString( Predicate< IDiceEvaluator > predicate )
		{
			StringBuilder sb = new StringBuilder();
			foreach( IDiceEvaluator component in m_evaluators )
			{
				if( !predicate( component ) ) continue;
				sb.Append( component.LeadingSeparator );
				sb.Append( component.GrammarString );
			}
			return sb.ToString();
		}

		protected void ApplyDiceEvaluators( IDiceRollResult result )
		{
			foreach( IDiceEvaluator evaluator in m_evaluators )
			{
				evaluator.EvaluateResult( result ); 
			}
		}

		#region DiceEvaluator Delegates
		private static int SortByEvaluatorPrecedence( IDiceEvaluator object1, IDiceEvaluator object2 )
		{
			return object1.Precedence.CompareTo( object2.Precedence );
		}
		#endregion

		public void AddEvaluators( params IDiceEvaluator[] evaluators )
		{
			foreach( IDiceEvaluator evaluator in evaluators )
			{
				AddEvaluator( evaluator );
			}
		}

		/// <summary>
		/// A null evaluator is ignored. For a precedence that is exclusive within its level, every
		/// existing evaluator at that level is removed first without raising EvaluatorRemoved, so
		/// the new one replaces them; otherwise evaluators accumulate. The new evaluator always
		/// goes at the end of the list.
		/// </summary>
		public void AddEvaluator( IDiceEvaluator evaluator )
		{
			if( evaluator == null ) return;

			if( evaluator.Precedence.IsExclusiveWithinLevel )
			{
				int newEvaluatorLevel = evaluator.Precedence.Level;
				m_evaluators.RemoveAll( eval => eval.Precedence.Level == newEvaluatorLevel );
			}

			m_evaluators.Add( evaluator );
			EventUtility.FireEventWithObject( EvaluatorAdded, this, evaluator );
		}

		public void AddEvaluators( IEnumerable< IDiceEvaluator > evaluators )
		{
			foreach( IDiceEvaluator evaluator in evaluators )
			{
				AddEvaluator( evaluator );
			}
		}

		/// <summary>
		/// EvaluatorRemoved fires only when the evaluator was actually in the list.
		/// </summary>
		public void RemoveEvaluator( IDiceEvaluator evaluator )
		{
			if( m_evaluators.Remove( evaluator ) )
			{
				EventUtility.FireEventWithObject( EvaluatorRemoved, this, evaluator );
			}
		}

		public IDiceEvaluator EvaluatorAt( int i )
		{
			return m_evaluators[ i ];
		}

		/// <summary>
		/// Example: modifiers +2 and -1 give 1; after ModifierTotal = 5 the result is 5, whatever
		/// modifiers are added later.
		/// </summary>
		public int ModifierTotal
		{
			get
			{
				if( m_modifierTotal.HasValue )
				{
					return m_modifierTotal.Value;
				}
				else return m_modifiers.Sum( (modifier ) => modifier.Value );
			}
			set
			{
				m_modifierTotal = value;
				EventUtility.FireEvent( ModifierTotalChanged, this, EventArgs.Empty );
			}
		}

		public void AddModifier( string modType, int value )
		{
			AddModifier( new Modifier( modType, value ) );
		}

		/// <summary>
		/// Adding or removing modifiers raises no event and has no effect on a total that was set
		/// explicitly.
		/// </summary>
		public void AddModifier( Modifier mod )
		{
			m_modifiers.Add( mod );
		}

		/// <summary>
		/// Returns the first modifier of that type, or the default value when none matches; modType
		/// must not be null, since Equals is called on it.
		/// </summary>
		public Modifier GetModifierByType( string modType )
		{
			return m_modifiers.FirstOrDefault( ( mod ) => modType.Equals( mod.ModifierType ) );
		}

		public void RemoveModifier( Modifier mod )
		{
			m_modifiers.Remove( mod );
		}

		/// <summary>
		/// Example: a total of 3 gives "+3", -2 gives "-2", and 0 gives an empty string.
		/// </summary>
		protected string DeriveModifierString()
		{
			string modifierString;
			if( ModifierTotal > 0 )
			{
				modifierString = "+" + ModifierTotal;
			}
			else if( ModifierTotal < 0 )
			{
				modifierString = ModifierTotal.ToString( CultureInfo.InvariantCulture );
			}
			else
			{
				modifierString = Constants.EmptyString;
			}
			return modifierString;
		}

		public bool IsModifierTotalSpecified
		{
			get
			{
				return m_modifierTotal.HasValue;
			}
		}

		/// <summary>
		/// Order is modifier text, then non-finishing evaluators, then finishing ones, so finishing
		/// evaluators always print last whatever their list position. The single Replace pass turns
		/// each pair of spaces into one, so a run of three spaces still leaves two.
		/// </summary>
		protected string StringForModsEvalsProps( bool includeEvaluators )
		{
			string result = String.Format( "{0}{1}{2}",
										   DeriveModifierString(),
										   includeEvaluators ? DeriveEvaluatorString( e => e.Precedence != EvaluatorPrecedence.Finishing ) : Constants.EmptyString,
										   includeEvaluators ? DeriveEvaluatorString( e => e.Precedence == EvaluatorPrecedence.Finishing ) : Constants.EmptyString );
			return result.Replace( "  ", " " );
		}
	}
}
