/*
 * Builds URL templates for a web service as composite format strings, where slot {0} takes the
 * base address and later numbered slots take parameter values. There are two ways to build them.
 * ForRoute turns an ampersand-separated parameter spec into a query string or a form body. The
 * private constructor rewrites named placeholders in a route path into numbered slots. Each
 * template is a static read-only instance, and callers fill FullyQualifiedFormat (and BodyFormat
 * for posts) with String.Format.
 */
using System;
using System.Linq;
using System.Text;

namespace Nortenia.CyvoBexServicesInterface
{
  public class ResourceUrl
  {
    public const string Invitation = "Invitation";
    public const string EventInvitations = "EventInvitations";
    public const string Event = "Event";

    /// <summary>
    /// The HTTP method needed to invoke this service.
    /// </summary>
    public string HttpMethod { get; private set; }
    /// <summary>
    /// If not null or empty this is a format string indicating the body format. The format is relative to the parameter set.
    /// </summary>
    public string BodyFormat { get; private set; }

    #region Inner Types

    // Build the parameter format
    static string BuildParamFormat( int startingIndex, string paramSpec )
    {
      // Each '&'-separated name becomes one numbered slot; an empty spec still yields one entry,
      // the empty name.
      string[] args = paramSpec.Split( '&' );
      StringBuilder builder = new StringBuilder();
      int index = startingIndex;
      foreach (string arg in args)
      {
        // The separator goes before every pair except the first, detected by index having
        // advanced. Example: start 1 with "invitationCode&password" gives
        // "invitationCode={1}&password={2}".
        if (index > startingIndex) builder.Append("&");
        // Doubled braces emit literal braces, so "{{{1}}}" writes "{n}" around the current index.
        builder.AppendFormat("{0}={{{1}}}", arg, index);
        index++;
      }
      return builder.ToString();
    }

    static ResourceUrl ForRoute( string baseUrl, string httpMethod, string paramSpec )
    {
      string bodyFormat;
      string fullUrlFormat;
      // Only the exact lowercase "post" takes the body path; "get", "head" and any other value put
      // parameters in the query string. Posted parameters number from 0 because the body is
      // formatted on its own, while query parameters start at 1 since {0} in the URL is the base
      // address.
      if (httpMethod == "post")
      {
        bodyFormat = BuildParamFormat( 0, paramSpec );
        // "{{0}}" survives this Format as a literal "{0}", giving for example
        // "{0}/EventInvitations".
        fullUrlFormat = string.Format( "{{0}}/{0}", baseUrl );
      }
      else
      {
        bodyFormat = null;
        string paramFormat = BuildParamFormat( 1, paramSpec );
        fullUrlFormat = string.Format( "{{0}}/{0}?{1}", baseUrl, paramFormat );
      }
      // The constructor sets a path-only FullyQualifiedFormat and an empty ParamNames; the
      // initializer then replaces that format with the one built here.
      return new ResourceUrl( baseUrl )
        {
          HttpMethod = httpMethod,
          FullyQualifiedFormat = fullUrlFormat,
          BodyFormat = bodyFormat
        };
    }

    private ResourceUrl( string routeUrl, params string[] paramNames )
    {
      m_routeUrl = routeUrl;
      m_paramNames = paramNames;
      int i = 1;
      string url = m_routeUrl;
      foreach (string paramName in paramNames)
      {
        // Slots are numbered by position in paramNames, so
        // "Sessions/{sessionId}/RecvQ/{participantId}/{messageNumber}" becomes
        // "Sessions/{1}/RecvQ/{2}/{3}".
        url = url.Replace( "{" + paramName + "}", "{" + i + "}" );
        i++;
      }

      FullyQualifiedFormat = "{0}/" + url;
    }

    #endregion

    #region Properties
    /// <summary>
    /// Return the route url.
    /// </summary>
    public string RouteUrl
    {
      get { return m_routeUrl; }
    }

    /// <summary>
    /// Returns the url relative to the root once it has been filled in with numbered format variables
    /// to allow for String.Format() to be called. The first numbered variable is the base url.
    /// </summary>
    public string FullyQualifiedFormat { get; private set; }

    /// <summary>
    /// Return the names of the parameters.
    /// </summary>
    public string[] ParamNames
    {
      get { return m_paramNames; }
    }

    #endregion

    /// <summary>
    /// Traced through ForRoute, this yields "{0}/Invitation?invitationCode={1}&amp;password={2}"
    /// with no body format.
    /// </summary>
    public static readonly ResourceUrl LookupInvitation =
      ForRoute(ResourceUrl.Invitation, "get", "invitationCode&password");

    public static readonly ResourceUrl ListInvitation =
      ForRoute(ResourceUrl.EventInvitations, "get", "eventId");
    /// <summary>
    /// Being a post, the URL is just "{0}/EventInvitations" and the body format is
    /// "eventId={0}&amp;invitationCode={1}&amp;password={2}".
    /// </summary>
    public static readonly ResourceUrl CreateInvitation =
      ForRoute(ResourceUrl.EventInvitations, "post", "eventId&invitationCode&password");
    public static readonly ResourceUrl GenerateInvitation =
      ForRoute(ResourceUrl.EventInvitations, "post", "eventId&password");
    public static readonly ResourceUrl CheckInvitation =
      ForRoute(ResourceUrl.EventInvitations, "head", "eventId&invitationCode");

    public static readonly ResourceUrl PostEvent =
      ForRoute("EventStore", "post", "eventDef");

    /// <summary>
    /// Templates from here on come from the constructor, so HttpMethod and BodyFormat stay null.
    /// </summary>
    public static readonly ResourceUrl Invitations = new ResourceUrl("Invitation");
    public static readonly ResourceUrl InvitationListForEvent = new ResourceUrl("EventInvitations");
    public static readonly ResourceUrl InvitationByInvitationCode =
      new ResourceUrl("Invitations/{invitationCode}", "invitationCode");
    public static readonly ResourceUrl EventById = new ResourceUrl("Events/{eventId}", "eventId");
    public static readonly ResourceUrl SessionForEvent = new ResourceUrl("Events/{eventId}/Session", "eventId");
    public static readonly ResourceUrl HostForEvent = new ResourceUrl("Events/{eventId}/Host", "eventId");
    public static readonly ResourceUrl SessionList = new ResourceUrl("Sessions");
    public static readonly ResourceUrl SessionInfo = new ResourceUrl("Sessions/{sessionId}", "sessionId");
    public static readonly ResourceUrl SessionSendQueue = new ResourceUrl("Sessions/{sessionId}/SendQ", "sessionId");
    public static readonly ResourceUrl SessionReceiveQueue =
      new ResourceUrl("Sessions/{sessionId}/RecvQ/{participantId}/{messageNumber}", "sessionId", "participantId", "messageNumber");

    private readonly string m_routeUrl;
    private readonly string[] m_paramNames;
  }
}
