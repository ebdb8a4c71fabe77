/*
 * Field attribute that picks the IEqualsStrategy used to compare one field. Either a built-in
 * strategy is chosen by EqualityType, or a strategy class is given by its Type. AreEqual simply
 * forwards to the chosen strategy.
 */
using System;
using System.Collections.Generic;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Lang
{
	/// <summary>
	/// This attribute specifies the way fields are to be compared
	/// when used with the EqualsHelper and EqualsImpl classes
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class Equality : Attribute
	{
		/// <summary>
		/// Built once in the static constructor; every attribute using the same EqualityType shares
		/// one strategy instance.
		/// </summary>
		private static Dictionary<EqualityType, IEqualsStrategy> strategyByEqualityType;

		static Equality()
		{
			strategyByEqualityType = new Dictionary<EqualityType, IEqualsStrategy>();
			strategyByEqualityType[EqualityType.Same] = new SameEqualsStrategy();
			strategyByEqualityType[EqualityType.Equals] = new EqualsEqualsStrategy();
			strategyByEqualityType[EqualityType.Ignore] = new IgnoreEqualsStrategy();
			strategyByEqualityType[EqualityType.NullMatch] = new NullMatchEqualsStrategy();
			strategyByEqualityType[EqualityType.ToString] = new ToStringEqualsStrategy();
			strategyByEqualityType[EqualityType.EqualElementsAnyOrder] = new EqualElementsAnyOrder();
			strategyByEqualityType[EqualityType.EqualDictionaryKeys] = new EqualDictionaryKeys();
			strategyByEqualityType[EqualityType.ElementsInOrder] = new EqualElementsInOrder();
		}

		public Equality(Type type)
		{
			// Needs a public parameterless constructor on the given type. Each attribute built
			// this way gets its own new strategy instance.
			strategy = (IEqualsStrategy)type.GetConstructor(new Type[0]).Invoke(new object[0]);
		}

		public Equality(EqualityType type)
		{
			// A value missing from the map throws KeyNotFoundException when the attribute is
			// constructed.
			strategy = strategyByEqualityType[type];
		}

		public EqualityResult AreEqual(object obj1, object obj2)
		{
			return strategy.AreEqual(obj1, obj2);
		}

		private IEqualsStrategy strategy;
	}
}
