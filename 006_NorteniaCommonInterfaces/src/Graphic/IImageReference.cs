/*
 * Exposes a read-only System.Drawing Image held by the implementing object.
 */
using System.Drawing;

namespace Nortenia.CommonInterfaces.Graphic
{
	public interface IImageReference
	{
		Image Image { get; }
	}
}
