/*
 * Carries one payload of type T with sender, category, name, sequence number and id, and keeps a
 * TransitLog of what happened to it in transit. The public shorter constructors draw the sequence
 * number from a per-T static counter under a class lock and mint a fresh GUID id, while the full
 * constructor takes both from the caller. Every constructor records a Created entry, so the log
 * never starts empty. The Record methods append to that log; RecordEnqueue stamps EnqueuedTime
 * only on the first enqueue, while RecordReceipt overwrites ReceivedTime on each call.
 */
using System;
using System.Diagnostics;
namespace Nortenia.MessagingInterfaces
{
  public class Message<T>
    where T : class
  {
    /// <summary>
    /// Static fields of a generic class exist once per closed type, so Message&lt;string&gt; and
    /// Message&lt;object&gt; keep separate counters, each starting at 1.
    /// </summary>
    private static int m_nextSequenceNumber = 1;
    private static readonly object m_classLock = new object();

    private readonly MessageCategoryEnum m_category;
    private readonly string m_unknownCategoryValue;

    private readonly string m_sender;
    /// <summary>
    /// Settable after construction; IsToAll reports true when this is null or empty.
    /// </summary>
    public string[] RecipientList { get; set; }
    private readonly T m_payload;
    private readonly int m_sequenceNumber;
    private readonly string m_id;

    /// <summary>
    /// MinValue marks an unset time; HasEnqueuedTime and HasDispatchedTime test against it.
    /// </summary>
    private DateTime m_enqueuedTime = DateTime.MinValue;
    private DateTime m_receivedTime = DateTime.MinValue;

    private readonly TransitLog m_transitLog = new TransitLog();
    private readonly string m_messageName;

    public Message( string sender, MessageCategoryEnum messageCategory, string messageName )
      : this( sender, messageCategory, messageName, null )
    {
    }

    /// <summary>
    /// Draws the next sequence number and a new GUID string, so two messages built with the same
    /// content still differ in SequenceNumber and Id.
    /// </summary>
    public Message( string sender,
                    MessageCategoryEnum messageCategory,
                    string messageName,
                    T payload )
      : this( sender, messageCategory, null, messageName, payload, NextSequenceNumber(), Guid.NewGuid().ToString() )
    {
    }

    /// <summary>
    /// Uses the given sequence number and id and does not advance the shared counter, so a caller
    /// can recreate a message with existing values.
    /// </summary>
    public Message( string sender,
                    MessageCategoryEnum category,
                    string unknownCategoryValue,
                    string messageName,
                    T payload,
                    int sequenceNumber,
                    string id )
    {
      Trace.WriteLine( payload );
      
      m_sender = sender;
      m_category = category;
      m_unknownCategoryValue = unknownCategoryValue;
      m_messageName = messageName;
      m_payload = payload;
      m_sequenceNumber = sequenceNumber;
      m_id = id;

      // The sender serves as the step name of this first entry, which keeps TransitLog.First
      // available for every message.
      m_transitLog.RecordAction( TransitLog.DeliveryActionEnum.Created, sender );
    }
    
    public MessageCategoryEnum Category
    {
      get { return m_category; }
    }

    public string UnknownCategoryValue
    {
      get { return m_unknownCategoryValue; }
    }

    public string MessageName
    {
      get { return m_messageName; }
    }

    /// <summary>
    /// Resets only the counter of this T; messages already built keep their numbers, and later
    /// messages can repeat them.
    /// </summary>
    public static void ResetSequenceNumber()
    {
      lock( m_classLock )
      {
        m_nextSequenceNumber = 1;
      }
    }

    private static int NextSequenceNumber()
    {
      int result;
      // The lock makes the read and increment one step, so concurrent constructors get distinct
      // numbers between resets.
      lock( m_classLock )
      {
        result = m_nextSequenceNumber++;
      }
      return result;
    }

    public DateTime EnqueuedTime
    {
      get { return m_enqueuedTime; }
    }

    public DateTime ReceivedTime
    {
      get { return m_receivedTime; }
    }

    public int RetriesInCurrentState
    {
      get { return m_transitLog.RetriesInCurrentState; }
    }

    public TimeSpan TimeInCurrentState
    {
      get { return m_transitLog.TimeInCurrentState; }
    }

    public int SequenceNumber
    {
      get { return m_sequenceNumber; }
    }

    public string Id
    {
      get { return m_id; }
    }

    public T Payload
    {
      get { return m_payload; }
    }

    //Extracts the payload and downcasts to T1 if possible
    //otherwise null is returned.
    public T1 ExtractPayload<T1>() where T1 : class, T
    {
      return Payload as T1;
    }

    /// <summary>
    /// The list of actions upon the message while in transit from/to network
    /// </summary>
    public TransitLog TransitLog
    {
      get { return m_transitLog; }
    }

    public string Sender
    {
      get { return m_sender; }
    }

    public bool HasEnqueuedTime
    {
      get { return m_enqueuedTime != DateTime.MinValue; }
    }

    public bool HasDispatchedTime
    {
      // True once RecordReceipt has set ReceivedTime.
      get { return m_receivedTime != DateTime.MinValue; }
    }

    public bool IsToAll
    {
      get
      {
        // Reading the property once keeps the null check and the length check on the same array if
        // another thread sets RecipientList.
        var recipientList = RecipientList;
        return null == recipientList || 0 == recipientList.Length;
      }
    }

    public void RecordDequeue( string stepName )
    {
      m_transitLog.RecordAction( TransitLog.DeliveryActionEnum.Dequeue, stepName );
    }

    public void RecordEnqueue( string stepName )
    {
      var entry = m_transitLog.RecordAction( TransitLog.DeliveryActionEnum.Enqueue, stepName );
      // Only the first enqueue sets EnqueuedTime; later enqueues are logged but leave it, so it
      // holds the earliest queuing time.
      if( !HasEnqueuedTime )
      {
        m_enqueuedTime = entry.TransitionDateTime;
      }
    }

    public void RecordRequeue( string stepName )
    {
      m_transitLog.RecordAction( TransitLog.DeliveryActionEnum.Requeue, stepName );
    }

    public void RecordAbandon( string stepName )
    {
      m_transitLog.RecordAction( TransitLog.DeliveryActionEnum.Abandon, stepName );
    }

    public void RecordReceipt()
    {
      // Uses the fixed step name "network" and overwrites ReceivedTime on every call, so a second
      // receipt moves it.
      var entry = m_transitLog.RecordAction( TransitLog.DeliveryActionEnum.Received, "network" );
      m_receivedTime = entry.TransitionDateTime;
    }

    public void RecordDispatch( string stepName )
    {
      m_transitLog.RecordAction( TransitLog.DeliveryActionEnum.Dispatch, stepName );
    }

    /// <summary>
    /// Compares sender, category, name and payload via object.Equals, ignoring sequence number, id,
    /// recipients and the log, so two separately built messages with the same content match.
    /// </summary>
    public bool Matches( Message<T> other )
    {
      return Equals( Sender, other.Sender ) &&
             Equals( Category, other.Category ) &&
             Equals( MessageName, other.MessageName ) &&
             Equals( Payload, other.Payload );
    }
  }
}
