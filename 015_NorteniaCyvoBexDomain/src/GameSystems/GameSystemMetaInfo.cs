/*
 * Holds the descriptive record of a game system: an id, name and editability fixed at
 * construction, settable text fields, and three members created empty with the object. Attributes
 * are reached through an ICollection that callers may change directly. Citations are read through
 * an IEnumerable and added through AddCitation.
 */
using System.Collections.Generic;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.Util;

namespace Nortenia.CyvoBex.Domain.GameSystems
{
  /// <summary>
  /// The published description of a game system: authorship, logo, citations and the attributes
  /// its characters carry.
  /// </summary>
  public class GameSystemMetaInfo
  {
    private readonly string m_id;
    private readonly string m_name;
    private readonly bool m_isEditable;
    /// <summary>
    /// Created with the object and exposed without a setter, so the same logo instance is kept for
    /// the object's whole life.
    /// </summary>
    private readonly EmbeddedImage m_logo = new EmbeddedImage();
    private readonly List<GameSystemAttribute> m_attributeInventory = new List<GameSystemAttribute>();
    private readonly List<Citation> m_citations = new List<Citation>();

    public GameSystemMetaInfo( string id, string name, bool isEditable )
    {
      m_id = id;
      m_name = name;
      m_isEditable = isEditable;
    }

    public string Id
    {
      get { return m_id; }
    }

    public string Name
    {
      get { return m_name; }
    }

    public bool IsEditable
    {
      get { return m_isEditable; }
    }

    public string AdaptedBy { get; set; }

    public string Author { get; set; }

    public string CopyrightNotice { get; set; }

    public string Description { get; set; }

    public int Revision { get; set; }

    public EmbeddedImage Logo
    {
      get { return m_logo; }
    }

    public ICollection<GameSystemAttribute> AttributeInventory
    {
      // Returns the backing list itself, so adding to or removing from it changes this object's
      // inventory.
      get { return m_attributeInventory; }
    }

    public IEnumerable<Citation> Citations
    {
      get { return m_citations; }
    }

    public void AddCitation( Citation citation )
    {
      // Null and duplicate citations are stored as given.
      m_citations.Add( citation );
    }
  }
}
