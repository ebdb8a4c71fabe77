/*
 * Wraps common System.Reflection lookups so failures surface as NorteniaApplicationException with
 * a CommonsError.Util code. The Try methods return null when a property or its public accessor is
 * missing, and each Require method calls its Try counterpart and throws on null. Construction
 * helpers find either a public parameterless constructor or a one-argument constructor of any
 * visibility and invoke it. The rest read a static property, test for static types, build a type
 * name with an assembly part, and read a property by name.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// Utility class that handle helpful complex usage of System.Reflection.
  /// </summary>
  public static class ReflectionUtility
  {
    /// <summary>
    /// Empty arrays shared by every call: NO_ARG_TYPES selects the parameterless constructor and
    /// NO_ARGS is the argument list for static getters.
    /// </summary>
    private static readonly System.Type[] NO_ARG_TYPES = new System.Type[ 0 ];
    private static readonly object[] NO_ARGS = new object[ 0 ];

    public static PropertyInfo RequirePropertyInfo( Type type, string propertyName )
    {
      PropertyInfo result = TryPropertyInfo( type, propertyName );
      if ( null == result )
      {
        throw new NorteniaApplicationException( CommonsError.Util.CANNOT_GET_PROPERTY_INFO, String.Format( "Could not retrieve property \"{0}\" from type {1}", propertyName, type ) );
      }
      return result;
    }

    public static MethodInfo RequirePropertyGetter( Type type, string propertyName )
    {
      MethodInfo result = TryPropertyGetter( type, propertyName );
      if ( null == result )
      {
        throw new NorteniaApplicationException( CommonsError.Util.CANNOT_GET_PROPERTY_GETTER, String.Format( "Could not retrieve getter for property \"{0}\" from type {1}", propertyName, type ) );
      }
      return result;
    }

    public static MethodInfo RequirePropertySetter( Type type, string propertyName )
    {
      MethodInfo result = TryPropertySetter( type, propertyName );
      if ( null == result )
      {
        throw new NorteniaApplicationException( CommonsError.Util.CANNOT_GET_PROPERTY_SETTER, String.Format( "Could not retrieve setter for property \"{0}\" from type {1}", propertyName, type ) );
      }
      return result;
    }

    public static EventInfo RequirePropertyChangedEventInfo( Type containingType, string propertyName )
    {
      // Property Title looks up event TitleChanged; GetEvent(string) finds public events only.
      string name = propertyName + "Changed";
      EventInfo changedEventInfo = containingType.GetEvent( name );
      if ( null == changedEventInfo )
      {
        throw new NorteniaApplicationException(CommonsError.Util.CANNOT_GET_PROPERTY_EVENT_INFO, String.Format("Could not get \"{0}\" event info for type \"{1}\".", name, containingType));
      }
      return changedEventInfo;
    }

    public static T NewInstance<T>( Type type )
    {
      ConstructorInfo ctor = RequireNoArgConstructor(type);
      // The direct cast throws InvalidCastException when the created object is not a T.
      return (T)ctor.Invoke( new object[0] );
    }

    public static ConstructorInfo RequireNoArgConstructor( Type type )
    {
      // GetConstructor(Type[]) matches public instance constructors only, so a private
      // parameterless one still leads to the exception below.
      ConstructorInfo ctor = type.GetConstructor( NO_ARG_TYPES );
      if( null == ctor )
      {
        throw new NorteniaApplicationException( CommonsError.Util.CANNOT_GET_NO_ARG_CTOR,
                                                   String.Format( "Could not retrieve no-arg ctor from type \"{0}\".", type ) );
      }

      return ctor;
    }

    public static InterfaceT ConstructWith<InterfaceT, ArgT>( string implTypeName, ArgT arg ) where InterfaceT : class
    {
      // throwOnError false makes a missing type come back as null so the check below can raise the
      // coded exception, and ignoreCase true matches the name regardless of case; names from
      // GetReflectionFriendlyTypeName carry an assembly part that this lookup accepts.
      Type implType = Type.GetType(implTypeName, false, true);
      if( null == implType )
      {
        throw new NorteniaApplicationException( CommonsError.Util.DYNAMIC_TYPE_NOT_FOUND, String.Format("Could not find type \"{0}\".", implTypeName));
      }
      return ConstructWith<InterfaceT, ArgT>( implType, arg );
    }

    public static ObjT ConstructWith<ObjT, ArgT>(ArgT arg) where ObjT : class
    {
      Type implType = typeof(ObjT);
      return ConstructWith<ObjT, ArgT>(implType, arg);
    }

    public static InterfaceT ConstructWith<InterfaceT, ArgT>( Type implType, ArgT arg ) where InterfaceT : class
    {
      ConstructorInfo ctor =
        implType.GetConstructor( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                                               null, new[] { typeof( ArgT ) },
                                               null );
      if ( null == ctor )
      {
        throw new NorteniaApplicationException(CommonsError.Util.CANNOT_GET_CTOR, String.Format("Could not retrieve ctor from type \"{0}\" taking argument of type \"{1}\".", implType, typeof(ArgT)));
      }

      // Unlike NewInstance, the as cast returns null instead of throwing when the new object does
      // not implement InterfaceT.
      return ctor.Invoke( new object[]{arg} ) as InterfaceT;
    }

    public static MethodInfo TryPropertyGetter( Type type, string propertyName )
    {
      MethodInfo getter = null;
      PropertyInfo info = TryPropertyInfo( type, propertyName );
      if( null != info )
      {
        // false limits this to a public get accessor, so a property with a private getter gives
        // null and RequirePropertyGetter then throws.
        getter = info.GetGetMethod( false );
      }
      return getter;
    }

    public static MethodInfo TryPropertySetter( Type type, string propertyName )
    {
      MethodInfo setter = null;
      PropertyInfo info = TryPropertyInfo( type, propertyName );
      if ( null != info )
      {
        setter = info.GetSetMethod( false );
      }
      return setter;
    }

    private static PropertyInfo TryPropertyInfo( Type type, string propertyName )
    {
      try
      {
        // GetProperty(string) searches public instance and static properties; several with the
        // same name, such as one hidden with new in a derived class, raise
        // AmbiguousMatchException, reported under the same code as a missing property.
        return type.GetProperty( propertyName );
      }
      catch ( AmbiguousMatchException e )
      {
        throw new NorteniaApplicationException(CommonsError.Util.CANNOT_GET_PROPERTY_INFO, String.Format("Ambiguous property \"{0}\" from type {1}", propertyName, type), e);
      }
    }

    /// <summary>
    /// Read a static property on a target type, throwing an exception if that type does not
    /// have said static property.
    /// </summary>
    /// <typeparam name="ReturnT">the type categorization of the property.</typeparam>
    /// <param name="targetType">the type that contains the property.</param>
    /// <param name="propertyName">the name of the property.</param>
    /// <returns>the value of the property.</returns>
    /// <exception cref="ArgumentException">if the property is not static.</exception>
    public static ReturnT ReadStaticProperty<ReturnT>( Type targetType, string propertyName )
    {
      MethodInfo getter = RequirePropertyGetter( targetType, propertyName );

      if( !getter.IsStatic )
      {
        throw new ArgumentException( String.Format( "Property '{0}' on type '{1}' is not static.", propertyName, targetType.Name ) );
      }

      // For a static method Invoke ignores its target, so passing targetType has no effect;
      // unboxing needs ReturnT to match a value-type property exactly.
      return (ReturnT)getter.Invoke( targetType, NO_ARGS );
    }

    /// <summary>
    /// Returns true if the type has no instance constructors and thus probably is static class.
    /// </summary>
    public static bool IsStaticType( Type type )
    {
      // Interfaces also have no instance constructors, so they return true here as well.
      ConstructorInfo[] ctors = type.GetConstructors( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
      return ArrayUtility.IsNullOrEmpty(ctors);
    }

    /// <summary>
    /// Return a string that can be passed to Type.GetType.
    /// It requires a type name and an assmeblyname.
    /// </summary>
    /// <param name="type">the type to be reflection friendly</param>
    /// <returns>a new string</returns>
    public static string GetReflectionFriendlyTypeName( Type type)
    {
      string basicAssemblyName = type.Assembly.GetName().Name;
      // Uses the short assembly name, without version, culture or key: type Sample.Widget in
      // assembly Sample.Core gives "Sample.Widget, Sample.Core".
      return String.Format( "{0}, {1}", type.FullName, basicAssemblyName );
    }

    public static object GetPropertyValue(object obj, string propertyName)
    {
      // A null obj throws NullReferenceException here, before any lookup.
      Type type = obj.GetType();
      PropertyInfo propInfo = RequirePropertyInfo(type, propertyName);
      return propInfo.GetValue(obj, null);
    }

    public static Func<TargetT, object> CreateGetMethodFunc<TargetT>( Expression<Func<TargetT, object>> getter )
    {
      // Each call compiles the expression tree anew; the returned delegate can be kept and reused.
      return getter.Compile();
    }
  }
}
