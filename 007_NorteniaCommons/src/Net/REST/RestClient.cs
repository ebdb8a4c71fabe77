/*
 * Sends HTTP requests to REST endpoints and returns responses as trimmed text, XML-deserialized
 * objects or raw POST bodies. Retrievals go through doRetrieve, which gets a response from
 * DoRetrieve, opens a reader on its stream and passes both to a ResponseHandler delegate that
 * builds the result. CreateObject and PostAndRetrieveContent build their own POST requests, write
 * the body, then throw HttpStatusException for any status other than OK. All XML work shares one
 * XmlSerializationUtility created in the constructor.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using Nortenia.Commons.Util;
using Nortenia.Commons.XML;

namespace Nortenia.Commons.Net.REST
{
  /// <summary>
  /// A client that allows for easy interaction with REST services on the web.
  /// </summary>
  public class RestClient : HttpWebClient, IRestClient
  {
    /// <summary>
    /// Handler that wraps logic required for parsing response objects, logging unusual activity and returning
    /// parsed objects back to the code calling the HttpWebClient.
    /// </summary>
    /// <typeparam name="T"> The expected type of the parsed object. </typeparam>
    /// <param name="response"> The actual response. </param>
    /// <param name="reader"> The reader used to read from the response. </param>
    /// <returns> The object that we were expecting to read. </returns>
    private delegate T ResponseHandler<T>(HttpWebResponse response, StreamReader reader);

    [NotNull]
    private readonly LogHelper m_logger = new LogHelper(typeof(RestClient));
    [NotNull]
    private readonly WebClient m_webClient = new WebClient();
    [NotNull]
    private readonly XmlSerializationUtility m_xmlSerialization;

    /// <summary>
    /// Uses an empty default XML namespace.
    /// </summary>
    public RestClient() : this(String.Empty)
    {
    }

    public RestClient( [NotNull] string defaultXmlNamespace )
    {
      // The namespace and human-readable style apply to every RetrieveObject and CreateObject
      // call.
      m_xmlSerialization = new XmlSerializationUtility(defaultXmlNamespace, XmlStyle.HumanReadableDocument);
    }

    [Nullable]
    public string Retrieve( [NotNull] string url )
    {
      return Retrieve(new Uri(url));
    }

    [Nullable]
    public string Retrieve( [NotNull] Uri url )
    {
      // The whole body is read and trimmed; a null response yields null.
      return doRetrieve(url, delegate(HttpWebResponse response, StreamReader reader)
                               {
                                 return reader.ReadToEnd().Trim();
                               });
    }

    [Nullable]
    public WebParsedObject<T> RetrieveObject<T>( [NotNull] string url )
    {
      return doRetrieve(new Uri(url),
                        delegate(HttpWebResponse response, StreamReader reader)
                          {
                            // The response is kept with the deserialized value so callers can
                            // still read its status and headers.
                            T retVal = m_xmlSerialization.DeserializeFromReader<T>(reader);
                            return new WebParsedObject<T>(response, retVal);
                          });
    }

    public void CreateObject<T>(string url, T obj)
    {
      var request = (HttpWebRequest)WebRequest.Create(url);
      request.Method = "POST";

      HttpWebResponse response;
      // The writer is disposed before GetResponse so the serialized body is flushed and the
      // request stream closed.
      using (Stream stream = request.GetRequestStream())
      {
        using (var writer = new StreamWriter(stream))
        {
          m_xmlSerialization.Serialize(writer, obj);
        }
      }

      response = (HttpWebResponse)request.GetResponse();

      // Any status other than OK, including other 2xx codes, throws; on OK the response is closed
      // and nothing is returned.
      switch (response.StatusCode)
      {
        default:
          throw new HttpStatusException(request, response);
        case HttpStatusCode.OK:
          response.Close();
          break;
      }
    }

    public string PostAndRetrieveContent(string url, string requestBody)
    {
      var request = (HttpWebRequest)WebRequest.Create(url);
      request.ContentType = "application/x-www-form-urlencoded";
      request.Method = "POST";
      HttpWebResponse webResp;
      using (Stream requestStream = request.GetRequestStream())
      {
        using (var requestStreamWriter = new StreamWriter(requestStream))
        {
          requestStreamWriter.Write(requestBody);
        }
      }

      webResp = (HttpWebResponse)request.GetResponse();

      switch (webResp.StatusCode)
      {
        default:
          throw new HttpStatusException(request, webResp);
        case HttpStatusCode.OK:
          using (Stream stream = webResp.GetResponseStream())
          {
            using (var streamReader = new StreamReader(stream))
            {
              return streamReader.ReadToEnd();
            }
          }
      }
    }

    [Nullable]
    private T doRetrieve<T>( [NotNull] Uri url, [NotNull] ResponseHandler<T> responseHandler )
      where T : class
    {
      // A null response skips the handler and returns null.
      HttpWebResponse response = DoRetrieve(url);
      if (null != response)
      {
        using (Stream stream = response.GetResponseStream())
        {
          using (var reader = new StreamReader(stream))
          {
            // The handler runs while the reader is open; both streams are disposed once it
            // returns.
            return responseHandler(response, reader);
          }
        }
      }
      return null;
    }
  }
}
