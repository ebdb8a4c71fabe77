/*
 * Contract for creating a dice evaluator from a type name and properties.
 */
using System.Collections.Specialized;

namespace Nortenia.CyvoBex.Dice
{
    public interface IDiceEvaluatorBroker
    {
      IDiceEvaluator GetEvaluator( string typename, StringDictionary properties );
    }
}
