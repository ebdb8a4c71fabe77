/*
 * Turns an evaluator type name plus a property dictionary into an IDiceEvaluator instance. A fixed
 * table of exact type-name strings maps straight to constructors. Any other name is looked up in
 * dictionaries built once by scanning an assembly for concrete IDiceEvaluator types, and failing
 * that through Type.GetType. A resolved type is built with its StringDictionary constructor when
 * it has one, else with its parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Dice.Evaluators;

namespace Nortenia.CyvoBex.Dice
{
	public class DiceEvaluatorBroker : IDiceEvaluatorBroker
	{
		/// <summary>
		/// Keys are matched as exact strings before any reflection; the factories for the sum, hero
		/// damage and sort evaluators ignore the properties.
		/// </summary>
		private static readonly Dictionary< string, Func< StringDictionary, IDiceEvaluator > > WellKnownEvaluatorFactoryMethods;

		static DiceEvaluatorBroker()
		{
			WellKnownEvaluatorFactoryMethods = new Dictionary< string, Func< StringDictionary, IDiceEvaluator > >();
			WellKnownEvaluatorFactoryMethods[ "Nortenia.CyvoBex.Domain.Dice.Evaluators.SumDiceEvaluator, CyvoBex" ] = ( props ) => new SumDiceEvaluator();
			WellKnownEvaluatorFactoryMethods[ "Nortenia.CyvoBex.Domain.Dice.Evaluators.CountSuccessesDiceEvaluator, CyvoBex" ] = ( props ) => new CountSuccessesDiceEvaluator( props );
			WellKnownEvaluatorFactoryMethods[ "Nortenia.CyvoBex.Domain.Dice.Evaluators.DropDiceEvaluator, CyvoBex" ] = ( props ) => new DropDiceEvaluator( props );
			WellKnownEvaluatorFactoryMethods[ "Nortenia.CyvoBex.Domain.Dice.Evaluators.KeepDiceEvaluator, CyvoBex" ] = ( props ) => new KeepDiceEvaluator( props );
			WellKnownEvaluatorFactoryMethods[ "Nortenia.CyvoBex.Domain.Dice.Evaluators.RerollDiceEvaluator, CyvoBex" ] = ( props ) => new RerollDiceEvaluator( props );
			WellKnownEvaluatorFactoryMethods[ "Nortenia.CyvoBex.Domain.Dice.Evaluators.SpawnDiceEvaluator, CyvoBex" ] = ( props ) => new SpawnDiceEvaluator( props );
			WellKnownEvaluatorFactoryMethods[ "Nortenia.CyvoBex.Domain.Dice.Evaluators.HeroNormalDamageDiceEvaluator, CyvoBex" ] = ( props ) => new HeroNormalDamageDiceEvaluator();
			WellKnownEvaluatorFactoryMethods[ "Nortenia.CyvoBex.Domain.Dice.Evaluators.HeroKillingDamageDiceEvaluator, CyvoBex" ] = ( props ) => new HeroKillingDamageDiceEvaluator();

			WellKnownEvaluatorFactoryMethods[ "Nortenia.CyvoBex.Domain.Dice.Evaluators.SortHighToLowDiceEvaluator, CyvoBex" ] = ( props ) => new SortHighToLowDiceEvaluator();
			WellKnownEvaluatorFactoryMethods[ "Nortenia.CyvoBex.Domain.Dice.Evaluators.SortLowToHighDiceEvaluator, CyvoBex" ] = ( props ) => new SortLowToHighDiceEvaluator();
		}

		public DiceEvaluatorBroker()
			: this( Assembly.GetExecutingAssembly() )
		{
		}

		private readonly Dictionary< string, Type > m_diceEvaluatorTypesByAssemblyQualifiedTypeName = new Dictionary< string, Type >();
		private readonly Dictionary< string, Type > m_diceEvaluatorTypesByFullTypeName = new Dictionary< string, Type >();
		private readonly Dictionary< string, Type > m_diceEvaluatorTypesBySimpleTypeName = new Dictionary< string, Type >();
		private readonly Dictionary< string, Type > m_diceEvaluatorTypesByEvaluatorName = new Dictionary< string, Type >();
		/// <summary>
		/// Searched in the order the constructor adds them: evaluator name, assembly-qualified
		/// name, full name, simple name.
		/// </summary>
		private readonly List< Dictionary< string, Type > > m_typeDictionaries = new List< Dictionary< string, Type > >();

		/// <summary>
		/// Because of indexer assignment, when two scanned types share a key, such as the same
		/// simple name in different namespaces, the type seen later wins. Only the first matching
		/// name attribute on a type is recorded.
		/// </summary>
		public DiceEvaluatorBroker( Assembly assemblyToScan )
		{
			m_typeDictionaries.AddRange( new[] {m_diceEvaluatorTypesByEvaluatorName, m_diceEvaluatorTypesByAssemblyQualifiedTypeName, m_diceEvaluatorTypesByFullTypeName,
				m_diceEvaluatorTypesBySimpleTypeName } );

			foreach( Type type in assemblyToScan.GetTypes() )
			{
				if( !type.IsInterface && !type.IsAbstract && typeof( IDiceEvaluator ).IsAssignableFrom( type ) )
				{
					m_diceEvaluatorTypesByAssemblyQualifiedTypeName[ ReflectionUtility.GetReflectionFriendlyTypeName( type ) ] = type;
					m_diceEvaluatorTypesByFullTypeName[ type.FullName ] = type;
					m_diceEvaluatorTypesBySimpleTypeName[ type.Name ] = type;

					foreach( Attribute attr in type.GetCustomAttributes( true ) )
					{
						if( attr is ObfuscationSafeNameAttribute )
						{
							ObfuscationSafeNameAttribute evaluatorNameAttr = attr as ObfuscationSafeNameAttribute;
							m_diceEvaluatorTypesByEvaluatorName[ evaluatorNameAttr.Name ] = type;
							break;
						}
					}
				}
			}
		}

		public IDiceEvaluator GetEvaluator( string typename, StringDictionary properties )
		{
			#region Well known ways of constructing evaluators
			if( WellKnownEvaluatorFactoryMethods.ContainsKey( typename ) )
			{
				return WellKnownEvaluatorFactoryMethods[ typename ]( properties );
			}
			#endregion

			Type type = null;
			// The second candidate is the text before the first comma or space, e.g. "X.Y.Foo,
			// Lib" is also tried as "X.Y.Foo", which lets an assembly-qualified name still hit the
			// full-name dictionary.
			string[] typenamesToSearch = new[] {typename, typename.Split(new[]{ ',', ' '}, StringSplitOptions.RemoveEmptyEntries)[0] };
			// Each dictionary is tried with both candidates before moving to the next, so an
			// evaluator-name match beats any type-name match.
			foreach( Dictionary< string, Type > evaluatorDictionary in m_typeDictionaries )
			{
				foreach( string typenameToSearch in typenamesToSearch )
				{
					if( evaluatorDictionary.ContainsKey( typenameToSearch ) )
					{
						type = evaluatorDictionary[ typenameToSearch ];
						break;
					}
				}

				if( type != null )
				{
					break;
				}
			}

			if( type == null )
			{
				// The lookup ignores case and returns null rather than throwing when the type is
				// unknown.
				type = Type.GetType( typename, false, true );
			}

			if( type == null )
			{
				throw new ArgumentException( String.Format( "DiceEvaluatorBroker could not find evaluator type \"{0}\".", typename ) );
			}

			// The StringDictionary constructor is preferred so the properties reach the evaluator;
			// otherwise the properties are dropped and a parameterless constructor is required.
			if( type.GetConstructor( new[] {typeof( StringDictionary )} ) != null )
			{
				return ReflectionUtility.ConstructWith< IDiceEvaluator, StringDictionary >( type, properties );
			}
			else
			{
				return (IDiceEvaluator)ReflectionUtility.RequireNoArgConstructor( type ).Invoke( new Object[]{} );
			}
		}
	}
}
