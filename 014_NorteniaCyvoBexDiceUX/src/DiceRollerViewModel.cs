/*
 * Base view model that holds a roller's label, modifier total and an ordered list of evaluator
 * view models, and raises an event for each change. AddDiceEvaluator keeps at most one evaluator
 * per type id and stores a copy. ImportDiceEvaluators wraps domain evaluators through the factory,
 * and AddDiceEvaluatorsToRoller pushes them back onto a roller in list order. Subclasses supply
 * the Die.
 */
using System.Collections.Generic;
using System.Linq;
using Nortenia.CyvoBex.Dice;
using Dice = Nortenia.CyvoBex.Dice;
using Roll = Nortenia.CyvoBex.Dice.DiceRoll;
using Nortenia.Commons.EventHandling;
using System;
using Nortenia.CommonInterfaces.EventHandling;
using System.Windows.Forms;
using Nortenia.WinControls.Bind;

namespace Nortenia.CyvoBex.DiceUX {
    public abstract class DiceRollerViewModel {
        public event EventHandler<ObjectEventArgs<DiceEvaluatorViewModel>> DiceEvaluatorAdded;
        public event EventHandler<ObjectEventArgs<DiceEvaluatorViewModel>> DiceEvaluatorRemoved;
        public event EventHandler LabelChanged;
        public event EventHandler ModifierTotalChanged;
        private string m_label;
        private int m_modifierTotal;
        private readonly IDiceEvaluatorViewModelFactory m_diceEvaluatorViewModelFactory = new DiceEvaluatorViewModelFactory();
        private readonly List<DiceEvaluatorViewModel> m_evaluatorViewModels = new List<DiceEvaluatorViewModel>();

        public string Label {
            get { return m_label; }
            // Fires LabelChanged on every set, even when the value is unchanged.
            set { m_label = value; FireChangedEvent( LabelChanged ); }
        }

        public void BindTextToLabel( Control ctrl ) {
            // The string must match the Label property's name.
            BindUtility.BindToText( ctrl, this, "Label" );
        }

        public int ModifierTotal {
            get { return m_modifierTotal; }
            // Like Label, this raises its event on every assignment.
            set { m_modifierTotal = value; FireChangedEvent( ModifierTotalChanged ); }
        }

        protected void FireChangedEvent( EventHandler handler ) {
            EventUtility.FireEvent( handler, this, EventArgs.Empty );
        }

        public int DiceEvaluatorCount {
            get { return m_evaluatorViewModels.Count; }
        }

        public DiceEvaluatorViewModel DiceEvaluatorAt( int i ) {
            // There is no bounds check. An out-of-range i throws ArgumentOutOfRangeException from
            // the list.
            return m_evaluatorViewModels[i];
        }

        public IEnumerable<DiceEvaluatorViewModel> DiceEvaluators {
            // Returns the live list, not a snapshot, so later adds and removes show through.
            get { return m_evaluatorViewModels; }
        }

        protected void AddDiceEvaluatorsToRoller( IDiceRoller roller ) {
            foreach ( DiceEvaluatorViewModel viewModel in DiceEvaluators ) {
                IDiceEvaluator evaluator = viewModel.GetEvalutor();
                roller.AddEvaluator( evaluator );
            }
        }

        protected void ImportDiceEvaluators( IEnumerable<IDiceEvaluator> evaluators ) {
            foreach ( IDiceEvaluator evaluator in evaluators ) {
                DiceEvaluatorViewModel viewModel = m_diceEvaluatorViewModelFactory.Create( evaluator );
                AddDiceEvaluator( viewModel );
            }
        }

        public void AddDiceEvaluator( DiceEvaluatorViewModel evaluator ) {
            // The first check rejects the same instance, and the second rejects any evaluator
            // whose type id is already present. A second evaluator of an existing type is silently
            // ignored.
            if ( m_evaluatorViewModels.Contains( evaluator ) ) return;
            if ( HasEvaluator( evaluator.EvaluatorTypeId ) ) return;
            evaluator = evaluator.Copy();
            // The lambda captures the reassigned variable, so a remove request targets the stored
            // copy. Only that stored instance, taken from DiceEvaluators or DiceEvaluatorAdded,
            // can be removed later.
            evaluator.DiceEvaluatorRemoveRequested += ( sender, e ) => RemoveDiceEvaluator( evaluator );
            m_evaluatorViewModels.Add( evaluator );
            EventUtility.FireEventWithObject( DiceEvaluatorAdded, this, evaluator );
        }

        public void RemoveDiceEvaluator( DiceEvaluatorViewModel evaluator ) {
            // Instances not in the list are ignored, so repeated remove requests raise
            // DiceEvaluatorRemoved at most once.
            if ( !m_evaluatorViewModels.Contains( evaluator ) ) return;
            m_evaluatorViewModels.Remove( evaluator );
            EventUtility.FireEventWithObject( DiceEvaluatorRemoved, this, evaluator );
        }

        private DiceEvaluatorViewModel FindDiceEvaluator( string evaluatorTypeId ) {
            // Finds the first match by type id. AddDiceEvaluator keeps at most one per id.
            return m_evaluatorViewModels.Find( eval => eval.EvaluatorTypeId == evaluatorTypeId );
        }

        public bool HasEvaluator( string evaluatorTypeId ) {
            return null != FindDiceEvaluator( evaluatorTypeId );
        }

        public abstract Die Die { get; }

        /// <summary>
        /// By default any evaluator is accepted. Subclasses can narrow this.
        /// </summary>
        public virtual bool CanAccept( DiceEvaluatorViewModel evaluator ) {
            return true;
        }
    }
}
