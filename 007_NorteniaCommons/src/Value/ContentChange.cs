/*
 * Holds one immutable record of a change to a piece of content: which kinds of change happened (a
 * flag set), the content's URI, a new name and new content. Equality compares the fields, while
 * the hash mixes only the change type and the URI. Since Equals also requires those two to match,
 * equal objects always hash alike.
 */
using System;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Value
{
  public class ContentChange :
    IEquatable<ContentChange>
  {
    /// <summary>
    /// Flag values can be combined. For example, UpdatedMetadata | UpdatedContent = 6 marks both a
    /// metadata change and a content change. IsSet and IsNotSet test such combinations.
    /// </summary>
    [Flags]
    public enum ChangeTypeEnum
    {
      NoChange = 0,       // no changes
      New = 1,             // new content not part of a content system
      UpdatedMetadata = 2, // metadata such as filename updated, requires update in content system
      UpdatedContent = 4,  // content was updated
      /// <summary>
      /// These are aliases that share the values 1, 2 and 4 with the members above, so they compare
      /// equal to them and cannot appear as separate case labels in one switch.
      /// </summary>
      NewContent = New,
      Rename = UpdatedMetadata,
      Existing = UpdatedContent,
    }

    private readonly ChangeTypeEnum m_changeType;
    private readonly string m_contentUri;
    private readonly ContentValue m_newContent;
    private readonly string m_newName;

    public ContentChange(ChangeTypeEnum changeType, string contentUri, string newName, ContentValue newContent)
    {
      m_changeType = changeType;
      m_contentUri = contentUri;
      m_newName = newName;
      m_newContent = newContent;
    }

    public override string ToString()
    {
      return string.Format( "ChangeType={0}, Uri={1}, NewName={2}, NewContent={3}", m_changeType, m_contentUri, m_newName, m_newContent );
    }

    public bool Equals( ContentChange other )
    {
      if ( other == null ) return false;
      if ( ReferenceEquals( this, other ) ) return true;
      return Equals( other.m_changeType, m_changeType ) &&
             Equals( other.m_contentUri, m_contentUri ) && 
             Equals( other.m_newContent, m_newContent ) &&
             Equals( other.m_newContent, m_newContent ) && 
             StringUtility.Equivalent( other.m_newName, m_newName );
    }

    public override bool Equals( object obj )
    {
      if ( obj == null ) return false;
      if ( ReferenceEquals( this, obj ) ) return true;
      // Requires an exact type match, so an instance of a subclass never equals a ContentChange.
      if ( obj.GetType() != typeof( ContentChange ) ) return false;
      return Equals( (ContentChange) obj );
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // Computes hash(type) * 397 XOR hash(uri), using 0 for a null URI. Overflow wraps because
        // of unchecked.
        int result = m_changeType.GetHashCode();
        result = ( result * 397 ) ^ ( m_contentUri != null ? m_contentUri.GetHashCode() : 0 );
        return result;
      }
    }

    public static bool operator ==( ContentChange left, ContentChange right )
    {
      // Static object.Equals returns true for the same reference, false when exactly one side is
      // null, and otherwise calls the overridden Equals(object).
      return Equals( left, right );
    }

    public static bool operator !=( ContentChange left, ContentChange right )
    {
      return !Equals( left, right );
    }

    public ChangeTypeEnum ChangeType
    {
      get { return m_changeType; }
    }

    public string ContentUri
    {
      get { return m_contentUri; }
    }

    public string NewName
    {
      get { return m_newName; }
    }

    public ContentValue NewContent
    {
      get { return m_newContent; }
    }
  }
}
