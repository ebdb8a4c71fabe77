using Nortenia.Commons.UI;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.Characters
{
  /// <summary>
  /// Allows editing properties of a character.
  /// </summary>
  public interface ICharacterForm : IForm
  {
  /// <summary>
  /// The current character instance being edited.
  /// </summary>
  /// <exception cref="UnbackedFormObjectException">if set to a character that 
  /// is not a member of any Document.</exception>
    Character Character { get; set; }

    /// <summary>
    /// If this form can change the Character being edited.
    /// </summary>
    bool IsEditable { get; set; }
    
    /// <summary>
    /// The current changes accumulated as a result of the <see cref="Completed"/>
    /// event.
    /// </summary>
    ContentChange[] DocumentChanges { get; }

    /// <summary>
    /// If the <see cref="Character"/> has been changed.
    /// </summary>
    bool HasDocumentChanges { get; }

    /// <summary>
    /// If this form is done being edited.
    /// </summary>
    bool Completed { get; }
  }
}
