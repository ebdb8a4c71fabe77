using System;
using System.IO;
using Nini.Config;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Config
{
	public static class IniConfigSourceReader
	{
		/// <summary>
		/// Create new IniConfigSource over a file on disk. 
		/// And if one doesn't exist, create an empty one.
		/// </summary>
		/// <param name="file"></param>
		/// <returns></returns>
		public static IniConfigSource ReadOrCreateConfigSource(IFileInfo file)
		{
			string fileName = file.PhysicalName;
			// The file's PhysicalName is used with File directly, so it must be a real path on
			// disk.
			Logger.LogDebugFormat("ReadOrCreateConfigSource {0}", fileName);

			IniConfigSource configSource = ReadConfigSourceIfExists(file);

			if (configSource == null)
			{
				Logger.LogDebugFormat("{0} does not exist. Creating empty file.", fileName);
				// create empty file
				if (!File.Exists(fileName))
				{
					File.WriteAllText(fileName, string.Empty);
				}

				// The source is read again after the file is created, so the caller always gets a
				// source that is backed by the file.
				configSource = ReadConfigSourceIfExists(file);

				if (configSource == null)
				{
					string msg = string.Format("Could not create config source at {0}.", fileName);
					Logger.LogError(msg);
					throw new InvalidStateException(msg);
				}
			}

			return configSource;
		}

		/// <summary>
		/// Create new IniConfigSource over a file on disk.
		/// Returns null if the file doesn't exist.
		/// </summary>
		/// <param name="file"></param>
		/// <returns></returns>
		public static IniConfigSource ReadConfigSourceIfExists(IFileInfo file)
		{
			Logger.LogDebugFormat("ReadConfigSourceIfExists {0}", file.PhysicalName);

			if (file.Exists)
			{
				try
				{
					return new IniConfigSource(file.PhysicalName);
				}
				catch (NullReferenceException ex)
				{
					string s = string.Format("Failed to read {0} as an ini file. This can happen if it's not a valid ini file (for instance, no sections).", file.PhysicalName);
					Logger.LogError(s, ex);
					throw new IOException(s, ex);
				}
				catch (Exception ex)
				{
					Logger.LogErrorFormat(ex, "Error reading ini file, '{0}'.", file.PhysicalName);
					throw;
				}
			}
			// Null here means only that the file does not exist; a parse failure throws instead.
			return null;
		}

		private static readonly ILogHelper Logger = new LogHelper("Nortenia.Commons.Config.IniConfigSourceReader");
	}
}
