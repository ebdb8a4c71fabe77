using System.Drawing;

namespace Nortenia.Commons.UI
{
	/// <summary>
	/// Look of the wait/cancel form.
	/// </summary>
	public class FormAttributes
	{
		public Image BackgroundTexture { get; set; }
		public Image BackgroundLogo { get; set; }
		public FontAttributes StrongFont { get; set; }
	}
}
