/*
 * Looks up campaign resources kept in a per-campaign local context. It builds a reference from the
 * identity and the type and passes it to the CyvoBex DAO.
 */
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.DAO
{
	public class LocalUserCampaignContextDAO
	{
		private readonly ICyvoBexDAO m_dao;

		public LocalUserCampaignContextDAO( ICyvoBexDAO dao )
		{
			m_dao = dao;
		}

		public DomainObjectRef SaveLocalUserCampaignResource( IDomainObject domainObj )
		{
			return null;
		}

		public T FindLocalUserCampaignResource<T>( string campaignId, CyvoBexObjectTypeEnum logicalType, Identity<string> identity ) where T: class,IDomainObject
	    {
			var objGuid = identity.Id;
			var fileName = identity.Name;
			var type = logicalType.ToString();
			var uri = DeriveLocalUserCampaignContextUri( campaignId, logicalType, objGuid );
			var @ref = new DomainObjectRef( fileName, type, uri );
			return m_dao.Find<T>( @ref );
		}

		/// <summary>
		/// For campaign c1, type Campaign and id g, the result is
		/// /store/LocalContext/c1/Campaign/g, since enum values format as their names.
		/// </summary>
		private static string DeriveLocalUserCampaignContextUri( string campaignId, CyvoBexObjectTypeEnum logicalType, string objGuid )
		{
			return string.Format( "/store/LocalContext/{0}/{1}/{2}", campaignId, logicalType, objGuid );
		}
	}
}
