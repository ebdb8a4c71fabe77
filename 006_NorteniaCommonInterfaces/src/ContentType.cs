/*
 * Models a MIME type as a category/subtype pair whose "category/subtype" string is its whole
 * identity. A fixed set of static instances is built when the type initializes, and each of their
 * constructors records its file extensions in a shared static map that FromFile later reads. Parse
 * first looks for an exact match in the well-known array on the lowercased string. Otherwise, by
 * default, it builds a new instance by splitting that string on '/'. Equals and GetHashCode use
 * only Value, so a parsed instance equals a static one with the same text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Nortenia.CommonInterfaces.IO;

namespace Nortenia.CommonInterfaces
{
  public class ContentType
  {
    public enum CategoryEnum
    {
      Unknown,
      Application,
      Image,
      Text
    }

    /// <summary>
    /// Static initializers run in textual order, so this map must be declared above the static
    /// instances, whose constructors write to it. Keys are extensions without a dot; a later
    /// instance that registers the same extension replaces the earlier entry.
    /// </summary>
    private static readonly Dictionary<string, ContentType> m_fileExtToContentType =
      new Dictionary<string, ContentType>();

    /// <summary>
    /// The empty extension is skipped by the constructor, so no file extension maps here directly;
    /// its Value is "unknown/unknown".
    /// </summary>
    public static readonly ContentType Unknown = new ContentType(CategoryEnum.Unknown, "unknown", "");
    public static readonly ContentType TextHtml = new ContentType(CategoryEnum.Text, "html", "html", "htm");
    public static readonly ContentType TextPlain = new ContentType(CategoryEnum.Text, "plain", "txt");
    public static readonly ContentType TextRtf = new ContentType(CategoryEnum.Text, "rtf", "rtf");
    public static readonly ContentType TextXml = new ContentType(CategoryEnum.Text, "xml", "xml");

    public static readonly ContentType ImageBmp = new ContentType(CategoryEnum.Image, "bmp", "bmp");

    public static readonly ContentType ImageGif = new ContentType(CategoryEnum.Image, "gif", "gif");

    public static readonly ContentType ImageJpeg = new ContentType(CategoryEnum.Image, "jpeg", "jpeg", "jpg");

    public static readonly ContentType ImagePng = new ContentType(CategoryEnum.Image, "png", "png");

    /// <summary>
    /// Built with the Text category, so its Value is "text/msword". It is not in WellKnownValues,
    /// so Parse("text/msword") returns a new instance that still compares equal to this one.
    /// </summary>
    public static readonly ContentType ApplicationMsword = new ContentType(CategoryEnum.Text, "msword", "doc");
    public static readonly ContentType ApplicationJavascript = new ContentType(CategoryEnum.Application, "javascript", "js");

    public static readonly ContentType ApplicationJson = new ContentType(CategoryEnum.Application, "json", "json");

    /// <summary>
    /// Only "exe" is registered for octet-stream; other unregistered extensions give Unknown in
    /// FromFile.
    /// </summary>
    public static readonly ContentType ApplicationOctetStream = new ContentType(CategoryEnum.Application, "octet-stream", "exe");

    public static readonly ContentType ApplicationPdf = new ContentType(CategoryEnum.Application, "pdf", "pdf");

    public static readonly ContentType ApplicationZip = new ContentType(CategoryEnum.Application, "zip", "zip");

    /// <summary>
    /// The lookup list for Parse. Unknown, ApplicationMsword and ApplicationZip are not in it, so
    /// parsing their text yields fresh but equal instances, and Parse with createIfNotExists false
    /// rejects them.
    /// </summary>
    private static readonly ContentType[] WellKnownValues = new[]
                                                              {
                                                                TextHtml,
                                                                TextPlain,
                                                                TextRtf,
                                                                TextXml,
                                                                ImageBmp,
                                                                ImageGif,
                                                                ImageJpeg,
                                                                ImagePng,
                                                                ApplicationJavascript,
                                                                ApplicationJson,
                                                                ApplicationOctetStream,
                                                                ApplicationPdf
                                                              };

    /// <summary>
    /// The identity string used by Equals, GetHashCode and ToString.
    /// </summary>
    private readonly string m_value;
    private readonly CategoryEnum m_category;
    private readonly string m_categoryName;
    private readonly string m_subtype;
    private const string MimeFormat = "{0}/{1}";

    /// <summary>
    /// Builds Value from the lowercased enum name and the subtype. For example, (Image, "jpeg",
    /// "jpeg", "jpg") gives "image/jpeg" and maps both "jpeg" and "jpg" to this instance. Null or
    /// empty extensions are not registered.
    /// </summary>
    private ContentType(CategoryEnum type, string subtype, params string[] fileExtensions)
    {
      m_category = type;
      m_categoryName = type.ToString().ToLower();
      m_subtype = subtype;
      m_value = string.Format(MimeFormat, type.ToString().ToLower(), subtype);

      foreach (var fileExtension in fileExtensions)
      {
        if (!string.IsNullOrEmpty(fileExtension))
        {
          m_fileExtToContentType[fileExtension] = this;
        }
      }
    }

    /// <summary>
    /// The whole string is lowercased before splitting, so "Image/PNG" becomes "image/png". Exactly
    /// one '/' is required: "text" or "a/b/c" throws, while "text/" passes with an empty subtype.
    /// The category is matched against the enum names ignoring case; an unmatched name such as
    /// "video" keeps its CategoryName but gets Category Unknown.
    /// </summary>
    private ContentType(string value)
    {
      AssertValueNotNullOrEmpty(value);
      value = value.ToLower();
      m_value = value;

      // MIME types must conform with the form "type/subtype"
      // so tokenize the passed value and split them into two parts
      string[] toks = m_value.Split('/');

      if (2 != toks.Length)
      {
        throw new ArgumentException("MIME type must be of the form 'type/subtype'.");
      }

      m_categoryName = toks[0].ToLower();
      string categoryName = m_categoryName;
      if (Array.Exists(Enum.GetNames(typeof(CategoryEnum)),
                       n => string.Equals(n, categoryName, StringComparison.OrdinalIgnoreCase)))
      {
        m_category = (CategoryEnum)Enum.Parse(typeof(CategoryEnum), m_categoryName, true);
      }
      else
      {
        m_category = CategoryEnum.Unknown;
      }
      m_subtype = toks[1];
    }

    /// <summary>
    /// Whitespace-only input is rejected like empty input, and null gets an ArgumentNullException
    /// instead.
    /// </summary>
    private static void AssertValueNotNullOrEmpty(string value)
    {
      if (null == value)
        throw new ArgumentNullException("value", "Value for content type cannot be null.");
      if (value.Trim() == string.Empty)
        throw new ArgumentException("Value for content type cannot be empty or spaces.", "value");
    }

    /// <summary>
    /// Generates a MIME type from a string. An exception is thrown on an invalid argument.
    /// </summary>
    /// <param name="value">string to convert from</param>
    /// <returns>resultant MIME type</returns>
    public static ContentType Parse(string value)
    {
      // With this overload, any well-formed string that is not well known still succeeds as a new
      // instance.
      return Parse(value, true);
    }

    /// <summary>
    /// A match returns the shared static instance itself. With createIfNotExists false, anything
    /// outside WellKnownValues throws, even text that equals another static such as
    /// "application/zip".
    /// </summary>
    public static ContentType Parse(string value, bool createIfNotExists)
    {
      AssertValueNotNullOrEmpty(value);
      value = value.ToLower();
      ContentType contentType = Array.Find(WellKnownValues, mt => mt.Value == value);
      if (null != contentType)
      {
        return contentType;
      }
      if (createIfNotExists)
      {
        return new ContentType(value);
      }

      throw new ArgumentException("Unrecognized MIME type: " + value);
    }

    public override string ToString()
    {
      return m_value;
    }

    #region Operators and comparisons

    /// <summary>
    /// String equality on Value is ordinal; both sides are lowercase when built through Parse or
    /// the static instances.
    /// </summary>
    public bool Equals(ContentType other)
    {
      if (ReferenceEquals(null, other)) return false;
      if (ReferenceEquals(this, other)) return true;
      return Equals(other.m_value, m_value);
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj)) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != typeof (ContentType)) return false;
      return Equals((ContentType) obj);
    }

    public override int GetHashCode()
    {
      return m_value.GetHashCode();
    }

    public static bool operator ==(ContentType left, ContentType right)
    {
      return Equals(left, right);
    }

    public static bool operator !=(ContentType left, ContentType right)
    {
      return !Equals(left, right);
    }

    #endregion operators and comparisons

    #region Accessors

    public CategoryEnum Category
    {
      get { return m_category; }
    }

    public string CategoryName
    {
      get { return m_categoryName; }
    }

    public string SubType
    {
      get { return m_subtype; }
    }

    public string Value
    {
      get { return m_value; }
    }

    #endregion

    /// <summary>
    /// Create a content type from the mime type from a file.
    /// If the file type is not known then an Unknown
    /// mime type is returned.
    /// </summary>
    /// <param name="fileInfo">The FileInfo object based on the file (local or remote).</param>
    /// <returns>The Content Type associated with the file. May be ContentType.Unknown.</returns>
    public static ContentType FromFile(IFileInfo fileInfo)
    {
      // Leading dots are trimmed and the text is lowercased, so ".JPG" and "jpg" both resolve to
      // ImageJpeg. An empty, whitespace or unregistered extension returns Unknown.
      string ext = fileInfo.Extension;
      if (string.IsNullOrWhiteSpace(ext))
        return Unknown;

      ext = ext.TrimStart('.').ToLower();

      if (m_fileExtToContentType.ContainsKey(ext))
      {
        return m_fileExtToContentType[ext];
      }
      return Unknown;
    }
  }
}
