using System;
using System.Drawing;
using Nortenia.Commons.Collections;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Domain
{
    /// <summary>
    /// 
    /// Consists of:
    /// 
    ///	1) External Metadata --------------------	ShareableDomainObject
    ///	4) DomainObjectRef							DomainObjectRef
    ///					.DomainObjectID
    ///	5) External Metadata						ShareableDomainObject
    ///	
    /// 2) Local Handle to Object					ExtractResolvedObject()
    ///	3) Serialized Object						ResolvedObject
    /// </summary>
    public class ShareableDomainObject : IShareableObject
    {
        /// <summary>
        /// Wraps a domain object reference with sharing state, a caption and a single thumbnail.
        /// </summary>
        private static readonly TypeUtility s_typeUtility = new TypeUtility("Nortenia.CyvoBex.Domain.ShareableDomainObject");
    
        private readonly SelectionSet<string> m_sharedWith = SelectionSet<string>.None();
        private readonly DomainObjectRef m_domainObjectRef;

        private Content<Image> m_thumbnail;

        private readonly object m_thumbnailLock = new object();

        public bool HasThumbnail
        {
            get { lock ( m_thumbnailLock ) return m_thumbnail != null; }
        }

        public void ReplaceThumbnailImage(Image value)
        {
            lock( m_thumbnailLock )
            {
                // Requires thumbnail content to be set first. The image is changed in place, and
                // ThumbnailChanged comes from the content's ValueChanged handler.
                m_thumbnail.Value = value;
            }
        }

        public void SetThumbnailContent(Content<Image> value)
        {
            // Setting the same content again does nothing, so it is not disposed while still in
            // use.
            if (m_thumbnail == value)
            {
                return;
            }

            lock (m_thumbnailLock)
            {
                if (m_thumbnail != null)
                {
                    // Outgoing content is disposed. Callers must not keep using content once they
                    // replace it.
                    m_thumbnail.Dispose();
                }

                m_thumbnail = value;

                if (m_thumbnail != null)
                {
                    // Forwarding the content's own changes keeps subscribers informed about
                    // in-place image swaps.
                    m_thumbnail.ValueChanged +=  (o, e) => EventUtility.FireEvent(ThumbnailChanged, this, EventArgs.Empty);
                }
            }

            // Raised outside the lock so handlers can read thumbnails without contending with this
            // setter.
            EventUtility.FireEvent(ThumbnailChanged, this, EventArgs.Empty);
        }

        #region Events
        /// <summary>
        /// Raised whenever the shared with status is changed.  This usually means that the
        /// participants the item is shared with has changed.  It can also mean that the item
        /// is no longer shared with anyone.
        /// </summary>
        public event EventHandler SharedWithChanged;

        /// <summary>
        /// Raised whenever the <see cref="Caption"/> value changes.
        /// </summary>
        public event EventHandler CaptionChanged;

        /// <summary>
        /// Raised whenever a thumbnail changes.  Based on the nature of the object,
        /// either <see cref="SmallThumbnail"/> or
        /// <see cref="LargeThumbnail"/> has changed.
        /// </summary>
        public event EventHandler ThumbnailChanged;
        #endregion

        public ShareableDomainObject(IDomainObject domainObj)
            : this(domainObj.Ref)
        {
            ResolvedObject = domainObj;
        }

        public ShareableDomainObject(DomainObjectRef domainObjRef)
        {
            m_domainObjectRef = domainObjRef;
        }

        public override string ToString()
        {
            return string.Format("{0} shared with {1}", m_domainObjectRef, m_sharedWith);
        }

        #region IPersistableType Members


        public string OwnerParticipantId
        {
            get
            {
                return m_domainObjectRef.Owner;
            }
        }

        #endregion

        public DomainObjectRef DomainObjectRef
        {
            get { return m_domainObjectRef; }
        }

        public string Caption
        {
            get { return m_domainObjectRef.Name; }
            
            set
            {
                // Writes through to the shared DomainObjectRef, so every holder of that ref sees
                // the new caption.
                m_domainObjectRef.Name = value;
                EventUtility.FireEvent(CaptionChanged, this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Provide a hint as to where the object can be found on a local drive.
        /// This is useful is a distributed sync uses the transfer in file local drive mode.
        /// The file could potentially be found at other locations.
        /// </summary>
        public string LocationHint { get; set; }

        /// <summary>
        /// The object refered to by the DomainObjectRef
        /// </summary>
        public IDomainObject ResolvedObject { get; set; }

        /// <summary>
        /// Small and large thumbnails return the same content; there is only one thumbnail.
        /// </summary>
        public Content<Image> SmallThumbnail
        {
            get { lock (m_thumbnailLock) return m_thumbnail; }
        }

        public Content<Image> LargeThumbnail
        {
            get { lock (m_thumbnailLock) return m_thumbnail; }
        }

        public Image LargeThumbnailImage
        {
            get { return Select(m_thumbnail); }
        }

        public Image SmallThumbnailImage
        {
            get { return Select(m_thumbnail); }
        }

        /// <summary>
        /// Returns the first candidate whose image is set, or null if none has one.
        /// </summary>
        private Image Select(params Content<Image>[] candidates)
        {
            lock (m_thumbnailLock)
            {
                foreach (var candidate in candidates)
                {
                    if (candidate != null && candidate.Value != null)
                    {
                        return candidate.Value;
                    }
                }
            }

            return null;
        }

        public bool IsShared
        {
            get
            {
                // Shared either with everyone or with at least one named participant.
                return m_sharedWith.IsAll || m_sharedWith.Count > 0;
            }
            set
            {
                if (value)
                {
                    m_sharedWith.IsAll = true;
                }
                else
                {
                    // Setting false clears all named participants, not only the all flag.
                    m_sharedWith.IsNone = true;
                }

                EventUtility.FireEvent(SharedWithChanged, this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Returns null when nothing is resolved or there is no ref. A resolved object of another
        /// type is handed to RequireType instead of returning null.
        /// </summary>
        public DomainObjectT RequireResolvedObject<DomainObjectT>() where DomainObjectT : class, IDomainObject
        {
            if (ResolvedObject == null)
            {
                return null;
            }

            if (DomainObjectRef == null)
            {
                return null;
            }

            return s_typeUtility.RequireType<DomainObjectT>(ResolvedObject);
        }

        /// <summary>
        /// Same null rules as RequireResolvedObject. A type mismatch goes to WarnIfNotType instead
        /// of RequireType.
        /// </summary>
        public DomainObjectT ExtractResolvedObject<DomainObjectT>() where DomainObjectT : class, IDomainObject
        {
            if (ResolvedObject == null)
            {
                return null;
            }

            if (DomainObjectRef == null)
            {
                return null;
            }

            return s_typeUtility.WarnIfNotType<DomainObjectT>(ResolvedObject);
        }
    }
}
