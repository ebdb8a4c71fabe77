/*
 * Converts content changes between the V1 data form and the ContentChange value, singly or as
 * collections. Optional parts are dropped rather than written empty: new content travels as a
 * content type plus Base64 text, and a new name is written only when it has visible characters.
 */
using System;
using System.Collections.Generic;

using ContentValue = Nortenia.Commons.Util.ContentValue;
using ContentType = Nortenia.CommonInterfaces.ContentType;

namespace Nortenia.CyvoBex.DAO
{
	public static class ContentChangeConverter
	{
		public static Commons.Value.ContentChange[] FromData( Data.Common.V1.ContentChanges dataCollection )
		{
			// The array is sized from Count and filled in enumeration order.
			var result = new Commons.Value.ContentChange[dataCollection.Count];
			int i = 0;
			foreach( Data.Common.V1.ContentChangeData data in dataCollection )
			{
				var contentChange = FromData( data );
				result[i++] = contentChange;
			}
			return result;
		}

		public static Commons.Value.ContentChange FromData( Data.Common.V1.ContentChangeData data )
		{
			var changeType = Commons.Util.ParseUtility.ParseEnum<Commons.Value.ContentChange.ChangeTypeEnum>( data.ChangeType );
			string newName = null;
			if( !string.IsNullOrEmpty( data.__NewName ) ) newName = data.NewName;
			string newContentInBase64 = null;
			if( !string.IsNullOrEmpty( data.__NewContentBase64) ) newContentInBase64 = data.NewContentBase64;
			Commons.Util.ContentValue newContent = null;
			// The content type is parsed only when Base64 content is present, so a change without
			// content needs no valid type.
			if( !string.IsNullOrWhiteSpace(newContentInBase64)) newContent = new ContentValue( ContentType.Parse( data.ContentType ), Commons.Util.Base64EncodedBytes.FromEncoded( newContentInBase64 ) );
			return new Commons.Value.ContentChange( changeType, data.ContentUri, newName, newContent );
		}

		/// <summary>
		/// Appends to changeData without clearing it; a null source adds nothing.
		/// </summary>
		public static void LoadContentChangesToContentChangeData( IEnumerable<Commons.Value.ContentChange> contentChanges, Data.Common.V1.ContentChanges changeData )
		{
			if( contentChanges == null ) return;
			
			foreach( var contentChange in contentChanges )
			{
				var data = ToData( contentChange );
				changeData.Add( data );
			}
		}

		public static Data.Common.V1.ContentChangeData ToData( Commons.Value.ContentChange contentChange )
		{
			if( contentChange == null ) return null;

			var result = new Data.Common.V1.ContentChangeData
			{
				ContentUri = contentChange.ContentUri,
				ChangeType = contentChange.ChangeType.ToString()
			};

			if( contentChange.NewContent != null )
			{
				result.ContentType = contentChange.NewContent.ContentType.ToString();
				result.NewContentBase64 = contentChange.NewContent.Content.Base64String;
			}

			// A whitespace-only name is not written, so reading the data back gives a null name.
			if(!String.IsNullOrWhiteSpace(contentChange.NewName))
			{
				result.NewName = contentChange.NewName;
			}

			return result;
		}
	}
}
