/*
 * A named, grouped resource with a thumbnail image, a free Tag object and a read-only ContentSpec.
 */
using System.Drawing;
using Nortenia.CommonInterfaces;

namespace Nortenia.Commons.IO
{
	public interface IResource
	{
		string Group { get; set; }

		string Name { get; set; }

		Image Thumbnail { get; set; }

		object Tag { get; set; }

		ContentSpec ContentSpec { get; }
	}
}
