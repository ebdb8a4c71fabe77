/*
 * Not-found exception for a character sheet, identified by its id.
 */
namespace Nortenia.CyvoBex.DAO
{
	public class CharacterSheetNotFound
		: DomainObjectNotFoundException
	{
		public CharacterSheetNotFound( string id )
			: base( "character sheet", id )
		{}
	}
}
