/*
 * Reads and writes one domain object type as XML in a given default namespace. Reading
 * deserializes the data type, then passes it to the converter; writing checks the object's runtime
 * type, converts it to data, then serializes it. Placeholders come from an optional factory and
 * are stamped with the owner carried by the reference they stand for.
 */
using System.IO;
using System.Text;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.Commons.XML;
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.DAO
{
  /// <summary>
  /// The IO handler is responsible for serializing and deserializing objects to/from xml in a given namespace.
  /// An IO handler will typically deal with serializing/deserializing a single root object type.
  /// </summary>
  /// <typeparam name="DomainObjT"></typeparam>
  /// <typeparam name="DataObjT"></typeparam>
  public class DomainObjectIOHandler<DomainObjT, DataObjT> : IDomainObjectIOHandler
    where DomainObjT : class, IDomainObject
    where DataObjT : class
  {
    private readonly IDomainObjectConverter<DomainObjT, DataObjT> m_converter;
    private readonly XmlSerializationUtility m_xmlSerialization;
    private readonly TypeUtility m_typeUtility = new TypeUtility(typeof(DomainObjectIOHandler<DomainObjT, DataObjT>));
    private readonly ValueUtility m_valueUtility = new ValueUtility(typeof(DomainObjectIOHandler<DomainObjT, DataObjT>));
    /// <summary>
    /// May be null, in which case CreatePlaceholder returns null.
    /// </summary>
    private readonly PlaceHolderFactoryMethod m_createPlaceholder;

    public DomainObjectIOHandler(IDomainObjectConverter<DomainObjT, DataObjT> converter, string defaultNamespace, PlaceHolderFactoryMethod createPlaceholder)
    {
      m_converter = converter;
      m_xmlSerialization = new XmlSerializationUtility(defaultNamespace, XmlStyle.HumanReadableDocument);
      m_createPlaceholder = createPlaceholder;
    }

    public IDomainObject ReadDomainObject(Stream input)
    {
      return ExtractDomainObject(input);
    }

    public IDomainObject ReadDomainObject(TextReader input)
    {
      var dataObj = m_xmlSerialization.DeserializeFromReader<DataObjT>(input);
      return m_converter.FromData(dataObj);
    }

    public IDomainObject ReadDomainObject(string input)
    {
      return ExtractDomainObject(input);
    }

    public IDomainObject CreatePlaceholder(DomainObjectRef domainObjectRef)
    {
      if(null == m_createPlaceholder) return null;
      var placeholder = m_createPlaceholder(domainObjectRef);
      // The factory's result is given the reference's owner both on its Ref and as its owning
      // participant, whose identity pairs the owner with an empty string.
      placeholder.Ref.Owner = domainObjectRef.Owner;
      placeholder.OwningParticipant = new Identity<string>(domainObjectRef.Owner, string.Empty);
      return placeholder;
    }

    private DomainObjT ExtractDomainObject(Stream input)
    {
      var dataObj = m_xmlSerialization.DeserializeFromStream<DataObjT>(input);
      return m_converter.FromData(dataObj);
    }

    private DomainObjT ExtractDomainObject(string serialized)
    {
      DataObjT dataObj;

      // The string is encoded as UTF-8 bytes, and the stream is disposed once deserialization
      // ends, before conversion starts.
      using (Stream target = new MemoryStream(Encoding.UTF8.GetBytes(serialized)))
      {
        dataObj = m_xmlSerialization.DeserializeFromStream<DataObjT>(target);
      }
      return m_converter.FromData(dataObj);
    }

    public void WriteDomainObject(IDomainObject domainObject, Stream output, bool disposeStream)
    {
      // The output is checked before any conversion, so a null stream fails without the converter
      // being called.
      m_valueUtility.InvalidIfNull(output, "output");
      var data = ToData(domainObject);
      // disposeStream is passed on to the serializer, which decides whether the caller's stream is
      // closed after writing.
      m_xmlSerialization.Serialize(output, data, disposeStream);
    }

    public void WriteDomainObject(IDomainObject domainObject, TextWriter output)
    {
      m_valueUtility.InvalidIfNull(output, "output");
      var data = ToData(domainObject);
      m_xmlSerialization.Serialize(output, data);
    }

    private DataObjT ToData(IDomainObject domainObject)
    {
      // Fails before the converter is reached when the object is not a DomainObjT, so a handler
      // only writes its own root type.
      var obj = m_typeUtility.RequireType<DomainObjT>(domainObject);
      return m_converter.ToData(obj);
    }
    public delegate DomainObjT PlaceHolderFactoryMethod(DomainObjectRef objectRef);
  }
}
