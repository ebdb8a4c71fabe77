/*
 * Named integer comparisons that can be passed around as values; each evaluates i1 against i2 in
 * that order, so LT(2, 3) is true.
 */
namespace Nortenia.Commons.Util
{
  public static class CompareInt
  {
    public delegate bool Op( int i1, int i2 );

    public static readonly Op LTE = ( i1, i2 ) => i1 <= i2;
    public static readonly Op LT = ( i1, i2 ) => i1 < i2;
    public static readonly Op GTE = ( i1, i2 ) => i1 >= i2;
    public static readonly Op GT = ( i1, i2 ) => i1 > i2;
    public static readonly Op EQ = ( i1, i2 ) => i1 == i2;
  }
}
