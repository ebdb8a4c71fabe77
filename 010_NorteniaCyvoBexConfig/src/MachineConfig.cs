/*
 * Holds the machine-level data folder setting as JSON; with opt-in serialization, only the marked
 * CyvoBexDataFolder property is written or read.
 */
using Newtonsoft.Json;

namespace Nortenia.CyvoBex.Config
{
  [JsonObject(MemberSerialization.OptIn)]
  public class MachineConfig
  {
    [JsonProperty]
    public string CyvoBexDataFolder
    {
      get; set;
    }

    public static MachineConfig Deserialize(string s)
    {
      return JsonConvert.DeserializeObject<MachineConfig>(s);
    }

    protected string Serialize()
    {
      return JsonConvert.SerializeObject( this );
    }
  }
}
