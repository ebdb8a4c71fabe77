/*
 * Calls one named public method of ObjT with a fixed argument on any number of targets. The method
 * is bound as an open instance delegate, so the target is supplied on each call; the
 * closed-delegate constructor uses only that delegate's method name. Exceptions go to the error
 * handler, which by default rethrows and so ends InvokeEach at the first failure.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Nortenia.Commons.Delegates
{
	public class OpenDelegate<ObjT, ArgT>
	{
		public delegate void ClosedDelegate(ArgT arg);

		public delegate bool ErrorHandler(ObjT obj, Exception e);

		private delegate void Invoker(ObjT obj, ArgT arg);

		private Invoker invoker;
		private ArgT arg;

		public OpenDelegate(ClosedDelegate closedDelegate, ArgT arg)
			: this(closedDelegate.Method.Name, arg)
		{
		}

		public OpenDelegate(string methodName, ArgT arg)
		{
			MethodInfo method = typeof(ObjT).GetMethod(methodName);
			invoker = (Invoker) Delegate.CreateDelegate(typeof (Invoker), null, method);
			this.arg = arg;
		}

		private ErrorHandler errorHandler = new ErrorHandler(DefaultErrorHandler);

		public void InvokeOn(ObjT target)
		{
			try
			{
				invoker(target, arg);
			}
			catch (Exception e)
			{
				// The handler's bool result is ignored; a handler that returns instead of throwing
				// lets InvokeEach go on to the next target.
				errorHandler(target, e);
			}
		}

		public void InvokeEach(IEnumerable<ObjT> targets)
		{
			foreach (ObjT target in targets)
			{
				InvokeOn(target);
			}
		}

		public void SetErrorHandler(ErrorHandler handler)
		{
			errorHandler = handler;
		}

		private static bool DefaultErrorHandler(ObjT target, Exception e)
		{
			throw e;
		}
	}
}
