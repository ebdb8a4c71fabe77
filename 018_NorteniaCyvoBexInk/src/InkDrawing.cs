/*
 * Holds a WPF StrokeCollection and converts it to and from text made of a comma-separated list of
 * stroke guids, a '|' and the Base64 of the collection's ink bytes. Guids come from the
 * process-wide stroke-to-guid map in StrokeExtensionMethods, so reading text back reattaches the
 * same guids to the new stroke objects. Text without the guid part still loads; its strokes get
 * new guids and UpdatedDuringDeserialization is set to true. Equality compares stroke contents in
 * order.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Ink;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.CyvoBex.Ink
{
  /// <summary>
  /// An immutable container for a collection of ink.
  /// </summary>
  [TypeConverter( typeof( ExpandableObjectConverter ) )]
  public class InkDrawing : IInkDrawing
  {
    private static readonly LogHelper s_logger =
      new LogHelper( "Nortenia.CyvoBex.Ink.InkDrawing" );

    private StrokeCollection m_strokes;
    /// <summary>
    /// Set only by Deserialize, when the text lacked stored guids.
    /// </summary>
    private bool m_updatedDuringDeserialization = false;

    public InkDrawing( StrokeCollection strokes )
    {
      m_strokes = strokes;
    }

    /// <summary>
    /// A null source clears the held collection in place; otherwise the source's collection is
    /// taken by reference without copying.
    /// </summary>
    public void UpdateFrom( IInkDrawing other )
    {
      if ( other == null )
      {
        m_strokes.Clear();
      }
      else
      {
        m_strokes = other.Strokes;
      }
    }

    public bool Equals( InkDrawing other )
    {
      if ( other == null )
      {
        return false;
      }
      else if ( ReferenceEquals( this, other ) )
      {
        return true;
      }
      else
      {
        // Strokes match when their drawing attributes compare equal with == and their stylus
        // points match one by one in order.
        return EqualElementsInOrder.AreEqual(
          m_strokes, other.m_strokes,
          ( arg1, arg2 ) =>
            {
              var lhs = arg1 as Stroke;
              var rhs = arg2 as Stroke;
              if ( null == lhs )
              {
                return null == rhs;
              }
              else if ( null == rhs )
              {
                return false;
              }
              else
              {
                return lhs.DrawingAttributes == rhs.DrawingAttributes &&
                       EqualElementsInOrder.AreEqual( lhs.StylusPoints, rhs.StylusPoints );
              }
            } );
      }
    }

    public override bool Equals( object obj )
    {
      if ( obj == null )
      {
        return false;
      }
      else if ( ReferenceEquals( this, obj ) )
      {
        return true;
      }
      else if ( obj.GetType() != typeof( InkDrawing ) )
      {
        return false;
      }
      else
      {
        return Equals( (InkDrawing)obj );
      }
    }

    public override int GetHashCode()
    {
      // A constant hash stays consistent with Equals, which depends on stroke contents that can
      // change after the object is stored.
      return 0;
    }

    public int StrokeCount
    {
      // m_strokes can be null when constructed with null, so the count falls back to 0.
      get { return null == m_strokes ? 0 : m_strokes.Count; }
    }

    public StrokeCollection Strokes
    {
      get { return m_strokes; }
    }

    public bool UpdatedDuringDeserialization
    {
      get { return m_updatedDuringDeserialization; }
    }

    public string Serialize()
    {
      return SerializeStrokes( m_strokes );
    }

    public static InkDrawing Deserialize( string serialized )
    {
      try
      {
        bool updatedDuringSerialization;
        var strokes = DeserializeStrokeCollection( serialized, out updatedDuringSerialization );
        return new InkDrawing( strokes ) { m_updatedDuringDeserialization = updatedDuringSerialization };
      }
      catch ( Exception e )
      {
        // Any failure, such as bad Base64, more than two pieces or fewer guids than strokes, is
        // logged and gives an empty drawing instead of an exception.
        s_logger.LogErrorFormat( e, "Exception deserializing stroke collection: [{0}]", serialized );
        return new InkDrawing( new StrokeCollection() );
      }
    }

    private static StrokeCollection DeserializeStrokeCollection( string serialized, out bool updatedDuringSerialization )
    {
      updatedDuringSerialization = false;
      
      if ( string.IsNullOrWhiteSpace( serialized ) )
      {
          // Blank input gives an empty collection.
          return new StrokeCollection();
      }
      else
      {
        // Extract the Guid capability as we deserialize
        string[] pieces = serialized.Split( new char[] { '|' } );

        Action<Stroke> guidFunction;
        string base64;
        // No '|' means the whole text is ink data; Base64 never contains '|' or ',', so splitting
        // cannot cut into the ink part.
        if ( 1 == pieces.Length )
        {
          base64 = serialized;

          // When we deserialize ... we just assign a guid
          guidFunction = s => s.GetGuid();
          // Tells callers the strokes got fresh guids, so the stored text no longer matches what
          // Serialize would now produce.
          updatedDuringSerialization = true;
        }
        else if ( 2 == pieces.Length )
        {
          // Assign the guids as they were serialized
          string[] guids = pieces[ 0 ].Split( new char[] { ',' } );
          base64 = pieces[ 1 ];

          int strokeIndex = 0;
          // strokeIndex is captured by the lambda and advances once per call, so guids go to
          // strokes in collection order: for "a,b|..." the first stroke gets a and the second b.
          guidFunction = s => s.SetGuid( guids[ strokeIndex++ ] );
        }
        else
        {
          throw new ArgumentException( "Serialized InkDrawing should contain one or two pieces, separated by '|'.  Was " + serialized );
        }

        // FromBase64String throws on malformed text; Deserialize catches it,
        // DeserializeSingleStroke does not.
        byte[] inkBuffer = Convert.FromBase64String( base64 );
        StrokeCollection strokes;
        using ( var memoryBufStream = new MemoryStream( inkBuffer ) )
        {
          strokes = new StrokeCollection( memoryBufStream );
        }

        // And apply the guids (if there were any!)
        foreach ( var stroke in strokes )
        {
          // SetGuid throws if a stroke already carries a different guid.
          guidFunction( stroke );
        }

        return strokes;
      }
    }

    public static string SerializeSingleStroke( Stroke stroke )
    {
      StrokeCollection temp = new StrokeCollection {stroke};
      return SerializeStrokes( temp );
    }

    public static Stroke DeserializeSingleStroke( string serialized )
    {
      bool updated;
      StrokeCollection strokeCollection = DeserializeStrokeCollection( serialized, out updated );
      // Throws if the text holds no strokes, including blank text.
      return strokeCollection[ 0 ];
    }

    private static string SerializeStrokes( StrokeCollection strokeCollection )
    {
      // Include Stroke Ids (eg Guids)
      var buf = new StringBuilder();
      foreach ( var stroke in strokeCollection )
      {
        if (buf.Length > 0)
        {
            buf.Append(',');
        }
        // GetGuid assigns a new guid to any stroke that has none yet, so serializing also
        // registers every stroke in the shared map.
        buf.Append( stroke.GetGuid() );
      }
      var guidList = buf.ToString();
      
      string base64String;
      using ( MemoryStream memoryBufStream = new MemoryStream() )
      {
        strokeCollection.Save( memoryBufStream );
        // ToArray returns only the written bytes.
        byte[] ink = memoryBufStream.ToArray();
        base64String = Convert.ToBase64String( ink );
      }

      return guidList + "|" + base64String;
    }
  }
}
