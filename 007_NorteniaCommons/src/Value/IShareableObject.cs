/*
 * Declares a shareable item that wraps a domain object reference. It exposes a caption, a sharing
 * flag, the owner's participant id, the resolved domain object, and small and large thumbnail
 * images. It raises events when the caption, the thumbnail or the set of participants it is shared
 * with changes.
 */
using System;
using System.Drawing;
using Nortenia.CommonInterfaces;

namespace Nortenia.Commons.Value
{
    public interface IShareableObject
    {
        string Caption { get; set; }
        bool IsShared { get; set; }
        string OwnerParticipantId { get; }
        DomainObjectRef DomainObjectRef { get; }
        IDomainObject ResolvedObject { get; set; }
        DomainObjectT ExtractResolvedObject<DomainObjectT>() where DomainObjectT : class, IDomainObject;
        DomainObjectT RequireResolvedObject<DomainObjectT>() where DomainObjectT : class, IDomainObject;
        Image SmallThumbnailImage { get; }
        Image LargeThumbnailImage { get; }
        bool HasThumbnail { get; }
        /// <summary>
        /// A thumbnail can be supplied either as a plain image here or as a Content wrapper through
        /// SetThumbnailContent.
        /// </summary>
        void ReplaceThumbnailImage( Image value );
        void SetThumbnailContent( Content<Image> value );
        event EventHandler SharedWithChanged;
        event EventHandler CaptionChanged;
        event EventHandler ThumbnailChanged;
    }
}
