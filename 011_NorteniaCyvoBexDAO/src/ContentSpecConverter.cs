/*
 * Maps content references between ContentRefData and ContentSpec, with null mapping to null in
 * both directions. A missing owner becomes the local participant's id either way, and the size is
 * parsed with -1 as the fallback argument.
 */
using System;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Persist;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.DAO
{
	public static class ContentSpecConverter
	{
		public static ContentSpec FromData(ContentRefData data)
		{
			if (data == null)
				return null;
			ContentType contentType = ContentType.Parse( data.ContentType );
			// Checks the raw field, so only an absent owner is replaced here, while ToData also
			// replaces an empty one.
			var owner = data.__Owner != null ? data.Owner : Participant.LocalParticipant.Id;
			var result = new ContentSpec(owner,
													contentType,
													data.Uri,
													data.Hash,
													Nortenia.Commons.Util.ParseUtility.ParseLong(data.SizeInBytes, -1));
			return result;
		}

		public static ContentRefData ToData( ContentSpec obj )
		{
			if( obj == null ) return null;
			return new ContentRefData
			{
				ContentType = obj.ContentType.Value,
				Hash = obj.Hash,
				SizeInBytes = obj.Size.ToString(),
				Uri = obj.Uri,
				Owner = String.IsNullOrEmpty(obj.Owner) ? Participant.LocalParticipant.Id : obj.Owner
			};
		}
	}
}
