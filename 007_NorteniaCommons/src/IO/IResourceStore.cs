/*
 * Lists image resources of a given type with thumbnails at the requested size. The second overload
 * takes a factory that builds an object from each file and its resource.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Nortenia.CommonInterfaces.IO;

namespace Nortenia.Commons.IO
{
	public interface IResourceStore
	{
		IEnumerable<ImageResource> GetResources(string resourceType, Size thumbnailSize);

		IEnumerable<ImageResource> GetResources(string resourceType, Size thumbnailSize, Func<IFileInfo, ImageResource, object> domainObjectFactoryMethod);
	}
}
