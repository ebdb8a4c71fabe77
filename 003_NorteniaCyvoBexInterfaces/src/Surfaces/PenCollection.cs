/*
 * Holds a list of pen definitions and exposes it both directly and as one JSON string per pen;
 * only the string form is serialized, and it is rebuilt on each enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  [JsonObject( MemberSerialization.OptIn )]
  public class PenCollection
  {
    private readonly List< PenDefinition > m_pens = new List<PenDefinition>();

    [JsonProperty]
    public IEnumerable<string> SerializedDrawingActions
    {
      get { return (from pen in m_pens select pen.Serialize()); }
    }

    public IEnumerable<PenDefinition> DrawingActions
    {
      get { return m_pens; }
    }

    public int Count
    {
      get { return m_pens.Count; }
    }
  }
}
