/*
 * Fetches, downloads and probes HTTP resources through one shared helper that sends the request
 * and maps the reply status onto a result. A 200 response is handed back open to the caller, who
 * disposes it. A 404 is closed and becomes null, which GetAsBytes, Download and Exists turn into
 * null, FileNotFoundException and false. A 408 becomes a TimeoutException, and any other status
 * raises HttpStatusException. Errors that arrive without any response are logged and rethrown
 * unchanged.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.IO;
using Nortenia.Commons.Util;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Net
{
    public class HttpWebClient
    {
        private static readonly LogHelper s_logger = new LogHelper("Nortenia.Commons.Net.WebUtility");

        /// <summary>
        /// Returns the whole body of a GET as bytes, or null for a 404; the body is copied into
        /// memory before the response is disposed.
        /// </summary>
        public byte[] GetAsBytes(Uri uri)
        {
            using( HttpWebResponse response = IssueRequestGetResponse( uri, "GET" ) )
            {
            	if ( null == response )
            		return null;
            	using ( MemoryStream dest = new MemoryStream() )
            	{
            		IOUtility.StreamTransfer( response.GetResponseStream(), dest );
                	return dest.ToArray();
            	}
            }
        }

        public string GetAsUTF8String(Uri uri)
        {
            byte[] bytes = GetAsBytes( uri );
            return null == bytes ? null : Encoding.UTF8.GetString( bytes );
        }

        /// <summary>
        /// The destination is opened only after a 200 arrives, so a 404 raises
        /// FileNotFoundException without creating or truncating the file.
        /// </summary>
        public void Download(Uri uri, IFileInfo destination)
        {
            using( HttpWebResponse response = IssueRequestGetResponse( uri, "GET" ) )
            {
            	if ( null == response )
            		throw new FileNotFoundException( string.Format( "Resource not found: '{0}'.", uri ) );
            	using ( Stream stream = destination.OpenCreate() )
                {
                    IOUtility.StreamTransfer( response.GetResponseStream(), stream );
                }
            }
        }
        
        
        public void Upload(IFileInfo file, Uri uri)
        {
		}

        public bool Exists(string url)
        {
            return Exists( new Uri( url ) );
        }

        /// <summary>
        /// Sends HEAD and returns true for 200 and false for 404; any other status throws instead
        /// of returning false.
        /// </summary>
        public bool Exists(Uri uri)
        {
            using( HttpWebResponse response = IssueRequestGetResponse( uri, "HEAD" ) )
            {
                return null != response;
            }
        }

        /// <summary>
        /// The caller owns the returned response and must dispose it; null means 404.
        /// </summary>
        protected HttpWebResponse DoRetrieve(Uri uri)
        {
            return IssueRequestGetResponse( uri, "GET" );
        }

        /// <summary>
        /// Non-success statuses come out of GetResponse as a WebException that carries the
        /// response. That response is recovered here so the switch below can classify it. Only a
        /// WebException with no response, such as a connection failure, is rethrown. Any 2xx status
        /// other than 200, for example 204, falls to the default branch and throws.
        /// </summary>
        protected HttpWebResponse IssueRequestGetResponse(Uri uri, string httpMethod)
        {
            HttpWebRequest request = null;
            HttpWebResponse response;
            try
            {
	            request = CreateRequest( uri, httpMethod );
            	response = (HttpWebResponse)request.GetResponse();
        	}
        	catch( WebException e )
        	{
                response = e.Response as HttpWebResponse;
                
                //If this is null then this is a real HTTP exception.
                if( null == response )
                {
                    s_logger.LogErrorFormat( e, "WebException issuing HTTP request to URL '{0}'.  Status = '{1}'.", uri, e.Status );
                    throw;
                }
        	}
        	catch( Exception e )
        	{
                s_logger.LogErrorFormat( e, "Exception issuing HTTP request to URL '{0}'", uri );
                throw;
        	}
			        
		 	switch( response.StatusCode )
		    {
		        case HttpStatusCode.OK:
		            return response;
		        case HttpStatusCode.NotFound:
		            s_logger.LogDebugFormat( "Resource not found: '{0}'.", uri );
		            response.Close();
		            return null;
		        case HttpStatusCode.RequestTimeout:
		            string errorMessage = string.Format( "Timed out sending HTTP {0} for resource '{1}'.", httpMethod, uri );
		            s_logger.LogDebug( errorMessage );
		            throw new TimeoutException( errorMessage );
		        default:
		            // The response is not closed here because the exception carries it to the
		            // caller.
		            throw new HttpStatusException( request, response );
		    }
        }

        private static HttpWebRequest CreateRequest(Uri uri, string httpMethod)
        {
            HttpWebRequest request;
            try
            {
                request = (HttpWebRequest) WebRequest.Create( uri );
                request.Method = httpMethod;
                return request;
            }
            catch( Exception e )
            {
                s_logger.LogErrorFormat( e, "Error creating HTTP request: http method = {0}, uri = {1}", httpMethod, uri );
                throw;
            }
        }
    }
}
