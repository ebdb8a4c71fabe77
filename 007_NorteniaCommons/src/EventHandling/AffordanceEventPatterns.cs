using System;

namespace Nortenia.Commons.EventHandling
{
	/// <summary>
	/// Generic event handler that delegates the event of interest
	/// to another method or methods.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="args"></param>
	public delegate void AffordanceEventHandler<T>(Object sender, AffordanceChangedEventArgs<T> args);

	/// <summary>
	/// Generic event sink that takes an array of the affordance
	/// that is the subject of the event.
	/// </summary>
	/// <param name="affordanceChanges"></param>
	public delegate void AffordanceEventSink<AffordanceT>(params AffordanceT[] affordanceChanges);

	/// <summary>
	/// Any object that generates domain-specific events may implement
	/// this interface to inform the development framework that this is
	/// the case.
	/// </summary>
	public interface IAffordanceEventSource<AffordanceT>
	{
		/// <summary>
		/// Raised when affordances change; args carries the changed items.
		/// </summary>
		event AffordanceEventHandler<AffordanceT> AffordancesChanged;
	}
}
