/*
 * Describes a character with a fixed Id, an editable Name, a portrait image and its Content
 * wrapper, and keyed property and dice roll dictionaries, and raises change notifications.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.Dice;

namespace Nortenia.CyvoBex.Interfaces
{
  public interface ICharacter : IPropertySet, INotifyPropertyChanged
  {
    string Id { get; }
    string Name { get; set; }

    Image Portrait { get; }
    Content<Image> PortraitContent { get; set; }

    IDictionary<string, object> Properties { get; }
    IDictionary<string, DiceRoll> DiceRolls { get; }
  }
}
