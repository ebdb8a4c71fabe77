/*
 * Keeps a file name and loads the bitmap it names only when Image is first read, then caches it.
 * The file is resolved through VirtualFileSystem.Default, and the constructor throws
 * FileNotFoundException if it does not exist. Only the name is serialized; after deserialization
 * the file is resolved again and the image reloaded on demand.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using Nortenia.Commons.IO;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.Graphic;
using Nortenia.CommonInterfaces.IO;

namespace Nortenia.Commons.Graphic
{
/// <summary>
/// A class that initally references an image:
/// The image does not get loaded until it's really needed.
/// This can save us considerable amounts of memory when we have a lot of referenced images.
/// </summary>
[Serializable]
public class ReferencedImage : IImageReference
{
    private readonly String m_localFileName;
    [NonSerialized]
    private IFileInfo m_file;
    [NonSerialized]
    private Bitmap m_image;
    [NonSerialized]
    private Object m_imageLoadLock = new Object();

    public ReferencedImage(String localFileName)
    {
        m_localFileName = localFileName;

        if (!ImageFile.Exists)
        {
            throw new FileNotFoundException("ReferencedImageNotFound", localFileName);
        }
    }

    [OnDeserialized]
    private void OnDeserialized(StreamingContext context)
    {
        // Deserialization does not run field initialisers, so without this the lock would be null
        // and the first image load would fail.
        m_imageLoadLock = new Object();
    }

    public String LocalFileName { get { return m_localFileName; } }

    private IFileInfo ImageFile
    {
        get
        {
            if (m_file == null)
            {
                m_file = VirtualFileSystem.Default.GetFile(m_localFileName);
            }
            return m_file;
        }
    }

    #region IImageReference Members

    public Image Image
    {
        get
        {
            // m_image is checked again inside the lock so that two threads reading at once load
            // the file only once; a missing file yields null.
            if (m_image == null && FileExists)
            {
                lock (m_imageLoadLock)
                {
                    if (m_image == null)
                    {
                        using (Stream stream = ImageFile.OpenRead())
                        {
                            m_image = BitmapUtility.OpenBitmapCopy(stream);
                        }
                    }
                }
            }
            return m_image;
        }
    }

    #endregion

    private bool FileExists { get { return ImageFile.Exists; } }
}
}
