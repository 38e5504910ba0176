using System;
using UnityEngine;
using System.Collections.Generic;

namespace EasyRoads3D
{
	/// <summary>
	/// The record of one intersection of two roads: the roads, their corner indices, points and
	/// angles, and the junction mesh's arrays.
	/// </summary>
	public class OCDQDOODOC
	{
		public static bool debug;

		public GameObject marker;
		public GameObject[] OOQCDQCODC = new GameObject[2];
		public RoadObjectScript roadObjectScript1;
		public RoadObjectScript roadObjectScript2;
		public Vector3 OODQOCQQQQ;

		public Vector3[] OCOQCQDQCC = new Vector3[4];
		public Vector3[] OQCDOCDOQQ = new Vector3[8];
		public Vector3[] OOCOOQQDCO = new Vector3[2];
		public Vector3[] OCCQCDCOCD = new Vector3[2];
		public Vector3[] OCQCCCOOCO = new Vector3[4];
		public Vector3[] OODOOCCDQO1 = new Vector3[0];
		public Vector3[] OODOOCCDQO2 = new Vector3[0];
		public Vector2[] OQQOCCDCQO1 = new Vector2[0];
		public Vector2[] OQQOCCDCQO2 = new Vector2[0];

		public int[] OOOOQOODCD1 = new int[0];
		public int[] OOOOQOODCD2 = new int[0];
		public int[] markerIndexes = new int[2];
		public int[] leftRightInts = new int[2];
		public int[] roadPriorities = new int[2];
		public int[] startDistance = new int[2];
		public int[] endDistance = new int[2];
		public int[] OCQDQOCDCQ = new int[2];
		public int[] OCDCODCDQC = new int[2];
		public int[] ODCQQOQCCC = new int[2];
		public int[] ODCOCDCQDO = new int[2];
		public int[] OCODDQDDOO = new int[2];
		public int[] OOCCDDQCQO = new int[2];
		public int[] ODOOCOOQDD = new int[2];
		public int[] ODCQOOCQQO = new int[2];
		public int[] OQCOQDCCOO = new int[2];
		public int[] OCCCCCQDQD = new int[2];
		public int[] OCQCDDDOQC = new int[2];
		public int[] OCQCDOOQCD = new int[2];

		public float[] OODQDDCQQD = new float[2];
		public float[] uvY = new float[2];
		public float[] ODOQDQQOOQ1 = new float[2];
		public float[] ODOQDQQOOQ2 = new float[2];
		public float[] ODODCDCQQQ1 = new float[2];
		public float[] ODODCDCQQQ2 = new float[2];
		public List<Vector3> OCOCDODCQQ = new List<Vector3>();

		public bool updated;
		public bool roundings;
		public bool crosswalk;
		public int priorityLevel;
		public int roundingSegments;
		public float roDiameter;
		public float roundingIndent;
		public float OCCQODCCOQ;
		public float surrounding;
		public Material crossWalkMaterial;
		const string Job = "intersections job";

		public int OQQQQDQDQD() { throw new NotImplementedException(Job); }
		public string[] OCOCQDQDCQ() { throw new NotImplementedException(Job); }
		public string[] ODCCCODOCQ() { throw new NotImplementedException(Job); }
		public void OOOODDOCCQ(int a, int b) { throw new NotImplementedException(Job); }
		public void ODDDQDOQQC(int a, int b) { throw new NotImplementedException(Job); }
		public void OODDDOOOQQ(int a, int b) { throw new NotImplementedException(Job); }
		public void OCCDOQCQOO(int a, int b) { throw new NotImplementedException(Job); }
		public void ODCOOQCDQD(int a, int b) { throw new NotImplementedException(Job); }
		public void OODQDOOCQO(int a, int b) { throw new NotImplementedException(Job); }
		public void OOCQDOQOQQ(int a, int b) { throw new NotImplementedException(Job); }
		public void OOQDDDOQCD(int level) { throw new NotImplementedException(Job); }
		public void OCQCDCQCOO() { throw new NotImplementedException(Job); }
		public void OQQCODDQDO() { throw new NotImplementedException(Job); }
		public void OOCCDQCDQC() { throw new NotImplementedException(Job); }
		public void OODOOCOCCD(Vector3 a, Vector3 b) { throw new NotImplementedException(Job); }
		public void ODODQDQQOQ(Vector3 a, Vector3 b) { throw new NotImplementedException(Job); }
		public void ODOQCCDQQC(Vector3 a, Vector3 b) { throw new NotImplementedException(Job); }
		public void ODDODQODOC(Vector3 a, Vector3 b) { throw new NotImplementedException(Job); }
		public void ODODOQCCOQ(Vector3 a, Vector3 b) { throw new NotImplementedException(Job); }
		public void OCQQCODOOQ(Vector3 a, Vector3 b) { throw new NotImplementedException(Job); }
		public void OCQCQQOCCO(float a, float b, string corner) { throw new NotImplementedException(Job); }
		public void ODQOQQOQQO(float a, float b) { throw new NotImplementedException(Job); }
		public void OCDQDQQOCQ(GameObject road1, GameObject road2, ref int index1, ref int index2) { throw new NotImplementedException(Job); }
		public void OQDCDOODDO(RoadObjectScript scr1, RoadObjectScript scr2) { throw new NotImplementedException(Job); }
		public void OODCCODODD(GameObject road, ref int index, ref int other) { throw new NotImplementedException(Job); }
		public void OCDDDCQOOC(ref List<Vector3> inner, ref List<Vector3> outer, List<Vector3> otherInner, List<Vector3> otherOuter, List<Vector2> uv1, List<Vector2> uv2, GameObject road, RoadObjectScript scr) { throw new NotImplementedException(Job); }

		/// <summary>
		/// The height at point's x and z of the plane through the three points.
		/// </summary>
		public static float OCOCCCDODD(Vector3 a, Vector3 b, Vector3 c, Vector3 point)
		{
			Vector3 normal = Vector3.Cross(b - a, c - a);
			if (normal.y == 0f) return point.y;
			return a.y - (normal.x * (point.x - a.x) + normal.z * (point.z - a.z)) / normal.y;
		}
	}
}
