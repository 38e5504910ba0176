using UnityEngine;
using System.Collections.Generic;

namespace EasyRoads3D
{
	/// <summary>
	/// The road network's root object: its intersections, the roads rendered into the terrain in
	/// order, and the network-wide settings of roundings and surfaces.
	/// </summary>
	public class ER3DControllerScript : MonoBehaviour
	{
		public List<OCDQDOODOC> ODQDCOOCQC = new List<OCDQDOODOC>();
		public List<RenderedObjects> ODQQQCQCQO;
		public bool roundings;
		public bool showSurfaces = true;
		public int roundingSegments;
		public float roDiameter;
		public float roundingIndent;
		public Material cwMaterial;
	}
}
