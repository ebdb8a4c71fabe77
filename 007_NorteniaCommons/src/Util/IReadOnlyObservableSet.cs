using System;
using System.Collections.Generic;
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// A list of objects that can be observed for modifications.
    /// This is not a standard interface or class implementation
    /// </summary>
    public interface IReadOnlyObservableSet<T> where T : class
    {
        /// <summary>
        /// Raised when an item is added.
        /// </summary>
        event EventHandler<ObjectEventArgs<T>> ItemAdded;

        /// <summary>
        /// Raised when an item is removed.
        /// </summary>
        event EventHandler<ObjectEventArgs<T>> ItemRemoved;

        /// <summary>
        /// Raised when the List is cleared.
        /// </summary>
        event EventHandler ListCleared;

        /// <summary>
        /// Raised when the whole set is invalidated, and must be re-populated from the source.
        /// In this case, some of the above events may not be raised.
        /// </summary>
        event EventHandler Invalidated;

        /// <summary>
        /// The items (immutable).
        /// </summary>
        IEnumerable<T> Items { get; }

        /// <summary>
        /// The count of items.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Returns true if the item is in the set, false otherwise
        /// </summary>
        bool Contains( T item );

        /// <summary>
        /// Returns true if the item matching the predicate is in the set, false otherwise
        /// </summary>
        bool Contains( Predicate<T> matcher );

        /// <summary>
        /// Return the item matching the predicate.
        /// </summary>
        T Find( Predicate<T> matcher );

        /// <summary>
        /// Return all items matching the predicate.
        /// </summary>
        IEnumerable<T> FindAll( Predicate<T> matcher );
    }
}
