/*
 * Declares a named, referencable, versioned domain object. It records which participant owns it
 * and which controls it, whether it is shared, its retrieval status and its thumbnail, and raises
 * an event when any of these changes. It also lists its child objects and gives its containment
 * level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Persist;

namespace Nortenia.Commons.Value
{
    public interface IDomainObject : INamed, IReferencable, IVersionedResource
    {
        event EventHandler ControllingParticipantChanged;
        event EventHandler OwningParticipantChanged;
        bool IsShared { get; set; }
        DomainObjectRef Ref { get; }
        string LogicalTypeName { get; }
        Identity<string> OwningParticipant { get; set; }
        Identity<string> ControllingParticipant { get; set; }
        bool BelongsToLocalParticipant { get; }
        ContentStatusEnum RetrievalStatus { get; set; }
        void UpdateFrom( IDomainObject obj );
        IEnumerable<IDomainObject> ChildObjects { get; }
        int ContainmentLevel { get; }

        /// <summary>
        /// The Category attribute from System.ComponentModel places this property under "Ownership"
        /// in designers and property grids that read it.
        /// </summary>
        [Category( "Ownership" )]
        bool ControlledByLocalParticipant { get; }
        /// <summary>
        /// Unlike the other change events, this one carries the affected domain object in its
        /// arguments.
        /// </summary>
        event EventHandler<ObjectEventArgs<IDomainObject>> RetrievalStatusChanged;
        void AfterRetrieval( Action action );
        bool WasTransformedOnLoad { get; set; }
        Content<Image> Thumbnail { get; }
        event EventHandler ThumbnailChanged;
        event EventHandler IsSharedChanged;
    }
}
