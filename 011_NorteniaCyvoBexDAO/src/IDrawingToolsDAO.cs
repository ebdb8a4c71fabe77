/*
 * Stores pen definitions: add, update, load all, delete one by id, or delete all.
 */
using System.Collections.Generic;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.CyvoBex.DAO
{
  public interface IDrawingToolsDAO
  {
    void AddPen( PenDefinition pen );
    void UpdatePen( PenDefinition pen );
    IEnumerable<PenDefinition> LoadPens();
    void DeletePen( string id );
    void DeleteAllPens();
  }
}
