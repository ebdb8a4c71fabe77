/*
 * Holds the settings behind one dice-evaluator entry in the UI and turns them into an
 * IDiceEvaluator through each subclass's GetEvalutor. The settings are the die, the "which dice"
 * choices built from that die, the user's selected values and an optional how-many limit. SetDie,
 * called directly or via SetInitialState, rebuilds the choice list from the die and the
 * applicable-value flags. Selections such as "highest", "lowest" or "3s" pass through
 * SelectedValues into DeriveDiceSelector, which hands them and HowMany to DiceSelectorBroker. Copy
 * builds a new instance of the runtime type and replays the die, selections and limit onto it.
 * Equality covers type id, metadata, flags, die and both lists, but not HowMany or the caption
 * texts.
 */
using System;
using System.Collections.Generic;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.Dice.Selectors;
using Nortenia.CyvoBex.DiceUX.Properties;

namespace Nortenia.CyvoBex.DiceUX
{
    using Properties;
    public abstract class DiceEvaluatorViewModel
        : ICopyable<DiceEvaluatorViewModel>
    {
        private readonly string m_evaluatorTypeId;
        private readonly UXMetaData m_metadata;
        /// <summary>
        /// Null is also the limit DeriveDiceSelector passes on when the limit is switched off.
        /// </summary>
        private int? m_howMany;
        private readonly bool m_requiresDiceSelectionLimit;

        private Die m_die;

        [Equality( EqualityType.EqualityMethod )]
        private string[] m_selectedValues = new string[ 0 ];

        /// <summary>
        /// These two strings become the first entries of the which-dice list. Specific faces are
        /// added in the "&lt;n&gt;s" form instead.
        /// </summary>
        private const string Highest = "highest";
        private const string Lowest = "lowest";

        [Equality( EqualityType.EqualityMethod )]
        private readonly List<string> m_whichDice = new List<string>();

        /// <summary>
        /// These flags decide which entries UpdateWhichDiceList produces and whether
        /// RequiresDiceSelection is true.
        /// </summary>
        private readonly ApplicableDiceValuesEnum m_applicableDiceValues;

        /// <summary>
        /// Caption and tooltip defaults come from resources here. Subclasses may overwrite them
        /// through the protected setters afterwards, as the spawn view model does.
        /// </summary>
        protected DiceEvaluatorViewModel( string evaluatorTypeId, ApplicableDiceValuesEnum applicableDiceValues, bool requiresDiceSelectionLimit, UXMetaData metadata )
        {
            m_evaluatorTypeId = evaluatorTypeId;
            m_applicableDiceValues = applicableDiceValues;
            m_requiresDiceSelectionLimit = requiresDiceSelectionLimit;
            m_metadata = metadata;
            HowManyDiceCaption = Properties.Resources.str_DiceEvaluatorHowManyCaption;
            HowManyDiceInitialValue = null;
            HowManyDiceToolTip = Properties.Resources.str_DiceEvaluatorHowManyToolTip;
            HowManyDiceNoLimitText = Properties.Resources.str_DiceEvaluatorHowManyNoLimitValue;
            WhichDiceToolTip = Properties.Resources.str_DiceEvaluatorWhichDiceToolTip;
            WhichDiceCaption = Properties.Resources.str_DiceEvaluatorWhichDiceCaption;
        }

        /// <summary>
        /// Implementations that call DeriveDiceSelector throw InvalidStateException when no value
        /// is selected.
        /// </summary>
        public abstract IDiceEvaluator GetEvalutor();

        /// <summary>
        /// ReflectionUtility supplies a fresh instance of the runtime type. The type id, flags and
        /// metadata therefore come from that instance's construction, and only die, selections and
        /// HowMany are carried over.
        /// </summary>
        public virtual DiceEvaluatorViewModel Copy()
        {
            DiceEvaluatorViewModel copy = ReflectionUtility.NewInstance<DiceEvaluatorViewModel>( GetType() );
            CopyBaseState( copy );
            return copy;
        }

        protected void CopyBaseState( DiceEvaluatorViewModel copy )
        {
            // SetDie rebuilds the copy's which-dice list from the die (the list depends on nothing
            // else) and raises DieChanged on the copy.
            copy.SetDie( m_die );
            // A new array keeps later edits to the copy's selections from showing up in this
            // instance's array.
            copy.SelectedValues = new string[ SelectedValues.Length ];
            Array.Copy( SelectedValues, copy.SelectedValues, SelectedValues.Length );
            // Goes through the property so HowManyChanged is raised on the copy.
            copy.HowMany = HowMany;
        }

        public override string ToString()
        {
            return string.Format( "{0}, {1}",
                m_evaluatorTypeId,
                m_metadata.Name );
        }

        /// <summary>
        /// The checks run in order and the first mismatch returns false. Which-dice entries and
        /// selections must match element by element and in the same order, so {"1s","2s"} differs
        /// from {"2s","1s"}.
        /// </summary>
        public bool Equals( DiceEvaluatorViewModel other )
        {
            if( ReferenceEquals( null, other ) )
                return false;

            if( ReferenceEquals( this, other ) )
                return true;

            if( !Equals( other.m_evaluatorTypeId, m_evaluatorTypeId ) )
                return false;

            if( !Equals( other.m_metadata, m_metadata ) )
                return false;

            if( !other.m_requiresDiceSelectionLimit.Equals( m_requiresDiceSelectionLimit ) )
                return false;

            if( !Equals( other.m_die, m_die ) )
                return false;

            if( !Equals( other.m_applicableDiceValues, m_applicableDiceValues ) )
                return false;

            if( !EqualElementsInOrder.AreEqual( other.m_whichDice, m_whichDice ) )
                return false;

            if( !EqualElementsInOrder.AreEqual( other.m_selectedValues, m_selectedValues ) )
                return false;

            return true;
        }

        public override bool Equals( object obj )
        {
            if( ReferenceEquals( null, obj ) )
                return false;

            if( ReferenceEquals( this, obj ) )
                return true;

            // The runtime types must match exactly before the typed comparison runs.
            if( obj.GetType() != GetType() )
                return false;

            return Equals( (DiceEvaluatorViewModel) obj );
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each field's hash is folded in with multiply-by-397 and XOR. A null reference
                // field contributes 0.
                int result = ( null != m_evaluatorTypeId ? m_evaluatorTypeId.GetHashCode() : 0 );
                result = ( result * 397 ) ^ ( null != m_metadata ? m_metadata.GetHashCode() : 0 );
                result = ( result * 397 ) ^ ( m_requiresDiceSelectionLimit.GetHashCode() );
                result = ( result * 397 ) ^ ( null != m_die ? m_die.GetHashCode() : 0 );
                result = ( result * 397 ) ^ ( m_applicableDiceValues.GetHashCode() );
                // The list and array are left out because Equals compares their elements.
                return result;
            }
        }

        /// <summary>
        /// Raised by FireRemove with this instance as the payload, so a listener knows which entry
        /// to drop.
        /// </summary>
        public event EventHandler<ObjectEventArgs<DiceEvaluatorViewModel>> DiceEvaluatorRemoveRequested;
        public event EventHandler DieChanged;
        public event EventHandler WhichDiceChanged;
        public event EventHandler HowManyChanged;

        public string EvaluatorTypeId
        {
            get
            {
                return m_evaluatorTypeId;
            }
        }

        public UXMetaData Metadata
        {
            get
            {
                return m_metadata;
            }
        }


        /// <summary>
        /// Whether the evaluator requires dice to be selected. False if no flags are set in
        /// the applicable dice values.
        /// </summary>
        public virtual bool RequiresDiceSelection
        {
            get
            {
                // The sort view models pass None, so for them this is false.
                return ApplicableDiceValuesEnum.None != m_applicableDiceValues;
            }
        }

        /// <summary>
        /// Sets whether the evaluator requires stronger restrictions on selections such as at least 2 dice
        /// being selected. For example, reroll can not make do with just 1 dice (otherwise endless loop) or
        /// 0 dice.
        /// </summary>
        public virtual bool RequiresDiceSelectionLimit
        {
            get
            {
                return m_requiresDiceSelectionLimit;
            }
        }

        /// <summary>
        /// UpdateWhichDiceList raises WhichDiceChanged before DieChanged is raised here. With a
        /// null die the list is cleared, WhichDiceChanged is not raised, and DieChanged still is.
        /// </summary>
        public void SetDie( Die die )
        {
            m_die = die;
            UpdateWhichDiceList();

            EventUtility.FireEvent( DieChanged, this, EventArgs.Empty );
        }

        /// <summary>
        /// Builds the entries in a fixed order: highest, then lowest, then one entry per face. For
        /// a six-sided die with all three flags that gives "highest", "lowest", "1s" … "6s", eight
        /// entries in all.
        /// </summary>
        private void UpdateWhichDiceList()
        {
            m_whichDice.Clear();
            if( null == m_die )
                return;
            if( m_applicableDiceValues.IsSet( ApplicableDiceValuesEnum.HighestOne ) )
            {
                m_whichDice.Add( Highest );
            }
            if( m_applicableDiceValues.IsSet( ApplicableDiceValuesEnum.LowestOne ) )
            {
                m_whichDice.Add( Lowest );
            }
            if( m_applicableDiceValues.IsSet( ApplicableDiceValuesEnum.SpecificValues ) )
            {
                // A die whose SidesCount is below 1 adds no face entries.
                for( int i = 1; i <= m_die.SidesCount; i++ )
                {
                    m_whichDice.Add( i + "s" );
                }
            }

            EventUtility.FireEvent( WhichDiceChanged, this, EventArgs.Empty );
        }

        /// <summary>
        /// Returns the live list, which SetDie clears and refills in place.
        /// </summary>
        public IEnumerable<string> WhichDice
        {
            get
            {
                return m_whichDice;
            }
        }

        public void FireRemove()
        {
            EventUtility.FireEventWithObject( DiceEvaluatorRemoveRequested, this, this );
        }


        public String HowManyDiceCaption { get; protected set; }
        public String HowManyDiceToolTip { get; protected set; }
        public String HowManyDiceInitialValue { get; protected set; }
        public string HowManyDiceNoLimitText { get; protected set; }

        public String WhichDiceCaption { get; protected set; }
        public String WhichDiceToolTip { get; protected set; }

        /// <summary>
        /// Lets callers write Select("highest") or pass an existing array. The array is stored as
        /// given, not copied.
        /// </summary>
        public void Select( params string[] values )
        {
            SelectedValues = values;
        }

        public String[] SelectedValues
        {
            get
            {
                return m_selectedValues;
            }
            set
            {
                m_selectedValues = value;
            }
        }

        /// <summary>
        /// The getter strips trailing 's' characters and parses the rest, so "12s" becomes 12.
        /// "highest" keeps its text after trimming, and int.Parse throws FormatException on it.
        /// </summary>
        public int[] SelectedValuesAsInts
        {
            get
            {
                int[] selections = new int[ m_selectedValues.Length ];
                for( int i = 0; i < m_selectedValues.Length; i++ )
                {
                    string selection = m_selectedValues[ i ].TrimEnd( 's' );
                    selections[ i ] = int.Parse( selection );
                }
                return selections;
            }
            set
            {
                // Values are stored as plain digits, without the "s" suffix that WhichDice entries
                // carry: {6} becomes "6".
                m_selectedValues = new string[ value.Length ];
                for( int i = 0; i < m_selectedValues.Length; i++ )
                {
                    m_selectedValues[ i ] = value[ i ].ToString();
                }
            }
        }

        protected int SelectedCount
        {
            get
            {
                return m_selectedValues.Length;
            }
        }

        /// <summary>
        /// The setter raises HowManyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public int? HowMany
        {
            get
            {
                return m_howMany;
            }
            set
            {
                m_howMany = value;
                EventUtility.FireEvent( HowManyChanged, this, EventArgs.Empty );
            }
        }

        /// <summary>
        /// Use the values set in the UI to derive a diceSelector.
        /// </summary>
        protected IDiceSelector DeriveDiceSelector( bool useSelectionLimit = true )
        {
            // An empty selection is rejected here, before the broker is asked.
            if( SelectedValues.Length < 1 )
            {
                throw new InvalidStateException( Resources.str_ErrorWhichDiceSelectionRequired );
            }

            // With useSelectionLimit false the broker gets no limit. The spawn view model uses
            // this and passes HowMany to its evaluator itself.
            return DiceSelectorBroker.DeriveDiceSelector( SelectedValues, useSelectionLimit ? HowMany : null );
        }

        /// <summary>
        /// Virtual so subclasses can add defaults once the die is set, as the spawn view model
        /// does.
        /// </summary>
        public virtual void SetInitialState( Die die )
        {
            SetDie( die );
        }
    }
}
