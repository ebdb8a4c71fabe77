/*
 * Implements the dice DAO contract without any storage.
 */
using System;
using System.Data;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Dice;

namespace Nortenia.CyvoBex.DAO
{
  public class DummyDiceDAO : IDomainObjectDAO<DiceRoll>
  {
    /// <summary>
    /// Every lookup by id returns null, game and game-system lookups return empty arrays rather
    /// than null, and every save or delete does nothing, so data saved here is never found again.
    /// </summary>
    public DiceRoll FindById(Guid id)
    {
      return null;
    }

    public DiceRoll FindById(IDbConnection conn, Guid id)
    {
      return null;
    }

    public DiceRoll[] FindByGameId(Guid gameId)
    {
      return new DiceRoll[0];
    }

    public DiceRoll[] FindByGameSystemId(Guid gameSystemId)
    {
      return new DiceRoll[0];
    }

    public void SaveWithGame(Guid gameId, DiceRoll obj)
    {
    }

    public void SaveWithGame(IDbConnection conn, Guid gameId, DiceRoll obj)
    {
    }

    public void Delete(Guid objectId)
    {
    }
    
    public void SaveWithGameSystem(Guid gameSystemId, DiceRoll obj)
    {
    }

    public void SaveWithGameSystem(System.Data.IDbConnection conn, Guid gameSystemId, DiceRoll obj)
    {
    }
  }
}
