/*
 * Exception raised when a ServiceLocator cannot be set up; both constructors tag it with the same
 * config error code and prefix the message given.
 */
using System;
using Nortenia.CommonInterfaces;

namespace Nortenia.Commons.Remote
{
	[Serializable]
	public class ServiceLocatorInitializationException : NorteniaApplicationException
	{
		public ServiceLocatorInitializationException( String msg ) : base( CommonsError.Config.SERVICE_LOCATOR_INIT_FAILURE, "Unable to initialize ServiceLocator: " + msg )
		{
		}

		/// <summary>
		/// Reads cause.Message while building the message, so a null cause throws
		/// NullReferenceException here.
		/// </summary>
		public ServiceLocatorInitializationException( String filePath, Exception cause ) :
			base( CommonsError.Config.SERVICE_LOCATOR_INIT_FAILURE, "Unable to initialize ServiceLocator from \"" + filePath + "\": " + cause.Message, cause )
		{

		}
	}
}
