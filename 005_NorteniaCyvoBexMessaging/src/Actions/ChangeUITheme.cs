/*
 * Action that carries a theme ID and, when executed, hands it to the UIThemeController singleton
 * to switch the UI theme.
 */
using Newtonsoft.Json;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.MessagingInterfaces;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.CyvoBex.Data.Message.V1;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.UICommon;

namespace Nortenia.CyvoBex.Messaging.Actions
{
  /// <summary>
  /// Sets the current UI theme. The serialized action includes the ID of the new theme.
  /// </summary>
  [JsonObject(MemberSerialization.OptIn)]
  public class ChangeUITheme : AbstractUserAction
  {
    public const string Name = "ChangeUITheme";

    public ChangeUITheme(string newThemeId, bool isLocallyInitiated)
      : base(Name, isLocallyInitiated, true)
    {
      NewThemeId = newThemeId;
    }

    public static void Register(IActionRegistrar registrar)
    {
      registrar.Register(Name, Deserialize);
    }

    [JsonProperty]
    public string NewThemeId { get; set; }

    protected override void ExecAction()
    {
      // The ID is passed on as it is; SetThemeById decides what happens for an ID it does not
      // know.
      UIThemeController.Instance.SetThemeById(NewThemeId);
    }

    public override string Serialize()
    {
      return SerializeViaJson();
    }

    public static ChangeUITheme Deserialize(string serialized)
    {
      return Deserialize<ChangeUITheme>(serialized);
    }
  }
}
