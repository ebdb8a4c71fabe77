/*
 * Builds a readable dump of an object by reflection: its public non-indexed properties are listed
 * by name and expanded recursively. A type whose ToString is overridden anywhere below object is
 * printed with that ToString instead. One visited list is shared across the whole walk, so cycles
 * end, and any object met again by reference prints as already visited with its Instance id.
 */
using System.Text;
using System.Reflection;

namespace Nortenia.Commons.Lang
{
	public static class ToStringHelper
	{
		public static string ToString(object obj)
		{
			return ToString(obj, new System.Collections.Generic.List<Instance>());
		}

		private static string ToString(object obj, System.Collections.Generic.List<Instance> visited)
		{
			// Each object is recorded before its properties are walked, so a property that points
			// back to it is caught. obj must be non-null, because GetType is called next.
			visited.Add(new Instance(obj));

			System.Type objType = obj.GetType();
			StringBuilder buf = new StringBuilder();
			buf.Append(objType.Name).Append("{ ");

			// Strings and built-in primitives declare their own ToString, so they come back as
			// plain values; the type-name prefix already in buf is discarded on this path.
			if (HasNonDefaultToStringMethod(objType))
			{
				return obj.ToString();
			}

			PropertyInfo[] fields = objType.GetProperties();
			for (int i = 0; i < fields.Length; ++i)
			{
				PropertyInfo field = fields[i];
				// Indexers need arguments and cannot be read with a null index list.
				if (field.GetIndexParameters().Length > 0)
				{
					continue;
				}
				string fieldValueString;
				object fieldValue = field.GetValue(obj, null);
				if (fieldValue == null)
				{
					fieldValueString = "<null>";
				}
				else
				{
					Instance alreadyVisited = null;
					// Only reference-type values are checked for revisits; value types are always
					// expanded.
					if (!fieldValue.GetType().IsValueType && ((alreadyVisited = findByReference(visited, fieldValue)) != null))
					{
						fieldValueString = "<already visited>";
						fieldValueString = fieldValueString + "(instance " + alreadyVisited.InstanceId + ")";
					}
					else
					{
						fieldValueString = ToString(fieldValue, visited);
					}
				}
				buf.Append((i > 0 ? ", " : "") + field.Name + " = " + fieldValueString);
			}
			 buf.Append(" }");
			return buf.ToString();
		}

		private static Instance findByReference(System.Collections.Generic.List<Instance> list, object target)
		{
			foreach (Instance instance in list)
			{
				if (object.ReferenceEquals(instance.Obj, target))
				{
					return instance;
				}
			}
			return null;
		}

		private static bool HasNonDefaultToStringMethod(System.Type type)
		{
			MethodInfo toStringMethod = type.GetMethod("ToString", new System.Type[0]);
			// True if the public parameterless ToString found through the type's hierarchy is
			// declared anywhere other than System.Object.
			return false == toStringMethod.DeclaringType.Equals(typeof(object));
		}
	}
}
