/*
 * Converts a participant identity to and from one string of the form id|name. Parsing splits on
 * the pipe, and formatting joins Id and Name with it.
 */
using System;
using Nortenia.Commons.Value;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.DAO
{
	public static class CyvoBexStringRepConverters
	{
		public static readonly StringRepConverter<Identity<string>> ParticipantIdentityConverter = new StringRepConverter<Identity<string>>(
			s =>
			{
				string[] chunks = s.Split('|');
				return new Identity<string>(chunks[0], chunks[1]);
			}, 
			x => String.Format("{0}|{1}", x.Id, x.Name)
		);
	}
}
