/*
 * Converts game system metadata between the domain GameSystemMetaInfo and the serialized
 * GameSystem data class (the alias below points at the data type, not the domain one). FromData
 * and ToData copy the scalar fields directly and rebuild the attribute and citation collections
 * through private static helpers that each walk one collection. Revision is stored as a string in
 * data and an int in the domain. The logo goes through the base converter's ParseImageData and
 * ToData.
 */
using System.Collections.Generic;
using Nortenia.Commons;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Data.GameSystem.V1;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.GameSystems;
using Nortenia.CommonInterfaces;
using GameSystem = Nortenia.CyvoBex.Data.GameSystem.V1.GameSystem;

namespace Nortenia.CyvoBex.DAO
{
   public class GameSystemConverter : BaseDomainObjectConverter
   {
      public GameSystemConverter(IContentResolver contentResolver) : base (contentResolver)
      {
      }

      /// <summary>
      /// Transform the information from a game system data instance into a more specific game system instance.
      /// </summary>
      /// <param name="gsd"> The game system data to be tranformed. </param>
      /// <returns> A newly creates GameSystem from the data. </returns>
      public GameSystemMetaInfo FromData(GameSystem gsd)
      {
         // Only id, name and the editable flag go through the constructor; every other field is
         // assigned afterwards.
         GameSystemMetaInfo result = new GameSystemMetaInfo(gsd.id, gsd.name, gsd.isEditable);
         result.AdaptedBy = gsd.adaptedBy;
         LoadAttributes(result, gsd);
         result.Author = gsd.gameSystemAuthor;
         LoadCitations(result, gsd.Citations);
         result.CopyrightNotice = gsd.copyrightNotice;
         result.Description = gsd.Description;
         // The parsed image is set on the result's existing Logo object rather than replacing the
         // Logo itself.
         result.Logo.Image = ParseImageData(gsd.Logo);
         // int.Parse throws a FormatException for a revision that is not a plain integer; "7"
         // becomes 7, and ToData writes it back as "7".
         result.Revision = int.Parse(gsd.revision);
         return result;
      }

      /// <summary>
      /// Take a game system and turn it into data.
      /// </summary>
      public GameSystem ToData(GameSystemMetaInfo gs)
      {
         GameSystem data = new GameSystem();
         data.adaptedBy = gs.AdaptedBy;
         LoadGameSystemAttributes(data, gs.AttributeInventory);
         data.gameSystemAuthor = gs.Author;
         LoadCitations(data, gs.Citations);
         data.copyrightNotice = gs.CopyrightNotice;
         data.Description = gs.Description;
         data.id = gs.Id;
         data.isEditable = gs.IsEditable;
         data.Logo = ToData(gs.Logo);
         data.name = gs.Name;
         data.revision = gs.Revision.ToString();
         data.Signature = "";
         return data;
      }

      /// <summary>
      /// Appends one GameAttributeData per domain attribute; the attribute type is stored with
      /// ToString, and FromData reads it back with FromDisplayName, so the two forms must match.
      /// </summary>
      private static void LoadGameSystemAttributes(GameSystem gsd, IEnumerable<GameSystemAttribute> gameSystemAttributes)
      {
         foreach (GameSystemAttribute attribute in gameSystemAttributes)
         {
            GameAttributeData data = new GameAttributeData()
                                        {
                                           attributeType = attribute.AttributeType.ToString(),
                                           defaultValue = attribute.DefaultValue,
                                           formula = attribute.Formula,
                                           id = attribute.Id,
                                           isCalculated = attribute.IsCalculated,
                                           name = attribute.Name
                                        };

            gsd.GameAttributes.Add(data);
         }
      }

      /// <summary>
      /// This overload goes from domain to data; the one below goes from data to domain.
      /// </summary>
      private static void LoadCitations(GameSystem gsd, IEnumerable<Citation> citations)
      {
         foreach (Citation citation in citations)
         {
            var d = new CitationData
                       {
                          Text = citation.Text,
                          Url = citation.Url
                       };
            gsd.Citations.Add(d);
         }
      }

      private static void LoadCitations(GameSystemMetaInfo gs, Citations citations)
      {
         foreach (CitationData data in citations)
         {
            gs.AddCitation(new Citation(data.Text, data.Url));
         }
      }

      /// <summary>
      /// Each entry goes through the private FromData(GameAttributeData) overload before it is
      /// added to the inventory.
      /// </summary>
      private static void LoadAttributes(GameSystemMetaInfo gs, GameSystem gsd)
      {
         foreach (GameAttributeData data in gsd.GameAttributes)
         {
            GameSystemAttribute attr = FromData(data);
            gs.AttributeInventory.Add(attr);
         }
      }

      /// <summary>
      /// Updates a game system attribute from the data that was supplied.
      /// </summary>
      /// <param name="data"> The deserialized game attribute data. </param>
      /// <returns> The new or update game system attribute. </returns>
      private static GameSystemAttribute FromData(GameAttributeData data)
      {
         string id = data.id;
         string name = data.name;
         // The constructor receives the type parsed from its display-name string; Formula and
         // DefaultValue are set after it.
         GameSystemAttributeTypeEnum type = GameSystemAttributeTypeEnum.FromDisplayName(data.attributeType);
         GameSystemAttribute result = new GameSystemAttribute(id, name, type);
         result.Formula = data.formula;
         result.DefaultValue = data.defaultValue;
         return result;
      }
   }
}
