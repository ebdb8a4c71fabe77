/*
 * Converts participants, identities and role names between domain objects and their data records.
 * Null records convert to null, except for bare role strings.
 */
using System;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Lang;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.DAO
{
	public static class ParticipantConverter
	{
		public static ParticipantData ToData( Participant obj )
		{
			if ( null == obj ) return null;

			return new ParticipantData
			{
				Id = obj.ParticipantId,
				Name = obj.Name,
				Role = obj.RoleName,
				IsEventOrganizer = obj.IsHost,
				Version = ( null != obj.Version ) ? obj.Version.ToString() : null
			};
		}

		public static IdentityData ToData( Identity<string> identity )
		{
			if( identity == null ) return null;

			return new IdentityData() {Id = identity.Id, Name = identity.Name};
		}

		public static Participant FromData( ParticipantData dat )
		{
			if ( null == dat ) return null;

			var id = new Identity<string>( dat.Id, dat.Name );
			// Unknown or missing roles read as Player. Organizer status comes from whether the
			// role is GM, not from the stored flag, and the object casts make that a reference
			// comparison.
			var role = RichEnum<ParticipantRole>.Parse( dat.Role, ParticipantRole.Player );
			var isEventOrganizer = (object)role == (object)ParticipantRole.GM;

			var participant = new Participant( id, role, isEventOrganizer );

			Version version;
			// A missing or unparseable version leaves the participant's version as the constructor
			// set it.
			if ( null != dat.__Version && Version.TryParse( dat.Version, out version ) )
			{
				participant.Version = version;
			}

			return participant;
		}
		
		public static Identity<string> FromData( IdentityData dat )
		{
			if( dat == null || string.IsNullOrEmpty( dat.Id ) ) return null;

			return new Identity<string>( dat.Id, dat.Name );
		}

		/// <summary>
		/// Bare role strings default to Observer, unlike the Player default used for full
		/// participant records.
		/// </summary>
		public static ParticipantRole FromData( string dat )
		{
			return RichEnum<ParticipantRole>.Parse( dat, ParticipantRole.Observer );
		}
	}
}
