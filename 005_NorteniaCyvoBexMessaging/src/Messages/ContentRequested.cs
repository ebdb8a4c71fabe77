/*
 * Serves a content request from another participant. Exec looks the URI up in the content store,
 * Base64-encodes the whole stream and sends it back as a series of ContentProvided chunk messages;
 * if the content is missing or an error occurs, it sends a not-found or error reply instead. The
 * Factory turns each incoming request message into one of these actions and keeps the last action
 * per requestor and URI. While that action has sent a chunk within the last minute, the Factory
 * returns null instead of a new action. The action's m_lastChunkSent timestamp is the state the
 * two share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Nortenia.Commons.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.CommonInterfaces.IO;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.Messaging.Messages
{
  /// <summary>
  /// This user action retrieves content from a content store and passes it back to caller via messages.
  /// </summary>
  public class ContentRequested : IUserAction
  {
    /// <summary>
    /// A static logging instance.
    /// </summary>
    private static readonly ILogHelper s_logger = new LogHelper("Nortenia.CyvoBex.Messaging.Messages.ContentRequested");

    private readonly IContentStore m_contentStore;
    private readonly string m_requestor;
    private readonly string m_contentUri;
    private readonly IMessenger m_messenger;
    private readonly int m_contentBlockSizeP2P;
    /// <summary>
    /// Holds the time of the last chunk sent. It stays DateTime.MinValue until sending starts and
    /// is reset to that value once all chunks are out; IsIdle reads it.
    /// </summary>
    private DateTime m_lastChunkSent;

    public const string MessageName = "ContentRequested";

    public string ActionName
    {
      get { return MessageName; }
    }

    public bool IsGuiAction
    {
      get { return false; }
    }

    public bool IsLocallyInitiated
    {
      get { return false; }
    }

    public ContentRequested(IContentStore contentStore, string requestor, string contentUri, IMessenger messenger, int contentBlockSizeP2P)
    {
      m_contentStore = contentStore;
      m_requestor = requestor;
      m_contentUri = contentUri;
      m_messenger = messenger;
      m_contentBlockSizeP2P = contentBlockSizeP2P;
    }

    public void Exec()
    {
      try
      {
        Stream contentStream = m_contentStore.Find(m_contentUri);
        if (contentStream == null)
        {
          s_logger.LogWarningFormat("Unable to find requested content. Requestor='{0}', URI='{1}'.", m_requestor, m_contentUri);
          SendNotFound();
        }
        else
        {
          using (contentStream)
          {
            // The whole stream is read into memory before encoding, so the content is held in full
            // as bytes and again as Base64 text.
            byte[] bytes = contentStream.ReadAllBytes();
            Base64EncodedBytes encoded = Base64EncodedBytes.FromOriginal(bytes);
            string contentString = encoded.Base64String;
            // The chunk count is the Base64 length divided by the block size, rounded up: 2500
            // characters with a block size of 1000 give 3 chunks.
            int countOfChunks = (int) Math.Ceiling(contentString.Length/(m_contentBlockSizeP2P*1.0f));
            int currentChunk = 0;
            s_logger.LogDebugFormat("Found content {0}. sending to {1} in {2} chunks.", m_contentUri, m_requestor,
                                    countOfChunks);
            IEnumerable<string> chunks = StringIterator.SubStringsOf(contentString, m_contentBlockSizeP2P);
            foreach (string base64Chunk in chunks)
            {
              int sequenceNumber = currentChunk + 1;
              // Progress is counted in Base64 characters, not original bytes, and the total passed
              // is contentString.Length. For the third chunk in the example above, this gives
              // 2*1000 + 500 = 2500 of 2500.
              long bytesSoFar = (currentChunk*m_contentBlockSizeP2P) + base64Chunk.Length;
              // Sequence numbers start at 1, and only the chunk whose sequence number reaches the
              // count is flagged complete.
              bool isComplete = sequenceNumber >= countOfChunks;
              var message = ContentProvided.Factory.ToContentChunk(m_requestor, m_contentUri, base64Chunk, isComplete, sequenceNumber, bytesSoFar, contentString.Length);
              m_messenger.SendMessage(message);
              currentChunk++;
              s_logger.LogDebugFormat("Sent {0} of {1} chunks of content {2} to {3}.", currentChunk, countOfChunks, m_contentUri, m_requestor);
              // The timestamp is set after each send, so the factory treats the transfer as busy
              // while it runs.
              m_lastChunkSent = TimeProvider.Now;
            }
            s_logger.LogDebugFormat("Completed sending content {0} to {1} in {2} chunks.", m_contentUri, m_requestor, countOfChunks);
            // A finished transfer is idle, so the same content can be asked for again at once.
            m_lastChunkSent = DateTime.MinValue;
          }
        }
      }
      catch (Exception e)
      {
        // Any exception raised while the content is read or sent is logged and answered with a
        // ContentProvided error that carries a fixed code and this text.
        string errorMessage = string.Format("Error executing ContentRequested message. Requestor='{0}', URI='{1}'.", m_requestor, m_contentUri);
        s_logger.LogError(errorMessage, e);
        Message<string> errorResponse = ContentProvided.Factory.ToError(m_requestor, m_contentUri, 421001, errorMessage);
        m_messenger.SendMessage(errorResponse);
      }
    }

    private void SendNotFound()
    {
      Message<string> response = ContentProvided.Factory.ToNotFound(m_requestor, m_contentUri);
      m_messenger.SendMessage(response);
    }

    protected bool IsIdle
    {
      // Idle means no chunk went out in the last minute. A request that has not yet executed still
      // holds DateTime.MinValue, so it counts as idle.
      get { return !m_lastChunkSent.IsWithin(TimeSpan.FromMinutes(1)); }
    }

    public class Factory : IMessageActionFactory
    {
      private readonly IContentStore m_contentStore;
      private readonly IMessenger m_messenger;
      private readonly int m_contentBlockSizeP2P;
      /// <summary>
      /// Maps each requestor|URI key to the last action created for it; a later request for the
      /// same key overwrites the entry.
      /// </summary>
      private readonly Dictionary<string, ContentRequested> m_requestsInProgress = new Dictionary<string, ContentRequested>();

      public Factory(IContentStore contentStore, IMessenger messenger, int contentBlockSizeP2P)
      {
        m_contentStore = contentStore;
        m_messenger = messenger;
        m_contentBlockSizeP2P = contentBlockSizeP2P;
      }

      string IMessageActionFactory.MessageName
      {
        get { return MessageName; }
      }

      public IUserAction ActionFromData<T>(Message<T> message) where T : class
      {
        string requestor = message.Sender;
        string contentUri = message.Payload as string;
        string key = MakeRequestKey(requestor, contentUri);
        // A repeat request from the same requestor for the same URI is dropped while the earlier
        // transfer has sent a chunk in the past minute. Example: if chunks are still flowing for
        // A|img, the method returns null. If the earlier transfer finished and reset its
        // timestamp, a fresh action replaces it.
        if (m_requestsInProgress.ContainsKey(key))
        {
          ContentRequested inProgress = m_requestsInProgress[key];
          if (!inProgress.IsIdle)
          {
            s_logger.LogWarningFormat("Requested content, {0}, already enroute to {1}. Suppressing request.", contentUri, requestor);
            return null;
          }
        }
        // The payload is read as the bare URI string that ToMessage puts there; a payload that is
        // not a string gives a null URI.
        ContentRequested request = new ContentRequested(m_contentStore, requestor, contentUri, m_messenger, m_contentBlockSizeP2P);
        m_requestsInProgress[key] = request;
        return request;
      }

      private string MakeRequestKey(string requestor, string contentUri)
      {
        return string.Format("{0}|{1}", requestor, contentUri);
      }

      public static Message<string> ToMessage(string senderParticipantId, string resourceUri, string resourceOwner)
      {
        string messageJson = resourceUri;
        // The payload is the resource URI itself, not JSON. A null or whitespace owner leaves
        // RecipientList null; otherwise only the owner is addressed.
        return new Message<string>(senderParticipantId, MessageCategoryEnum.Application, MessageName, messageJson)
        {
          RecipientList = string.IsNullOrWhiteSpace(resourceOwner) ? null : new[]{resourceOwner}
        };
      }
    }
  }
}
