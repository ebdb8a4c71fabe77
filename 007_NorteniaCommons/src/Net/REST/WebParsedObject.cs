using System.Net;

namespace Nortenia.Commons.Net.REST
{
  /// <summary>
  /// Wrapper around an object that has been parsed from a service call and the
  /// response for the service call.
  /// </summary>
  /// <typeparam name="T"> The type of the parsed object. </typeparam>
  public class WebParsedObject<T>
  {
    /// <summary>
    /// Both fields are set once in the constructor and never change afterward.
    /// </summary>
    [NotNull]
    private readonly HttpWebResponse m_response;
    [NotNull]
    private readonly T m_parsedObject;

    /// <summary>
    /// Construct object and store off parameters.
    /// </summary>
    /// <param name="response"> The response. </param>
    /// <param name="parsedObject"> The parsed object. </param>
	public WebParsedObject( [NotNull] HttpWebResponse response, [NotNull] T parsedObject )
	{
	  // The response is stored by reference, not copied.
	  m_response = response;
	  m_parsedObject = parsedObject;
	}

	/// <summary>
	/// Return the response for the service call.
	/// </summary>
	/// <value> The response. </value>
	[NotNull]
	public HttpWebResponse Response
	{
	  get
	  {
		return m_response;
	  }
	}

	/// <summary>
	/// Return the parsed object, created on server and deserialized to client.
	/// </summary>
	/// <value> The parsed object. </value>
	[NotNull]
	public T ParsedObject
	{
	  get
	  {
		return m_parsedObject;
	  }
	}
  }
}
