/*
 * Declares the gateway operations for looking up, checking, generating and creating event
 * invitations, and for checking whether an event is registered and creating it.
 */
using Nortenia.CyvoBex.Data.Session.V1;

namespace Nortenia.CyvoBex.ServiceGateway
{
	public interface IInvitationsClient
	{
		EventInvitationData RetrieveInvitation( string invitationCode, string password );

		bool InvitationExistsForEvent( string eventId, string invitationCode );
		
		string GenerateInvitationForEvent( string eventId, string password );

		void CreateInvitationForEvent( string eventId, InvitationData invitation );

		bool IsEventRegistered( string eventId );

		void CreateEvent( EventDefinitionData data );
	}
}
