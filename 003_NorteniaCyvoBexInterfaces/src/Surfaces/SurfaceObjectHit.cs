/*
 * Result of hit-testing a surface: the object hit, which part was hit, an optional edge direction,
 * and the hits on objects stacked beneath it. Every constructor passes its arguments to the
 * four-argument one, and the constructors that take an edge direction fix the hit type to Outer.
 * The list of hits beneath is copied and kept only when it is non-empty, so callers get an empty
 * array instead of null.
 */
using System.Collections.Generic;
using Nortenia.Commons.Geometry;
using Nortenia.Commons.Util;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
	public class SurfaceObjectHit
	{
		private readonly ISurfaceObject m_obj;
    private readonly HitType m_hitType;
	  private readonly CardinalDirection m_edgeLocation;
    private readonly List<SurfaceObjectHit> m_objectsBeneath;

		public SurfaceObjectHit( ISurfaceObject obj, HitType hitType)
      : this(obj, hitType, null, null)
      {}

    public SurfaceObjectHit( ISurfaceObject obj, HitType hitType, IEnumerable<SurfaceObjectHit> objectsBeneath)
      : this(obj, hitType, null, objectsBeneath) { }

		public SurfaceObjectHit(ISurfaceObject obj, CardinalDirection edgeLocation)
      : this(obj, HitType.Outer, edgeLocation, null)
    {}

		public SurfaceObjectHit(ISurfaceObject obj, CardinalDirection edgeLocation, IEnumerable<SurfaceObjectHit> objectsBeneath)
      : this(obj, HitType.Outer, edgeLocation, objectsBeneath) { }

    public SurfaceObjectHit(ISurfaceObject obj, HitType hitType, CardinalDirection edgeLocation, IEnumerable<SurfaceObjectHit> objectsBeneath)
		{
			m_obj = obj;
			m_hitType = hitType;
			m_edgeLocation = edgeLocation;

      // Example: an empty sequence gives a zero-length list, which is dropped and leaves the field
      // null; HasObjectsBeneath is then false, and ObjectsBeneath returns a new empty array.
      if (null != objectsBeneath)
      {
        var objectsBeneathList = new List<SurfaceObjectHit>(objectsBeneath);
        if (objectsBeneathList.Count > 0)
        {
          m_objectsBeneath = objectsBeneathList;
        }
      }
		}

		public override string ToString()
		{
			// The edge appears in the text only when one was given; the constructors that take a
			// hit type pass null for it.
			if (null != m_edgeLocation)
			{
				return string.Format("Hit {0} edge of {1}.", m_edgeLocation, m_obj);
			}
			return string.Format("Hit {0}.", m_obj);
		}

		#region Properties
		public ISurfaceObject Obj
		{
			get { return m_obj; }
		}

    public HitType HitType
    {
      get { return m_hitType; }
    }

		public CardinalDirection EdgeLocation
		{
			get { return m_edgeLocation; }
		}

		public bool HasObjectsBeneath
		{
			get { return !CollectionUtility.IsEmptyOrNull(m_objectsBeneath); }
		}

		public IEnumerable<SurfaceObjectHit> ObjectsBeneath
		{
			get
			{
				if (null != m_objectsBeneath)
				{
					return m_objectsBeneath;
				}
				return new SurfaceObjectHit[0];
			}
		}
		#endregion
	}

  public enum HitType
  {
    Inner,
    Outer,
    RotateHandle,
  }

}
