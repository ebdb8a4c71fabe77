/*
 * Converts between Handout and its HandoutData record. FromData creates an ownerless handout and
 * attaches content parsed from the content reference, with a background placeholder image until
 * the real image arrives. ToData copies the name, the id and the content's spec.
 */
using System.Drawing;
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.DAO;

namespace Nortenia.CyvoBex.Handouts
{
  internal class HandoutDataConverter : BaseDomainObjectConverter, IDomainObjectConverter<Handout, HandoutData>
  {
    public HandoutDataConverter(IContentResolver contentResolver)
      : base(contentResolver)
    {
    }

    public Handout FromData(HandoutData data)
    {
      if (null == data)
        return null;
      var handout = new Handout(data.Id, data.Caption);
      handout.Log("Created in FromData.");
      // Without a content reference, the handout's Content stays null.
      if (null != data.__ContentRef)
      {
        var content = ParseContentRefData(data.ContentRef, (Image) CreateBackgroundPlaceholder());
        handout.Content = content;
      }
      return handout;
    }

    public HandoutData ToData(Handout domainObj)
    {
      if (null == domainObj)
        return null;
      var data = new HandoutData
                   {
                     Caption = domainObj.Name,
                     Id = domainObj.Id,
                     ContentRef = ToData(domainObj.Content.Spec)
                   };
      return data;
    }
  }
}
