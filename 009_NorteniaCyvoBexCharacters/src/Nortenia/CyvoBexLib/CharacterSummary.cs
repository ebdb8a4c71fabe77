using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBexLib
{
	/// <summary>
	/// This class is for displaying simple summary information about a Character
	/// </summary>
	public class CharacterSummary
	{
		readonly Character character;

		/// <summary>
		/// Wraps a character without copying it, so the name shown is always the character's
		/// current name, not the one at construction.
		/// </summary>
		public CharacterSummary(Character character)
		{
			this.character = character;
		}
		
		public override string ToString()
		{
			return Name;
		}

		public string Name
		{
			get { return character.Name; }
		}

		public Character Character
		{
			get { return this.character; }
		}
	}
}
