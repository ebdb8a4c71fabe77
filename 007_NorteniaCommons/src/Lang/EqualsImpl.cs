using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Drawing;
using Nortenia.Commons.Geometry;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Lang
{
	/// <summary>
	/// Compares objects field by field through reflection, including private fields inherited from
	/// base classes, and records the first field that differs.
	/// </summary>
	public class EqualsImpl<T>
	{
		private string reasonForInequality = "no reason specified";
		private string unequalField = "not specified";

		public bool EqualObjects(object lhs, object rhs, params string[] ignoredFields)
		{
			// Unlike EqualsHelper, assignable types are accepted here, so subclasses of T pass
			// this check.
			if (lhs != null && !typeof(T).IsAssignableFrom(lhs.GetType()))
			{
				reasonForInequality = "type of first argument is not " + typeof(T);
				return false;
			}
			if (rhs != null && !typeof(T).IsAssignableFrom(rhs.GetType()))
			{
				reasonForInequality = "type of second argument is not " + typeof(T);
				return false;
			}

			// proceed with cast
			return Equals((T)lhs, (T)rhs, ignoredFields);
		}

		/// <returns>Returns false if lhs is not equal to rhs.  Also, if unequal,
		/// the UnequalField and ReasonForInequality properties are set appropriately.</returns>
		public bool Equals(T lhs, T rhs, params string[] ignoredFields)
		{
			if (lhs == null && rhs == null)
				return true;
			else if (lhs == null && rhs != null)
				return falseBecause("<objref>", "lhs is null and rhs is not");
			else if (rhs == null && lhs != null)
				return falseBecause("<objref>", "lhs is non-null and rhs is null");
			else if (Object.ReferenceEquals(lhs, rhs))
				return true;

			// Fields come from the runtime type of lhs, so rhs must be an instance of that type;
			// otherwise the objects are unequal.
			Type type = lhs.GetType();
			if (false == type.IsInstanceOfType(rhs))
				return falseBecause("<objref>", "type of rhs is not " + type);
			if (false == type.IsClass)
				throw new InvalidOperationException("Structs and enums not supported yet.  Tried to compare " + type);

			// Collect all fields.  We have to explicitly loop to get private inherited variables
			List<FieldInfo> fields = new List<FieldInfo>();
			collectFields(type, fields, ignoredFields);
			foreach (FieldInfo field in fields)
			{
				// Delegate fields, which back events, are skipped so that subscribers do not
				// affect equality.
				if (false == isEvent(field))
				{
					object[] attributes = field.GetCustomAttributes(typeof(Equality), false);
					if (attributes != null && attributes.Length > 0)
					{
						// Only the first Equality attribute is used; it replaces the default
						// comparison for that field.
						Equality equality = (Equality)attributes[0];
						EqualityResult result = equality.AreEqual(field.GetValue(lhs), field.GetValue(rhs));
						if (!result.IsEqual)
						{
							unequalField = field.Name;
							reasonForInequality = result.ReasonForInequality;
							return false;
						}
					}
					else
					{
						if (field.FieldType == typeof(Rectangle))
						{
							// A Rectangle or Color mismatch returns false without setting
							// UnequalField or the reason, so both keep their previous values.
							if (!RectangleUtility.AreEqual((Rectangle)field.GetValue(lhs), (Rectangle)field.GetValue(rhs)))
							{
								return false;
							}
						}
						else if (field.FieldType == typeof(Color))
						{
							if (!ColorUtility.AreEqualARGB((Color)field.GetValue(lhs), (Color)field.GetValue(rhs)))
							{
								return false;
							}
						}
						else if (!safeEquals(field.Name, field.GetValue(lhs), field.GetValue(rhs)))
						{
							return false;
						}
					}
				}
			}

			return true;
		}

		/// <returns>
		/// Returns the variable which was found to be unequal between the two objects.
		/// Only valid after calling Equals.
		/// </returns>
		public string UnequalField
		{
			get { return unequalField; }
		}

		private bool isEvent(FieldInfo fieldInfo)
		{
			return typeof(Delegate).IsAssignableFrom(fieldInfo.FieldType);
		}

		/// <returns>
		/// Returns the reason why the objects were evaluatelted as unequal.
		/// </returns>
		public string ReasonForInequality
		{
			get { return reasonForInequality; }
		}

		private bool safeEquals<FieldT>(string fieldName, FieldT lhs, FieldT rhs)
		{
			if (lhs == null && rhs == null)
				return true;
			else if (lhs == null && rhs != null)
				return falseBecause(fieldName, "lhs is null and rhs is not");
			else if (rhs == null && lhs != null)
				return falseBecause(fieldName, "lhs is non-null and rhs is null");
			else if (lhs is Bitmap)
			{
				// The Bitmap path leaves the reason fields unset when it returns false.
				return BitmapUtility.AreEqual(lhs as Bitmap, rhs as Bitmap);
			}
			else if (lhs is DateTime)
			{
				// DateTimes are compared through their string form, so values that differ below
				// the precision ToString shows, such as milliseconds, compare equal.
				return object.Equals(lhs.ToString(), rhs.ToString());
			}
			else if (lhs.Equals(rhs) == false)
			{
				return falseBecause(fieldName, "unequal field values:  lhs is <" + lhs + "> and rhs is <" + rhs + ">");
			}

			return true;
		}

		private bool falseBecause(string fieldName, string reason)
		{
			unequalField = fieldName;
			reasonForInequality = reason;
			return false;
		}

		/// <summary>
		/// Recursively store all fields not in the ignore list.
		/// </summary>
		private void collectFields(Type type, List<FieldInfo> fields, string[] ignoredFields)
		{
			// get all fields of this one object
			if (false == type.BaseType.Equals(typeof(object)))
			{
				collectFields(type.BaseType, fields, ignoredFields);
			}

			FieldInfo[] objFields = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			List<string> strFields = new List<string>(ignoredFields);

			foreach (FieldInfo field in objFields)
			{
				if (false == strFields.Contains(field.Name))
				{
					fields.Add(field);
				}
			}
		}
	}
}
