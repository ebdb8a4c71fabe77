/*
 * Resolves a domain object reference by trying the registered lookups in the order they were added
 * and returning the first non-null hit, along with the kind of source that produced it. Callers
 * register sources through the Use methods before calling Resolve. Registering the same kind twice
 * adds a second lookup. Objects found through the DAO are also added to a private cache set when
 * their content was retrieved.
 */
using System;
using System.Collections.Generic;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.DAO
{
	public class DomainObjectResolver
	{
		public enum ResolveTargetEnum
		{
			Game,
			GameContext,
			InMemoryCache,
			DAO
		}

		public class Resolution
		{
			public Resolution( IDomainObject domainObject, ResolveTargetEnum resolvedAgainst )
			{
				DomainObject = domainObject;
				ResolvedAgainst = resolvedAgainst;
			}

			public IDomainObject DomainObject { get; private set; }
			public ResolveTargetEnum ResolvedAgainst { get; private set; }
		}
		/// <summary>
		/// Pairs a lookup delegate with the source kind that its results are reported under.
		/// </summary>
		private class Resolver
		{
			private readonly ResolveTargetEnum m_target;
			private readonly Func<DomainObjectRef, IDomainObject> m_resolveFunc;

			public Resolver( ResolveTargetEnum target, Func<DomainObjectRef, IDomainObject> resolveFunc )
			{
				m_target = target;
				m_resolveFunc = resolveFunc;
			}

			public IDomainObject Resolve( DomainObjectRef domainObjectRef )
			{
				return m_resolveFunc( domainObjectRef );
			}

			public ResolveTargetEnum Target
			{
				get { return m_target; }
			}
		}

		private readonly List<Resolver> m_resolvers = new List<Resolver>();
		private readonly IDomainObjectSet m_domainObjectCache =
			new DomainObjectSet( "DomainObjectCache", "DomainObjectCache", CyvoBexObjectTypeEnum.DomainObjectSet, "Nortenia.CyvoBex!DomainObjectCache" );

		public void UseGame( IGame game )
		{
			m_resolvers.Add( new Resolver( ResolveTargetEnum.Game, game.FindDomainObjectByRef ) );
		}

		public void UseGameContext( IGameContext gameContext )
		{
			m_resolvers.Add( new Resolver( ResolveTargetEnum.GameContext, gameContext.FindDomainObjectByRef ) );
		}

		public void UseDAO( ICyvoBexDAO dao )
		{
			m_resolvers.Add( new Resolver( ResolveTargetEnum.DAO, dao.Find<IDomainObject> ) );
		}

		/// <summary>
		/// Returns null when no lookups are registered or every lookup returns null. With a game
		/// registered before a DAO, a hit in the game stops the search and the DAO is never asked.
		/// </summary>
		public Resolution Resolve( DomainObjectRef domainObjectRef )
		{
			foreach ( var resolver in m_resolvers )
			{
				var result = resolver.Resolve( domainObjectRef );
				if ( null != result )
				{
					// Objects whose content has not been fetched yet are kept out of the cache.
					if ( ResolveTargetEnum.DAO == resolver.Target &&
						 ContentStatusEnum.NotRetrieved != result.RetrievalStatus)
					{
						m_domainObjectCache.AddDomainObject( result );
					}
					return new Resolution( result, resolver.Target);
				}
			}
			return null;
		}
	}
}
