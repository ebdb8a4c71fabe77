/*
 * Lets an object collect Note entries, list them and report whether it has any.
 */
using System.Collections.Generic;

namespace Nortenia.CyvoBex.Interfaces
{
  public interface INotable
  {
    void AddNote( Note note );
    IEnumerable<Note> Notes { get; }
    bool HasNote { get; }
  }
}
