/*
 * Describes one seat in a game: who provides its data (license), its status, notes, the user name
 * occupying it, the character played and the role. AssignTo, SetInvited, ClearSlot and ReserveSlot
 * move the status to Filled, InvitationSent, Open and Reserved; only ReserveSlot checks the
 * current status. Equals and GetHashCode cover the same six fields, giving value equality. A new
 * slot starts GuestProvided and Open, with the role at its enum default.
 */
using System;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Domain.GameRooms
{
    [Serializable]
    public class ParticipantSlot
    {
        /// <summary>
        /// GM seat whose data the host provides, left open for assignment.
        /// </summary>
        public static ParticipantSlot CreateGmSlot()
        {
            var slot = new ParticipantSlot();
            slot.role = ParticipantRole.GM;
            slot.slotLicense = SlotLicenseType.HostProvided;
            slot.SlotStatus = SlotStatusType.Open;
            return slot;
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-29 chain wrap on overflow instead of throwing when
            // the project is built with overflow checking.
            unchecked
            {
                int hashCode = slotLicense.GetHashCode();
                hashCode = (hashCode*29) + slotStatus.GetHashCode();
                hashCode = (hashCode*29) + (notes != null ? notes.GetHashCode() : 0);
                hashCode = (hashCode*29) + (occupiedBy != null ? occupiedBy.GetHashCode() : 0);
                hashCode = (hashCode*29) + (characterPlayed != null ? characterPlayed.GetHashCode() : 0);
                hashCode = (hashCode * 29) + role.GetHashCode();
                return hashCode;
            }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var other = obj as ParticipantSlot;
            if (other == null) return false;
            // Enum fields go through the static object.Equals, which boxes them and compares by
            // value; the character is compared with Character's own Equals.
            if (!Equals(slotLicense, other.slotLicense)) return false;
            if (!Equals(slotStatus, other.slotStatus)) return false;
            if (!Equals(notes, other.notes)) return false;
            if (!Equals(occupiedBy, other.occupiedBy)) return false;
            if (!Equals(characterPlayed, other.characterPlayed)) return false;
            if (!Equals(role, other.role)) return false;
            return true;
        }

        /// <summary>
        /// How the data for this player slot is controlled.  The Host
        /// is able to choose this setting.
        /// </summary>
        /// <value>The slot license.</value>
        public SlotLicenseType SlotLicense
        {
            get { return slotLicense; }
            set { slotLicense = value; }
        }

        public SlotStatusType SlotStatus
        {
            get { return slotStatus; }
            set { slotStatus = value; }
        }

        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        public string OccupiedBy
        {
            get { return occupiedBy; }
            set { occupiedBy = value; }
        }

        public ParticipantRole Role
        {
            get { return role; }
            set { role = value; }
        }

        /// <summary>
        /// Fill the slot with this user.
        /// </summary>
        /// <param name="username">Username to use, must not be null.</param>
        public void AssignTo(string username)
        {
            // No status check: an existing occupant, invitation or reservation is overwritten.
            occupiedBy = username;
            SlotStatus = SlotStatusType.Filled;
        }

        #region private members

        private SlotLicenseType slotLicense = SlotLicenseType.GuestProvided;
        private SlotStatusType slotStatus = SlotStatusType.Open;
        private string notes;
        private string occupiedBy;

        #endregion

        public Character CharacterPlayed
        {
            get { return characterPlayed; }
            set { characterPlayed = value; }
        }

        private Character characterPlayed;
        /// <summary>
        /// Stays at the enum's default value unless set, as CreateGmSlot does.
        /// </summary>
        private ParticipantRole role;

        /// <summary>
        /// Record that an invitation to the specified user is made
        /// </summary>
        /// <param name="username"></param>
        public void SetInvited(string username)
        {
            // The invited user is stored in the same field as a filled slot's occupant, so
            // IsOccupiedBy also returns true for them.
            occupiedBy = username;
            SlotStatus = SlotStatusType.InvitationSent;
        }

        public void ClearSlot()
        {
            // Clears any status, including Reserved, but keeps notes, license, role and character.
            occupiedBy = null;
            SlotStatus = SlotStatusType.Open;
        }

        /// <summary>
        /// Reserve a slot so that it can't be filled or closed.
        /// </summary>
        /// <exception cref="InvalidOperationException">If the slot is not open.</exception>
        public void ReserveSlot()
        {
            // The check runs before any change, so a failed call leaves the status as it was.
            if (!IsOpen)
            {
                throw new InvalidOperationException("Cannot reserve a slot that is not open.");
            }
            SlotStatus = SlotStatusType.Reserved;
        }

        public bool IsOccupiedBy(string username)
        {
            // Null on either side yields false; otherwise the comparison is ordinal and
            // case-sensitive.
            return occupiedBy != null &&
                   username != null &&
                   occupiedBy.Equals(username);
        }

        public bool IsOpen
        {
            get { return SlotStatus == SlotStatusType.Open; }
        }
    }
}
