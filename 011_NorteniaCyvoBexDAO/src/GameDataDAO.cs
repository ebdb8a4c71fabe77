using Nortenia.CommonInterfaces.IO;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.DAO
{
   /// <summary>
   /// Data Access Object for interacting with the serialized game data files.
   /// 
   /// This object encapsulates all knowledge of the structure of the
   /// data folder within a game folder
   /// </summary>
   public class GameDataDAO : IGameDataDAO
   {
      private readonly string m_gameId;
      private readonly IDirectoryInfo m_gameDir;

      /// <summary>
      /// Construct a new DAO instance
      /// </summary>
      /// <param name="gameId">The unique ID of the game being dealt with</param>
      /// <param name="gamesDataDir">directory containing games</param>
      public GameDataDAO(string gameId, IDirectoryInfo gamesDataDir)
      {
         m_gameId = gameId;
         // CreateSubdirectory makes the game's folder when it is missing, so building the DAO can
         // create folders on disk.
         m_gameDir = gamesDataDir.CreateSubdirectory(gameId);
      }

      /// <summary>
      /// Fetch an object reference to the file on disk holding the
      /// serialized object of that type.
      /// </summary>
      /// <param name="objectType">The type of object to retrive</param>
      /// <param name="id">The unique ID of the object</param>
      /// <returns>A reference to the file requested - or null if that 
      /// file cannot be found</returns>
      public IFileInfo GetFile(CyvoBexObjectTypeEnum objectType, string id)
      {
         // Each object type has its own subfolder, named by the enum value's ToString.
         var dir = m_gameDir.GetDirectory(objectType.ToString());
         // A missing type folder gives null rather than an exception. When the folder exists, the
         // file reference is still returned even if that file does not exist.
         if (!dir.Exists) return null;
         return dir.GetFile(id);
      }

      /// <summary>
      /// Returns an array of files in folder for a particular data type.
      /// </summary>
      /// <param name="objectType">The type of serialized objects to retrive</param>
      public IFileInfo[] GetFiles(CyvoBexObjectTypeEnum objectType)
      {
         var dir = m_gameDir.GetDirectory(objectType.ToString());
         // A missing type folder gives an empty array, so callers can loop over the result without
         // a null check.
         if (!dir.Exists) return new IFileInfo[0];
         return dir.GetFiles();
      }
   }
}
