/*
 * Stacks named controls inside one panel, each docked to fill it, and shows one at a time by
 * bringing it to the front. m_panels keeps the added controls in order for index access.
 * m_shownPanel remembers the last one passed through ShowPanel so that ShownPanelName can report
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Nortenia.WinControls
{
  public class Multipanel :
    Panel
  {
    #region Public Methods
    /// <summary>
    /// Names must be unique, and a duplicate throws before anything is changed. The new panel ends
    /// up on top but is not recorded as shown, so ShownPanelName keeps its old value.
    /// </summary>
    public void Add( Control panel )
    {
      if ( FindPanelByName(panel.Name) != null )
        throw new System.ArgumentException( "Attempted to add a panel with the same name as an existing panel within Multipanel." );
      
      panel.Dock = DockStyle.Fill;
      Controls.Add( panel );
      m_panels.Add( panel );
      
      panel.BringToFront();
    }

    public bool Contains( string name )
    {
      return FindPanelByName( name ) != null;
    }

    /// <summary>
    /// An index outside the list throws from the list indexer before anything is removed. Removing
    /// the shown panel sets ShownPanelName to null, and whatever panel is now in front is not
    /// recorded.
    /// </summary>
    public void Remove( int index )
    {
      Control panel = m_panels[index];
      m_panels.RemoveAt( index );
      Controls.Remove( panel );
      if ( m_shownPanel == panel )
        m_shownPanel = null;
    }

    public void Remove( string name )
    {
      foreach ( Control panel in m_panels.Where( (Control p) => p.Name == name ).ToList() )
      {
        Controls.Remove( panel );
        if ( m_shownPanel == panel )
          m_shownPanel = null;
      }
      m_panels.RemoveAll( (Control p) => p.Name == name ); 
    }

    public IEnumerable<string> PanelNames
    {
      get
      {
        // Evaluated lazily over the live list, so it reflects later additions and removals.
        return m_panels.Select( (Control p) => p.Name );
      }
    }

    public int PanelCount
    {
      get
      {
        return m_panels.Count;
      }
    }

    public string ShownPanelName
    {
      get
      {
        return ( m_shownPanel == null ) ? null : m_shownPanel.Name;
      }
    }
    #endregion

    #region Private Variables
    private readonly List<Control> m_panels = new List<Control>();
    private Control m_shownPanel = null;
    #endregion

    #region Private Methods
    private Control FindPanelByName( string name )
    {
      return m_panels.Where( p => p.Name == name ).FirstOrDefault();
    }
    #endregion

    #region ShowPanel Variations
    public void ShowPanel( int index )
    {
      ShowPanel( m_panels[index] );
    }

    public void ShowPanel( string name )
    {
      Control toShow = FindPanelByName( name );

      if ( toShow == null )
      {
        throw new ArgumentException( "No panel with the name " + name );
      }

      ShowPanel( toShow );
    }

    public void ShowPanel( Control panel )
    {
      if ( !m_panels.Contains( panel ) )
      {
        throw new ArgumentException( "Panel not found: " + panel.Name );
      }

      panel.BringToFront();
      m_shownPanel = panel;
    }
    #endregion
  }
}
