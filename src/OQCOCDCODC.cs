using UnityEngine;
using System.Collections.Generic;

namespace EasyRoads3D
{
	/// <summary>
	/// One marker of a road as the road builder keeps it: the marker's settings, and the path
	/// points, edge points and heights that the builder works out for the stretch that ends at it.
	/// </summary>
	public class OQCOCDCODC
	{
		public Vector3 position;
		public float tension;
		public float li;
		public float ri;
		public float lt;
		public float rt;
		public float ls;
		public float rs;
		public float floorDepth;
		public float waterLevel;
		// the side values as a change from 0, paired with rs and ls
		public float OCCOOQDQCC;
		public float OOCOQDDQOQ;
		public float OCDCQDCOOQ;
		public float OCODCOODCQ;
		public bool lockWaterLevel;
		public bool renderFlag;
		public bool OCOOQOCDDC;
		public bool sharpCorner;
		public bool newSegment;
		public bool ODDCCCQQQQ;
		public int num;
		public int crossingInt;
		public Transform object1;
		public Transform object2;
		public Transform ODQQOOOCCQ;

		public List<Vector3> ptsArray = new List<Vector3>();
		public List<Vector3> OQCCODCCOC = new List<Vector3>();
		public List<Vector3> OQCOODCCCQ = new List<Vector3>();
		public List<Vector3> OQCOQQOCCO = new List<Vector3>();
		public List<Vector3> ODOODOCCOQ = new List<Vector3>();
		public List<Vector3> lsArray = new List<Vector3>();
		public List<Vector3> rsArray = new List<Vector3>();
		public List<Vector3> OCCOQDQDOO = new List<Vector3>();
		public List<Vector3> ODCOOCCQQD = new List<Vector3>();
		public List<Vector3> ODDDOOQQQC = new List<Vector3>();
		public List<Vector3> OOCQDCOCOD = new List<Vector3>();
		public List<Vector3> ODOOCOOOCO = new List<Vector3>();
		public List<Vector3> OOCCOOOOOO = new List<Vector3>();
		public List<Vector3> OQQDCDDQOO = new List<Vector3>();
		public List<Vector3> OOCDOCQQCQ = new List<Vector3>();
		public List<Vector3> OCQOOQCCOQ = new List<Vector3>();

		public List<float> ODCDQODOQO = new List<float>();
		public List<float> OQOOCQOCQQ = new List<float>();
		public List<float> ODCQOOODOQ = new List<float>();
		public List<float> ODDOQDCQDD = new List<float>();
		public List<float> lsNodeArray = new List<float>();
		public List<float> rsNodeArray = new List<float>();
		public List<float> lsFloatArray = new List<float>();
		public List<float> rsFloatArray = new List<float>();

		/// <summary>
		/// Called when the marker's lists have been emptied for a new build: the side values
		/// count again as the whole change from 0.
		/// </summary>
		public void OQDCQQQCDD()
		{
			OCCOOQDQCC = rs;
			OOCOQDDQOQ = ls;
		}
	}
}
