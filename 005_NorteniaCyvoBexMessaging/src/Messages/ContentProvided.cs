/*
 * Handles the receiving side of a content transfer and provides the builders the sending side uses
 * to answer a content request. Every response carries a ContentProvidedData payload as JSON and
 * goes only to the requesting participant. The builders differ in which fields they fill: the
 * whole content, one chunk with progress, an error code, or a bare not-found reply. When a
 * response arrives, the Factory deserializes the payload into a ContentProvided action, and Exec
 * passes the data to the IContentRequestor that was given to that factory.
 */
using System;
using Newtonsoft.Json;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.CommonInterfaces.IO;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Data.Message.V1;
using Nortenia.MessagingInterfaces;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Messaging.Messages
{
  public class ContentProvided : IUserAction
  {
    private readonly ContentProvidedData m_data;
    private readonly IContentRequestor m_requestor;

    public const string MessageName = "ContentProvided";

    public ContentProvided(IContentRequestor requestor, ContentProvidedData data)
    {
      m_requestor = requestor;
      m_data = data;
    }

    public void Exec()
    {
      try
      {
        m_requestor.AcceptResponse(m_data);
      }
      catch (Exception e)
      {
        // Exceptions from the requestor are logged and swallowed, so none of them leaves Exec.
        s_logger.LogError("Error in ContentProvided.Exec", e);
      }
    }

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

    internal ContentProvidedData Data
    {
      get { return m_data; }
    }

    private static readonly LogHelper s_logger = new LogHelper("Nortenia.CyvoBex.Messaging.Messages.ContentProvided");


    /// <summary>
    /// Every action this factory builds shares the one requestor passed to its constructor.
    /// </summary>
    public class Factory : IMessageActionFactory
    {
      private readonly IContentRequestor m_requestor;

      public Factory(IContentRequestor requestor)
      {
        m_requestor = requestor;
      }

      string IMessageActionFactory.MessageName
      {
        get { return MessageName; }
      }

      public IUserAction ActionFromData<T>(Message<T> message) where T : class
      {
        // The payload is expected to be the JSON that CreateMessageWithPayload writes.
        ContentProvidedData data = MessageSerializer.Deserialize<ContentProvidedData>((object) message.Payload);
        return new ContentProvided(m_requestor, data);
      }

      /// <summary>
      /// Sends the whole content in one message: sequence 1, complete, 100 percent, with the local
      /// participant recorded as owner. RequestId is the resource URI, the same value the chunked
      /// and not-found replies use.
      /// </summary>
      public static Message<string> ToMessage(string requestor, string resourceUri, Base64EncodedBytes content)
      {
        var data = new ContentProvidedData
                     {
                       ContentRef = new ContentRefData
                                      {
                                        Uri = resourceUri, Owner = Participant.LocalParticipant.Id 
                                      },
                       ContentBase64 = content.Base64String,
                       RequestId = resourceUri,
                       IsComplete = true,
                       PercentComplete = 100,
                       SequenceNumber = 1
                     };
        return CreateMessageWithPayload(data, requestor);
      }

      /// <summary>
      /// Builds one piece of a chunked transfer; ContentRequested calls this once per chunk.
      /// Progress comes from MathUtility.PercentageAsInt(bytesSoFar, bytesTotal), so 2000 of 2500
      /// would give 80. isComplete marks the last chunk.
      /// </summary>
      public static Message<string> ToContentChunk(string requestor, string resourceUri, string base64Content, bool isComplete, int sequenceNumber, long bytesSoFar, long bytesTotal)
      {
        var data = new ContentProvidedData
        {
          ContentRef = new ContentRefData
          {
            Uri = resourceUri
          },
          ContentBase64 = base64Content,
          RequestId = resourceUri,
          IsComplete = isComplete,
          PercentComplete = MathUtility.PercentageAsInt(bytesSoFar, bytesTotal),
          SequenceNumber = sequenceNumber
        };
        return CreateMessageWithPayload(data, requestor);
      }

      /// <summary>
      /// An error reply sets ErrorCode and ErrorDescription but no content and no RequestId, and it
      /// is marked complete at 100 percent.
      /// </summary>
      public static Message<string> ToError(string requestor, string resourceUri, int errorCode, string errorMessage)
      {
        var data = new ContentProvidedData
        {
          ErrorCode = errorCode,
          ErrorDescription = errorMessage,
          ContentRef = new ContentRefData
          {
            Uri = resourceUri
          },
          SequenceNumber = 1,
          IsComplete = true,
          PercentComplete = 100
        };
        return CreateMessageWithPayload(data, requestor);
      }

      /// <summary>
      /// Serializes the data with MessageSerializer and addresses the message to the requestor
      /// alone, sent as the local participant in the Application category.
      /// </summary>
      private static Message<string> CreateMessageWithPayload(ContentProvidedData data, string requestor)
      {
        string messageJson = MessageSerializer.Serialize(data);
        return new Message<string>(Participant.LocalParticipant.Id, MessageCategoryEnum.Application, MessageName, messageJson)
               {
                 RecipientList = new[] {requestor}
               };
      }

      /// <summary>
      /// A not-found reply sets RequestId and completion but has neither content nor an error code;
      /// the missing content sets it apart from a successful reply.
      /// </summary>
      public static Message<string> ToNotFound(string requestor, string resourceUri)
      {
        ContentRefData refData = new ContentRefData
        {
          Uri = resourceUri
        };
        var dataObject = new ContentProvidedData
        {
          RequestId = resourceUri,
          IsComplete = true,
          PercentComplete = 100,
          SequenceNumber = 1,
          ContentRef = refData
        };
        return CreateMessageWithPayload(dataObject, requestor);
      }
    }
  }
}
