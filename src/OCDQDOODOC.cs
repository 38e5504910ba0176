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
		public Vector3[] OQCDOCDOQQ = new Vector3[2];
		public Vector3[] OOCOOQQDCO = new Vector3[2];
		public Vector3[] OCCQCDCOCD = new Vector3[2];
		public Vector3[] OCQCCCOOCO = new Vector3[2];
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
		// the half-angles at each corner (in the order of corners), road 0 then road 1
		public float[] angles = new float[8];
		static readonly string[] corners = { "OCCCOQCCQO", "OQOQQDODOO", "OOCCOQDQOD", "OQOCDOQQOD" };

		/// <summary>0 for equal road priorities, 1 when road 0 has the lower (first) priority, else 2.</summary>
		public int OQQQQDQDQD() { return roadPriorities[0] == roadPriorities[1] ? 0 : (roadPriorities[0] < roadPriorities[1] ? 1 : 2); }
		/// <summary>The choices of priorityLevel, by level.</summary>
		public string[] OCOCQDQDCQ() { return new string[] { "Same priority", OOQCDQCODC[0].transform.parent.name + " first", OOQCDQCODC[1].transform.parent.name + " first" }; }
		/// <summary>The choices of crosswalk, false then true.</summary>
		public string[] ODCCCODOCQ() { return new string[] { "No crosswalks", "Crosswalks" }; }
		public void OOOODDOCCQ(int a, int b) { startDistance = new int[] { a, b }; }
		public void ODDDQDOQQC(int a, int b) { endDistance = new int[] { a, b }; }
		public void OODDDOOOQQ(int a, int b) { OCQDQOCDCQ = new int[] { a, b }; }
		public void OCCDOQCQOO(int a, int b) { OCDCODCDQC = new int[] { a, b }; }
		public void ODCOOQCDQD(int a, int b) { ODCQQOQCCC = new int[] { a, b }; }
		public void OODQDOOCQO(int a, int b) { ODCOCDCQDO = new int[] { a, b }; }
		public void OOCQDOQOQQ(int a, int b) { roadPriorities = new int[] { a, b }; }
		/// <summary>Sets the level and road priorities that give it back.</summary>
		public void OOQDDDOQCD(int level)
		{
			priorityLevel = level;
			roadPriorities = new int[] { level == 2 ? 1 : 0, level == 1 ? 1 : 0 };
		}
		/// <summary>The centre: the mean of the eight corner points.</summary>
		public void OCQCDCQCOO()
		{
			OODQOCQQQQ = Vector3.zero;
			for (int i = 0; i < 2; i++) OODQOCQQQQ += (OQCDOCDOQQ[i] + OOCOOQQDCO[i] + OCCQCDCOCD[i] + OCQCCCOOCO[i]) / 8f;
		}
		/// <summary>The rounding rows start as the corner rows.</summary>
		public void OQQCODDQDO()
		{
			OCODDQDDOO = (int[])OCQDQOCDCQ.Clone();
			OOCCDDQCQO = (int[])OCDCODCDQC.Clone();
			ODOOCOOQDD = (int[])ODCQQOQCCC.Clone();
			ODCQOOCQQO = (int[])ODCOCDCQDO.Clone();
		}
		public void OOCCDQCDQC() { priorityLevel = OQQQQDQDQD(); }
		public void OODOOCOCCD(Vector3 a, Vector3 b) { OQCDOCDOQQ = new Vector3[] { a, b }; }
		public void ODODQDQQOQ(Vector3 a, Vector3 b) { OOCOOQQDCO = new Vector3[] { a, b }; }
		public void ODOQCCDQQC(Vector3 a, Vector3 b) { OCCQCDCOCD = new Vector3[] { a, b }; }
		public void ODDODQODOC(Vector3 a, Vector3 b) { OCQCCCOOCO = new Vector3[] { a, b }; }
		public void ODODOQCCOQ(Vector3 a, Vector3 b) { OCOQCQDQCC[0] = a; OCOQCQDQCC[1] = b; }
		public void OCQQCODOOQ(Vector3 a, Vector3 b) { OCOQCQDQCC[2] = a; OCOQCQDQCC[3] = b; }
		public void OCQCQQOCCO(float a, float b, string corner)
		{
			int i = Array.IndexOf(corners, corner) * 2;
			angles[i] = b;
			angles[i + 1] = a;
		}
		public void ODQOQQOQQO(float a, float b) { uvY = new float[] { a, b }; }

		/// <summary>
		/// Sets the two roads, and finds the intersection marker among the snapped markers
		/// (markerIndexes, one-based); index1 and index2 get the markers' child indices.
		/// </summary>
		public void OCDQDQQOCQ(GameObject road1, GameObject road2, ref int index1, ref int index2)
		{
			OOQCDQCODC = new GameObject[] { road1, road2 };
			index1 = markerIndexes[0] - 1;
			index2 = markerIndexes[1] - 1;
			marker = Marker(road1, index1);
			if (marker == null) marker = Marker(road2, index2);
		}

		static GameObject Marker(GameObject road, int index)
		{
			foreach (Transform child in road.transform.parent)
			{
				if (child.name != "Markers" || index < 0 || index >= child.childCount) continue;
				InterSectionMarkerScript m = child.GetChild(index).GetComponent<InterSectionMarkerScript>();
				if (m != null) return m.gameObject;
			}
			return null;
		}

		/// <summary>Sets the two road scripts and starts their junction edges from their road edges.</summary>
		public void OQDCDOODDO(RoadObjectScript scr1, RoadObjectScript scr2)
		{
			roadObjectScript1 = scr1;
			roadObjectScript2 = scr2;
			foreach (RoadObjectScript scr in new RoadObjectScript[] { scr1, scr2 })
			{
				scr.tmpOOOQOOOODO = new List<Vector3>(scr.OOOQOOOODO);
				scr.tmpOCCDOQDDOD = new List<Vector3>(scr.OCCDOQDDOD);
			}
		}

		/// <summary>index is the road's element in this intersection (1 when it is both), other the other one.</summary>
		public void OODCCODODD(GameObject road, ref int index, ref int other)
		{
			index = OOQCDQCODC[1] == road ? 1 : 0;
			other = 1 - index;
		}

		/// <summary>
		/// Builds the road's junction piece from its edges (OOOQOOOODO left, OCCDOQDDOD right) and
		/// UVs: strips from the rows where the road is cut to the corners and from the far corners
		/// on, and the square between the corners on the road with priority (road 0 unless
		/// priorityLevel is 2). The other road takes the heights of that square's plane inside
		/// the cut and eases back to its own over startDistance and endDistance; the heights go
		/// into its edges and the height arrays.
		/// </summary>
		public void OCDDDCQOOC(ref List<Vector3> OOOQOOOODO, ref List<Vector3> OCCDOQDDOD, List<Vector3> otherInner, List<Vector3> otherOuter, List<Vector2> uv1, List<Vector2> uv2, GameObject road, RoadObjectScript scr)
		{
			List<Vector3> L = OOOQOOOODO, R = OCCDOQDDOD;
			int e = road == OOQCDQCODC[0] ? 0 : 1, m = priorityLevel == 2 ? 1 : 0, last = L.Count - 1;
			int ls = Row(OCQDQOCDCQ[e], 0), rs = Row(OCDCODCDQC[e], 0), le = Row(ODCQQOQCCC[e], last), re = Row(ODCOCDCQDO[e], last);
			int s = Math.Min(ls, rs), t = Math.Max(le, re);
			Vector3 cls = OQCDOCDOQQ[e], crs = OOCOOQQDCO[e], cle = OCCQCDCOCD[e], cre = OCQCCCOOCO[e];
			float[] lh = new float[L.Count], rh = new float[L.Count];
			if (e != m)
			{
				for (int r = 0; r <= last; r++)
				{
					float d = r < s ? Vector3.Distance(L[r], L[s]) / startDistance[e] : (r > t ? Vector3.Distance(L[r], L[t]) / endDistance[e] : 0f);
					if (!(d < 1f)) continue;
					lh[r] = Mathf.Lerp(Height(m, L[r]), L[r].y, d);
					rh[r] = Mathf.Lerp(Height(m, R[r]), R[r].y, d);
					L[r] = new Vector3(L[r].x, lh[r], L[r].z);
					R[r] = new Vector3(R[r].x, rh[r], R[r].z);
				}
				cls.y = Height(m, cls); crs.y = Height(m, crs); cle.y = Height(m, cle); cre.y = Height(m, cre);
			}
			List<Vector3> v = new List<Vector3>();
			List<Vector2> uv = new List<Vector2>();
			List<int> tri = new List<int>();
			int rb = Math.Max(0, ls < rs ? ls - 1 : s);
			Strip(Part(L, s, ls, cls, true), Part(uv1, s, ls, UV(L, uv1, ls, cls), true), Part(R, rb, rs, crs, true), Part(uv2, rb, rs, UV(R, uv2, rs, crs), true), v, uv, tri);
			if (e == m) Strip(new List<Vector3> { cls, cle }, new List<Vector2> { UV(L, uv1, ls, cls), UV(L, uv1, le - 1, cle) }, new List<Vector3> { crs, cre }, new List<Vector2> { UV(R, uv2, rs, crs), UV(R, uv2, re - 1, cre) }, v, uv, tri);
			Strip(Part(L, le, t, cle, false), Part(uv1, le, t, UV(L, uv1, le - 1, cle), false), Part(R, re, t, cre, false), Part(uv2, re, t, UV(R, uv2, re - 1, cre), false), v, uv, tri);
			if (e == 0) { OODOOCCDQO1 = v.ToArray(); OQQOCCDCQO1 = uv.ToArray(); OOOOQOODCD1 = tri.ToArray(); ODOQDQQOOQ1 = lh; ODODCDCQQQ1 = rh; }
			else { OODOOCCDQO2 = v.ToArray(); OQQOCCDCQO2 = uv.ToArray(); OOOOQOODCD2 = tri.ToArray(); ODOQDQQOOQ2 = lh; ODODCDCQQQ2 = rh; }
		}

		static int Row(int row, int fallback) { return row == -1 ? fallback : row; }

		// the height of the plane through the corners of road m
		float Height(int m, Vector3 p) { return OCOCCCDODD(OQCDOCDOQQ[m], OOCOOQQDCO[m], OCCQCDCOCD[m], p); }

		// the UV at p on the edge segment from row i to row i + 1
		static Vector2 UV(List<Vector3> edge, List<Vector2> uvs, int i, Vector3 p)
		{
			i = Math.Clamp(i, 0, edge.Count - 2);
			return Vector2.Lerp(uvs[i], uvs[i + 1], Vector3.Distance(edge[i], p) / Vector3.Distance(edge[i], edge[i + 1]));
		}

		// rows from to to, with the corner after them (at the start) or before them
		static List<T> Part<T>(List<T> list, int from, int to, T corner, bool atStart)
		{
			List<T> part = list.GetRange(from, to - from + 1);
			part.Insert(atStart ? part.Count : 0, corner);
			return part;
		}

		// triangles between a left and a right line of points, wound as the road strip's
		static void Strip(List<Vector3> l, List<Vector2> lu, List<Vector3> r, List<Vector2> ru, List<Vector3> v, List<Vector2> uv, List<int> tri)
		{
			int b = v.Count, n = l.Count;
			v.AddRange(l); v.AddRange(r); uv.AddRange(lu); uv.AddRange(ru);
			for (int i = 0, j = 0; i < n - 1 || j < r.Count - 1; )
			{
				if (j == r.Count - 1 || (i < n - 1 && (i + 1f) / (n - 1) <= (j + 1f) / (r.Count - 1)))
				{
					tri.Add(b + n + j); tri.Add(b + i); tri.Add(b + i + 1); i++;
				}
				else
				{
					tri.Add(b + n + j + 1); tri.Add(b + n + j); tri.Add(b + i); j++;
				}
			}
		}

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
