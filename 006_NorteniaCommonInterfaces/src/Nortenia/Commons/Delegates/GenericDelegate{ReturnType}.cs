using System;

namespace Nortenia.Commons.Delegates
{
  /// <summary>
  /// A delegate that returns a value.
  /// 
  /// This class is used to share the same delegate definitions between two applications
  /// without sharing the whole code base. The use case is poor-man RMI where an application
  /// creates a remote object and sends a reference to another application. A remote object
  /// is created by serializing all state it needs to the other application and an object
  /// is created there. Any methods called on the object are serialized and requests are
  /// sent back to the original application to invoke those methods.
  /// </summary>
  public class GenericDelegate<ReturnType>
  {
    //Delegate Signatures
    public delegate ReturnType NoArgs();
    /// <summary>
    /// The generic argument count sets which signature to use; each of these is declared inside the
    /// closed class, so the return type is fixed by the outer type argument.
    /// </summary>
    public delegate ReturnType OneArg<T>(T t);
    /// <summary>
    /// Two-argument form; add further arities here rather than nesting more generic classes, so
    /// both applications see the same delegate types.
    /// </summary>
    public delegate ReturnType TwoArgs<T1, T2>(T1 t1, T2 t2);
  }
}
