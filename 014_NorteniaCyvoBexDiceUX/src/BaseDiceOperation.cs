/*
 * Holds the fixed display data for one dice operation: a name, a tooltip, and a small and a large
 * bitmap. All four are set once in the constructor and exposed read-only through the
 * IDiceRollUXComponent properties.
 */
namespace Nortenia.CyvoBex.DiceUX
{
  using System.Drawing;
  using CyvoBex.Interfaces;

  class BaseDiceOperation : IDiceRollUXComponent
  {
    #region Variables
    private readonly string m_name;
    private readonly string m_toolTip;
    private readonly Bitmap m_smallIcon;
    private readonly Bitmap m_largeIcon;
    #endregion

    public BaseDiceOperation(string name, string toolTip, Bitmap smallIcon, Bitmap largeIcon)
    {
      m_name = name;
      m_largeIcon = largeIcon;
      m_smallIcon = smallIcon;
      m_toolTip = toolTip;
    }

    public string Name
    {
      get { return m_name; }
    }

    public Bitmap SmallIcon
    {
      get { return m_smallIcon; }
    }

    public Bitmap LargeIcon
    {
      get { return m_largeIcon; }
    }

    public string ToolTip
    {
      get { return m_toolTip; }
    }
  }
}
