/*
 * Groups this component's error codes; its static constructor registers component code 420000
 * under the name CyvoBex.Messaging.
 */
namespace Nortenia.CyvoBex.Messaging
{
  using Nortenia.Commons;

  static class CyvoBexMessagingError
	{
		static CyvoBexMessagingError()
		{
      ErrorCodeHelper.RegisterComponentCode( 420000, "CyvoBex.Messaging" );
		}

		#region Application tier error codes.
		public static class Actions
		{
      public const int ErrorRetrievingContent = 421001;
		}
		#endregion
	}
}
