/*
 * Explodes dice: each die the selector matches gets an extra roll of the same die attached as a
 * spawn. Spawns that also match explode again, up to an optional maximum depth. A flag decides
 * whether the exploding die and its spawns count as positive or negative. The depth and the flag
 * are written into a StringDictionary under the Keys names, and the dictionary constructor reads
 * them back.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.Dice.Selectors;
using Nortenia.Commons.Lang;
using Nortenia.CyvoBex.Resources;

namespace Nortenia.CyvoBex.Dice.Evaluators
{
    /// <summary>
    ///   A evaluator that explodes dice.
    /// </summary>
    [ObfuscationSafeName( "spawn" )]
    public class SpawnDiceEvaluator
      : BaseTransformDiceEvaluator
    {
        /// <summary>
        /// The ToString of each member is used as its key in the property dictionary.
        /// </summary>
        internal enum Keys
        {
          SpawnCountsPositive,
          MaxDepth
        }
        
        private readonly bool m_spawnsCountsPositive;
        /// <summary>
        /// Null means there is no limit on chained explosions.
        /// </summary>
        private readonly int? m_maxDepth;

        /// <summary>
        /// The lambda starts every top-level die at depth 0, so each die gets its own depth limit.
        /// </summary>
        public SpawnDiceEvaluator( IDiceSelector selector, int? maxDepth = null, bool spawnsCountsPositive = true )
          : base( "spawn",
            selector,
            ( dieResult ) => Spawn( dieResult, selector, spawnsCountsPositive, 0, maxDepth ),
            null )
        {
            m_spawnsCountsPositive = spawnsCountsPositive;
            m_maxDepth = maxDepth;
        }

        public SpawnDiceEvaluator( int? maxDepth, bool spawnCountsPositive, params int[] values )
          : this( new List<int>( values ), maxDepth, spawnCountsPositive )
        {
        }

        private SpawnDiceEvaluator( IEnumerable<int> values, int? maxDepth, bool spawnCountsPositive )
          : this( new SelectDiceMatchingValue( values ), maxDepth, spawnCountsPositive )
        {
        }

        public SpawnDiceEvaluator( StringDictionary props )
          : this( GetSelector( props ), GetMaxDepth( props ), GetSpawnsCountPositive( props ) )
        {
        }

        private static int? GetMaxDepth( StringDictionary props )
        {
            var reader = PropertyReader.FromStringDictionary( props );
            return reader.GetOptionalIntValue( Keys.MaxDepth );
        }

        private static bool GetSpawnsCountPositive( StringDictionary props )
        {
            var reader = PropertyReader.FromStringDictionary( props );
            // The sign flag must be present in the properties, while the maximum depth may be
            // absent.
            return reader.RequireBoolValue(Keys.SpawnCountsPositive);
        }

        protected override void AddEvaluatorSpecificProperties( StringDictionary props )
        {
          // A null depth writes an empty string, because the ToString of a nullable int with no
          // value returns an empty string.
          props.Add(Keys.MaxDepth.ToString(), m_maxDepth.ToString());
          props.Add(Keys.SpawnCountsPositive.ToString(), m_spawnsCountsPositive.ToString());
        }

        private static void Spawn( DieResult dieResult, IDiceSelector selector, bool spawnsCountsPositive, int depth, int? maxDepth )
        {
            int contribution = 1;
            if( !spawnsCountsPositive )
            {
                contribution = -1;
            }

            // Math.Abs makes the sign depend only on the flag, even for a spawn that was already
            // negated on the line below. For example, a 6 with the negative flag becomes -6, and
            // its spawned 4 becomes -4.
            dieResult.Contribution = ( Math.Abs( dieResult.Contribution ) ) * contribution;
            var spawnedDieResult = dieResult.Die.Roll();
            spawnedDieResult.Contribution = spawnedDieResult.Contribution * contribution;
            dieResult.AddSpawn( spawnedDieResult );
            // With maxDepth 2, a chain of matching rolls makes spawns at depths 0, 1 and 2 and
            // then stops, giving at most three extra rolls. With maxDepth 0, each die gets at most
            // one extra roll.
            if ( selector.Matches( spawnedDieResult ) && ( !maxDepth.HasValue || depth < maxDepth.Value ) )
            {
                Spawn( spawnedDieResult, selector, spawnsCountsPositive, depth + 1, maxDepth );
            }
        }

        public bool Equals( SpawnDiceEvaluator other )
        {
            if ( other == null )
                return false;
            if ( ReferenceEquals( this, other ) )
                return true;
            // Equality combines the base comparison with the sign flag, and GetHashCode mixes the
            // same two parts.
            return base.Equals( other ) && other.m_spawnsCountsPositive.Equals( m_spawnsCountsPositive );
        }

        public override bool Equals( object obj )
        {
            if ( obj == null )
                return false;
            if ( ReferenceEquals( this, obj ) )
                return true;
            return Equals( obj as SpawnDiceEvaluator );
        }

        public override int GetHashCode()
        {
            return ( base.GetHashCode() * 397 ) ^ m_spawnsCountsPositive.GetHashCode();
        }

        public override IDiceEvaluator Copy()
        {
            return new SpawnDiceEvaluator( DiceSelector.Copy(), m_maxDepth, m_spawnsCountsPositive );
        }

        public override string GrammarString
        {
            get
            {
                string selectorString = DiceSelector.GrammarString;                
                // A selector written as "*" stands alone, with no verb and no leading space. Any
                // other selector is shown after the localized explode verb.
                if( selectorString == "*" )
                {
                    return selectorString;
                }
                else
                {
                    return string.Format( "{0} {1}", ProductResources.str_DiceEvaluator_Explode_verb, selectorString ); 
                }
            }
        }

        public override string LeadingSeparator
        {
            get
            {
                string selectorString = DiceSelector.GrammarString;
                if(selectorString == "*")
                {
                    return string.Empty;
                }
                return " "; 
            }
        }
    }
}
