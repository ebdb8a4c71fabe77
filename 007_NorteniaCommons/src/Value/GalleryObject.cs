/*
 * Read-only holder for one gallery item: id, name, description, category, hint, small and large
 * images, and a typed value. Every field is set in the constructor and exposed only through
 * getters, so an instance does not change after creation.
 */
using System.Drawing;

namespace Nortenia.Commons.Value
{
  public sealed class GalleryObject<T> where T : class
  {
    private string m_id;
    private string m_name;
    private string m_description;
    private Image m_smallImage;
    private Image m_largeImage;
    private string m_category;
    private string m_hint;
    private T m_value;

    /// <summary>
    /// No argument is checked, and nulls are stored as given. Hint comes before the images in the
    /// parameter list.
    /// </summary>
    public GalleryObject( string id, string name, string description, string category, string hint, Image smallImage, Image largeImage, T value )
    {
      m_id = id;
      m_name = name;
      m_description = description;
      m_category = category;
      m_smallImage = smallImage;
      m_largeImage = largeImage;
      m_value = value;
      m_hint = hint;
    }

    public string Id
    {
      get { return m_id; }
    }

    public string Name
    {
      get { return m_name; }
    }

    public string Description
    {
      get { return m_description; }
    }

    public string Hint
    {
      get { return m_hint; }
    }

    public Image SmallImage
    {
      get { return m_smallImage; }
    }

    public Image LargeImage
    {
      get { return m_largeImage; }
    }

    public string Category
    {
      get { return m_category; }
    }

    public T Value
    {
      get { return m_value; }
    }
  }
}
