/*
 * A named layer with a new Guid-string Id for each instance and a visibility flag that starts
 * false. Each setter stores the value and raises its change event on every assignment, even when
 * the value is unchanged.
 */
using System;
namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  public class SurfaceLayer
  {
    public event EventHandler IsVisibleChanged;
    public event EventHandler NameChanged;

    private bool m_isVisible;
    private string m_name;

    public SurfaceLayer(string name)
    {
      Id = Guid.NewGuid().ToString();
      // No handler can be attached yet, so setting Name here raises no event.
      Name = name;
    }

    public string Id { get; private set; }

    public string Name
    {
      get { return m_name; }
      set
      {
        m_name = value;
        if(null != NameChanged) NameChanged(this, EventArgs.Empty);
      }
    }

    public bool IsVisible
    {
      get { return m_isVisible; }
      set
      {
        m_isVisible = value;
        if(null != IsVisibleChanged) IsVisibleChanged(this, EventArgs.Empty);
      }
    }
  }
}
