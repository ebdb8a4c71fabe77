using System;

namespace Nortenia.Commons.Lang
{
  /// <summary>
  /// Utility methods that implement common functional programming idioms.
  /// </summary>
  public static class FunctionalUtility
  {
    /// <summary>
    /// Extension method that allows an object to do something strongly typed to the supplied type if of
    /// the correct type.
    /// </summary>
    /// <typeparam name="TargetT">The type that should be downcast to.</typeparam>
    /// <param name="arg">The object that should be cast.</param>
    /// <param name="action">The action to invoke if object is of the correct type. It is exucted like so
    /// if (arg is TargetT) action((TargetT)arg);</param>
    public static void DoAs<TargetT>( this object arg, Action<TargetT> action ) where TargetT : class
    {
      // The as cast requires a reference type, which is why TargetT is constrained to class.
      var target = arg as TargetT;
      // Null arg and arg of the wrong type are both skipped silently.
      if( null != target )
      {
        action( target );
      }
    }
  }
}
