/*
 * Groups string constants for the app name, the default skin, custom skin names and font family
 * names; PresentationConfig takes its font defaults from FontNames.
 */
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Config;

namespace Nortenia.CyvoBex.Config
{
  public class PresentationConstants
  {
    public const string SimpleAppName = "CyvoBex";
    public const string DefaultSkinName = "Caramel";

    /// <summary>
    /// Internal, so these skin names are visible only inside this assembly.
    /// </summary>
    internal class CustomSkinNames
    {
      public const string CyvoBexFantasy = "CyvoBex Fantasy";
      public const string CyvoBexSciFi = "CyvoBex SciFi";
      public const string CyvoBexHorror = "CyvoBex SciHorror";
    }

    public class FontNames
    {
      public const string BellMT = "Bell MT";
      public const string Georgia = "Georgia";
      public const string FontinRegular = "Fontin";
      public const string GillSansMT = "Gill Sans MT";
      public const string PoorRichard = "PoorRichard";
    }
  }
}
