using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Nortenia.CommonInterfaces
{
  /// <summary>
  /// Serialized to JSON only through the members marked JsonProperty; the constructor marked
  /// JsonConstructor rebuilds it from those names.
  /// </summary>
  [Serializable]
  [JsonObject(MemberSerialization.OptIn)]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class ContentSpec
    : ICopyable<ContentSpec>
  {
    private readonly string m_uri;
    private readonly string m_guid;
    private readonly string m_hash;
    private readonly long m_sizeInBytes;

    private string m_description;
    /// <summary>
    /// Name of spec. Doesn't change the identity of the content item. Just
    /// a convenient way to show things to user.
    /// </summary>
    private string m_name;
    private readonly ContentType m_contentType;

    /// <summary>
    /// String identitifying system or owner of item. This could perhaps be a 
    /// specific persons name or perhaps the name of the application or package
    /// manager that added content.
    /// </summary>
    private string m_owner;

    public event EventHandler DescriptionChanged;
    public event EventHandler NameChanged;
    public event EventHandler OwnerChanged;

    public ContentSpec(string contentOwner, ContentType contentType, string uri)
      : this(contentOwner, contentType, uri, string.Empty, 0)
    {
    }

    /// <summary>
    /// This ctor exists for JSON parsing
    /// </summary>
    [JsonConstructor]
    public ContentSpec(string owner, string contentTypeAsString, string uri, string hash, long size)
      : this(owner, ContentType.Parse(contentTypeAsString), uri, hash, size)
    {
    }

    /// <summary>
    /// The cached object is excluded from binary serialization and is shared, not copied, by the
    /// copy constructor.
    /// </summary>
    [NonSerialized] private object m_cachedContent = null;

    public ContentSpec(string contentOwner, ContentType contentType, string uri, string hash, long sizeInBytes)
    {
      if (string.IsNullOrEmpty(contentOwner))
        throw new ArgumentException("Content owner cannot be empty or null.");
      m_owner = contentOwner;
      m_contentType = contentType;
      m_uri = uri;
      // Guid is the last path segment of the uri, e.g. "a/b/xyz" gives "xyz" and an empty uri
      // gives "". A null uri throws here.
      string[] toks = uri.Split('/');
      m_guid = toks[toks.Length - 1];
      m_hash = hash;
      m_sizeInBytes = sizeInBytes;
    }

    /// <summary>
    /// Copy ctor.
    /// 
    /// Makes a copy (just a shallow copy actually because none of the objects are mutable).
    /// </summary>
    public ContentSpec(ContentSpec copy)
      : this(copy.Owner, copy.ContentType, copy.Uri, copy.Hash, copy.Size)
    {
      // Name is not copied, so a copy starts with no name.
      m_cachedContent = copy.m_cachedContent;
      m_description = copy.m_description;
    }

    public ContentSpec Copy()
    {
      return new ContentSpec(this);
    }

    public override string ToString()
    {
      return
        string.Format(
          "ContentSpec(type={0}, guid={1}, hash={2}, size={3}, uri='{4}', description='{5}', owner='{6}')",
          m_contentType,
          m_guid,
          m_hash,
          m_sizeInBytes,
          m_uri,
          m_description,
          Owner);
    }

    /// <summary>
    /// Name and Guid are not compared; Guid follows from the uri anyway. Description and Owner can
    /// change after construction, which changes equality.
    /// </summary>
    public bool Equals(ContentSpec other)
    {
      if (ReferenceEquals(null, other)) return false;
      if (ReferenceEquals(this, other)) return true;
      return
        Equals(other.m_uri, m_uri) &&
        Equals(other.m_hash, m_hash) &&
        other.m_sizeInBytes == m_sizeInBytes &&
        Equals(other.m_description, m_description) &&
        Equals(other.m_contentType, m_contentType) &&
        Equals(other.Owner, Owner);
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj)) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != typeof (ContentSpec)) return false;
      return Equals((ContentSpec) obj);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // The uri is hashed twice; Owner is left out even though Equals compares it, which still
        // keeps equal specs with equal hashes. A null hash counts as zero.
        int result = m_uri.GetHashCode();
        result = (result*397) ^ m_uri.GetHashCode();
        result = (result*397) ^ (m_hash != null ? m_hash.GetHashCode() : 0);
        result = (result*397) ^ m_sizeInBytes.GetHashCode();
        result = (result*397) ^ (m_description != null ? m_description.GetHashCode() : 0);
        result = (result*397) ^ m_contentType.GetHashCode();
        return result;
      }
    }

    #region Operators

    public static bool operator ==(ContentSpec left, ContentSpec right)
    {
      return Equals(left, right);
    }

    public static bool operator !=(ContentSpec left, ContentSpec right)
    {
      return !Equals(left, right);
    }

    #endregion

    #region Properties

    [JsonProperty]
    public string Owner
    {
      get { return m_owner; }
      set
      {
        m_owner = value;
        if (null != OwnerChanged)
        {
          OwnerChanged(this, EventArgs.Empty);
        }
      }
    }

    [JsonProperty]
    public string Uri
    {
      get { return m_uri; }
    }

    public string Guid
    {
      get { return m_guid; }
    }

    [JsonProperty]
    public string Hash
    {
      get { return m_hash; }
    }

    [JsonProperty]
    public long Size
    {
      get { return m_sizeInBytes; }
    }

    public string Name
    {
      get { return m_name; }
      set
      {
        // Empty strings are stored as null so that empty and unset compare equal.
        m_name = string.IsNullOrEmpty(value) ? null : value;
        if (null != NameChanged)
        {
          NameChanged(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Description of the content specification.
    /// Doesn't change the identity of the content item.
    /// This is a bit useless but, hey, it has been standard for a few decades. 
    /// </summary>
    public string Description
    {
      get { return m_description; }
      set
      {
        m_description = string.IsNullOrEmpty(value) ? null : value;
        if (null != DescriptionChanged)
        {
          DescriptionChanged(this, EventArgs.Empty);
        }
      }
    }

    public ContentType ContentType
    {
      get { return m_contentType; }
    }

    [JsonProperty]
    public string ContentTypeAsString
    {
      // This is the string the JSON constructor parses back through ContentType.Parse.
      get { return m_contentType.Value; }
    }

    public bool ContentHashSpecified
    {
      get { return !string.IsNullOrEmpty(m_hash); }
    }

    public bool ContentLengthSpecified
    {
      // A size of zero means unknown, so genuinely empty content reads as unspecified.
      get { return 0 != m_sizeInBytes; }
    }

    public bool HasContent
    {
      get { return null != m_cachedContent; }
    }

    public bool HasContentType(Type type)
    {
      return HasContent && type.IsAssignableFrom(m_cachedContent.GetType());
    }

    #endregion

    #region Extraction

    public T ExtractContent<T>()
      where T : class
    {
      return m_cachedContent as T;
    }
    
    public void CacheContent(object content)
    {
      m_cachedContent = content;
    }

    #endregion
  }
}
