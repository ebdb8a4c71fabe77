/*
 * Gives ArrayList typed members for KeyValuePairData items, used as the backing list for Args.
 */
using System;
using System.ComponentModel;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Collections;
using System.Xml.Schema;

namespace Nortenia.CyvoBex.Data.Message.V1
{
	[Serializable()]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class KeyValuePairDataCollection : ArrayList
	{
		public Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData Add(Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData obj)
		{
			base.Add(obj);
			return obj;
		}

		/// <summary>
		/// This overload appends a new empty item and returns it, so callers can fill it in place.
		/// </summary>
		public Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData Add()
		{
			return Add(new Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData());
		}

		public void Insert(int index,Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData obj)
		{
			base.Insert(index, obj);
		}

		public void Remove(Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData obj)
		{
			base.Remove(obj);
		}

		/// <summary>
		/// The getter casts each item. An object of another type added through the inherited
		/// untyped ArrayList members makes it throw InvalidCastException.
		/// </summary>
		new public Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData this[int index]
		{
			get{ return (Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData)base[index];}
			set{base[index] = value;}
		}
	}
}
