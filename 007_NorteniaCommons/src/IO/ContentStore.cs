/*
 * Stores and finds content by URI in a process-wide virtual file system, where the store,
 * resources and cache folders under a root directory are mapped to "/store", "/resources" and
 * "/cache". Stored items live at "/store/<logical type>/<id>", and Store derives the id from a
 * hash of the file's content. Lookups try the local file first, then the content cache, then the
 * external source. Anything found externally is buffered in memory, written to the cache and
 * returned. ChangeRootDirectory must run before any lookup because it sets up the mappings and the
 * cache.
 */
using System;
using System.IO;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.IO;
using Nortenia.Commons.Util;
using StringUtility=Nortenia.Commons.Lang.StringUtility;

namespace Nortenia.Commons.IO
{
  public class ContentStore : IContentStore, IContentSource
  {
    /// <summary>
    /// Cache hits and copies are logged to this metrics logger, kept separate from the general
    /// logger below.
    /// </summary>
    private static readonly LogHelper s_contentStoreMetricsLogger = new LogHelper("Metrics.ContentStore");
    private static readonly LogHelper s_logger = new LogHelper("Nortenia.Commons.IO.ContentStore");

    /// <summary>
    /// Set in ChangeRootDirectory, and replaced afterwards by a cache passed to the constructor.
    /// </summary>
    private IContentCache m_cache;
    private IContentSource m_externalContentSource;
    private const string StoreDirName = "store";
    private const string StoreURI = "/" + StoreDirName;
    private const string CacheDirName = "cache";
    private const string ResourcesDirName = "resources";

    private readonly IErrorReporter m_errorReporter;

    /// <summary>
    /// Example: "store" becomes "/store", the key used in the virtual file system mapping.
    /// </summary>
    private static string AbsoluteUri(string relativeUri)
    {
      return "/" + relativeUri;
    }

    public ContentStore(IDirectoryInfo rootDir, IContentSource externalSource, IErrorReporter errorReporter) : this(rootDir, null, externalSource, errorReporter)
    {
    }

    public ContentStore(IDirectoryInfo rootDir, IContentCache cache, IContentSource externalSource, IErrorReporter errorReporter)
    {
      m_errorReporter = errorReporter;
      // This runs before the cache assignment below, so a cache passed in replaces the default
      // ContentCache that ChangeRootDirectory creates.
      ChangeRootDirectory(rootDir);
      if (null != cache)
      {
        m_cache = cache;
      }
      ExternalContentSource = externalSource;
    }

    public void ChangeRootDirectory(IDirectoryInfo rootDir)
    {
      // The mappings are registered on VirtualFileSystem.Default, which the whole process shares,
      // so a later call remaps these URIs for every ContentStore.
      VirtualFileSystem.Default.AddMappedDir(AbsoluteUri(StoreDirName), rootDir.CreateSubdirectory(StoreDirName));
      VirtualFileSystem.Default.AddMappedDir(AbsoluteUri(ResourcesDirName), rootDir.CreateSubdirectory(ResourcesDirName));
      IDirectoryInfo cacheDir = rootDir.CreateSubdirectory(CacheDirName);
      VirtualFileSystem.Default.AddMappedDir(AbsoluteUri(CacheDirName), cacheDir);
      // Replaces any earlier cache, including one passed to the constructor, and turns caching
      // back on.
      m_cache = new ContentCache(cacheDir, null);
      IsCachingOn = true;
    }

    public bool IsCachingOn { get; set; }

    public void ClearCache()
    {
      m_cache.Clear();
    }

    /// <summary>
    /// Only this method checks IsCachingOn; the copies CopyAndCache makes from the external source
    /// are stored whatever its value.
    /// </summary>
    public void Cache(string uri, Stream contentToSave)
    {
      if (IsCachingOn)
      {
        m_cache.Store(uri, contentToSave);
        s_logger.LogDebugFormat("Cached content: {0}", uri);
      }
    }

    #region External Content Source
    
    public IContentSource ExternalContentSource
    {
      get { return m_externalContentSource; }
      // A null value becomes the null-object source, so Find can call it without checking for
      // null.
      set { m_externalContentSource = value ?? new NoExternalContentSource(); }
    }
    
    #endregion

    #region Storage functions

    public ContentSpec Store(string contentOwner, string logicalContentType, IFileInfo fileInfo)
    {
      ContentType contentType = ContentType.FromFile(fileInfo);
      // The id is a hash of the content, so storing the same bytes twice under one logical type
      // gives the same URI and overwrites the same file.
      string newFileUri = DeriveUri(logicalContentType, ComputeFileGuid(fileInfo));

      using (Stream stream = fileInfo.OpenRead())
      {
        IFileInfo newFile = GetFile(newFileUri);
        using(MemoryStream memoryStream = new MemoryStream())
        {
          // The source is buffered once so it can be written, measured and hashed without being
          // opened again; each Seek rewinds the buffer before the next reader.
          IOUtility.StreamTransfer(stream, memoryStream);
          memoryStream.Seek(0, SeekOrigin.Begin);
          newFile.WriteAllFrom(memoryStream);
          long length = memoryStream.Length;
          memoryStream.Seek(0, SeekOrigin.Begin);
          String hash = HashCalculator.ComputeFileContentHash(memoryStream, false);
          memoryStream.Seek(0, SeekOrigin.Begin);
          // The returned spec has the hash and length of the bytes that were written.
          return new ContentSpec(contentOwner, contentType, newFileUri, hash, length);
        }
      }
    }

    public void Save(string uri, Stream content)
    {
      using (Stream outputStream = GetOutputStream(uri))
      {
        // The output stream is disposed here, but the content stream is left for the caller to
        // close.
        IOUtility.StreamTransfer(content, outputStream, false);
      }
    }

    private static Stream GetOutputStream(string uri)
    {
      IFileInfo file = GetFile(uri);
      // OpenCreate is used, so an existing file at this URI is overwritten.
      return file.OpenCreate();
    }

    public bool Delete(string uri)
    {
      // Returns true only when a file was actually there to delete.
      IFileInfo file = GetFile(uri);
      if (file.Exists)
      {
        file.Delete();
        return true;
      }
      return false;
    }

    private static IFileInfo GetFile(string uri)
    {
      return VirtualFileSystem.Default.GetFile(uri);
    }

    public IFileInfo GetFile(string logicalTypeName, string id)
    {
      // Example: logical type "image" and id "abc" give "/store/image/abc".
      string uri = DeriveUri(logicalTypeName, id);
      return GetFile(uri);
    }

    private static IDirectoryInfo DirectoryForLogicalType(string logicalTypeName)
    {
      IDirectoryInfo store = VirtualFileSystem.Default.GetDirectory(StoreURI);
      return store.GetDirectory(logicalTypeName);
    }

    private static string DeriveUri(string logicalTypeName, string id)
    {
      return string.Format("{0}/{1}/{2}", StoreURI, logicalTypeName, id);
    }

    public System.Collections.Generic.IEnumerable<string> List(string logicalTypeName)
    {
      // The returned URIs are built from file names, not paths; files whose names start with "."
      // are left out.
      IFileInfo[] files = DirectoryForLogicalType(logicalTypeName).GetFiles();
      System.Collections.Generic.List<string> uris = new System.Collections.Generic.List<string>(files.Length);
      foreach (IFileInfo file in files)
      {
        string id = file.SimpleName;
        if (IsDomainObjectFile(id))
        {
          uris.Add(DeriveUri(logicalTypeName, id));
        }
      }

      return uris;
    }

    private static bool IsDomainObjectFile(string filename)
    {
      return !filename.StartsWith(".");
    }

    public Stream Find(string uri)
    {
      return Find(uri, ExternalContentSource);
    }

    private Stream Find(string uri, IContentSource externalContentSource)
    {
      // A local file wins over both the cache and the external source.
      Stream localStream = FindLocalStream(uri);
      if(null != localStream)
        return localStream;

      Stream retVal = m_cache.Find(uri);
      if(null != retVal)
      {
        s_contentStoreMetricsLogger.LogInfoFormat("FoundInCache: {0}", uri);
        return retVal;
      }
      else
      {
        Stream externalStream = externalContentSource.Find(uri);
        // When the external source has nothing, CopyAndCache returns null and nothing is cached.
        return CopyAndCache(uri, externalStream);
      }
    }

    private static Stream FindLocalStream(string uri)
    {
      IFileInfo file = GetFile(uri);
      if(file.Exists)
      {
        return file.OpenRead();
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Returns true only when the content is found and nothing reports it as changed. Any exception
    /// is reported and treated as false. The stream is only a presence check, so it is disposed
    /// straight away.
    /// </summary>
    public bool ExistsUnchanged(ContentSpec spec)
    {
      try
      {
        bool existsButIsDifferent;
        Stream stream = Find(spec, out existsButIsDifferent);
        if (null != stream)
        {
          stream.Dispose();
          if (existsButIsDifferent)
          {
            return false;
          }
          return true;
        }
        return false;
      }
      catch (Exception ex)
      {
        SafeReportError(ex, "Error thrown on ContentStore.ExistsUnchanged.");
        return false;
      }

    }
    /// <summary>
    /// Exceptions from the reporter are swallowed, so ExistsUnchanged's catch block can never
    /// throw.
    /// </summary>
    private void SafeReportError(Exception ex, string message)
    {
      try
      {
        m_errorReporter.ReportErrorSilently(ex, s_logger, "Error in BackstageUserControl.WndProc. Reporting and moving on. Message = {0}", message);
      }
      // ReSharper disable EmptyGeneralCatchClause
      catch (Exception)
      // ReSharper restore EmptyGeneralCatchClause
      {
      }
    }

    public Stream Find(ContentSpec spec)
    {
      bool existsButIsDifferent;
      return Find(spec, out existsButIsDifferent);
    }

    public Stream Find(ContentSpec spec, out bool existsButIsDifferent)
    {
      existsButIsDifferent = false;

      // A local file is returned without comparing hashes, so existsButIsDifferent stays false on
      // this path.
      Stream localStream = FindLocalStream(spec.Uri);
      if (null != localStream)
        return localStream;

      // Find in cache by hash, if not then will check external source by hash and check if we need to cache
      Stream retVal = m_cache.Find(spec, out existsButIsDifferent);
      // A cached copy flagged as different is not returned; the external source is asked next and
      // sets the flag again.
      if (null != retVal && !existsButIsDifferent)
      {
        s_contentStoreMetricsLogger.LogDebugFormat("Retrieved {0} from the cache.", spec);
        return retVal;
      }
      else
      {
        Stream externalStream = ExternalContentSource.Find(spec, out existsButIsDifferent);
        return CopyAndCache(spec.Uri, externalStream);
      }
    }

    private Stream CopyAndCache(string uri, Stream input)
    {
      // A null input is passed through so callers can return the result directly.
      if(null == input)
        return null;

      using (input)
      {
        // The whole input is buffered in memory and the input is disposed. Position is reset after
        // the cache reads the buffer, so the caller receives the stream from its start and is
        // responsible for disposing it.
        MemoryStream stream = new MemoryStream();
        IOUtility.StreamTransfer(input, stream);
        stream.Position = 0;
        m_cache.Store(uri, stream);
        stream.Position = 0;
        s_contentStoreMetricsLogger.LogInfoFormat("Cached: {0}", uri);
        return stream;
      }
    }

    #endregion

    #region Hashing and ContentUuids

    public string ComputeFileGuid(IFileInfo file)
    {
      // The id used for Store's URIs is derived from the file's content hash.
      return HashCalculator.ComputeFileContentHash(file);
    }


    #endregion
  }
}
