/*
 * Serializable holder that pairs an object with the full name of its runtime type's assembly,
 * captured at construction; the parameterless constructor leaves both null until the setters fill
 * them.
 */
using System;

namespace Nortenia.Commons.Persist
{
	[Serializable]
	public class PersistentObjectWrapper<T> where T : class 
	{
	    private string m_assemblyName;
		private T wrappedObject;
		
		public PersistentObjectWrapper() {}
		public PersistentObjectWrapper(T wrappedObject) 
		{
	        m_assemblyName = wrappedObject.GetType().Assembly.FullName;
			this.wrappedObject = wrappedObject;
		}		
		
		public string AssemblyName
		{
			get { return m_assemblyName; }
			set { m_assemblyName = value; }
		}
			
		public T WrappedObject
		{
			get { return wrappedObject; }
			set { wrappedObject = value; }
		}
	}
}
