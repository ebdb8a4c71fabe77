using DevExpress.XtraBars;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public static class BarItemUtility
  {
    /// <summary>
    /// A null value gives 0. A string that is not a whole number makes int.Parse throw
    /// FormatException.
    /// </summary>
    public static int GetInt(BarEditItem item)
    {
      var value = item.EditValue;
      // If nothing is set then search range defaults to zero.
      if (null == value)
      {
        return 0;
      }
      // decimal must be tested for before convertable as a double
      else if (value is decimal)
      {
        return System.Convert.ToInt32((decimal) value);
      }
      // String must be tested for before convertable as an int
      else if (value is string)
      {
        return int.Parse((string) value);
      }
      else if (value is int)
      {
        return (int)value;
      }
      else if (value is float)
      {
        // Halves round to even, so 2.5 gives 2 and 3.5 gives 4.
        return (int)System.Math.Round((float)value);
      }
      else if (value is double)
      {
        return (int)System.Math.Round((double)value);
      }
      else
      {
        return int.Parse(value.ToString());
      }
    }
  }
}
