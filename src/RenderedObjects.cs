using UnityEngine;

namespace EasyRoads3D
{
	/// <summary>
	/// A road rendered into the terrain, with the terrain as it was before, so that roads can be
	/// taken out and put back in order.
	/// </summary>
	public class RenderedObjects
	{
		public string ODODQCOQOD;
		public OCQDDQOCOO OOOCOCOQDD;
		public GameObject obj;
		public float[,,] map;
		public float[,] heightMap;
		public float[,,] spatmaps;
		public float[,,] OOQCDQCODCplatmap;
	}
}
