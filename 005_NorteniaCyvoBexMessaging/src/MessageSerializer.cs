namespace Nortenia.CyvoBex.Messaging
{
  using Nortenia.Commons.Util;
  using Nortenia.Commons.XML;

  /// <summary>
  /// Serialization of message content.
  /// </summary>
  public static class MessageSerializer
  {
    #region Off Member variables
    private static readonly XmlSerializationUtility m_xmlSerialization;
    private static readonly TypeUtility m_typeUtility;
    #endregion

    #region Off Constructors
    static MessageSerializer()
    {
      // Used to require that an untyped payload is a string before it is parsed.
      m_typeUtility = new TypeUtility( typeof( MessageSerializer ) );
      // All message content shares one namespace and a readable document layout, so both ends must
      // use this same serializer.
      m_xmlSerialization = new XmlSerializationUtility( "http://xml.tabletop.example/Messages/v1", XmlStyle.HumanReadableDocument );
    }
    #endregion

    #region Off Deserializing methods
    /// <summary>
    /// The Type to try and deserialize.
    /// </summary>
    /// <typeparam name="T">Type to deserialize.</typeparam>
    /// <param name="serialized">The serialized content, which must be a string.</param>
    /// <returns>The deserialized type.</returns>
    public static T Deserialize<T>( object serialized ) where T : class
    {
      // Fails when the payload is not a string instead of parsing it.
      string textContent = m_typeUtility.RequireType<string>( serialized );
      return Deserialize<T>( textContent );
    }

    /// <summary>
    /// The Type to try and deserialize.
    /// </summary>
    /// <typeparam name="T">Type to deserialize.</typeparam>
    /// <param name="serialized">The serialized XML.</param>
    /// <returns>The deserialized message content.</returns>
    public static T Deserialize<T>( string serialized ) where T : class
    {
      return m_xmlSerialization.DeserializeFromString<T>( serialized );
    }
    #endregion

    #region Off Serialization methods
    /// <summary>
    /// Serialize a Message to a string.
    /// </summary>
    /// <typeparam name="T">Type to serialize.</typeparam>
    /// <param name="obj">The object to serialize.</param>
    /// <returns>A string representation of the Message.</returns>
    public static string Serialize<T>( T obj ) where T : class
    {
      return m_xmlSerialization.SerializeToString( obj );
    }
    #endregion
  }
}
