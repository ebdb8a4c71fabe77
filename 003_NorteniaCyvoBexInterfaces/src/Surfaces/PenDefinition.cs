/*
 * Describes a drawing pen: stroke size, rotation, tip shape, color, highlighter flag and pen type,
 * plus an id and a name. Equality and hashing cover the drawing attributes but not the id or name,
 * so two pens that draw alike compare equal. Copy makes a matching pen with its own id, while
 * UpdateFrom overwrites every field including the id. Color and tip are carried in JSON as
 * strings.
 */
using System;
using System.Drawing;
using System.Windows.Ink;
using Newtonsoft.Json;
using Nortenia.Commons.IO;
using Nortenia.Commons.UI;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  [JsonObject( MemberSerialization.OptIn )]
  public class PenDefinition
  {
    public enum PenTypeEnum
    {
      None,
      Pen,
      Brush
    }

    private string m_id;
    private string m_name;
    /// <summary>
    /// Defaults: a 2 by 2 stroke, an elliptical tip, black, no rotation, not a highlighter, and
    /// PenType None.
    /// </summary>
    private int m_rotation = 0;
    private double m_strokeWidth = 2;
    private double m_strokeHeight = 2;
    private StylusTip m_stylusTip = StylusTip.Ellipse;
    private Color m_color = Color.Black;
    private bool m_isHighlighter;
    private PenTypeEnum m_penType;

    public override string ToString()
    {
      return string.Format( "PenDefinition {0}: {1}, {2}x{3}, {4}", m_id, m_penType, m_strokeWidth, m_strokeHeight, m_color );
    }

    /// <summary>
    /// Leaves out m_id and m_name.
    /// </summary>
    protected bool Equals(PenDefinition other)
    {
      return
        m_rotation == other.m_rotation &&
        m_strokeWidth.Equals(other.m_strokeWidth) && 
        m_strokeHeight.Equals(other.m_strokeHeight) && 
        m_stylusTip == other.m_stylusTip && 
        m_color.Equals(other.m_color) && 
        m_isHighlighter.Equals(other.m_isHighlighter) && 
        m_penType == other.m_penType;
    }

    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      // The exact runtime type must match, so a derived pen never equals a base pen.
      if (obj.GetType() != GetType()) return false;
      return Equals((PenDefinition) obj);
    }

    /// <summary>
    /// Hashes the same fields that Equals compares, so equal pens hash alike.
    /// </summary>
    public override int GetHashCode()
    {
      unchecked
      {
        // Each step multiplies by 397 and XORs in the next field inside unchecked, so overflow
        // wraps instead of throwing.
        int hash = m_rotation;
        hash = (hash * 397) ^ m_strokeWidth.GetHashCode();
        hash = (hash * 397) ^ m_strokeHeight.GetHashCode();
        hash = (hash * 397) ^ (int) m_stylusTip;
        hash = (hash * 397) ^ m_color.GetHashCode();
        hash = (hash * 397) ^ m_isHighlighter.GetHashCode();
        hash = (hash * 397) ^ (int) m_penType;
        return hash;
      }
    }

    public PenDefinition()
    {
      // Every new pen gets a fresh GUID id, including pens built by Copy.
      m_id = System.Guid.NewGuid().ToString();
    }

    public PenDefinition Copy()
    {
      // The object initializer runs after the constructor, so the copy keeps its newly generated
      // id rather than this pen's.
      return new PenDefinition()
             {
                m_color = m_color,
                m_isHighlighter = m_isHighlighter,
                m_name = m_name,
                m_penType = m_penType,
                m_rotation = m_rotation,
                m_strokeHeight = m_strokeHeight,
                m_strokeWidth = m_strokeWidth,
                m_stylusTip = m_stylusTip
             };
    }

    [JsonProperty]
    public string Id { get { return m_id; } private set { m_id = value; } }
    [JsonProperty]
    public string Name { get { return m_name; } set { m_name = value; } }
    [JsonProperty]
    public int Rotation
    {
      get { return m_rotation; }
      set { m_rotation = value; }
    }
    [JsonProperty]
    public double StrokeWidth
    {
      get { return m_strokeWidth; }
      set { m_strokeWidth = value; }
    }
    [JsonProperty]
    public double StrokeHeight
    {
      get { return m_strokeHeight; }
      set { m_strokeHeight = value; }
    }

    [JsonProperty]
    public string ColorString { get { return ColorUtility.ToString( Color ); } set { Color = ColorUtility.ParseColor( value ); } }

    [JsonProperty]
    public string StylusTipString { get { return StylusTip.ToString(); } set { StylusTip ink = StylusTip.Ellipse; Enum.TryParse( value, out ink ); m_stylusTip = ink; } }
    public StylusTip StylusTip
    {
      get { return m_stylusTip; }
      set { m_stylusTip = value; }
    }
    public Color Color
    {
      get { return m_color; }
      set { m_color = value; }
    }

    [JsonProperty]
    public bool IsHighlighter
    {
      get { return m_isHighlighter; }
      set { m_isHighlighter = value; }
    }

    [JsonProperty]
    public PenTypeEnum PenType
    {
      get { return m_penType; }
      set { m_penType = value; }
    }

    public string Serialize()
    {
      // PenCollection uses this string for each pen in its serialized form.
      return JsonUtility.ToJson(this);
    }

    public void UpdateFrom( PenDefinition other )
    {
      // Unlike Copy, this takes over the id as well, so this pen assumes the other pen's identity.
      m_id = other.m_id;
      m_color = other.m_color;
      m_isHighlighter = other.m_isHighlighter;
      m_name = other.Name;
      m_penType = other.m_penType;
      m_rotation = other.m_rotation;
      m_strokeHeight = other.m_strokeHeight;
      m_strokeWidth = other.m_strokeWidth;
      m_stylusTip = other.m_stylusTip;
    }
  }
}
