/*
 * Carries the Encounter that raised an event; the class does not derive from EventArgs.
 */
using System;

namespace Nortenia.CyvoBex.Domain
{
  [Serializable]
  public class EncounterEventArgs
  {
    private Encounter encounter;

    public EncounterEventArgs( Encounter encounter )
    {
      this.encounter = encounter;
    }

    public Encounter Encounter
    {
      get
      {
        return encounter;
      }
    }
  }
}
