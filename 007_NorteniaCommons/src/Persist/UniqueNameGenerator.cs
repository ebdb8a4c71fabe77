/*
 * Builds random names from a new GUID in N format, 32 hex digits without hyphens, optionally
 * followed by a dot and an extension.
 */
using System;

namespace Nortenia.Commons.Persist
{
	public static class UniqueNameGenerator
	{
		public static string GenerateString()
		{
			return Guid.NewGuid().ToString("N");
		}
		
		public static string GenerateFileName(string extension)
		{
			return GenerateString() + "." + extension;
		}
	}
}
