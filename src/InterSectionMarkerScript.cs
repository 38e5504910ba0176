using UnityEngine;

namespace EasyRoads3D
{
	/// <summary>
	/// An intersection's marker object. It keeps the intersection record, and the record's
	/// arrays flattened into the stored arrays so that they can be saved with the scene.
	/// </summary>
	public class InterSectionMarkerScript : MonoBehaviour
	{
		public OCDQDOODOC scr;
		public bool init;
		public bool rounding;
		public int intersectionPriority;
		public int roundingSegments;
		public float roDiameter;
		public string[] intersectionPriorityStrings;
		public string[] intersectionCrossWalkStrings;
		public Vector3 crosspointcenter;
		public GameObject[] roadObjects = new GameObject[2];
		public Material crossWalkMaterial;
		public Vector3[] storedVecs;
		public int[] storedInts;
		public float[] storedFloats;
		public Vector2[] storedUVs;
		public bool[] storedBools;
		public GameObject[] storedObjs;
		public int[] storedController;
	}
}
