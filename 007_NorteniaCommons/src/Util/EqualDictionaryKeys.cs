using System.Collections;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// A strategy pattern that tests equality by testing that the two Dictionaries have the
  /// same key sets (ie the same Keys).
  /// </summary>
  public class EqualDictionaryKeys : EqualsStrategy
  {
    protected override EqualityResult doEquals( object lhs, object rhs )
    {
      var leftDict = (IDictionary)lhs;
      var rightDict = (IDictionary)rhs;
      EqualityResult result;
      // Key equality uses each key's Equals, with order ignored.
      EqualElementsAnyOrder.AreEqual( leftDict.Keys, rightDict.Keys, out result );
      return result;
    }
  }
}
