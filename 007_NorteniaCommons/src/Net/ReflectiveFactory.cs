/*
 * Creates objects of one fixed type through its parameterless constructor, which is looked up once
 * when the factory is built; CreateServiceInstance ignores the configuration reader and returns a
 * new object each call.
 */
using System;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Net
{
    public class ReflectiveFactory : IServiceFactory
    {
        private readonly Type m_typeToInstantiate;
        private readonly System.Reflection.ConstructorInfo m_ctor;

        public ReflectiveFactory(Type typeToInstantiate)
        {
            m_typeToInstantiate = typeToInstantiate;
            m_ctor = m_typeToInstantiate.GetConstructor( new Type[0] );
        }

        public object CreateServiceInstance(PropertyReader configReader)
        {
            return m_ctor.Invoke(new Object[0]);
        }
    }
}
