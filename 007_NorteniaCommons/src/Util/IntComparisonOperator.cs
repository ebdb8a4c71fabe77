/*
 * A closed set of five integer comparison operators, each carrying a symbol, a short name, a
 * description and the comparison itself. The private constructor keeps the set closed, and
 * FromSymbol maps text such as "<=" back to its instance.
 */
#region Using Directives


#endregion

namespace Nortenia.Commons.Util
{
  public class IntComparisonOperator
  {
    public delegate bool ComparisonDelegate( int i1, int i2 );

    public static readonly IntComparisonOperator LTE =
      new IntComparisonOperator( "<=", "LTE", "less than or equal to",
                                 ( i1, i2 ) => i1 <= i2 );

    public static readonly IntComparisonOperator LT =
      new IntComparisonOperator( "<", "LT", "less than", ( i1, i2 ) => i1 < i2 );

    public static readonly IntComparisonOperator GTE =
      new IntComparisonOperator( ">=", "GTE", "greater than or equal to",
                                 ( i1, i2 ) => i1 >= i2 );

    public static readonly IntComparisonOperator GT =
      new IntComparisonOperator( ">", "GT", "greater than", ( i1, i2 ) => i1 > i2 );

    public static readonly IntComparisonOperator EQ =
      new IntComparisonOperator( "==", "EQ", "equal to", ( i1, i2 ) => i1 == i2 );

    /// <summary>
    /// Must stay below the five fields: static initializers run in textual order, so declared
    /// earlier this array would hold five nulls.
    /// </summary>
    private static readonly IntComparisonOperator[] Values = new[] { LTE, LT, GTE, GT, EQ };

    private readonly string m_description;
    private readonly ComparisonDelegate m_delegate;
    private readonly string m_name;
    private readonly string m_symbol;

    private IntComparisonOperator( string symbol, string name, string description, ComparisonDelegate op )
    {
      m_symbol = symbol;
      m_name = name;
      m_description = description;
      m_delegate = op;
    }

    public static IntComparisonOperator FromSymbol( string symbol )
    {
      foreach ( IntComparisonOperator member in Values )
      {
        // Exact ordinal match, so "<=" gives LTE while "=" or "=<" gives null.
        if ( member.m_symbol == symbol ) return member;
      }

      return null;
    }
    
    public override string ToString()
    {
      return m_symbol;
    }
    
    /// <summary>
    /// Compares i1 against i2 in that order, so GT.Invoke(5, 3) is true.
    /// </summary>
    public bool Invoke( int i1, int i2 )
    {
      return m_delegate( i1, i2 );
    }
    
    public string Name
    {
      get { return m_name; }
    }

    public string Symbol
    {
      get { return m_symbol; }
    }

    public string Description
    {
      get { return m_description; }
    }

    public ComparisonDelegate Comparer
    {
      get { return m_delegate; }
    }
  }
}
