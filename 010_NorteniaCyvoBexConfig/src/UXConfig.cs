/*
 * Keeps user-scoped UX settings: error-report prompting, hover time and size, an experimental tab
 * switch and the surface thumbnail size. Typed property fields hold the values. The constructor
 * lists all six fields in Properties for AbstractConfig, and each public property forwards to its
 * field's Value.
 */
using System.Drawing;
using Nortenia.Commons.Config;

namespace Nortenia.CyvoBex.Config
{
   /// <summary>
   /// Declares the UX settings. SurfaceThumbnailSize uses System.Drawing.Size, so width and height
   /// are read and written together.
   /// </summary>
   public interface IUXConfig : IConfigSet
   {
      bool PromptToSendError { get; set; }
      int MaxSendErrorPromptsPerHour { get; set; }
      int SurfaceHoverTimeMs { get; set; }
      int SurfaceHoverSizePixels { get; set; }
      bool ShowExperimentalTab { get; set; }
      Size SurfaceThumbnailSize { get; set; }
   }

   public class UXConfig : AbstractConfig, IUXConfig
   {
      /// <summary>
      /// Section name matching the literal in each field below; keep them equal when renaming.
      /// </summary>
      public const string SectionName = "UXConfig";

      /// <summary>
      /// PromptToSendError defaults to true and MaxSendErrorPromptsPerHour to 1. This class only
      /// stores both values and counts nothing itself.
      /// </summary>
      private readonly BoolConfigProperty m_promptToSendError = new BoolConfigProperty("UXConfig", "PromptToSendError", ConfigScope.User, true);
      private readonly IntConfigProperty m_maxSendErrorPromptsPerHour = new IntConfigProperty("UXConfig", "MaxSendErrorPromptsPerHour", ConfigScope.User, 1);
      /// <summary>
      /// Hover time defaults to 1000 and hover size to 3, with no bounds checked here.
      /// </summary>
      private readonly IntConfigProperty m_surfaceHoverTimeMs = new IntConfigProperty("UXConfig", "SurfaceHoverTimeMs", ConfigScope.User, 1000);
      private readonly IntConfigProperty m_surfaceHoverSizePixels = new IntConfigProperty("UXConfig", "SurfaceHoverSizePixels", ConfigScope.User, 3);
      private readonly BoolConfigProperty m_showExperimentalTab = new BoolConfigProperty("UXConfig", "ShowExperimentalTab", ConfigScope.User, false);
      /// <summary>
      /// The thumbnail default is a 100 by 100 Size. Size is a struct, so the getter hands out a
      /// copy, and changing the setting means assigning a whole new Size.
      /// </summary>
      private readonly SizeConfigProperty m_surfaceThumbnailSize = new SizeConfigProperty("UXConfig", "SurfaceThumbnailSize", ConfigScope.User, new Size(100, 100));

      public UXConfig( ISettingsSource settingsSource )
         : base( settingsSource )
      {
         // This array's order differs from the field order but holds the same six fields. A new
         // setting needs a field, an entry here and a property.
         Properties = new IConfigProperty[]
         {
            m_promptToSendError,
            m_maxSendErrorPromptsPerHour,
            m_showExperimentalTab,
            m_surfaceHoverSizePixels,
            m_surfaceHoverTimeMs,
            m_surfaceThumbnailSize
         };
      }

      public bool PromptToSendError
      {
         get
         {
            return m_promptToSendError.Value;
         }
         set
         {
            m_promptToSendError.Value = value;
         }
      }

      public int MaxSendErrorPromptsPerHour
      {
         get
         {
            return m_maxSendErrorPromptsPerHour.Value;
         }
         set
         {
            m_maxSendErrorPromptsPerHour.Value = value;
         }
      }

      public int SurfaceHoverTimeMs
      {
         get
         {
            return m_surfaceHoverTimeMs.Value;
         }
         set
         {
            m_surfaceHoverTimeMs.Value = value;
         }
      }

      public int SurfaceHoverSizePixels
      {
         get
         {
            return m_surfaceHoverSizePixels.Value;
         }
         set
         {
            m_surfaceHoverSizePixels.Value = value;
         }
      }

      public bool ShowExperimentalTab
      {
         get
         {
            return m_showExperimentalTab.Value;
         }
         set
         {
            m_showExperimentalTab.Value = value;
         }
      }

      public Size SurfaceThumbnailSize
      {
         get
         {
            return m_surfaceThumbnailSize.Value;
         }
         set
         {
            m_surfaceThumbnailSize.Value = value;
         }
      }
   }
}
