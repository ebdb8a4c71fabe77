using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using Nortenia.Commons.Geometry;
using Nortenia.Commons.Lang;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Graphic
{
  /// <summary>
  /// An object that represents a bitmask.
  /// 
  /// It is possible to serialize and deserialize this object to a png image file suitable.
  /// This should be preferred to serializing/deserializing this object to binary/xml/json
  /// formats since it generally takes a lot less space. 
  /// 
  /// It is also possible  to creates and Bitmask object from
  /// image assets that only contain a subset of "pixel" colors
  /// in the bitmap and this rather than depending on the functionality of the
  /// asset management system to package up masks it can be stored directly in
  /// an asset file along with the image and both read with the same call.
  /// </summary>
  [Serializable]
  public sealed class BitmapMask
  {
    bool[,] m_mask;

    int m_width;
    int m_height;

    /// <summary>
    /// Create an empty bitmask.
    /// </summary>
    public BitmapMask()
    {
    }

    public BitmapMask( int width, int height )
    {
      m_mask = new bool[ width, height ];
      InitLengths();
    }

    /// <summary>
    /// The input is indexed [row, column]; it is transposed so this mask stays indexed [x, y].
    /// </summary>
    public BitmapMask( bool[ ,] mask )
    {
      int width = mask.GetLength( 1 );
      int height = mask.GetLength( 0 );
      m_mask = new bool[ width, height ];
      for( int i = 0; i < width; i++ )
      {
        for( int j = 0; j < height; j++ )
        {
          m_mask[ i, j ] = mask[ j, i ];
        }
      }
      InitLengths();
    }

    /// <summary>
    /// Deep copy, so later edits to either mask do not affect the other.
    /// </summary>
    public BitmapMask( BitmapMask copy ) : this( copy.m_width, copy.m_height )
    {
      for( int i = 0; i < m_width; i++ )
      {
        for( int j = 0; j < m_height; j++ )
        {
          m_mask[ i, j ] = copy.m_mask[ i, j ];
        }
      }
    }

    /// <summary>
    /// Union in place. Both masks must be the same size, or an exception is thrown.
    /// </summary>
    public void Add( BitmapMask addMask )
    {
      AssertSameSize( addMask );
      for( int i = 0; i < m_width; i++ )
      {
        for( int j = 0; j < m_height; j++ )
        {
          if( addMask[ i, j ] )
          {
            m_mask[ i, j ] = true;
          }
        }
      }
    }

    /// <summary>
    /// Clears every cell set in subtMask. Both masks must be the same size.
    /// </summary>
    public void Subtract( BitmapMask subtMask )
    {
      AssertSameSize( subtMask );
      for( int i = 0; i < m_width; i++ )
      {
        for( int j = 0; j < m_height; j++ )
        {
          if( subtMask[ i, j ] )
          {
            m_mask[ i, j ] = false;
          }
        }
      }
    }

    void AssertSameSize( BitmapMask addMask )
    {
      if( addMask == null )
      {
        throw new NullReferenceException( "Unexpected null for bitmask addition" );
      }
      if( m_width != addMask.m_width )
      {
        throw new ArgumentException( "Bitmask addition differs from base mask by width." );
      }
      if( m_height != addMask.m_height )
      {
        throw new ArgumentException( "Bitmask addition differs by height." );
      }
    }

    void InitLengths()
    {
      m_width = m_mask.GetLength( 0 );
      m_height = m_mask.GetLength( 1 );
    }

    /// <summary>
    /// Create from a bitmap. Areas of the bitmap that equals the mask color 
    /// are masked, others are not.
    /// </summary>
    public BitmapMask( Bitmap bmp, Color maskColor ) : this( bmp, maskColor, Rectangle.Empty )
    {
    }

    /// <summary>
    /// Create from a small part of the bitmap. Areas of the bitmap that equals the mask color 
    /// are masked, others are not.
    /// </summary>
    /// <remarks>
    /// The enclosing rectangle must be entirely contained by the bitmap.
    /// </remarks>
    public BitmapMask( Bitmap bmp, Color maskColor, Rectangle enclosingRectangle )
    {
      InitFromImage( bmp, maskColor, enclosingRectangle );
    }

    public BitmapMask( Size size ) : this( size.Width, size.Height )
    {
    }

    void InitFromImage( Bitmap bmp, Color maskColor )
    {
      InitFromImage( bmp, maskColor, Rectangle.Empty );
    }

    /// <summary>
    /// Rectangle.Empty means the whole bitmap. The mask always takes the full bitmap size; cells
    /// outside the rectangle stay false. The rectangle must lie within the bitmap, or LockBits
    /// throws.
    /// </summary>
    void InitFromImage( Bitmap bmp, Color maskColor, Rectangle enclosingRectangle )
    {
      if( enclosingRectangle == Rectangle.Empty )
      {
        enclosingRectangle = new Rectangle( 0, 0, bmp.Width, bmp.Height );
      }
      BitmapData bitmapData =
        bmp.LockBits( enclosingRectangle, ImageLockMode.ReadOnly, bmp.PixelFormat );
      m_width = bmp.Width;
      m_height = bmp.Height;
      try
      {
        m_mask = new bool[ m_width, m_height ];
        for( int i = 0, ii = enclosingRectangle.X; i < enclosingRectangle.Width; i++, ii++ )
        {
          for( int j = 0, jj = enclosingRectangle.Y; j < enclosingRectangle.Height; j++, jj++ )
          {
            // i and j index the locked region, while ii and jj place the result at the region's
            // offset in the full mask.
            m_mask[ ii, jj ] =
              maskColor.AreEqualARGB( PixelUtility.GetPixel( i, j, bitmapData ) );
          }
        }
      }
      finally
      {
        bmp.UnlockBits( bitmapData );
      }
    }

    /// <summary>
    /// Generates a bitmap representing this bitmask. The provided maskColor is
    /// used to display as the masked areas.
    /// </summary>
    public Bitmap ToImage( Color maskColor )
    {
      Bitmap bitmap = new Bitmap( m_width, m_height );
      using( var gfx = Graphics.FromImage( bitmap ) )
      {
        gfx.Clear( Color.Transparent );
      }
      lock( this )
      {
        for( int i = 0; i < m_width; i++ )
        {
          for( int j = 0; j < m_height; j++ )
          {
            if( m_mask[ i, j ] )
            {
              bitmap.SetPixel( i, j, maskColor );
            }
          }
        }
      }
      return bitmap;
    }

    /// <summary>
    /// One line per row, with 1 for masked and 0 for not.
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder( m_width * m_height );
      for( int j = 0; j < m_height; j++ )
      {
        for( int i = 0; i < m_width; i++ )
        {
          sb.Append( m_mask[ i, j ] ? "1" : "0" );
        }
        sb.AppendLine();
      }
      return sb.ToString();
    }

    /// <summary>
    /// Accessor for an PNG that represents this mask. The mask image can be serialized and
    /// deserialized as any other PNG image file and is the recommended size saving
    /// serialization and "de-serialization" mechanism.
    /// </summary>
    public byte[] MaskImageBytes
    {
      // Masked cells are written black on white. The setter reads back exactly black, so the two
      // stay symmetric.
      get
      {
        var bitmap = new Bitmap( m_width, m_height );
        using( var gfx = Graphics.FromImage( bitmap ) )
        {
          gfx.Clear( Color.White );
        }
        for( int i = 0; i < m_width; i++ )
        {
          for( int j = 0; j < m_height; j++ )
          {
            if( m_mask[ i, j ] )
            {
              bitmap.SetPixel( i, j, Color.Black );
            }
          }
        }
        var result = new MemoryStream( m_width * m_height * 2 );
        bitmap.Save( result, ImageFormat.Png );

        return result.ToArray();
      }
      set
      {
        //This is a bit strange as it involves creating an entire bitmap
        //in memory at serialization/deserialization time.
        var bitmap = (Bitmap) Image.FromStream( new MemoryStream( value ) );
        // Any pixel that is not exactly opaque black becomes unmasked.
        InitFromImage( bitmap, Color.Black );
      }
    }

    /// <summary>
    /// Compares the mask contents cell by cell, not by reference.
    /// </summary>
    public override bool Equals( object obj )
    {
      if( ReferenceEquals( this, obj ) ) return true;
      var otherMask = obj as BitmapMask;
      if( null == otherMask ) return false;
      int diffLocI;
      int diffLocJ;
      return !ArrayUtility.FindDifference( m_mask, otherMask.m_mask, out diffLocI, out diffLocJ );
    }
    
    public bool FindDifference( BitmapMask other, out int diffLocI, out int diffLocJ )
    {
      return ArrayUtility.FindDifference( m_mask, other.m_mask, out diffLocI, out diffLocJ );
    }

    /// <summary>
    /// The hash is content-based, like Equals.
    /// </summary>
    public override int GetHashCode()
    {
      unchecked
      {
        int hash = 17;
        hash = hash * 31 + m_width;
        hash = hash * 31 + m_height;
        for( int i = 0; i < m_width; i++ )
        {
          for( int j = 0; j < m_height; j++ )
          {
            hash = hash * 31 + ( m_mask[ i, j ] ? 1 : 0 );
          }
        }
        return hash;
      }
    }

    public int Width
    {
      get { return m_width; }
    }

    public int Height
    {
      get { return m_height; }
    }

    public bool this[ int x, int y ]
    {
      get { return m_mask[ x, y ]; }
      set { m_mask[ x, y ] = value; }
    }

    public Size Size
    {
      get { return new Size( m_width, m_height ); }
    }

    public bool IsMasked( int x, int y )
    {
      return m_mask[ x, y ];
    }

    public void Clear()
    {
      for( int i = 0; i < m_width; i++ )
      {
        for( int j = 0; j < m_height; j++ )
        {
          m_mask[ i, j ] = false;
        }
      }
    }

    /// <summary>
    /// True if the cell itself has maskValue, or if at least numberToSurround of its 8 neighbours
    /// do. Neighbours outside the bounds do not count.
    /// </summary>
    public bool IsMaskedOrSurrounded( int x, int y, bool maskValue, int numberToSurround )
    {
      if( m_mask[ x, y ] == maskValue ) return true;

      int matches = 0;
      foreach( CardinalDirection direction in CardinalDirection.EightWay )
      {
        int newx = x + direction.X;
        int newy = y + direction.Y;
        if( newx >= 0 && newx < m_width && newy >= 0 && newy < m_height )
        {
          if( m_mask[ newx, newy ] == maskValue )
          {
            matches += 1;
          }
        }
      }
      return matches >= numberToSurround;
    }
  }
}
