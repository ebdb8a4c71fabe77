/*
 * Declares a recorder of property changes on an object. Each property is picked with a getter
 * expression, and the changes are exposed as string key-value pairs. The recorder can be
 * suspended, resumed and cleared, and raises an event for each recorded change.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Nortenia.Commons.Value
{
    public interface IPropertyChangeRecorder<ObjT> where ObjT : class
    {
        void RecordChange<PropT>( Expression<Func<ObjT, object>> getter, PropT propValue );
        IEnumerable<KeyValuePair<string, string>> Changes { get; }
        bool HasChanges { get; }
        void Suspend();
        void Resume();
        event EventHandler RecordedChange;
        void Clear();
    }
}
