/*
 * Stores one user-scoped preference, whether to follow surface focus automatically, which defaults
 * to false, and raises AutoFollowSurfaceFocusChanged whenever it is set.
 */
using System;
using Nortenia.Commons.Config;
using Nortenia.Commons.EventHandling;

namespace Nortenia.CyvoBex.Config
{
   public interface IUserPreferencesConfig : IConfigSet
   {
      bool AutoFollowSurfaceFocus { get; set; }
      event EventHandler AutoFollowSurfaceFocusChanged;
   }

   public class UserPreferencesConfig : AbstractConfig, IUserPreferencesConfig
   {
      public const string SectionName = "UserPreferences";
      private readonly BoolConfigProperty m_autoFollowSurfaceFocus = new BoolConfigProperty("UserPreferences", "AutoFollowSurfaceFocus", ConfigScope.User, false);

      public UserPreferencesConfig( ISettingsSource settingsSource )
         : base( settingsSource )
      {
         Properties = new IConfigProperty[] { m_autoFollowSurfaceFocus };
      }

      public bool AutoFollowSurfaceFocus
      {
         get
         {
            return m_autoFollowSurfaceFocus.Value;
         }
         set
         {
            m_autoFollowSurfaceFocus.Value = value;
            // Fires after the value is stored, so handlers read the new value. It fires on every
            // assignment, even one that repeats the current value.
            EventUtility.FireEvent( AutoFollowSurfaceFocusChanged, this, EventArgs.Empty );
         }
      }

      public event EventHandler AutoFollowSurfaceFocusChanged;
   }
}
