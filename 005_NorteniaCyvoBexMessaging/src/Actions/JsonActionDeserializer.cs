/*
 * Implements the action-deserializer contract with Newtonsoft.Json, mapping JSON text directly
 * onto the requested action type.
 */
using Newtonsoft.Json;
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.CyvoBex.Messaging.Actions
{
  internal class JsonActionDeserializer : IActionDeserializer
  {
    #region IActionDeserializer Members

    public ActionT Deserialize<ActionT>( string serialized )
      where ActionT : class, IUserAction
    {
      // Malformed JSON raises a JsonException from the library.
      return JsonConvert.DeserializeObject<ActionT>( serialized );
    }

    #endregion
  }
}
