/*
 * Models a character sheet as an identity fixed at construction, settable descriptive fields and
 * an ordered list of pages. Each page holds positioned elements that may name a game system
 * attribute. Pages go in only through AddPage, while a page hands out its element list directly
 * for callers to fill.
 */
using System.Collections.Generic;
using System.Drawing;
using Nortenia.Commons.Graphic;

namespace Nortenia.CyvoBex.Domain.GameSystems
{
  /// <summary>
  /// A printed-style character sheet of a game system: pages with a background image and
  /// elements bound to attributes.
  /// </summary>
  public class CharacterSheet
  {
    private readonly string m_id;
    private readonly string m_name;
    private readonly string m_gameSystemId;
    /// <summary>
    /// Pages keep the order in which AddPage received them.
    /// </summary>
    private readonly List<Page> m_pages = new List<Page>();

    public CharacterSheet( string id, string name, string gameSystemId )
    {
      m_id = id;
      m_name = name;
      m_gameSystemId = gameSystemId;
    }

    public string Id
    {
      get { return m_id; }
    }

    public string Name
    {
      get { return m_name; }
    }

    public string GameSystemId
    {
      get { return m_gameSystemId; }
    }

    public string Author { get; set; }

    public string CopyrightNotice { get; set; }

    public string Description { get; set; }

    public string RoleName { get; set; }

    public bool IsEditable { get; set; }

    public int Revision { get; set; }

    public IEnumerable<Page> Pages
    {
      // Returns the live list typed as IEnumerable, so outside code adds pages through AddPage and
      // still sees later additions.
      get { return m_pages; }
    }

    public void AddPage( Page page )
    {
      // Nothing is checked, so a null page or the same page added twice is stored as given.
      m_pages.Add( page );
    }

    /// <summary>
    /// One page of the sheet.
    /// </summary>
    public class Page
    {
      private readonly List<PageElement> m_elements = new List<PageElement>();

      public Page( string name )
      {
        Name = name;
      }

      public string Name { get; set; }

      public string Description { get; set; }

      public EmbeddedImage BackgroundImage { get; set; }

      public List<PageElement> Elements
      {
        // Unlike CharacterSheet.Pages, this returns the mutable list itself, so callers add and
        // remove elements directly.
        get { return m_elements; }
      }
    }

    /// <summary>
    /// A visual element placed on a page, optionally showing a game system attribute.
    /// </summary>
    public class PageElement
    {
      private readonly string m_elementTypeName;
      /// <summary>
      /// Rectangle is a value type held in a readonly field, so an element's bounds cannot change
      /// after construction.
      /// </summary>
      private readonly Rectangle m_boundingRectangle;

      public PageElement( string elementTypeName, Rectangle boundingRectangle )
      {
        m_elementTypeName = elementTypeName;
        m_boundingRectangle = boundingRectangle;
      }

      public string ElementTypeName
      {
        get { return m_elementTypeName; }
      }

      public Rectangle BoundingRectangle
      {
        get { return m_boundingRectangle; }
      }

      /// <summary>
      /// The constructor does not set this, so it stays null until assigned.
      /// </summary>
      public string BoundAttribute { get; set; }
    }
  }
}
