/*
 * A closed set of surface tools, each named by a string. The class has a private constructor, so
 * the static fields are the only instances. Parsing maps a name to one of those instances, and
 * equality compares names, so two references to the same tool always match.
 */
using System;
using System.Collections.Generic;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  public class SurfaceToolEnum
  {
    private readonly string m_name;

    public string Name
    {
      get { return m_name; }
    }

    public static readonly SurfaceToolEnum None = new SurfaceToolEnum( "None");
    public static readonly SurfaceToolEnum Pen = new SurfaceToolEnum( "Pen");
    public static readonly SurfaceToolEnum Brush = new SurfaceToolEnum( "Brush");
    public static readonly SurfaceToolEnum DrawLine = new SurfaceToolEnum( "DrawLine");
    public static readonly SurfaceToolEnum DrawRectangle = new SurfaceToolEnum( "DrawRectangle");
    public static readonly SurfaceToolEnum DrawEllipse = new SurfaceToolEnum("DrawEllipse");
    public static readonly SurfaceToolEnum EraseByPixel = new SurfaceToolEnum( "EraseByPixel");
    public static readonly SurfaceToolEnum EraseByStroke = new SurfaceToolEnum( "EraseByStroke");
    public static readonly SurfaceToolEnum Select = new SurfaceToolEnum( "Select");

    public static readonly SurfaceToolEnum DrawZoneRectangle = new SurfaceToolEnum("DrawZoneRectangle");
    public static readonly SurfaceToolEnum DrawZonePolygon = new SurfaceToolEnum("DrawZonePolygon");

    /// <summary>
    /// Lookup table for TryParse. It must stay below the fields it lists, because static
    /// initializers run in text order, and an earlier position would fill it with nulls.
    /// </summary>
    private static readonly List<SurfaceToolEnum> Values = new List<SurfaceToolEnum>() 
    { 
      None, Pen, Brush, EraseByPixel, EraseByStroke, Select, 
      DrawZonePolygon, DrawZoneRectangle, 
      DrawLine, DrawRectangle, DrawEllipse
    };

    public static bool TryParse( string name, out SurfaceToolEnum value )
    {
      // Null, empty or whitespace input counts as success and gives None, so Parse does not throw
      // for blank names.
      if( String.IsNullOrWhiteSpace( name ) )
      {
        value = None;
        return true;
      }

      foreach ( var surfaceTool in Values )
      {
        // Matching is exact and case-sensitive: "Pen" parses, but "pen" gives false with a null
        // value, which Parse turns into a FormatException.
        if( surfaceTool.m_name == name )
        {
          value = surfaceTool;
          return true;
        }
      }
      value = null;
      return false;
    }

    public static SurfaceToolEnum Parse( string name )
    {
      SurfaceToolEnum value;
      if ( TryParse( name, out value ) )
      {
        return value;
      }
      throw new FormatException( name + " is not a valid SurfaceToolEnum" );
    }

    private SurfaceToolEnum( string name)
    {
      m_name = name;
    }

    public override string ToString()
    {
      return m_name;
    }

    protected bool Equals( SurfaceToolEnum other )
    {
      return String.Equals( m_name, other.m_name );
    }

    public override bool Equals( object obj )
    {
      if( null == obj ) return false;
      if( ReferenceEquals( this, obj ) ) return true;
      if( obj.GetType() != GetType() ) return false;
      return Equals( ( SurfaceToolEnum ) obj );
    }

    public override int GetHashCode()
    {
      return null != m_name ? m_name.GetHashCode() : 0;
    }

    public static bool operator ==( SurfaceToolEnum left, SurfaceToolEnum right )
    {
      // Static object.Equals returns true for two nulls and false for one null, and otherwise
      // calls the override, so the operators accept null operands.
      return Equals( left, right );
    }

    public static bool operator !=( SurfaceToolEnum left, SurfaceToolEnum right )
    {
      return !Equals( left, right );
    }
  }
}
