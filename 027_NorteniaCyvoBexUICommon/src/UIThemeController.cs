using System;
using System.Collections.Generic;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.EventHandling;

namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// Holds the known themes by id and the one in use. SetThemeById is called with the game's
  /// UIThemeId when a session is synced or a participant changes the theme.
  /// </summary>
  public class UIThemeController : IUIThemeController
  {
    private static readonly UIThemeController s_instance = new UIThemeController( UITheme.Default );

    private readonly Dictionary<string, UITheme> m_themesById = new Dictionary<string, UITheme>();
    private readonly UITheme m_defaultTheme;
    private UITheme m_currentTheme;

    public event EventHandler<ObjectEventArgs<UITheme>> ThemeChanged;

    /// <summary>
    /// The first theme is the default and the initial current theme.
    /// </summary>
    public UIThemeController( params UITheme[] themes )
    {
      foreach( var theme in themes )
      {
        m_themesById[theme.Id] = theme;
      }
      m_defaultTheme = themes[0];
      m_currentTheme = m_defaultTheme;
    }

    public static UIThemeController Instance
    {
      get { return s_instance; }
    }

    public UITheme CurrentTheme
    {
      get { return m_currentTheme; }
    }

    /// <summary>
    /// A null, empty or unknown id selects the default theme. ThemeChanged is raised only when the
    /// current theme actually changes.
    /// </summary>
    public void SetThemeById( string themeId )
    {
      UITheme theme;
      if( string.IsNullOrEmpty( themeId ) || !m_themesById.TryGetValue( themeId, out theme ) )
      {
        theme = m_defaultTheme;
      }
      if( theme == m_currentTheme ) return;

      m_currentTheme = theme;
      ThemeChanged.FireEventWithObject( this, theme );
    }
  }
}
