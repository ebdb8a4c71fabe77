/*
 * Looks up game data files by object type, either one by id or all files of that type.
 */
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.DAO
{
  public interface IGameDataDAO
  {
    IFileInfo GetFile( CyvoBexObjectTypeEnum objectType, string id );
    IFileInfo[] GetFiles(CyvoBexObjectTypeEnum objectType);
  }
}
