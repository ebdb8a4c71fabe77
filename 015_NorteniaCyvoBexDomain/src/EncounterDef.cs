/*
 * Holds the reusable definition of an encounter: a name, an encounter level and the non-player
 * factions that the EncounterDef constructor of Encounter pulls in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Domain
{
  [Serializable]
  public class EncounterDef
  {
    public EncounterFaction[] NonPlayerFactions
    {
      get
      {
        // Copies the list into a new array, but the factions in it are the same objects.
        return m_nonPlayerFactions.ToArray();
      }
    }

    private List<EncounterFaction> m_nonPlayerFactions = new List<EncounterFaction>( 1 );
    private string m_name = "New Encounter";
    private int m_encounterLevel;

    public EncounterDef( string name, params EncounterFaction[] nonPlayerFaction )
    {
      m_name = name;
      m_nonPlayerFactions.AddRange( nonPlayerFaction );
    }

    public string Name
    {
      get
      {
        return m_name;
      }
      set
      {
        m_name = value;
      }
    }

    public int EncounterLevel
    {
      get
      {
        return m_encounterLevel;
      }
      set
      {
        m_encounterLevel = value;
      }
    }
  }
}
