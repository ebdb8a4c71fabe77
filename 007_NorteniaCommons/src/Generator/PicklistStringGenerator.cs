/*
 * Reads a word list, one entry per non-blank line with surrounding whitespace trimmed, and on each
 * Next returns random entries joined by single spaces. Every constructor loads the whole list at
 * once through ReadPicklist, which throws ArgumentException when no usable line is found. Entries
 * are drawn with replacement, so one call can repeat an entry; only the TextReader constructor
 * with a picks argument asks for more than one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.IO;

namespace Nortenia.Commons.Generator
{
  /// <summary>
  /// A random string from a list of words.
  /// </summary>
  public class PicklistStringGenerator : StringGenerator
  {
    private int m_maxIndex;
    private const string SEPARATOR = " ";
    private readonly Random m_random;

    public PicklistStringGenerator( FileInfo listFile )
      : this( new Random(), listFile )
    {
    }

    private readonly List<string> m_items = new List<string>( 100 );
    private readonly int m_picks = 1;

    public PicklistStringGenerator( Random random, IFileInfo listFile )
    {
      m_random = random;
      // The file's stream and reader are disposed once the list is read, whereas the TextReader
      // constructors leave their reader open for the caller.
      using( Stream stream = listFile.OpenRead() )
      using( StreamReader sr = new StreamReader( stream ) )
      {
        ReadPicklist( sr );
      }
    }

    public PicklistStringGenerator( Random random, FileInfo listFile )
      : this( random, new PhysicalFileInfo( listFile ) )
    {

    }

    public PicklistStringGenerator( TextReader listStream )
      : this( new Random(), listStream )
    {
    }

    public PicklistStringGenerator( Random random, TextReader listStream )
      : this( random, listStream, 1 )
    {
    }

    public PicklistStringGenerator( Random random, TextReader listStream, int picks )
    {
      m_random = random;
      m_picks = picks;
      ReadPicklist( listStream );
    }

    private void ReadPicklist( TextReader listStream )
    {
      for( string line = listStream.ReadLine(); line != null;
           line = listStream.ReadLine() )
      {
        line = line.Trim();

        if( line.Length > 0 )
        {
          m_items.Add( line );
        }
      }

      if( m_items.Count < 1 )
      {
        throw new ArgumentException(
          "Cannot use a list fewer than one element." );
      }

      m_maxIndex = m_items.Count - 1;
    }

    public string Next()
    {
      StringBuilder sb = new StringBuilder();

      // A picks value of zero or less skips the loop and yields an empty string.
      for( int i = 0 ; i < m_picks ; i++ )
      {
        sb.Append( NextSingleString() ).Append( SEPARATOR );
      }

      return sb.ToString().Trim();
    }

    private string NextSingleString()
    {
      // The upper bound is exclusive, so with three items this calls Next(0, 3) and picks index 0,
      // 1 or 2.
      return m_items[ m_random.Next( 0, m_maxIndex + 1 ) ];
    }
  }
}
