/*
 * Gives a typed face to an ArrayList of ShareableContentData for Notes to serialize and access.
 * The typed Add returns its argument, Add() creates and returns an empty note, and the indexer
 * casts each stored entry back.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using Nortenia.CyvoBex.Data.Common.V1;

namespace Nortenia.CyvoBex.Data.Character.V1
{
	[Serializable()]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class ShareableContentDataCollection : System.Collections.ArrayList
	{
		public ShareableContentData Add(ShareableContentData obj)
		{
			base.Add(obj);
			return obj;
		}

		public ShareableContentData Add()
		{
			return this.Add(new ShareableContentData());
		}

		public void Insert(int index, ShareableContentData obj)
		{
			base.Insert(index, obj);
		}

		public void Remove(ShareableContentData obj)
		{
			base.Remove(obj);
		}

		public new ShareableContentData this[int index]
		{
			get
			{
				// The cast requires each entry to be a ShareableContentData or null.
				return ((ShareableContentData)(base[index]));
			}
			set
			{
				base[index] = value;
			}
		}
	}
}
