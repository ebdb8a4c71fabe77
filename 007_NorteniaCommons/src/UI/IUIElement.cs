using System;

namespace Nortenia.Commons.UI
{
	public delegate void ValueChangedEventHandler(Object sender, ValueChangedEventArgs args);

	public interface IUIElement : IGraphicObject
	{
		/// <summary>
		/// The name of the element's type.
		/// </summary>
		String ElementTypeName { get; set; }

		bool IsCalculated { get; set; }
		bool IsEditable { get; set; }

      /// <summary>
      /// If the UI Element represents a Value in some underlying
      /// object, it may keep a reference to that object here.  
      /// <br>
      /// </br>
      /// It is expected that in such cases, facility will be
      /// provided in the UI element as an IHasValue for
      /// resetting of the value if appropriate through the
      /// IUIElement interface.
      /// These two are usually set or updated as a pair - as
      /// such, it can be useful to check both in an instance to
      /// tell whether the instance has been initialized (which
      /// is not the same as returning a non-null).  In cases
      /// where this is useful, consider setting either value
      /// <br>
      /// </br>
      /// to something other than string.Empty or null to
      /// indicate that it has been initialized.  
      /// </summary>
		object BoundObject { get; set; }

		/// <summary>
		/// The value as text; changing it raises ValueChanged.
		/// </summary>
		string Value { get; set; }
	   /// <summary>
	   /// Returns a copy of this element.
	   /// </summary>
	   IUIElement Copy();

		/// <summary>
		/// Raised when BoundObject changes.
		/// </summary>
		event ValueChangedEventHandler BoundObjectChanged;
		event ValueChangedEventHandler ValueChanged;
	}
}
