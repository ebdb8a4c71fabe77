namespace Nortenia.Commons.Value
{ 
	/// <summary>
	/// Has no members besides its public parameterless constructor.
	/// </summary>
	public class PropertyInvoker
	{

		#region Constructor
	
		/// <summary>
		/// Constructor for the PropertyInvoker class.
		/// </summary>
		public PropertyInvoker()
		{
			
		}
	
		#endregion // Constructor
	}
}
