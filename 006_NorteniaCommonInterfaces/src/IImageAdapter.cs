/*
 * Holds a normal image, a hover image and an arbitrary tag object.
 */
using System.Drawing;

namespace Nortenia.CommonInterfaces
{
	public interface IImageAdapter
	{
		Image Image { get; set; }
		Image HoverImage { get; set; }

		object Tag { get; set; }
	}
}
