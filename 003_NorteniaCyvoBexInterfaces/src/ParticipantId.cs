using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Interfaces
{
  /**
      * Note that it is intentional that we cannot go back the other way, as it allows the
      * underlying string to take many forms.
      */
  public class ParticipantId : Identifier<string>
  {
    /// <summary>
    /// Wraps a string identifier as a participant id.
    /// </summary>
    public ParticipantId( string value )
        : base( value )
    {
    }
  }
}
