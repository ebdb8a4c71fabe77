/*
 * Wraps a ShadeDataCollection so XmlSerializer writes its items as repeated Shade elements
 * directly under the Shades element. Its collection-style members delegate to the same list. The
 * ShadeCollection property creates that list lazily, so each of these members works on a new
 * instance without setup.
 */
namespace Nortenia.CyvoBex.Data.Surface.V1
{
  using System;
  using System.Xml.Serialization;
  /// <remarks/>
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName = "Shades", Namespace = "http://xml.tabletop.example/Surface/v1")]

  public class Shades
  {
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Type = typeof(ShadeData), ElementName = "Shade", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public ShadeDataCollection __ShadeCollection;

    /// <summary>
    /// DispId -4 is the COM DISPID_NEWENUM identifier, marking GetEnumerator as the enumerator for
    /// COM clients.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-4)]
    public System.Collections.IEnumerator GetEnumerator()
    {
      return ((System.Collections.IEnumerable) (ShadeCollection)).GetEnumerator();
    }

    public ShadeData Add(ShadeData obj)
    {
      return ShadeCollection.Add(obj);
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ShadeData this[int index]
    {
      get { return ShadeCollection[index]; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public int Count
    {
      get { return ShadeCollection.Count; }
    }

    public void Clear()
    {
      ShadeCollection.Clear();
    }

    /// <summary>
    /// An out-of-range index throws before anything is removed.
    /// </summary>
    public ShadeData Remove(int index)
    {
      ShadeData value = ShadeCollection[index];
      // Removes by object via ArrayList.Remove, which deletes the first matching entry; for a
      // shade added twice, that is the earliest copy.
      ShadeCollection.Remove(value);
      return value;
    }

    /// <summary>
    /// Accepts any object; removing one not in the list leaves it unchanged.
    /// </summary>
    public void Remove(object obj)
    {
      ((System.Collections.ArrayList) (ShadeCollection)).Remove(obj);
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ShadeDataCollection ShadeCollection
    {
      get
      {
        // Reads such as Count also trigger creation, so after any access the field is non-null.
        if (__ShadeCollection == null) __ShadeCollection = new ShadeDataCollection();
        return __ShadeCollection;
      }
      set { __ShadeCollection = value; }
    }

    public Shades()
    {
    }
  }
}
