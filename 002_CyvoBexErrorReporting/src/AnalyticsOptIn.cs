/*
 * Decides whether anonymous error reports may be sent by reading one per-user registry flag; only
 * a stored true counts as opt-in, so a missing value gives false.
 */
using System;
using Nortenia.Commons.Windows;
using Nortenia.Commons.Util;

namespace CyvoBex.ErrorReporting
{
  public static class AnalyticsOptIn
  {
    const string ValuePath = @"HKEY_CURRENT_USER\Software\Nortenia\CyvoBex\SmartAssemblyReportUsage";

    public static bool IsOptedIn
    {
      get
      {
        try
        {
          var setting = RegistryUtility.ReadBool(ValuePath);
          return setting.HasValue && setting.Value;
        }
        catch (Exception ex)
        {
          LogHelper logger = new LogHelper("CyvoBex.ErrorReporting.AnalyticsOptIn");
          logger.LogError("Error retrieving analytics opt-in registry key.", ex);
          // A failed read is logged and treated as not opted in, so callers of the property never
          // see the exception.
          return false;
        }
      }
    }
  }
}
