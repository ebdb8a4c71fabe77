/*
 * Builds the view model that matches a dice evaluator, picking a builder by the evaluator's
 * runtime type. The static constructor registers a builder for each of eight evaluator types
 * before Create is used. Sum and both sort evaluators get new view models that copy no settings
 * from the evaluator. Drop, reroll and keep go through one generic copier that takes the values to
 * select and the count. Count successes copies the same two settings by a direct cast. Spawn uses
 * the generic copier and then replaces the count with a value from the evaluator's properties.
 */
using System;

using Nortenia.Commons.Util;

using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.Dice.Evaluators;

namespace Nortenia.CyvoBex.DiceUX
{
    /// <summary>
    /// A factory class that creates DiceEvaluatorViewModels from DiceEvaluators.
    /// </summary>
    public class DiceEvaluatorViewModelFactory : IDiceEvaluatorViewModelFactory
    {
        private static readonly TypeUtility m_typeUtility = new TypeUtility( typeof( DiceEvaluatorViewModelFactory ) );
        /// <summary>
        /// The key selector is obj.GetType(), so the runtime type of the evaluator passed to Create
        /// picks which registered builder runs.
        /// </summary>
        private static readonly GenericFactory<Type, IDiceEvaluator, DiceEvaluatorViewModel> m_factory = new GenericFactory<Type, IDiceEvaluator, DiceEvaluatorViewModel>( obj => obj.GetType() );

        static DiceEvaluatorViewModelFactory()
        {
            m_factory.RegisterFactoryMethod( typeof( SumDiceEvaluator ), e => new SumDiceEvaluatorViewModel() );
            m_factory.RegisterFactoryMethod( typeof( CountSuccessesDiceEvaluator ), CreateCountSuccessesEvaluatorViewModel);
            m_factory.RegisterFactoryMethod( typeof( DropDiceEvaluator ), CreateEvaluatorViewModel<DropDiceEvaluator, DropDiceEvaluatorViewModel> );
            m_factory.RegisterFactoryMethod( typeof( SpawnDiceEvaluator ), CreateSpawnEvaluatorViewModel );
            m_factory.RegisterFactoryMethod( typeof( RerollDiceEvaluator ), CreateEvaluatorViewModel<RerollDiceEvaluator, RerollDiceEvaluatorViewModel> );
            m_factory.RegisterFactoryMethod( typeof( KeepDiceEvaluator ), CreateEvaluatorViewModel<KeepDiceEvaluator, KeepDiceEvaluatorViewModel> );
            m_factory.RegisterFactoryMethod( typeof( SortHighToLowDiceEvaluator ), e => new SortHighToLowEvaluatorViewModel() );
            m_factory.RegisterFactoryMethod( typeof( SortLowToHighDiceEvaluator ), e => new SortLowToHighEvaluatorViewModel() );
        }

        /// <summary>
        /// EvaluatorT is limited to BaseTransformDiceEvaluator, which supplies ValuesToSelect and
        /// CountToSelect. ViewModelT needs a parameterless constructor so it can be created here.
        /// </summary>
        private static ViewModelT CreateEvaluatorViewModel<EvaluatorT, ViewModelT>( IDiceEvaluator input ) where EvaluatorT : BaseTransformDiceEvaluator where ViewModelT : DiceEvaluatorViewModel, new()
        {
            // The type utility hands back the input as EvaluatorT before its settings are read.
            EvaluatorT transformDiceEvaluator = m_typeUtility.RequireType< EvaluatorT >( input );
            ViewModelT viewModel = new ViewModelT
                                      {
                                              SelectedValues = transformDiceEvaluator.ValuesToSelect,
                                              HowMany = transformDiceEvaluator.CountToSelect
                                      };
            return viewModel;
        }

        /// <summary>
        /// The spawn view model's HowMany is the explosion limit (the evaluator's MaxDepth), not a
        /// selector count.
        /// </summary>
        private static SpawnDiceEvaluatorViewModel CreateSpawnEvaluatorViewModel( IDiceEvaluator input )
        {
            SpawnDiceEvaluatorViewModel viewModel = CreateEvaluatorViewModel<SpawnDiceEvaluator, SpawnDiceEvaluatorViewModel>( input );
            // This runs after the generic copy, so the CountToSelect set there is overwritten by
            // the optional "MaxDepth" value read from the evaluator's string properties.
            viewModel.HowMany = PropertyReader.FromStringDictionary( input.GetProperties() ).GetOptionalIntValue( "MaxDepth" );
            return viewModel;
        }

        private static CountSuccessesDiceEvaluatorViewModel CreateCountSuccessesEvaluatorViewModel( IDiceEvaluator input )
        {
            // A direct cast, which throws InvalidCastException for any other type. It is
            // registered only under CountSuccessesDiceEvaluator, so the factory passes it only
            // that type.
            CountSuccessesDiceEvaluator evaluator = (CountSuccessesDiceEvaluator) input;
            CountSuccessesDiceEvaluatorViewModel viewModel = new CountSuccessesDiceEvaluatorViewModel
                                                                {
                                                                        SelectedValues = evaluator.ValuesToSelect,
                                                                        HowMany = evaluator.CountToSelect
                                                                };
            return viewModel;
        }

        public DiceEvaluatorViewModel Create( IDiceEvaluator evaluator )
        {
            // Whatever happens for an evaluator type with no registered builder is decided by
            // GenericFactory.Create.
            return m_factory.Create( evaluator );
        }
    }
}
