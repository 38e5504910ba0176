using UnityEngine;
using System.Collections.Generic;

namespace EasyRoads3D
{
	/// <summary>
	/// The component on a road object: its builder OOOCOCOQDD, its markers, its settings and the
	/// geometry lists the builder leaves for the intersections and dead ends.
	/// </summary>
	public class RoadObjectScript : MonoBehaviour
	{
		public OCQDDQOCOO OOOCOCOQDD;
		public ER3DControllerScript erController;
		// the parent of the marker objects
		public Transform OOCCCQDQCC;

		public List<OQCOCDCODC> OQOOQQCDQD = new List<OQCOCDCODC>();

		public List<Vector3> OOOQOOOODO = new List<Vector3>();
		public List<Vector3> OCCDOQDDOD = new List<Vector3>();
		public List<Vector3> ptsArray = new List<Vector3>();
		public List<Vector3> ODQODQODQD = new List<Vector3>();
		public List<Vector3> tmpOOOQOOOODO = new List<Vector3>();
		public List<Vector3> tmpOCCDOQDDOD = new List<Vector3>();
		public List<Vector2> ODCOCQOQCD = new List<Vector2>();
		public List<Vector2> OOOOOODDDO = new List<Vector2>();
		public List<int> OOCQQDCQDQ = new List<int>();
		public List<float> liArray = new List<float>();
		public List<float> riArray = new List<float>();
		public List<float> lsArray = new List<float>();
		public List<float> rsArray = new List<float>();

		public List<Vector3> startDeadVecs = new List<Vector3>();
		public List<Vector2> startDeadUVs = new List<Vector2>();
		public List<int> startDeadTriangles = new List<int>();
		public List<Vector3> endDeadVecs = new List<Vector3>();
		public List<Vector2> endDeadUVs = new List<Vector2>();
		public List<int> endDeadTriangles = new List<int>();
		public List<Vector3> surfacesStartDeadVecs = new List<Vector3>();
		public List<int> surfacesStartDeadTriangles = new List<int>();
		public List<Vector3> surfacesEndDeadVecs = new List<Vector3>();
		public List<int> surfacesEndDeadTriangles = new List<int>();

		public float roadWidth = 5f;
		public float roadResolution = 1f;
		public float geoResolution = 1f;
		public float indent = 3f;
		public float surrounding = 5f;
		public float tuw = 15f;
		public int roadType;
		public int roadPriority;
		public int deadStartSegments = 20;
		public int deadEndSegments = 20;
		public bool OOQDOOQQ;
		public bool deadStart;
		public bool deadEnd;

		/// <summary>
		/// The engine's start message: creates the road's builder, hands it this road, its network
		/// root and one marker node per child of "Markers" in child order, and sets it up.
		/// </summary>
		void Start()
		{
			OOOCOCOQDD = new OCQDDQOCOO();
			OOOCOCOQDD.obj = transform;
			OOOCOCOQDD.roadObjectScript = this;
			OOOCOCOQDD.OQQDQQDOCQ = roadWidth;
			OOOCOCOQDD.roadType = roadType;
			OOOCOCOQDD.OQOOQQCDQD = OQOOQQCDQD;
			if (transform.parent) erController = transform.parent.GetComponent<ER3DControllerScript>();
			OOOCOCOQDD.erController = erController;
			foreach (Transform child in transform)
			{
				if (child.name != "Markers") continue;
				OOCCCQDQCC = child;
				foreach (Transform marker in child)
				{
					OQCOCDCODC node = new OQCOCDCODC();
					node.position = marker.position;
					node.num = OQOOQQCDQD.Count;
					node.object1 = marker;
					OQOOQQCDQD.Add(node);
				}
			}
			OOOCOCOQDD.OCOCCQQQOC();
			OOOCOCOQDD.OCOQQOQCQD();
			OOOCOCOQDD.OOQDDDOCDC();
			OOOCOCOQDD.ODCCDCQDCD(OOOCOCOQDD.objectType, transform);
			OOOCOCOQDD.OQQDCDDODC(geoResolution, transform, OOQDOOQQ, false, false, OOOCOCOQDD.objectType);
		}
	}
}
