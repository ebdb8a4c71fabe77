namespace Nortenia.Commons.Lang
{
	public static class Constants
	{
		/// <summary>
		/// Being const, it can be an attribute argument or a default parameter value, which
		/// string.Empty cannot.
		/// </summary>
		public const string EmptyString = "";
	}
}
