/*
 * Exception for an HTTP reply whose status the client does not handle itself; it carries the
 * request and the still-open response, so the caller can read the status, headers or body.
 */
using System;
using System.Net;

namespace Nortenia.Commons.Net
{
	public class HttpStatusException : ApplicationException
	{
		private readonly HttpWebRequest m_request;
	    private readonly HttpWebResponse m_response;
	
	    public HttpStatusException(HttpWebRequest request, HttpWebResponse response)
	    {
			m_request = request;
	        m_response = response;
	    }

		public HttpWebRequest Request
		{
			get { return m_request; }
		}

		public HttpWebResponse Response
		{
			get { return m_response; }
		}		
	}
}
