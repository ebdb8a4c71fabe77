/*
 * Turns a property-reading lambda such as x => x.Name into its PropertyInfo, or throws
 * ArgumentException for any other lambda body.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Nortenia.Commons.Value
{
	public static class Reflect<T>
	{
		/// <summary>
		/// The property read by a lambda such as x => x.Name.
		/// </summary>
		public static PropertyInfo GetProperty(Expression<Func<T, object>> getter)
		{
			Expression body = getter.Body;
			UnaryExpression convert = body as UnaryExpression;
			// A value-type property read as object arrives boxed: x => x.Count has the body
			// Convert(x.Count), so the Convert is unwrapped first.
			if (convert != null && convert.NodeType == ExpressionType.Convert)
				body = convert.Operand;
			MemberExpression member = body as MemberExpression;
			PropertyInfo property = member == null ? null : member.Member as PropertyInfo;
			if (property == null)
				throw new ArgumentException("Not a property access: " + getter, "getter");
			return property;
		}
	}
}
