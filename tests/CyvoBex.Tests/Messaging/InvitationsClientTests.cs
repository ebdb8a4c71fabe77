/*
 * Runs InvitationsClient against an in-memory HTTP service on a loopback port, so real requests
 * and replies pass through HttpListener. Each test gets its own service, started in the
 * constructor and closed in Dispose. The service answers requests by route on a background thread.
 * It reads form values from a POST body and query values otherwise, and returns 404 for anything
 * unknown or unmatched. The tests check that generated and chosen codes can be created, found and
 * retrieved, that values containing & and = arrive intact, and that a 404 reads as absent.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Serialization;
using Nortenia.CyvoBex.Data.Session.V1;
using Nortenia.CyvoBex.ServiceGateway;
using Xunit;

namespace CyvoBex.Tests.Messaging
{
  public class InvitationsClientTests : IDisposable
  {
    private readonly InvitationService m_service = new InvitationService();
    private readonly InvitationsClient m_client;

    public InvitationsClientTests()
    {
      m_client = new InvitationsClient( m_service.BaseUrl );
    }

    public void Dispose()
    {
      m_service.Dispose();
    }

    [Fact]
    public void InvitationsAreGeneratedCreatedCheckedAndRetrieved()
    {
      m_service.Events.Add( "E1" );
      // Given an address ending in /Events/E1, the client reaches the service's HEAD /Events/
      // route with the id E1, which is registered.
      Assert.True( m_client.IsEventRegistered( "http://events.example/Events/E1" ) );

      string generated = m_client.GenerateInvitationForEvent( "E1", "secret" );
      m_client.CreateInvitationForEvent( "E1", new InvitationData { InvitationCode = "OWN-CODE", InvitationPassword = "pw" } );

      // The service puts a hyphen after the fourth of eight characters, and the client hands the
      // code back with a space in that place.
      Assert.Contains( " ", generated );
      Assert.True( m_client.InvitationExistsForEvent( "E1", generated ) );
      // Asked with a space, the code stored as OWN-CODE is still found, so the client turns the
      // space back into a hyphen.
      Assert.True( m_client.InvitationExistsForEvent( "E1", "OWN CODE" ) );
      EventInvitationData invitation = m_client.RetrieveInvitation( generated, "secret" );
      Assert.Equal( generated, invitation.Invitation.InvitationCode );
      Assert.Equal( "E1", invitation.EventIdentity.Id );
    }

    [Fact]
    public void PasswordsAndCodesArriveWhole()
    {
      // & and = would split a form or query value if they were sent unencoded; both assertions
      // show the password and code arrive whole.
      string generated = m_client.GenerateInvitationForEvent( "E1", "a&b=c" );
      m_client.CreateInvitationForEvent( "E1", new InvitationData { InvitationCode = "X&Y", InvitationPassword = "a&b=c" } );

      Assert.NotNull( m_client.RetrieveInvitation( generated, "a&b=c" ) );
      Assert.True( m_client.InvitationExistsForEvent( "E1", "X&Y" ) );
    }

    [Fact]
    public void NotFoundMeansNoInvitationOrEvent()
    {
      // An unknown code gets a 404, which the client reports as null rather than throwing.
      Assert.Null( m_client.RetrieveInvitation( "NO SUCH", "secret" ) );
      // E2 was never added to Events, so the HEAD request gets a 404 and the client returns false.
      Assert.False( m_client.IsEventRegistered( "E2" ) );
    }

    /// <summary>
    /// Serves the invitation routes from memory on a loopback port.
    /// </summary>
    private sealed class InvitationService : IDisposable
    {
      private readonly HttpListener m_listener = new HttpListener();
      /// <summary>
      /// Maps each code to its event id at index 0 and its password at index 1.
      /// </summary>
      private readonly Dictionary<string, string[]> m_invitations = new Dictionary<string, string[]>();
      /// <summary>
      /// The HEAD /Events/ route answers 200 only for ids the test adds here.
      /// </summary>
      public readonly HashSet<string> Events = new HashSet<string>();
      public readonly string BaseUrl;

      public InvitationService()
      {
        // SessionPeer supplies a free port, which the listener's prefix then claims.
        BaseUrl = "http://127.0.0.1:" + SessionPeer.FreePort();
        m_listener.Prefixes.Add( BaseUrl + "/" );
        m_listener.Start();
        // A background thread, so the loop blocked in GetContext does not keep the process alive.
        new Thread( Serve ) { IsBackground = true }.Start();
      }

      public void Dispose()
      {
        // Closing the listener makes the pending GetContext throw, which ends Serve.
        m_listener.Close();
      }

      private void Serve()
      {
        while( true )
        {
          HttpListenerContext context;
          try
          {
            context = m_listener.GetContext();
          }
          catch( Exception )
          {
            // The loop's only exit, reached once the listener is closed.
            return;
          }
          HttpListenerRequest request = context.Request;
          // POST values come form-encoded in the body; other methods carry them in the query
          // string. Both are percent-decoded, so & and = inside a value survive.
          NameValueCollection values = "POST" == request.HttpMethod
            ? HttpUtility.ParseQueryString( new StreamReader( request.InputStream ).ReadToEnd() )
            : request.QueryString;
          string body = Handle( request.HttpMethod + " " + request.Url.AbsolutePath, values );
          // A null from Handle means not found; an empty string gives a 200 with no body.
          context.Response.StatusCode = null == body ? 404 : 200;
          byte[] bytes = Encoding.UTF8.GetBytes( body ?? string.Empty );
          // HEAD responses carry no body, so only the status is sent.
          if( "HEAD" != request.HttpMethod )
          {
            context.Response.OutputStream.Write( bytes, 0, bytes.Length );
          }
          context.Response.Close();
        }
      }

      private string Handle( string route, NameValueCollection values )
      {
        string[] invitation;
        // Looked up before the route is checked, because three routes use the code; a missing code
        // is looked up as the empty string.
        bool known = m_invitations.TryGetValue( values["invitationCode"] ?? string.Empty, out invitation );
        switch( route )
        {
          case "GET /Invitation":
            // A wrong password and an unknown code both give a 404.
            if( !known || invitation[1] != values["password"] ) return null;
            var data = new EventInvitation();
            data.EventIdentity.Id = invitation[0];
            data.Invitation.InvitationCode = values["invitationCode"];
            var xml = new StringWriter();
            new XmlSerializer( typeof( EventInvitation ) ).Serialize( xml, data );
            return xml.ToString();
          case "POST /EventInvitations":
            // Without a chosen code, the service makes eight uppercase hex digits with a hyphen
            // after the fourth, for example 1A2B-3C4D.
            string code = values["invitationCode"] ?? Guid.NewGuid().ToString( "N" ).Substring( 0, 8 ).Insert( 4, "-" ).ToUpperInvariant();
            // A repeated code replaces the earlier invitation.
            m_invitations[code] = new[] { values["eventId"], values["password"] };
            return "invitationCode=" + code;
          case "HEAD /EventInvitations":
            // A code counts only for the event it was created for.
            return known && invitation[0] == values["eventId"] ? string.Empty : null;
          default:
            // "HEAD /Events/" is 13 characters long, so Substring(13) leaves the id; for example,
            // "HEAD /Events/E1" gives E1.
            return route.StartsWith( "HEAD /Events/" ) && Events.Contains( route.Substring( 13 ) ) ? string.Empty : null;
        }
      }
    }
  }
}
