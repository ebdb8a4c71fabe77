/*
 * Gathers the application's configuration sets behind one read-only interface, so a holder of
 * IApplicationConfig reaches the messaging, presentation, resource, service, surface, user and UX
 * settings, plus the selected variant.
 */
using Nortenia.CommonInterfaces.Config;
using Nortenia.MessagingFramework;

namespace Nortenia.CyvoBex.Config
{
   public interface IApplicationConfig
   {
      AppConfigEnum ConfigVariant { get; }

      IMessagingConfig MessagingConfig { get; }
      IPresentationConfig PresentationConfig { get; }
      IResourceManagementConfig ResourceManagementConfig { get; }
      IServiceConfig ServiceConfig { get; }
      ISurfaceConfig SurfaceConfig { get; }
      IUserEssentialsConfig UserEssentialsConfig { get; }
      IUserPreferencesConfig UserPreferencesConfig { get; }
      IUXConfig UxConfig { get; }
   }
}
