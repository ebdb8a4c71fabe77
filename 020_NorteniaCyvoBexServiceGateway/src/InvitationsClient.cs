/*
 * Implements the invitation gateway over a REST client. Each public method fills a ResourceUrl
 * template with BaseServicesUrl and, where needed, escaped arguments, then runs a lookup,
 * existence check or POST through the injected client. Event ids are first cut down to their last
 * path segment by UriToId. In lookups, invitation codes are converted to storage form before
 * sending, and returned codes are converted to display form. Passwords are sent escaped but
 * replaced by a mask in the logged copies of URLs and bodies.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using Nortenia.Commons.Net.REST;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Data;
using Nortenia.CyvoBex.Data.Session.V1;
using Nortenia.CyvoBexServicesInterface;

namespace Nortenia.CyvoBex.ServiceGateway
{
	public class InvitationsClient : IInvitationsClient
	{
		/// <summary>
		/// Stands in for the password in the logged copies of request URLs and bodies, so the real
		/// value only appears in what is sent.
		/// </summary>
		private const string MaskedPassword = "***";

		private readonly LogHelper m_logger = new LogHelper( "Nortenia.CyvoBex.ServiceGateway.InvitationsClient" );
		
		/// <summary>
		/// Performs all HTTP work; every public method goes through it after building its URL.
		/// </summary>
		private readonly IRestClient m_restClient;

		public string BaseServicesUrl { get; private set; }

		/// <summary>
		/// Uses a RestClient created with its own fixed address, while request URLs are still built
		/// from baseServicesUrl.
		/// </summary>
		public InvitationsClient( string baseServicesUrl )
			: this( new RestClient( "http://xml.sessions.example/Session/v1" ), baseServicesUrl )
		{
		}

		/// <summary>
		/// Lets callers supply the IRestClient, for example a test double; neither argument is
		/// checked for null.
		/// </summary>
		public InvitationsClient( IRestClient restClient, string baseServicesUrl )
		{
			m_restClient = restClient;
			BaseServicesUrl = baseServicesUrl;
		}

		public EventInvitationData RetrieveInvitation( string invitationCode, string password )
		{
			// The URL sent carries the escaped storage-form code and escaped password; a null
			// password stays null, and string.Format renders a null argument as an empty string.
			string url = string.Format( ResourceUrl.LookupInvitation.FullyQualifiedFormat,
										BaseServicesUrl,
										Escape( InvitationCodeFormat.ForStorageOrTransport( invitationCode ) ),
										null == password ? null : Uri.EscapeDataString( password ) );
			// Separate copy for the log: same template, unescaped code and the mask in place of
			// the password.
			string loggedUrl = string.Format( ResourceUrl.LookupInvitation.FullyQualifiedFormat,
											  BaseServicesUrl,
											  InvitationCodeFormat.ForStorageOrTransport( invitationCode ),
											  MaskedPassword );
			LogRequest( loggedUrl, "Retrieving invitation" );
			// A null result or a null parsed object leaves invitation null, which the caller gets
			// back and LogInvitation reports as not found.
			WebParsedObject<EventInvitation> parsedObject =
				m_restClient.RetrieveObject<EventInvitation>( url );
			EventInvitation invitation = null;
			if ( null != parsedObject )
			{
				invitation = parsedObject.ParsedObject;
				if ( null != invitation )
				{
					// The returned code is rewritten in display form, matching what
					// GenerateInvitationForEvent returns.
					invitation.Invitation.InvitationCode =
						InvitationCodeFormat.ForDisplay( invitation.Invitation.InvitationCode );
				}
			}

			// Logs the code as the caller supplied it, not the normalized one.
			LogInvitation( invitationCode, invitation );

			return invitation;
		}

		private void LogInvitation( string invitationCode, EventInvitationData data )
		{
			if ( null == data )
			{
				m_logger.LogDebugFormat( "No invitation found for invitation code, '{0}'.", invitationCode );
			}
			else
			{
				m_logger.LogDebugFormat( "Retrieved invitation via invitation code '{0}'.", invitationCode );
			}
		}

		/// <summary>
		/// Runs string.Format only when arguments are given, so a message with literal braces and
		/// no args is logged unchanged; the URL is appended either way.
		/// </summary>
		private void LogRequest( string url, string message, params object[] args )
		{
			if ( null != args && args.Length > 0 )
			{
				message = string.Format( message, args );
			}
			m_logger.LogDebugFormat( "{0}; url='{1}'.", message, url );
		}

		/// <summary>
		/// Escapes a value for a query or a form body; null stays null.
		/// </summary>
		private static string Escape( string value )
		{
			return null == value ? null : Uri.EscapeDataString( value );
		}

		private static string UriToId( string uri )
		{
			if ( string.IsNullOrEmpty( uri ) )
				return uri;

			int index = uri.LastIndexOf( '/' );
			if ( index == -1 )
				return uri;
			if ( index == uri.Length - 1 )
				return string.Empty;

			return uri.Substring( index + 1 );
		}

		public bool IsEventRegistered( string eventId )
		{
			eventId = UriToId( eventId );
			string url = string.Format( ResourceUrl.EventById.FullyQualifiedFormat,
										BaseServicesUrl,
										eventId );
			
			m_logger.LogDebugFormat( "Checking event registry for '{0}'", url );
			
			// Existence is decided by the REST client's Exists check on the event resource URL.
			return m_restClient.Exists( url );
		}

		public string GenerateInvitationForEvent( string eventId, string password )
		{
			eventId = UriToId( eventId );

			string url = string.Format( ResourceUrl.GenerateInvitation.FullyQualifiedFormat,
										BaseServicesUrl );
			// The body carries the escaped id and password; loggedBody repeats it with the
			// unescaped id and the mask.
			string body = string.Format( ResourceUrl.GenerateInvitation.BodyFormat,
										 Escape( eventId ),
										 Escape( password ) );
			string loggedBody = string.Format( ResourceUrl.GenerateInvitation.BodyFormat,
											   eventId,
											   MaskedPassword );

			m_logger.LogDebugFormat( "GenerateInvitation request body '{0}'", loggedBody );

			string responseContent = m_restClient.PostAndRetrieveContent( url, body );

			// The response is read as a query string; a missing invitationCode key yields null
			// from the collection.
			NameValueCollection values = HttpUtility.ParseQueryString( responseContent );
			string invitationCode = values[ "invitationCode" ];
			invitationCode = InvitationCodeFormat.ForDisplay( invitationCode );
			return invitationCode;
		}

		public bool InvitationExistsForEvent( string eventId, string invitationCode )
		{
			eventId = UriToId( eventId );
			string url = string.Format( ResourceUrl.CheckInvitation.FullyQualifiedFormat,
										BaseServicesUrl,
										Escape( eventId ),
										Escape( InvitationCodeFormat.ForStorageOrTransport( invitationCode ) ) );
			m_logger.LogDebug( "Checking for invitation via " + url );
			return m_restClient.Exists( url );
		}

		public void CreateInvitationForEvent( string eventId, InvitationData invitation )
		{
			eventId = UriToId( eventId );
			string url = string.Format( ResourceUrl.CreateInvitation.FullyQualifiedFormat,
										BaseServicesUrl );
			// Code and password are escaped as sent, without the storage-form conversion the
			// lookup methods apply.
			string body = string.Format( ResourceUrl.CreateInvitation.BodyFormat,
										 Escape( eventId ),
										 Escape( invitation.InvitationCode ),
										 Escape( invitation.InvitationPassword ) );

			LogRequest( url, "Creating invitation for event, '{0}'", invitation.InvitationCode, eventId );

			string responseContent = m_restClient.PostAndRetrieveContent( url, body );

			// The server's response content is logged verbatim alongside the code and event id.
			LogRequest( url, "Successfully created invitation '{0}' for event, '{1}': {2}", invitation.InvitationCode, eventId, responseContent );
		}

		public void CreateEvent( EventDefinitionData eventDefinition )
		{
			if ( null == eventDefinition )
				throw new ArgumentNullException( "eventDefinition required for CreateEvent" );

			// Normalizes the id on the caller's own object, so the definition is modified in place
			// before it is posted.
			eventDefinition.Identity.Id = UriToId( eventDefinition.Identity.Id );

			string url = string.Format( ResourceUrl.PostEvent.FullyQualifiedFormat, BaseServicesUrl );

			LogRequest( url, "Creating event, '{0}'", eventDefinition.Identity.Name );

			// Posts the whole definition object; turning it into a request body is left to the
			// REST client.
			m_restClient.CreateObject( url, eventDefinition );

			LogRequest(url, "Successfully created event '{0}'", eventDefinition.Identity.Name );
		}
	}
}
