/*
 * Stores invitation codes and passwords on the campaign data object kept locally for a game,
 * reading and writing it through the shared CyvoBex DAO. Reads turn the stored invitation list
 * into messaging Invitation objects. Adds work as an upsert keyed on the invitation code, and the
 * campaign is saved only when something changed.
 */
using System;
using System.Collections.Generic;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Data.Session.V1;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.MessagingInterfaces;
using Invitation = Nortenia.MessagingInterfaces.Invitation;

namespace Nortenia.CyvoBex.DAO
{
	public class InvitationDAO : IInvitationDAO
	{
		private readonly ICyvoBexDAO m_cyvoBexDao;
		private readonly LogHelper m_logger;
		private readonly ValueUtility m_valueUtility;
		/// <summary>
		/// Shared empty result, returned when the game or its invitation list is missing.
		/// </summary>
		private readonly IEnumerable<Invitation> NoInvitations = new Invitation[0];

		public InvitationDAO( ICyvoBexDAO cyvoBexDao )
		{
			m_cyvoBexDao = cyvoBexDao;
			m_logger = new LogHelper( "Nortenia.CyvoBex.DAO.InvitationDAO" );
			m_valueUtility = new ValueUtility( m_logger );
		}

		public IEnumerable<Invitation> RetrieveInvitationsForGame( string gameId )
		{
			var campaign = m_cyvoBexDao.FindLocalDataObject<CampaignData>( CyvoBexObjectTypeEnum.Campaign, gameId );
			if( null == campaign ) return NoInvitations;

			var invitations = campaign.Invitations;
			if( null == invitations || invitations.Count == 0) return NoInvitations;

			// The result is a new list, so callers that edit it do not touch the campaign data.
			var result = new List<Invitation>( invitations.Count );
			foreach( InvitationData inv in invitations )
			{
				result.Add( new Invitation( inv.InvitationCode, inv.InvitationPassword ) );
			}
			return result;
		}

		/// <summary>
		/// Returns true only when the campaign was changed and saved. For example, adding code A
		/// with password p when A already has p returns false and nothing is saved; with a
		/// different password, the stored password is replaced and true is returned.
		/// </summary>
		public bool AddInvitationToGame( string gameId, Invitation invitation )
		{
			// Null or empty game ids and null invitations are rejected before any lookup.
			m_valueUtility.InvalidIfNullOrEmpty( gameId, "gameId" );
			m_valueUtility.InvalidIfNull( invitation, "invitation" );

			var campaign = m_cyvoBexDao.FindLocalDataObject<CampaignData>( CyvoBexObjectTypeEnum.Campaign, gameId );
			if ( null == campaign )
				throw new InvalidStateException( string.Format( "Game '{0}' not found on AddInvitationToGame.", gameId ) );

			var inv = FindInvitationWithSameCode( campaign.Invitations, invitation );
			Boolean saveRequired = false;
			if ( null == inv )
			{
				campaign.Invitations.Add( new Nortenia.CyvoBex.Data.Session.V1.Invitation
				                          	{
				                          		InvitationCode = invitation.InvitationCode,
				                          		InvitationPassword = invitation.Password
				                          	} );
				saveRequired = true;
			}
			else
			{
				if ( !Equals( inv.InvitationPassword, invitation.Password ) )
				{
					inv.InvitationPassword = invitation.Password;
					saveRequired = true;
				}
			}

			if ( saveRequired )
			{
				m_cyvoBexDao.SaveLocalDataObject( CyvoBexObjectTypeEnum.Campaign, gameId, campaign );
			}
			return saveRequired;
		}

		/// <summary>
		/// Matches on the code only, using static Equals, so two null codes count as equal; the
		/// first match wins.
		/// </summary>
		private static Data.Session.V1.InvitationData FindInvitationWithSameCode( Invitations list, Invitation invitation )
		{
			foreach ( Data.Session.V1.InvitationData dat in list )
			{
				if( Equals( dat.InvitationCode, invitation.InvitationCode ) )
				{
					return dat;
				}
			}

			return null;
		}
	}
}
