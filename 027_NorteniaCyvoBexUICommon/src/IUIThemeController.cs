using System;
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.CyvoBex.UICommon
{
  public interface IUIThemeController
  {
    UITheme CurrentTheme { get; }

    /// <summary>
    /// Raised with the new theme whenever CurrentTheme changes.
    /// </summary>
    event EventHandler<ObjectEventArgs<UITheme>> ThemeChanged;
  }
}
