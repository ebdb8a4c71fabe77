using System;
using System.Collections.Generic;
using Nortenia.Commons.EventHandling;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Domain.Notes
{
  /// <summary>
  /// Domain representation of a Notebook.
  /// 
  /// A notebook is a scratch space for GM notes.
  /// </summary>
  [Serializable]
  public class Notebook
  {
    /// <summary>
    /// Construct a notebook with specified unique id.
    /// </summary>
    public Notebook( string id, string name )
    {
      m_id = id;
      m_name = name;
    }

    /// <summary>
    /// A logical section within the notebook.
    /// </summary>
    [Serializable]
    public class Section
    {
      private string m_name;
      private List<Page> m_pages = new List<Page>( 1 );

      /// <summary>
      /// The name of the section.
      /// </summary>
      public string Name
      {
        get
        {
          return m_name;
        }
        set
        {
          m_name = value;
          // The event fires on every assignment, even when the new name equals the old one, so
          // handlers may run without a real change.
          EventUtility.FireEvent( NameChanged, this, EventArgs.Empty );
        }
      }

      /// <summary>
      /// Returns the live list, so callers add and remove pages directly and no event is raised for
      /// such changes.
      /// </summary>
      public IList<Page> Pages
      {
        get
        {
          return m_pages;
        }
      }

      /// <summary>
      /// Fired when the name of the section changes.
      /// </summary>
      [field: NonSerialized]
      public event EventHandler NameChanged;
    }

    /// <summary>
    /// A page that contains notes. 
    /// </summary>
    [Serializable]
    public class Page
    {
      private List<Note> m_notes = new List<Note>( 1 );
    }

    String m_id;
    String m_name;
    /// <summary>
    /// Sections start with capacity one; the list grows on demand and order of insertion is kept.
    /// </summary>
    List<Section> m_sections = new List<Section>( 1 );
  }
}
