/*
 * Stores dice roll specs in the "DiceRolls" SQLite table, using a DiceConverter to turn each roll
 * into its data form and back.
 */
using Nortenia.CyvoBex.Data.Dice.V1;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Dice;

namespace Nortenia.CyvoBex.DAO
{
  public class DiceDAO : SqliteBasedDomainObjectDAO<DiceRoll, DiceRollSpecData>
  {
    private const string TableName = "DiceRolls";

    public static IDomainObjectDAO<DiceRoll> Instance { get; set; }

    public DiceDAO(IDatabaseConnectionBroker connectionBroker, string datasource)
      : base(connectionBroker, datasource, TableName, new DiceConverter())
    {
    }

  }
}
