/*
 * Plugs InkDrawing's text form into StringRepConverter, mapping blank text to a null drawing and a
 * null drawing to an empty string so both directions round-trip.
 */
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.CyvoBex.Ink
{
  public class InkDrawingConverter : StringRepConverter<IInkDrawing>
  {
    public InkDrawingConverter()
    {
      FromStringConversion = FromStringRep;
      ToStringConversion = ToStringRep;
    }

    public IInkDrawing FromStringRep( string s )
    {
      return string.IsNullOrWhiteSpace( s ) ? null : InkDrawing.Deserialize( s );
    }

    public string ToStringRep( IInkDrawing drawing )
    {
      return null == drawing ? string.Empty : drawing.Serialize();
    }
  }
}
