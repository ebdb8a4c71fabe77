using System.ComponentModel;
using System.Windows.Ink;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
	/// <summary>
	/// This is the set of ink strokes rendered for the
	/// Background
	/// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
	public interface IInkDrawing
	{
		/// <summary>
		/// Ink strokes drawn over a background.
		/// </summary>
		int StrokeCount { get; }
    StrokeCollection Strokes { get; }
    string Serialize();

	  void UpdateFrom( IInkDrawing other );

	  /// <summary>
	  /// Tells callers whether loading the serialized form changed the data.
	  /// </summary>
	  bool UpdatedDuringDeserialization { get; }
	}
}
