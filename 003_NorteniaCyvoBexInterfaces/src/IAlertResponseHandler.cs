namespace Nortenia.CyvoBex.Interfaces
{
	/// <summary>
	/// Callbacks for a participant's answer to an alert. Exactly which method fires is up to the
	/// alert's owner.
	/// </summary>
	public interface IAlertResponseHandler
	{
		#region Methods

		/// <summary>
		/// Fires if  participant accepts an alert
		/// </summary>
		void OnAccept();

		/// <summary>
		/// Fires if the participant refuses an alert
		/// </summary>
		void OnDecline();

		/// <summary>
		/// If OnAcceptAlways is selected, fires.  
		/// </summary>
		void OnAcceptAlways();

		/// <summary>
		/// If no response, fires.  (could be related to a timeout, or catch all)
		/// </summary>
		void OnNoResponse();
		#endregion
	}
}
