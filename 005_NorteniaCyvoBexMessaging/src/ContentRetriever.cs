/*
 * Keeps one pending content request per URI, sends request messages through the messenger, and
 * gathers the content that comes back until each request is complete. The constructor registers
 * two action factories: one that answers incoming requests from the content store, and one that is
 * given this retriever. BeginRetrieve creates, reuses or replaces the entry for a URI under the
 * dictionary lock, attaches the caller's callbacks, and starts one background monitor. The monitor
 * wakes every minute and resends requests that have failed or gone idle. AcceptResponse feeds each
 * response into the matching entry and removes the entry once it reports complete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Data.Message.V1;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Messaging.Actions;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.Messaging
{
	public class ContentRetriever : IContentRequestor, IContentRetriever
	{
		private readonly LogHelper m_logger = new LogHelper( typeof( ContentRetriever ).FullName );
		/// <summary>
		/// Created lazily by StartWorkerIfNecessary and kept for the life of the retriever, so at
		/// most one monitor loop runs per instance once it exists.
		/// </summary>
		private BackgroundWorker m_worker;

		/// <summary>
		/// Keyed by content URI, which is also used as the request id, so CancelAsync and
		/// AcceptResponse find entries by URI. Every access locks on the dictionary itself.
		/// </summary>
		protected readonly Dictionary<string, ContentRetrieverAsyncResult> m_outstandingRequests =
			new Dictionary<string, ContentRetrieverAsyncResult>();

		private readonly IMessenger m_messenger;

		private DateTime? m_lastActivity = null;

		/// <summary>
		/// contentBlockSizeP2P is handed to the ContentRequested factory, which answers requests
		/// from other participants out of contentStore; the default is 1024000.
		/// </summary>
		public ContentRetriever( IMessenger messenger, IContentStore contentStore, int contentBlockSizeP2P = 1024000 )
		{
			m_messenger = messenger;
			m_messenger.ActionRegistry.RegisterActionFactories( 
				new ContentRequested.Factory(contentStore, messenger, contentBlockSizeP2P),
				new ContentProvided.Factory(this));
		}

		/// <summary>
		/// A second call for a URI that is still pending shares the first call's async result,
		/// unless that request failed or has been idle for over a minute. Each call adds its own
		/// onProgress and onComplete handlers, so repeated calls for one URI stack handlers on the
		/// same result.
		/// </summary>
		public IAsyncResult BeginRetrieve(string owner, string uri, Action<AsyncContentRequestStatus<ContentRequestData>> onProgress, Action<AsyncContentRequestStatus<ContentRequestData>> onComplete)
		{
			var key = uri;
			ContentRetrieverAsyncResult retVal;
			var refData = new ContentRefData { Uri = uri, Owner = owner };
			var requestData = new ContentRequestData {ContentRef = refData, RequestId = uri};

			lock (m_outstandingRequests)
			{
				if (m_outstandingRequests.ContainsKey(key))
				{
					// On resend, SendNewRequest replaces the dictionary entry with a fresh result,
					// so handlers attached to the old result stay with the old object.
					if (ShouldResendRequest(m_outstandingRequests[key].RequestStatus))
					{
						retVal = SendNewRequest("Resending content request due to idle or failed prior request.", requestData);
					}
					else
					{
						m_logger.LogDebugFormat("Found outstanding request for uri '{0}'.  Returning outstanding async result.", key);
						retVal = m_outstandingRequests[key];
					}
				}
				else
				{
					retVal = SendNewRequest("Starting new content request", requestData);
				}

				// The callbacks are attached while the lock is still held, right after the request
				// has been sent.
				retVal.Completed += 
					(sender, arg) => onComplete(arg.Object);

				retVal.ProgressUpdated += 
					(sender, arg) => onProgress( arg.Object );
			}
			// Called outside the lock; it only starts a worker when none exists yet.
			StartWorkerIfNecessary();

			return retVal;
		}

		protected virtual void StartWorkerIfNecessary()
		{
			if (m_worker == null)
			{
				m_worker = new BackgroundWorker();
				m_worker.DoWork += m_worker_DoWork;
				m_worker.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Must run while m_outstandingRequests is locked, because it overwrites the dictionary
		/// entry for the URI.
		/// </summary>
		private ContentRetrieverAsyncResult SendNewRequest( string description, ContentRequestData requestData )
		{
			var key = requestData.ContentRef.Uri;

			m_logger.LogDebugFormat( "{0}; URI = {1}.", description, key);

			var rawSize = requestData.ContentRef.SizeInBytes;
			// 0L is the fallback passed to ParseLong, and the result becomes the expected size
			// given to the request status.
			var contentRequestSize = ParseUtility.ParseLong( rawSize, 0L);
			var requestStatus = 
				new AsyncContentRequestStatus<ContentRequestData>(
					requestData, 
					contentRequestSize, 
					string.Format("Retrieving {0} from {1}.  Size = {2}.",
					              key, requestData.ContentRef.Owner, 
								  requestData.ContentRef.SizeInBytes) );

			ContentRetrieverAsyncResult retVal = new ContentRetrieverAsyncResult(this, requestStatus);
			
			m_outstandingRequests[key] = retVal;

			SendRequest(requestData);

			return retVal;
		}

		/// <summary>
		/// Uses a one-minute idle threshold, half of the two minutes the monitor loop waits before
		/// resending.
		/// </summary>
		private static bool ShouldResendRequest(AsyncContentRequestStatus<ContentRequestData> requestStatus)
		{
			return (requestStatus.IsFailure 
				|| requestStatus.IsIdle(TimeSpan.FromMinutes(1)));
		}

		private void SendRequest( ContentRequestData contentRequestData )
		{
			// The outgoing message carries only the local participant id, the URI and the owner,
			// not the RequestId.
			var msg = ContentRequested.Factory.ToMessage( Participant.LocalParticipant.Id, contentRequestData.ContentRef.Uri, contentRequestData.ContentRef.Owner );
			m_messenger.SendMessage(msg);
		}

		/// <summary>
		/// Runs forever on the worker thread. Each pass works on a snapshot array, so no lock is
		/// held while requests are resent. Unlike BeginRetrieve, a resend here keeps the existing
		/// async result and its handlers.
		/// </summary>
		private void m_worker_DoWork(object sender, DoWorkEventArgs e)
		{
			Thread.CurrentThread.Name = "ContentRequestMonitor";
			while (true)
			{
				Thread.Sleep(TimeSpan.FromMinutes(1));

				var outstandingRequests = GetOutstandingRequests();
				foreach (var request in outstandingRequests)
				{
					// Requests that completed successfully are left alone; they wait for
					// AcceptResponse or CancelAsync to remove them.
					if (request.RequestStatus.IsComplete && request.RequestStatus.IsSuccessful)
					{
					}
					else if( request.RequestStatus.IsFailure 
						|| (request.RequestStatus.IsIdle(TimeSpan.FromMinutes(2)) 
							&& !IsBusy))
					{
						var originalRequestData = request.RequestStatus.RequestData;
						m_logger
							.LogDebugFormat("Resending request for {0} due to idle or failed request.",
							                originalRequestData.ContentRef.Uri);
						SendRequest( originalRequestData );
					}
				}
			}
		}

		/// <summary>
		/// True only when recorded activity is under 30 seconds old. For example, activity 10
		/// seconds ago holds back idle resends, while activity 45 seconds ago does not. With no
		/// recorded activity the property is false.
		/// </summary>
		private bool IsBusy
		{
			get
			{
				if (!m_lastActivity.HasValue) return false;
				return 
					DateTime.Now.Subtract(m_lastActivity.Value)
						.CompareTo( TimeSpan.FromSeconds(30) ) < 0;
			}
		}

		/// <summary>
		/// Copies the values into a new array under the lock, so callers can iterate without
		/// holding it. When nothing is pending, the array is empty.
		/// </summary>
		public IEnumerable<ContentRetrieverAsyncResult> GetOutstandingRequests()
		{
			lock (m_outstandingRequests)
			{
				var arrRequests = new ContentRetrieverAsyncResult[m_outstandingRequests.Count];
				if( m_outstandingRequests.Count > 0 )
				{
					m_logger	
						.LogDebugFormat( "Processing {0} outstanding content requests.)", m_outstandingRequests.Count );
					m_outstandingRequests.Values.CopyTo(arrRequests, 0);
				}
				return arrRequests;
			}
		}

		public int OutstandingRequestCount
		{
			get
			{
				lock (m_outstandingRequests)
				{
					return m_outstandingRequests.Count;
				}
			}
		}

		/// <summary>
		/// requestId is looked up as a dictionary key, which BeginRetrieve sets to the URI.
		/// </summary>
		public void CancelAsync(string requestId)
		{
			bool sendCancellationRequest = false;
			lock (m_outstandingRequests)
			{
				if (m_outstandingRequests.ContainsKey(requestId))
				{
					m_outstandingRequests.Remove(requestId);
					sendCancellationRequest = true;
				}
			}
			if (sendCancellationRequest)
			{
			}
		}

		/// <summary>
		/// Responses are matched by ContentRef.Uri, not by RequestId. AddResponse runs outside the
		/// lock, so status events are raised without blocking other requests.
		/// </summary>
		public void AcceptResponse(ContentProvidedData response)
		{
			// Expect data that we've been waiting for.
			var uri = response.ContentRef.Uri;
			m_logger.LogDebugFormat("Received content for uri '{0}'. IsComplete? {1}, PctComplete = {2}, SeqNum = {3}, RequestId='{4}'",
									uri, response.IsComplete, response.PercentComplete, response.SequenceNumber, response.RequestId);

			ContentRetrieverAsyncResult outstandingRequest;
			bool found;
			lock (m_outstandingRequests)
			{
				found = m_outstandingRequests.TryGetValue(uri, out outstandingRequest);
			}
			if (found)
			{
				
				// Add data to outstanding request.  Will raise "ProgressChanged" and "Complete" events as necessary.
				outstandingRequest.RequestStatus.AddResponse( response );
				if( outstandingRequest.IsComplete )
				{
					// EndInvoke is called before the entry is removed, while later lookups for
					// this URI can still find it.
					outstandingRequest.EndInvoke();
					lock (m_outstandingRequests)
					{
						m_outstandingRequests.Remove(uri);
					}
					m_logger.LogDebugFormat("Completed content request for uri '{0}'.", uri);
				}
				else
				{
					m_logger.LogDebugFormat("Content request for uri '{0}' incomplete ({1}%).  Awaiting more data.", uri, response.PercentComplete);
				}
			}
			else
			{
				// Drop the message.
				lock (m_outstandingRequests)
				{
					// The lock is taken only so that listing the pending keys for the warning
					// reads a stable dictionary.
					m_logger.LogWarningFormat("Received content for which there's no corresponding request: uri='{0}', requestId='{1}'.{2}Outstanding requests:{2}{3}", uri, response.RequestId, Environment.NewLine, m_outstandingRequests.Keys.ToStringList());
				}
			}

		}
	}
}
