/*
 * Base for user actions that carry a list of property-name/value string pairs and write them onto
 * a target object that the subclass chooses. A sender builds the list with AddChange, which uses a
 * shared PropertyAccessor to turn a property expression and a value into one pair. Json.NET
 * serializes the list through the Changes property. On execution, the subclass supplies
 * TargetObject: if it is null, the action logs a warning and calls OnNotFound; otherwise
 * ApplyChanges sets each pair on the target in list order. ActionT names the concrete subclass, so
 * Equals compares two actions of that exact type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Util;
using Nortenia.MessagingInterfaces;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.CyvoBex.Data.Message.V1;
using System.Linq.Expressions;

namespace Nortenia.CyvoBex.Messaging.Actions
{
  /// <summary>
  /// With OptIn, only members marked JsonProperty, such as Changes, go into the JSON.
  /// </summary>
  [JsonObject(MemberSerialization.OptIn)]
  public abstract class AbstractChangeProperties<TargetT, ActionT> : AbstractUserAction
    where TargetT : class
    where ActionT : AbstractChangeProperties<TargetT, ActionT>
  {
    private List<KeyValuePair<string, string>> m_changes;
    private static readonly PropertyAccessor s_propertyAccessor = new PropertyAccessor();

    protected abstract TargetT TargetObject { get; }
    protected abstract string TargetObjectDescription { get; }
    protected abstract void OnNotFound();

    protected AbstractChangeProperties(string actionName, bool isLocallyInitiated)
      : this(actionName, isLocallyInitiated, null)
    {
    }

    protected AbstractChangeProperties(string actionName, bool isLocallyInitiated, IEnumerable<KeyValuePair<string, string>> changes):
      base(actionName, isLocallyInitiated, true)
    {
      // A null changes argument gives an empty list, so AddChange and ChangeCount need no null
      // check. A non-null argument is copied into a new list, so later edits to the caller's
      // sequence don't reach this action.
      m_changes = (changes == null) ? new List<KeyValuePair<string, string>>() : new List<KeyValuePair<string, string>>(changes);
    }

    public override string Serialize()
    {
      return SerializeViaJson();
    }

    [JsonProperty]
    public IEnumerable<KeyValuePair<string, string>> Changes
    {
      get { return m_changes; }
      // Json.NET sets the deserialized pairs through this setter, and the value is copied into a
      // fresh list.
      set { m_changes = new List<KeyValuePair<string, string>>(value); }
    }

    /// <summary>
    /// The getter expression picks a property of TargetT. PropertyAccessor turns it and the value
    /// into a name/value string pair, which ApplyChanges later passes to SetPropAsString.
    /// </summary>
    public void AddChange<PropT>(Expression<Func<TargetT, object>> getter, PropT propValue)
    {
      m_changes.Add(s_propertyAccessor.PropertyToKeyValuePair(getter, propValue));
    }

    public int ChangeCount
    {
      get { return m_changes.Count; }
    }

    public KeyValuePair<string, string> ChangeAt(int i)
    {
      return m_changes[i];
    }

    /// <summary>
    /// Pairs are applied in the order they were added, so if one property appears twice, the later
    /// value is set last.
    /// </summary>
    internal void ApplyChanges(object target)
    {
      foreach (KeyValuePair<string, string> pair in m_changes)
      {
        s_propertyAccessor.SetPropAsString(target, pair.Key, pair.Value);
      }
    }

    public bool Equals(ActionT other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The change lists are compared with CollectionUtility.AreEqual, and two pairs match when
      // both their key and value strings are equal. The base class then compares its own state.
      if (!CollectionUtility.AreEqual(m_changes, other.m_changes,
                                      (x, y) => x.Key == y.Key && x.Value == y.Value))
        return false;
      return base.Equals(other);
    }

    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      // The type must be exactly ActionT, so an instance of a further subclass of ActionT compares
      // as not equal.
      if (obj.GetType() != typeof(ActionT)) return false;
      return Equals((ActionT)obj);
    }
    
    public override int GetHashCode()
    {
      return (m_changes != null ? m_changes.GetHashCode() : 0);
    }

    protected override void ExecAction()
    {
      TargetT target = TargetObject;
      // A missing target is not an error: nothing is applied, and the subclass decides what
      // OnNotFound does.
      if (target == null)
      {
        Logger.LogWarningFormat("Action '{0}' could not find target object '{1}' while attempting to process a change message for it.", ActionName, TargetObjectDescription);
        OnNotFound();
        return;
      }
      ApplyChanges(target);
    }
  }
}
