using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// Array helpers; most methods throw on null arrays, except where a method states otherwise.
  /// </summary>
  public static class ArrayUtility
  {
    /// <summary>
    /// Return true if the 2 arrays contain the same elements.
    /// If the inOrder parameter is true; the order of the elements is tested as well.
    /// </summary>
    /// <param name="a1">array 1</param>
    /// <param name="a2">array 2</param>
    /// <param name="inOrder">true to test order; false to ignore order</param>
    public static bool EqualElements<T>( T[] a1, T[] a2, bool inOrder, out EqualityResult result )
    {
      if (inOrder)
      {
        // The in-order comparison passes arrays straight through, so null arrays give a
        // null-mismatch result.
        return EqualElementsInOrder.AreEqual(a1, a2, out result);
      }
      else
      {
        // A null array becomes an empty list, so null and an empty array compare as equal here.
        return EqualElementsAnyOrder.AreEqual(ArrayToList(a1), ArrayToList(a2), out result);
      }
    }

    /// <summary>
    /// A helper method to convert arrays to lists.
    /// </summary>
    /// <typeparam name="T">The type of the items to be put in the list.</typeparam>
    /// <param name="array">The array to convert.</param>
    /// <returns>The list representing the array or an empty list if array is <c>null</c>.</returns>
    public static List<T> ArrayToList<T>(T[] array)
    {
      // The list copies the elements rather than wrapping the array.
      return array == null ? new List<T>() : new List<T>(array);
    }

    /// <summary>
    /// Return true if the 2 arrays contain the same elements.
    /// If the inOrder parameter is true; the order of the elements is tested as well.
    /// </summary>
    /// <param name="a1">array 1</param>
    /// <param name="a2">array 2</param>
    /// <param name="inOrder">true to test order; false to ignore order</param>
    public static bool EqualElements<T>(T[] a1, T[] a2, bool inOrder)
    {
      EqualityResult result;
      return EqualElements(a1, a2, inOrder, out result);
    }

    /// <summary>
    /// Resize the array (create a new array in a larger size)
    /// and copy any existing values into it.
    /// </summary>
    /// <param name="oldArray">the old array, may be null</param>
    /// <param name="newSize">the new array size</param>
    /// <returns>a new array with existing values as many fit.</returns>
    private static T[] ResizeArray<T>( T[] oldArray, int newSize )
    {
      // oldArray must not be null; the only caller checks this first.
      int oldSize = oldArray.Length;
      int preserveLength = Math.Min( oldSize, newSize );
      // For example, resizing a 3-element array to 5 copies 3 elements and leaves 2 slots at
      // default(T).
      var newArray = CreateArray<T>( newSize );

      // When newSize is zero nothing is copied, and Array.Copy is never called with a length of
      // zero.
      if ( preserveLength > 0 )
      {
        Array.Copy( oldArray, newArray, preserveLength );
      }

      return newArray;
    }

    /// <summary>
    /// create an array.
    /// </summary>
    /// <param name="size">the number of elements of the array</param>
    private static T[] CreateArray<T>( int size )
    {
      Type type = typeof(T);
      return (T[])Array.CreateInstance(type, size);
    }

    /// <summary>
    /// Append multiple new elements to the end of the array.
    /// The old array may be null.
    /// </summary>
    /// <param name="oldArray">the old array, may be null</param>
    /// <param name="newElements">the values are multiple comma delimited args to append.
    /// NOTE:try not to leave off the array qualifier on the values or it will cause the unchecked warning.
    /// </param>
    /// <returns>a new array including the oldArray values and values.</returns>
    public static T[] AppendElement<T>(T[] oldArray, params T[] newElements)
    {
      if (newElements == null || newElements.Length == 0)
      {
        // The same instance is returned, not a copy, when there is nothing to append.
        return oldArray;
      }

      T[] newArray;
      int startPoint = 0;

      if (oldArray == null)
      {
        // A null oldArray behaves like an empty one.
        newArray = CreateArray<T>(newElements.Length);
      }
      else
      {
        startPoint = oldArray.Length;
        newArray = ResizeArray<T>(oldArray, oldArray.Length + newElements.Length);
      }

      // For example, appending [x, y] to [a, b, c] writes into indexes 3 and 4 of a 5-element
      // array.
      for (int i = 0, j = startPoint; i < newElements.Length; i++, j++)
      {
        newArray[j] = newElements[i];
      }

      return newArray;
    }

    /// <summary>
    /// Return true if the array is null or contains no elements.
    /// Making this idiom more accessible
    /// </summary>
    public static bool IsNullOrEmpty<T>(this T[] array)
    {
      return null == array || array.Length == 0;
    }

    /// <summary>
    /// Convert a list of T into an array of T
    /// </summary>
    /// <typeparam name="T">The type of the objects in the list.</typeparam>
    /// <param name="list">The list to convert.</param>
    /// <returns>The array containing items from the list.</returns>
    public static T[] FromList<T>(List<T> list)
    {
      // A null list throws.
      var array = new T[list.Count];
      int i = 0;
      foreach (T obj in list)
      {
        array[i++] = obj;
      }
      return array;
    }

    /// <summary>
    /// Convert an enumerable into an array containing objects from the enumerable mapped through the
    /// transform.
    /// </summary>
    /// <typeparam name="TargetT">The target type.</typeparam>
    /// <typeparam name="SourceT">The source type.</typeparam>
    /// <param name="items">The enumerable containing the objects to be transformed.</param>
    /// <param name="transform">The function to transform the objects.</param>
    /// <returns>The array of target objects.</returns>
    public static TargetT[] From<TargetT, SourceT>(IEnumerable<SourceT> items,
                                                      Func<SourceT, TargetT> transform)
    {
      // Null items give null, not an empty array.
      if (items == null)
        return null;

      var list = new List<TargetT>();
      foreach (SourceT source in items)
      {
        list.Add(transform(source));
      }
      return FromList(list);
    }

    /// <summary>
    /// Fill an array with a specified value.
    /// </summary>
    /// <typeparam name="T">The type of the elements in the array.</typeparam>
    /// <param name="array">The array to fill.</param>
    /// <param name="value">The value to place into all elements in the array.</param>
    public static void Fill<T>(T[] array, T value)
    {
      // Every element refers to the same value; for reference types no copies are made.
      for (int i = 0; i < array.Length; i++)
      {
        array[i] = value;
      }

    }

    /// <summary>
    /// Fill a 2-D array with a specified value.
    /// </summary>
    /// <typeparam name="T">The type of the elements in the array.</typeparam>
    /// <param name="array">The array to fill.</param>
    /// <param name="value">The value to place into all elements in the array.</param>
    public static void FillRectangularArray<T>(T[,] array, T value)
    {
      int rowCount = array.GetLength(0);
      int columnCount = array.GetLength(1);
      for (int i = 0; i < rowCount; i++)
      {
        for (int j = 0; j < columnCount; j++)
        {
          array[i,j] = value;
        }
      }
    }

    /// <summary>
    /// Finds the first difference between 2 arrays
    /// </summary>
    /// <param name="a1">The left-hand array, ie. the expected result.</param>
    /// <param name="a2">The right-hand array; ie, the actual result.</param>
    /// <param name="diffIndex">The first index in the arrays containing mismatched elements.</param>
    /// <returns>
    ///   <code>true</code> if the arrays are different; false otherwise.
    /// </returns>
    public static bool FindDifference<T>(T[] a1, T[] a2, out int diffIndex)
    {
      return FindDifference<T>(a1, a2, out diffIndex, CompareUtility.Equals<T>);
    }

    /// <summary>
    /// Finds the first difference between 2 arrays
    /// </summary>
    /// <typeparam name="T">The type of the items in the array.</typeparam>
    /// <param name="a1">The left-hand array, ie. the expected result.</param>
    /// <param name="a2">The right-hand array; ie, the actual result.</param>
    /// <param name="diffIndex">The first index in the arrays containing mismatched elements.</param>
    /// <param name="eq">The delegate that determines whether an element is different.</param>
    /// <returns>
    ///   <code>true</code> if the arrays are different; false otherwise.
    /// </returns>
    public static bool FindDifference<T>(T[] a1, T[] a2, out int diffIndex, CompareUtility.EqualityFunction<T> eq)
    {
      // When the lengths differ, diffIndex is the last index the two arrays share; for lengths 3
      // and 5 it is 2. If either array is empty, it is -1 while the method still returns true.
      if (a1.Length != a2.Length)
      {
        diffIndex = Math.Min(a1.Length, a2.Length) - 1;
        return true;
      }

      for (int i = 0; i < a1.Length; i++)
      {
        if (!eq(a1[i], a2[i]))
        {
          diffIndex = i;
          return true;
        }
      }
      // -1 means no difference was found.
      diffIndex = -1;
      return false;
    }

    /// <summary>
    /// Finds the first difference between 2 2-D arrays
    /// </summary>
    /// <param name="a1">The left-hand array, ie. the expected result.</param>
    /// <param name="a2">The right-hand array; ie, the actual result.</param>
    /// <param name="diffLocI">An error code dealing with sizes.</param>
    /// <param name="diffLocJ">The first index in the second dimension that is different.</param>
    /// <returns>
    ///   <code>true</code> if the arrays are different; false otherwise.
    /// </returns>
    public static bool FindDifference<T>(T[,] a1, T[,] a2, out int diffLocI, out int diffLocJ)
    {
      return FindDifference(a1, a2, out diffLocI, out diffLocJ, CompareUtility.Equals<T>);
    }

    /// <summary>
    /// Finds the first difference between 2 2-D arrays
    /// </summary>
    /// <param name="a1">The left-hand array, ie. the expected result.</param>
    /// <param name="a2">The right-hand array; ie, the actual result.</param>
    /// <param name="diffLocI">An error code dealing with sizes.</param>
    /// <param name="diffLocJ">The first index in the second dimension that is different.</param>
    /// <param name="eq">The delegate that determines whether an element is different.</param>
    /// <returns>
    ///   <code>true</code> if the arrays are different; false otherwise.
    /// </returns>
    public static bool FindDifference<T>(T[,] a1, T[,] a2, out int diffLocI, out int diffLocJ, CompareUtility.EqualityFunction<T> eq)
    {
      // On a size mismatch the larger length is reported, an index past the end of both arrays;
      // for example, 3 and 5 rows give diffLocI = 5 and diffLocJ = 0.
      if (a1.GetLength(0) != a2.GetLength(0))
      {
        diffLocI = Math.Max(a1.GetLength(0), a2.GetLength(0));
        diffLocJ = 0;
        return true;
      }
      // The second dimension is checked only after the first matches; a mismatch there reports
      // diffLocI = 0 and the larger column count.
      if (a1.GetLength(1) != a2.GetLength(1))
      {
        diffLocI = 0;
        diffLocJ = Math.Max(a1.GetLength(1), a2.GetLength(1));
        return true;
      }

      int rowCount = a1.GetLength(0);
      int columnCount = a1.GetLength(1);
      // The scan goes row by row, so the first difference reported is the earliest in row-major
      // order.
      for (int i = 0; i < rowCount; i++)
      {
        for (int j = 0; j < columnCount; j++)
        {
          if (!eq(a1[i, j], a2[i, j]))
          {
            diffLocI = i;
            diffLocJ = j;
            return true;
          }
        }
      }
      diffLocI = -1;
      diffLocJ = -1;
      return false;
    }


    #region Array2D Serialization/Deserialization

    /// <summary>
    /// This utility function will take a 2 dimensional array and convert it to a base 64 string.
    /// </summary>
    /// <param name="data">An array of doubles.</param>
    /// <returns>The array represented as a base-64 string.</returns>
    public static string Array2DToBase64String<T>(T[,] data)
    {
      var bf = new BinaryFormatter();
      using (MemoryStream ms = new MemoryStream())
      {
        bf.Serialize(ms, data);
        // The whole serialized form is buffered in memory before it is encoded.
        byte[] rentData = ms.ToArray();
        return Convert.ToBase64String(rentData);
      }
    }

    /// <summary>
    /// This utility function takes a string that represents a 2-d array and returns the
    /// 2-d array.
    /// </summary>
    /// <param name="str">String representing 2d double array in base 64.</param>
    /// <returns>The array.</returns>
    public static T[,] Array2DFromBase64String<T>(string str)
    {
      // Throws FormatException when the input is not valid base 64.
      byte[] data = Convert.FromBase64String(str);
      using (MemoryStream ms = new MemoryStream(data))
      {
        var bf = new BinaryFormatter();
        // The binder limits which types can be created during deserialization; any other type
        // throws SerializationException.
        bf.Binder = new ArrayElementBinder<T>();
        return (T[,])bf.Deserialize(ms);
      }
    }

    /// <summary>
    /// Restricts deserialization to the array type, its element type and primitive types.
    /// </summary>
    private sealed class ArrayElementBinder<T> : SerializationBinder
    {
      public override Type BindToType(string assemblyName, string typeName)
      {
        Type type = Type.GetType(typeName + ", " + assemblyName);
        // Type.GetType returns null for a name it cannot resolve, and that case also throws.
        if (null != type && (type == typeof(T) || type == typeof(T[,]) || type.IsPrimitive || type == typeof(string)))
        {
          return type;
        }
        throw new SerializationException("Unexpected type in serialized array: " + typeName);
      }
    }
    #endregion

    #region To String List renderings

    /// <summary>
    /// The default delimiter is a comma followed by a space.
    /// </summary>
    public static string ToStringList<T>(this IEnumerable<T> involved)
    {
      return ToStringList(involved, ", ");
    }

    public static string ToStringList<T>(this IEnumerable<T> involved, char delimiter)
    {
      return ToStringList(involved, new String(delimiter, 1));
    }

    public static string ToStringList<T>(this IEnumerable<T> enumerable, string delimiter)
    {
      // Every IEnumerable<T> is also an IEnumerable, so a null input stays null and produces an
      // empty string.
      var enumer = enumerable as IEnumerable;
      return ToStringList(enumer, delimiter);
    }

    public static string ToStringList(IEnumerable involved, char delimiter)
    {
      return ToStringList(involved, new String(delimiter, 1));
    }

    public static string ToStringList(IEnumerable involved, string delimiter)
    {
      // Null input gives an empty string, not null.
      if (null == involved)
        return String.Empty;

      var sb = new StringBuilder();
      int count = 0;
      foreach (object item in involved)
      {
        // Null elements are skipped without a delimiter; for example, [a, null, b] gives "a, b".
        if (null == item)
        {
          continue;
        }
        // A delimiter goes before every element except the first non-null one.
        if (count > 0)
        {
          sb.Append(delimiter);
        }
        sb.Append(item.ToString());
        count++;
      }
      return sb.ToString();
    }

    public static List<T> ToList<T>( T[] array )
    {
      // Unlike ArrayToList, a null array throws here.
      return new List<T>( array );
    }
    #endregion

    public static bool HasItems<T>(T[] array)
    {
      return !IsNullOrEmpty(array);
    }

    /// <summary>
    /// Array.FindIndex throws on a null array.
    /// </summary>
    static public bool Contains<T>( T[] array, T item )
    {
      return -1 != Array.FindIndex( array, FindPredicates.EqualTo( item ) );
    }

    static public bool HasNonNullItems<T>(T[] array) where T: class
    {
      // Returns true if at least one element is non-null, not if all of them are.
      return -1 != Array.FindIndex( array, x => null != x );
    }

    static public bool HasNonEmptyItems(string[] array)
    {
      // An item that is null, empty or only whitespace does not count.
      return -1 != Array.FindIndex( array, s => !String.IsNullOrWhiteSpace(s) );
    }
  }
}
