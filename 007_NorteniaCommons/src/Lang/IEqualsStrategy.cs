/*
 * A pluggable comparison that gives an EqualityResult for two objects.
 */
using Nortenia.Commons.Util;
namespace Nortenia.Commons.Lang
{
   public interface IEqualsStrategy
   {
      EqualityResult AreEqual(object obj1, object obj2);
   }        
}
