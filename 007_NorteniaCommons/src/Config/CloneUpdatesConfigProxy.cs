using System;
using System.Reflection;
using Castle.DynamicProxy;
using log4net;
using Nini.Config;

namespace Nortenia.Commons.Config
{
	/// <summary>
	/// This class proxies an IConfig implementation and ensures that the
	/// changes to the target are reflected once changed configuration
	/// is persisted. This is useful for configurations that are implemented
	/// as "over-laid" over multiple files.
	/// </summary>
	internal class CloneUpdatesConfigProxy
		: IInterceptor
	{
		/// <summary>
		/// One generator is shared by every wrapped config, so proxy types are built once and
		/// reused instead of being rebuilt on each Wrap call.
		/// </summary>
		private static readonly ProxyGenerator ProxyGenerator = new ProxyGenerator();
		private readonly IConfigSource m_userConfigSource;
		private readonly string m_configName;

		public static IConfig Wrap(IConfig target, IConfigSource userConfigSource)
		{
			// The section name is taken from the target now, so the user file gets a section with
			// the same name even if it has none yet.
			return ProxyGenerator.CreateInterfaceProxyWithTarget<IConfig>(target, new CloneUpdatesConfigProxy(target.Name, userConfigSource));
		}

		public CloneUpdatesConfigProxy(string configName, IConfigSource userConfigSource)
		{
			m_configName = configName;
			m_userConfigSource = userConfigSource;
		}

		/// <summary>
		/// We purely override 
		/// void Set( String key, object value ); 
		/// in 
		/// namespace Nini.Config { public interface IConfig}
		/// method.
		/// 
		/// This method will be reflect the change into the
		/// alternative config.
		/// 
		/// other methods are downstream only 
		/// </summary>
		/// <param name="invocation"></param>
		public void Intercept(IInvocation invocation)
		{
			// Only the two-argument Set(string, object) is mirrored; every other call, reads
			// included, goes straight to the target.
			if (IsMethodToIntercept(invocation, "Set", typeof (String), typeof (object)))
			{
				var key = (String) invocation.Arguments[0];
				var value = invocation.Arguments[1];

				// The user section is looked up on every Set rather than cached, so a section
				// added or removed in between is still found.
				IConfig userConfig = m_userConfigSource.Configs[m_configName];
				if (userConfig == null)
				{
					userConfig = m_userConfigSource.AddConfig(m_configName);
				}
				// The user file is written before the target, so if this throws, the target keeps
				// its old value.
				userConfig.Set(key, value);
			}

			// the original 'set'
			invocation.Proceed();
		}

		private bool IsMethodToIntercept(IInvocation invocation, string methodName, params Type[] argTypes)
		{
			// Name, parameter types and argument count must all match, which keeps other overloads
			// named Set from being mirrored.
			if (!Object.Equals(invocation.Method.Name, methodName))
				return false;

			ParameterInfo[] invocationParameters = invocation.Method.GetParameters();
			if (invocationParameters.Length != argTypes.Length)
				return false;
			for (int i = 0; i < argTypes.Length; i++)
			{
				if (invocationParameters[i].ParameterType != argTypes[i])
					return false;
			}

			if (invocation.Arguments.Length != argTypes.Length)
				return false;

			return true;
		}
	}
}
