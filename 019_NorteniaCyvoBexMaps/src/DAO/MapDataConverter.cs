/*
 * Converts between a map domain object and its versioned data form, handing the surface part to
 * SurfaceDataConverter.Instance in both directions.
 */
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.DAO;
using Nortenia.Surface;
using Nortenia.Surface.DAO;
using Nortenia.Surface.Model;
using DataMap = Nortenia.CyvoBex.Data.Map.V1.Map;

namespace Nortenia.CyvoBex.Maps.DAO
{
    public class MapDataConverter : BaseDomainObjectConverter, IDomainObjectConverter<Map, DataMap>
    {
        public MapDataConverter( IContentResolver contentResolver )
            : base( contentResolver )
        {
        }

        /// <summary>
        /// Null in gives null out; the map is first created with the data surface's id, then the
        /// surface data is filled into it.
        /// </summary>
        public Map FromData( DataMap dataObj )
        {
            if ( null == dataObj )
            {
                return null;
            }
            Map domainObj = new Map( dataObj.Surface.Id );
            SurfaceDataConverter.Instance.FromData( dataObj.Surface, domainObj );
            return domainObj;
        }

        public DataMap ToData( Map domainObj )
        {
            // The as-cast makes this return null both for a null map and for one that is not a
            // SurfaceModel.
            if ( null == domainObj as SurfaceModel )
            {
                return null;
            }
            var dataObj = new DataMap();
            SurfaceDataConverter.Instance.ToData( domainObj, dataObj.Surface );
            return dataObj;
        }
    }
}
