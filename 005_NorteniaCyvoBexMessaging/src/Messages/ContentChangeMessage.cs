/*
 * Carries a set of content changes for one containing object. ExecAction looks the object up in
 * the game context, applies the changes only when the object is a Character, and then saves it.
 * Serialize converts the reference and changes to data objects for MessageSerializer, and
 * Deserialize reverses this into a remotely initiated instance. Register binds the message name to
 * Deserialize.
 */
using Newtonsoft.Json;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Domain;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.Messaging.Messages
{
    public class ContentChangeMessage : AbstractUserAction
    {
        public const string Name = "ContentChangeMessage";
        private readonly DomainObjectRef m_containingObject;
        private readonly ContentChange[] m_changes;
        private readonly TypeUtility m_typeUtility;
        private readonly ValueUtility m_valueUtility;

        public ContentChangeMessage(bool isLocallyInitiated, DomainObjectRef containingObject, ContentChange[] changes)
            : base(Name, isLocallyInitiated, true)
        {
            // Replaces the PeerMessage category set by the base constructor, so this line must
            // stay after base(...) has run.
            MessageCategory = MessageCategoryEnum.Sequenced;
            m_containingObject = containingObject;
            m_changes = changes;
            // Uses the Logger that the base constructor has already created.
            m_typeUtility = new TypeUtility(this.Logger);
            m_valueUtility = new ValueUtility(this.Logger);
        }

        public static void Register(IActionRegistrar registrar)
        {
            registrar.Register<ContentChangeMessage>(Name, Deserialize);
        }

        protected override void ExecAction()
        {
            var gameObj = ContextBroker.Current.GameContext.FindDomainObjectByRef(m_containingObject);
            // A missing object is only logged, and the changes are dropped.
            if (m_valueUtility.WarnIfNull(gameObj, "containing object")) return;

            // Objects of any other type come back as null here and are skipped.
            var character = m_typeUtility.WarnIfNotType<Character>(gameObj);
            if (character == null) return;

            character.ApplyNoteUpdates(m_changes);
            DAOBroker.CyvoBexDAO.Save(character);
        }

        public override string Serialize()
        {
            var containingRef = DomainObjectRefConverter.ToData(m_containingObject);
            var changes = new ContentChangeCollectionData {ContainingObject = containingRef, ContentChanges = new ContentChanges()};
            ContentChangeConverter.LoadContentChangesToContentChangeData(m_changes, changes.ContentChanges);

            return MessageSerializer.Serialize(changes);
        }

        /// <summary>
        /// The false flag marks the rebuilt action as remote, so running it applies and saves the
        /// changes without resending them.
        /// </summary>
        public static ContentChangeMessage Deserialize(string serialized)
        {
            var contentChangeData = MessageSerializer.Deserialize<ContentChangeCollectionData>(serialized);
            var containingObject = DomainObjectRefConverter.FromData(contentChangeData.ContainingObject);
            var changes = ContentChangeConverter.FromData(contentChangeData.ContentChanges);
            return new ContentChangeMessage(false, containingObject, changes);
        }
    }
}
