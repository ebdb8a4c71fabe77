/*
 * Action that switches the session's rules of engagement by name. It stores the name string in the
 * game context and installs the parsed rules object as RulesOfEngagement.Current.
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
  /// Sets the rules of engagement of the current session.
  /// </summary>
  [JsonObject(MemberSerialization.OptIn)]
  public class ChangeRulesOfEngagement : AbstractUserAction
  {
    public const string Name = "ChangeRulesOfEngagement";

    public ChangeRulesOfEngagement(IRulesOfEngagement newRules, bool isLocallyInitiated)
      : this(newRules.Name, isLocallyInitiated)
    {
    }

    /// <summary>
    /// Json.NET uses this constructor; the other constructor passes the rules object's Name into
    /// it.
    /// </summary>
    [JsonConstructor]
    public ChangeRulesOfEngagement(string newRules, bool isLocallyInitiated)
      : base(Name, isLocallyInitiated, true)
    {
      NewRules = newRules;
    }

    public static void Register(IActionRegistrar registrar)
    {
      registrar.Register(Name, Deserialize);
    }

    [JsonProperty]
    public string NewRules { get; set; }

    protected override void ExecAction()
    {
      // The name is also kept on the game context because a session sync rebuilds
      // RulesOfEngagement.Current from GameContext.RulesOfEngagement.
      ContextBroker.Current.GameContext.RulesOfEngagement = NewRules;
      RulesOfEngagement.Current = RulesOfEngagement.FromString(NewRules);
    }

    public override string Serialize()
    {
      return SerializeViaJson();
    }

    public static ChangeRulesOfEngagement Deserialize(string serialized)
    {
      return Deserialize<ChangeRulesOfEngagement>(serialized);
    }
  }
}
