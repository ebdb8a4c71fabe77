/*
 * Wraps a logger with checks that log a message and then either throw IllegalValueException (the
 * Invalid methods) or return a bool (the Warn methods and IsTrueWarnOtherwise). The first two
 * constructors build a LogHelper tagged with this source file and chain to the one that takes an
 * ILogHelper.
 */
using System;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Value
{
	public class ValueUtility
	{
        private static readonly string ThisFile = SourceInfo.CurrentSourceFile();
		private readonly ILogHelper m_logger;

		#region Constructors

		public ValueUtility( Type type )
			: this( new LogHelper(type, ThisFile) )
		{
		}

        public ValueUtility(string name)
            : this(new LogHelper(name, ThisFile))
        {
        }
			
        public ValueUtility(ILogHelper logHelper)
		{
			m_logger = logHelper;
		}		

		#endregion Constructors

		#region Invalid Value

		public T InvalidIfNull<T>(T obj, string objName)
		{
			// Comparing with default(T) means value types fail at their zero value too:
			// InvalidIfNull(0, "count") logs and throws just as a null reference would.
			if (Equals(obj, default(T)))
			{
				m_logger.LogError(BuildUnexpectedNullMessage(objName, typeof(T)));
				throw new IllegalValueException(objName);
			}

			return obj;
		}

		public string InvalidIfNullOrEmpty(string obj, string objName)
		{
			// Whitespace-only text is rejected as well; for example "  " trims to length zero.
			if (string.IsNullOrEmpty(obj) || obj.Trim().Length == 0)
			{
				m_logger.LogError(BuildUnexpectedNullMessage(objName, typeof(string)));
				throw new IllegalValueException(objName);
			}

			return obj;
		}

		public bool WarnIfNull<T>(T obj, GenericDelegate<String>.NoArgs messageProvider)
		{
			// The message delegate is called only when a warning is logged, so its cost is paid on
			// the null path alone.
			if (Equals(obj, default(T)))
			{
				m_logger.LogWarning(messageProvider());
			}

			// Returns true when the value is null or default, so callers can branch on the
			// warning.
			return Equals(obj, default(T));
		}

		public bool WarnIfNull<T>(T obj, string objName)
		{
			if (Equals(obj, default(T)))
			{
				m_logger.LogWarning(BuildUnexpectedNullMessage(objName, typeof(T)));
			}

			return Equals(obj, default(T));
		}

		private static string BuildUnexpectedNullMessage(string msg, Type expectedType)
		{
            return string.Format("Expected an object of type: {0}.  {1}", expectedType, msg);
		}

		public void InvalidIfTrue(bool condition, string message)
		{
			if (condition)
			{
				m_logger.LogError(message);
			    throw new IllegalValueException(message);
			}
		}

		public void InvalidIfFalse(bool condition, string message)
		{
			if (!condition)
			{
				m_logger.LogError(message);
                throw new IllegalValueException(message);
			}
		}

		public bool WarnIfTrue(bool condition, string message)
		{
			if (condition)
			{
				m_logger.LogWarning(message);
			}

			return condition;
		}

		#endregion Invalid Value

		public bool IsTrueWarnOtherwise(bool condition, String message)
		{
			if (!condition)
			{
				m_logger.LogWarning(message);
			}
			return condition;
		}

		/// <summary>
		/// Verify that two values match.
		/// </summary>
		/// <param name="existing">the existing value</param>
		/// <param name="candidate">the new value</param>
		/// <returns>true if the two values don't conflict and one needs to be set</returns>
		public static bool MatchesOrNoValue<T>(T existing, T candidate) where T : class
		{
			// Null on either side counts as no conflict: ("a", null) gives true, and ("a", "b")
			// gives false.
			if ((existing != null) && (candidate != null))
			{
				return Equals(existing, candidate);
			}
			return true;
		}

		/// <summary>
		/// Returns true only when count is zero; negative counts pass without a warning.
		/// </summary>
		public bool WarnIfZero(int count, string objName)
		{
			if (0 == count)
			{
				m_logger.LogWarning(string.Format("'{0}' was zero.", objName));
				return true;
			}
			return false;
		}
	}
}
