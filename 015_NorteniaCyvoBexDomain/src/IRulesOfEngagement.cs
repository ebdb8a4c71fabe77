using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// A named table policy saying what the local participant may control. The name is what the
  /// game context stores and the session syncs.
  /// </summary>
  public interface IRulesOfEngagement
  {
    string Name { get; }
    bool LocalParticipantCanControlObject( IDomainObject obj );
  }
}
