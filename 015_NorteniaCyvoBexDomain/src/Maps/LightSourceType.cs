using System;
using System.Collections.Generic;
using System.Drawing;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Domain.Maps
{
  /// <summary>
  /// <para>Describes a type of light source</para>
  /// </summary>
  [Serializable]
  public class LightSourceType
  {
    /// <summary>
    /// Register a light source type with specified name, color, and radius with no icon.
    /// </summary>
    /// <param name="name">the name of the light source</param>
    /// <param name="color">the color of the light</param>
    /// <param name="brightRadius">the radius within which light is bright</param>
    /// <param name="fullRadius">the radius within which some light is cast</param>
    public static LightSourceType Register( String name, Color color, int brightRadius, int fullRadius )
    {
      return Register( name, color, brightRadius, fullRadius, null );
    }

    /// <summary>
    /// Register a light source type with specified name, color, radius and icons.
    /// </summary>
    /// <param name="name">the name of the light source</param>
    /// <param name="color">the color of the light</param>
    /// <param name="brightRadius">the radius within which light is bright</param>
    /// <param name="fullRadius">the radius within which some light</param>
    /// <param name="iconSpec">the icon to display when this type of light source placed on map</param>
    public static LightSourceType Register( String name, Color color, int brightRadius, int fullRadius, ContentSpec iconSpec )
    {
      var lightSource = new LightSourceType( name, color, brightRadius, fullRadius, iconSpec );

      // Registering an existing name replaces the earlier type in the registry without error;
      // references already handed out keep pointing at the old instance.
      m_instances[name] = lightSource;

      return lightSource;
    }

    /// <summary>
    /// Throws KeyNotFoundException when no type was registered under the name; lookup is case
    /// sensitive per the default string comparer.
    /// </summary>
    public static LightSourceType FromName( String name )
    {
      return m_instances[name];
    }

    /// <summary>
    /// Construct a new type of LightSource with specified name, color, radius and icons.
    /// Do not call this directly, instead use one of the default methods to construct
    /// instances as we need some more book keeping in that case.
    /// </summary>
    /// <param name="name">the name of the light source</param>
    /// <param name="color">the color of the light</param>
    /// <param name="brightRadius">the radius within which light is bright</param>
    /// <param name="fullRadius">the radius within which some light</param>
    /// <param name="iconSpec">the icon to display when this type of light source placed on map</param>
    private LightSourceType( String name, Color color, int brightRadius, int fullRadius, ContentSpec iconSpec )
    {
      m_name = name;
      m_color = color;
      m_brightRadius = brightRadius;
      m_fullRadius = fullRadius;
      m_iconSpec = iconSpec;
    }

    public override string ToString()
    {
      return m_name;
    }

    public override bool Equals( object obj )
    {
      // Comparing exact runtime types means a subclass instance never equals a base instance,
      // keeping Equals symmetric.
      if ( null == obj || GetType() != obj.GetType() )
      {
        return false;
      }
      else
      {
        var o = (LightSourceType)obj;// The casting can't fail so we do the cast here
        // Icon and cached image are ignored, so two types differing only in icon compare equal.
        return ( m_name.Equals( o.m_name ) &&
          m_color.Equals( o.m_color ) &&
          m_fullRadius.Equals( o.m_fullRadius ) &&
          m_brightRadius.Equals( o.m_brightRadius ) );
      }
    }

    /// <summary>
    /// Hash uses only the name, which is consistent with Equals since equal objects share a name;
    /// it changes if Name is reassigned, so mutating a type held in a hashed collection loses it.
    /// </summary>
    public override int GetHashCode()
    {
      return m_name.GetHashCode();
    }

    /// <summary>
    /// Setters mutate the shared registered instance, so changes show everywhere it is used, but
    /// the registry key stays the old name.
    /// </summary>
    public String Name { get { return m_name; } set { m_name = value; } }
    /// <summary>
    /// Radius maps to the full radius, the outer edge of any light, not the bright radius.
    /// </summary>
    public int Radius { get { return m_fullRadius; } set { m_fullRadius = value; } }
    public int BrightRadius { get { return m_brightRadius; } set { m_brightRadius = value; } }
    public Color Color { get { return m_color; } set { m_color = value; } }
    public ContentSpec IconSpec { get { return m_iconSpec; } }
    public Bitmap CachedImage { get { return m_cachedImage; } set { m_cachedImage = value; } }
    public bool HasCachedImage { get { return CachedImage != null; } }

    private static readonly Dictionary<String, LightSourceType> m_instances = new Dictionary<String, LightSourceType>();
    private String m_name;
    private Color m_color = Color.White;
    private int m_fullRadius;
    private int m_brightRadius = 0;
    private readonly ContentSpec m_iconSpec;
    /// <summary>
    /// The bitmap is excluded from serialization and comes back null, so HasCachedImage is false
    /// after deserialization and the image must be rebuilt.
    /// </summary>
    [NonSerialized]
    private Bitmap m_cachedImage = null;
  }
}
