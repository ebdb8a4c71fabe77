using System.Collections.Generic;

namespace Nortenia.CommonInterfaces
{
  /// <summary>
  /// Class that represents a change to an object as expressed via 
  /// key-value strings.
  /// </summary>
  public class ObjectChangeSet
  {
    private readonly string m_objectId;

    /// <summary>
    /// Copied at construction, so later changes to the caller's sequence do not alter the change
    /// set. A null changes argument throws.
    /// </summary>
    private readonly List<KeyValuePair<string, string>> m_changes;

    /// <summary>
    /// Create a new changeset.
    /// </summary>
    public ObjectChangeSet(string objectId, IEnumerable<KeyValuePair<string, string>> changes)
    {
      m_objectId = objectId;
      // Keys may repeat; the list keeps every pair in the order given.
      m_changes = new List<KeyValuePair<string, string>>(changes);
    }

    /// <summary>
    /// Identity of the object that has changed.
    /// 
    /// The Id will typically be the Id returned by Identifiable.Id or some unique
    /// identifier within the context of an application, namespace or subsystem.
    /// 
    /// Certain applications may not make use of proper universal constraints
    /// of uniqueness via URLs but this is not make or break.
    /// </summary>
    public string ObjectId
    {
      get { return m_objectId; }
    }

    /// <summary>
    /// The number of values in the changeset.
    /// </summary>
    public int ChangeCount
    {
      get { return m_changes.Count; }
    }

    /// <summary>
    /// Changes to the object.
    /// </summary>
    public IEnumerable<KeyValuePair<string, string>> Changes
    {
      // Callers can cast this back to List and modify it.
      get { return m_changes; }
    }
  }
}
