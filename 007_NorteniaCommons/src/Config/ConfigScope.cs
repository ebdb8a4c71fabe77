/*
 * Storage scope of a setting; PerUser and Machinewide are aliases for User and AllUsers.
 */
namespace Nortenia.Commons.Config
{
	public enum ConfigScope
	{
		User,
		AllUsers,
		App,
		PerUser = User,
		Machinewide = AllUsers
	}
}
