using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq.Expressions;
using System.Reflection;
using Nortenia.Commons.Lang;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Value
{
  public class PropertyAccessor
  {
    /// <summary>
    /// Never populated in this class, so lookups always fall through to reflection.
    /// </summary>
    private readonly Dictionary<string, IStringRepProperty> m_strReps = new Dictionary<string, IStringRepProperty>();
    private static readonly TypeUtility m_typeUtility = new TypeUtility( "Nortenia.Commons.Value.PropertyAccessor" );

    /// <summary>
    /// Shared by all instances and not locked, so adding or removing global converters while others
    /// read from it is not synchronised.
    /// </summary>
    private static readonly Dictionary<Type, IStringRepConverter> m_globalTypeConverters = new Dictionary<Type, IStringRepConverter>();
    
    static PropertyAccessor()
    {
      AddGlobalTypeConverter( StringRepConverters.Base64EncodedBytesConverter );
      AddGlobalTypeConverter( StringRepConverters.Base64EncodedStringConverter );
      AddGlobalTypeConverter( StringRepConverters.BoolConverter );
      AddGlobalTypeConverter( StringRepConverters.ColorConverter );
      AddGlobalTypeConverter( StringRepConverters.ColorSchemeConverter );
      AddGlobalTypeConverter( StringRepConverters.IntConverter );
      AddGlobalTypeConverter( StringRepConverters.NamedSizeConverter );
      AddGlobalTypeConverter( StringRepConverters.PointConverter );
      AddGlobalTypeConverter( StringRepConverters.SizeConverter );
      AddGlobalTypeConverter( StringRepConverters.StringConverter );
      AddGlobalTypeConverter( StringRepConverters.StringIdentityConverter );
    }
    
    /// <summary>
    /// Utility method that takes a getter and a value for the object being set and provides
    /// the KeyValuePair to use to pass to SetPropAsString.  This is designed to allow 
    /// propertyAccessors to be used with static type checking.
    /// </summary>
    /// <typeparam name="TargetT">The type of the object that will be set.</typeparam>
    /// <typeparam name="PropT">The type of the value that will be returned.</typeparam>
    /// <param name="getter">An expression returning the property going to be set.</param>
    /// <param name="propValue">The value of the property to store in the key value pair.</param>
    /// <returns>A key value pair holding the name of the property and it's value as a string.</returns>
    public KeyValuePair<string, string> PropertyToKeyValuePair<TargetT, PropT>( Expression<Func<TargetT, object>> getter, PropT propValue )
    {
      // Throws when no converter is registered for PropT or when the registered one is not a
      // StringRepConverter<PropT>.
      var typeConverter = GetTypeConverter<PropT>();
      PropertyInfo propInfo = Reflect<TargetT>.GetProperty( getter );
      string propName = propInfo.Name;
      string value = typeConverter.ToString( propValue );

      return new KeyValuePair<string, string>( propName, value );
    }

    public string GetPropAsString( object obj, string propName )
    {
      return FindProp( obj, propName ).GetAsString( obj );
    }

    public void SetPropAsString( object obj, string propName, string valueAsString )
    {
      FindProp( obj, propName ).SetAsString( obj, valueAsString );
    }

    private IStringRepProperty FindProp( object obj, string propName )
    {
      if ( m_strReps.ContainsKey( propName ) )
      {
        return m_strReps[ propName ];
      }
      else
      {
        // Throws when the property does not exist; resolved by reflection on every call.
        PropertyInfo propInfo = ReflectionUtility.RequirePropertyInfo( obj.GetType(), propName );
        // Matches the exact declared property type only, so no converter is found for subclasses
        // or nullable forms.
        IStringRepConverter typeConverter = GetTypeConverter( propInfo.PropertyType );
        return new GenericStringRepProperty( propInfo, typeConverter );
      }
    }

    public static void AddGlobalTypeConverter<PropT>( StringRepConverter<PropT> stringRepConverter )
    {
      m_globalTypeConverters[ typeof ( PropT ) ] = stringRepConverter;
    }
    public static void RemoveGlobalTypeConverter( Type propType )
    {
      if ( m_globalTypeConverters.ContainsKey( propType ) )
      {
        m_globalTypeConverters.Remove( propType );
      }
    }

    private readonly Dictionary<Type, IStringRepConverter> m_typeConverters = new Dictionary<Type, IStringRepConverter>();

    public void AddTypeConverter<PropT>( StringRepConverter<PropT> stringRepConverter )
    {
      m_typeConverters[ typeof( PropT ) ] = stringRepConverter;
    }

    /// <summary>
    /// Per-instance converters take priority over global ones for the same type.
    /// </summary>
    private IStringRepConverter GetTypeConverter( Type propType )
    {
      if ( m_typeConverters.ContainsKey( propType ))
      {
        return m_typeConverters[ propType ];
      }
      else if ( m_globalTypeConverters.ContainsKey( propType ) )
      {
        return m_globalTypeConverters[ propType ];
      }
      else throw new InvalidStateException( string.Format("No string converter registered for type, '{0}'.", propType ) );
    }

    private StringRepConverter<PropT> GetTypeConverter<PropT>()
    {
      IStringRepConverter typeConverter = GetTypeConverter( typeof ( PropT ) );

      return m_typeUtility.RequireType<StringRepConverter<PropT>>( typeConverter );
    }
  }
}
