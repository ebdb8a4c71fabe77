/*
 * Delegate types for void callbacks taking zero, one or two generic arguments.
 */
namespace Nortenia.Commons.Delegates
{
	public static class GenericDelegate
	{
		public delegate void NoArgs();
		public delegate void OneArg<T> ( T t );
		public delegate void TwoArgs<T1,T2> ( T1 t1, T2 t2 );
	}
}
