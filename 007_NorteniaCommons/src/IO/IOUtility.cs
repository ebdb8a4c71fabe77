namespace Nortenia.Commons.IO
{
  using System.IO;
  using System.Text;
  using CommonInterfaces;
  using CommonInterfaces.IO;

  /// <summary>
  /// Stream helpers; none of them close the streams they are given unless asked.
  /// </summary>
  public static class IOUtility
  {
    #region Read/Write

    /// <summary>
    /// Standard method to transfer from one stream to another.
    /// </summary>
    /// <param name="input">the input stream.</param>
    /// <param name="output">the output stream.</param>
    public static void StreamTransfer( Stream input, Stream output )
    {
      StreamTransfer( input, output, false );
    }

    /// <summary>
    /// Standard method to transfer from one stream to another.
    /// </summary>
    /// <param name="input">the input stream.</param>
    /// <param name="output">the output stream.</param>
    /// <param name="closeStreams">should the stream be closed after operation?</param>
    public static void StreamTransfer( Stream input, Stream output, bool closeStreams )
    {
      try
      {
        // Copies in 4096-byte blocks until Read returns 0.
        byte[] buffer = new byte[4096];
        int length = input.Read( buffer, 0, buffer.Length );
        while( length > 0 )
        {
          output.Write( buffer, 0, length );
          length = input.Read( buffer, 0, buffer.Length );
        }

        output.Flush();
      }
      finally
      {
        // Streams are closed even when the copy throws, but only if closeStreams is true.
        if( closeStreams )
        {
          input.Close();
          output.Close();
        }
      }
    }

    /// <summary>
    /// Read all bytes from an input stream.
    /// </summary>
    /// <param name="input">the input stream.</param>
    /// <returns>all the bytes read from the stream.</returns>
    public static byte[] ReadAllBytes( this Stream input )
    {
      using( MemoryStream memoryStream = new MemoryStream() )
      {
        StreamTransfer( input, memoryStream );
        return memoryStream.ToArray();
      }
    }

    /// <summary>
    /// Always decodes as UTF-8, unlike FileUtility, which uses the default code page.
    /// </summary>
    public static string ReadIntoString( this Stream input )
    {
      byte[] bytes = ReadAllBytes( input );
      return Encoding.UTF8.GetString( bytes );
    }

    /// <summary>
    /// Calculate length of the data in input Stream.
    /// The stream will be reset to position 0 after method is run.
    /// This may take a long time if called on a long stream.
    /// </summary>
    /// <param name="input">the stream to inspect.</param>
    /// <returns>the length of data in the stream.</returns>
    public static long CalcLength( this Stream input )
    {
      // The stream must be seekable, because Seek is called once the end is reached. Counting
      // starts from the current position, not from 0.
      long length = 0;
      byte[] buffer = new byte[4096];
      int read = input.Read( buffer, 0, buffer.Length );
      length += read;
      while( read > 0 )
      {
        read = input.Read( buffer, 0, buffer.Length );
        length += read;
      }
      input.Seek( 0, SeekOrigin.Begin );
      return length;
    }

    public static long CalcLength( this IFileInfo file )
    {
      using( Stream input = file.OpenRead() )
      {
        return CalcLength( input );
      }
    }

    /// <summary>
    /// The returned stream is positioned at 0 and the caller must dispose it.
    /// </summary>
    public static Stream StringIntoStream( string str )
    {
      byte[] bytes = Encoding.UTF8.GetBytes( str );
      return new MemoryStream( bytes );
    }

    #endregion
  }
}
