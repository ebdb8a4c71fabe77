/*
 * Converts between shared-object message data and ShareableDomainObject. FromData turns the data's
 * object reference into a DomainObjectRef, resolves it against the current game through a
 * converter built on the DAO, and attaches any large preview as thumbnail content, using a 1x1
 * bitmap as placeholder. ToData wraps an action and a reference and sets no metadata or preview.
 */
using System.Drawing;
using Nortenia.Commons.Persist;
using Nortenia.Commons.Value;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Data.Message.V1;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.DAO
{
	public class SharedObjectConverter : BaseDomainObjectConverter
	{
		private readonly DomainObjectRefConverter m_objRefConverter;

		public SharedObjectConverter( IContentResolver contentResolver, ICyvoBexDAO dao)
			: base(contentResolver)
		{
			m_objRefConverter = new DomainObjectRefConverter(dao);
		}

		public ShareableDomainObject FromData(ShareableDomainObjectData data)
		{ 
			var objRef = DomainObjectRefConverter.FromData(data.DomainObject);
			var resolvedObject = m_objRefConverter.Resolve(objRef, ContextBroker.Current.Game, delegate{});

			Content<Image> previewContent = null;
			var metaData = data.Metadata;
			// The preview is parsed only when present; otherwise null thumbnail content is set on
			// the result.
			if (null != metaData.__PreviewLarge)
			{
				ContentRefData previewRefData = metaData.PreviewLarge;
				previewContent = ParseContentRefData(previewRefData, CreateThumbnailPlaceholder());
			}

			var result = new ShareableDomainObject(objRef)
			{
				IsShared = true,
				ResolvedObject = resolvedObject,
			};
			result.SetThumbnailContent(previewContent);
			return result;
		}

		private static Image CreateThumbnailPlaceholder()
		{
			// A 1x1 bitmap stands in as the placeholder image passed to the preview content
			// parser.
			return new Bitmap(1, 1);
		}

		public SharedObjectActionData ToData(SharedObjectActionEnum action, DomainObjectRef objRef)
		{
			var result = new SharedObjectActionData
			{
				Action = action,
				SharedObject = new ShareableDomainObjectData
				{
					DomainObject = DomainObjectRefConverter.ToData(objRef),
				}
			};
			return result;
		}
	}
}
