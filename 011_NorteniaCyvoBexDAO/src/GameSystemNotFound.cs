using System;

namespace Nortenia.CyvoBex.DAO
{
   /// <summary>
   /// Type thrown when a particular game system can not be found by a DAO.
   /// </summary>
   public class GameSystemNotFound : DomainObjectNotFoundException
   {
      /// <summary>
      /// The base class gets the fixed label "game system" along with the id that was not found.
      /// </summary>
      public GameSystemNotFound(string gameSystemId)
         : base("game system", gameSystemId)
      {
      }
   }
}
