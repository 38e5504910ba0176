using System;
using System.Collections.Generic;
using UnityEngine;

namespace EasyRoads3D
{
	/// <summary>Roundabouts, and the rounded caps of roads that end in a dead end.</summary>
	public static class roadEndRoundabout
	{
		/// <summary>
		/// Lays a roundabout road (roadType 1): a closed ring of the builder's roundAboutRadius
		/// around the mean of the markers, in the road's point, edge, UV and row type lists, and
		/// its road mesh, behind the same check value as the road mesh of other roads.
		/// </summary>
		public static void BuildRoundabout(RoadObjectScript scr)
		{
			if ((float)OCQDDQOCOO.OQOCQCDQOC != 14f) return;
			Vector3 c = Vector3.zero;
			foreach (OQCOCDCODC node in scr.OQOOQQCDQD) c += node.position / scr.OQOOQQCDQD.Count;
			float r = scr.OOOCOCOQDD.roundAboutRadius, w = scr.roadWidth / 2f;
			int n = Math.Max(8, Mathf.CeilToInt(2f * (float)Math.PI * r / scr.geoResolution));
			scr.ptsArray.Clear(); scr.OOOQOOOODO.Clear(); scr.OCCDOQDDOD.Clear();
			scr.ODCOCQOQCD.Clear(); scr.OOOOOODDDO.Clear(); scr.OOCQQDCQDQ.Clear();
			for (int i = 0; i <= n; i++)
			{
				// counter-clockwise, so the inner edge is the left one
				float a = 2f * (float)Math.PI * i / n, v = a * r / scr.tuw;
				Vector3 d = new Vector3(Mathf.Cos(a), 0f, Mathf.Sin(a));
				scr.ptsArray.Add(c + d * r);
				scr.OOOQOOOODO.Add(c + d * (r - w));
				scr.OCCDOQDDOD.Add(c + d * (r + w));
				scr.ODCOCQOQCD.Add(new Vector2(1f, v));
				scr.OOOOOODDDO.Add(new Vector2(0f, v));
				scr.OOCQQDCQDQ.Add(0);
			}
			ODQCQQQDCQ.OQQODCDDCO(scr.OOOCOCOQDD.road, scr.OOOQOOOODO, scr.OCCDOQDDOD, scr.ODCOCQOQCD, scr.OOOOOODDDO, scr.ptsArray);
		}

		/// <summary>Rounds the road's start with a cap of the builder's deadStartRadius.</summary>
		public static void CulDeSacStart(int segments, RoadObjectScript scr)
		{
			Cap(segments, scr.OOOCOCOQDD.deadStartRadius, 0, 1, scr, scr.startDeadVecs, scr.startDeadUVs, scr.startDeadTriangles, scr.surfacesStartDeadVecs, scr.surfacesStartDeadTriangles);
		}

		/// <summary>Rounds the road's end with a cap of the builder's deadEndRadius.</summary>
		public static void CulDeSacEnd(int segments, RoadObjectScript scr)
		{
			int last = scr.OOOQOOOODO.Count - 1;
			Cap(segments, scr.OOOCOCOQDD.deadEndRadius, last, last - 1, scr, scr.endDeadVecs, scr.endDeadUVs, scr.endDeadTriangles, scr.surfacesEndDeadVecs, scr.surfacesEndDeadTriangles);
		}

		/// <summary>Adds the dead-end caps to the road mesh and their surfaces to the editor surface.</summary>
		public static void RebuildMesh(RoadObjectScript scr)
		{
			Append(scr.OOOCOCOQDD.road, scr.startDeadVecs, scr.startDeadUVs, scr.startDeadTriangles);
			Append(scr.OOOCOCOQDD.road, scr.endDeadVecs, scr.endDeadUVs, scr.endDeadTriangles);
			Append(scr.OOOCOCOQDD.roadSurface, scr.surfacesStartDeadVecs, null, scr.surfacesStartDeadTriangles);
			Append(scr.OOOCOCOQDD.roadSurface, scr.surfacesEndDeadVecs, null, scr.surfacesEndDeadTriangles);
		}

		// The cap at row i0 (i1 is the next row inwards): an arc of the radius from the left edge
		// point around the far side to the right one, centred beyond the end so that it meets both
		// (a half circle when the radius is half the road width), fanned from its centre. Its
		// surface is the cap widened by the row's indent, then a ring out to its surrounding on the
		// terrain.
		static void Cap(int segments, float radius, int i0, int i1, RoadObjectScript scr, List<Vector3> vecs, List<Vector2> uvs, List<int> tris, List<Vector3> svecs, List<int> stris)
		{
			vecs.Clear(); uvs.Clear(); tris.Clear(); svecs.Clear(); stris.Clear();
			Vector3 l = scr.OOOQOOOODO[i0], r = scr.OCCDOQDDOD[i0], c = (l + r) * 0.5f;
			Vector3 back = c - (scr.OOOQOOOODO[i1] + scr.OCCDOQDDOD[i1]) * 0.5f, side = l - c;
			back.y = 0f; side.y = 0f;
			float w = side.magnitude, h = Mathf.Sqrt(Math.Max(0f, radius * radius - w * w)), rad = Math.Max(radius, w);
			back = back.normalized; side = side.normalized;
			Vector3 o = c + back * h;
			Vector2 uvc = Vector2.Lerp(scr.ODCOCQOQCD[i0], scr.OOOOOODDDO[i0], 0.5f);
			float a0 = (float)Math.Atan2(-h, w), v = i0 < i1 ? -1f / scr.tuw : 1f / scr.tuw;
			float indent = scr.liArray[i0], around = scr.lsArray[i0];
			Terrain terrain = Terrain.activeTerrain;
			vecs.Add(o); uvs.Add(new Vector2(0.5f, uvc.y + Vector3.Dot(o - c, back) * v));
			svecs.Add(o);
			for (int i = 0; i <= segments; i++)
			{
				float a = a0 + ((float)Math.PI - 2f * a0) * i / segments;
				Vector3 dir = side * Mathf.Cos(a) + back * Mathf.Sin(a), p = o + dir * rad;
				float across = Vector3.Dot(p - c, side) / w;
				p.y = c.y + across * (l.y - c.y);
				vecs.Add(p);
				uvs.Add(new Vector2(0.5f + across * 0.5f, uvc.y + Vector3.Dot(p - c, back) * v));
				Vector3 outer = o + dir * (rad + around);
				outer.y = terrain.transform.position.y + terrain.SampleHeight(outer);
				svecs.Add(o + dir * (rad + indent) + Vector3.up * (p.y - o.y));
				svecs.Add(outer);
				if (i == 0) continue;
				Tri(tris, vecs, 0, i, i + 1);
				Tri(stris, svecs, 0, i * 2 - 1, i * 2 + 1);
				Tri(stris, svecs, i * 2 - 1, i * 2, i * 2 + 2);
				Tri(stris, svecs, i * 2 - 1, i * 2 + 2, i * 2 + 1);
			}
			Tri(tris, vecs, 0, segments + 1, 1);
			Tri(stris, svecs, 0, segments * 2 + 1, 1);
		}

		// adds the triangle wound as the road's own triangles (clockwise seen from above)
		static void Tri(List<int> tris, List<Vector3> v, int a, int b, int c)
		{
			bool up = Vector3.Cross(v[b] - v[a], v[c] - v[a]).y >= 0f;
			tris.Add(a); tris.Add(up ? b : c); tris.Add(up ? c : b);
		}

		static void Append(GameObject go, List<Vector3> vecs, List<Vector2> uvs, List<int> tris)
		{
			Mesh mesh = go == null ? null : go.GetComponent<MeshFilter>().sharedMesh;
			if (mesh == null || vecs.Count == 0) return;
			int n = mesh.vertices.Length;
			List<Vector3> v = new List<Vector3>(mesh.vertices);
			List<Vector2> uv = new List<Vector2>(mesh.uv);
			List<int> t = new List<int>(mesh.triangles);
			v.AddRange(vecs);
			uv.AddRange(uvs != null ? uvs : new List<Vector2>(new Vector2[vecs.Count]));
			foreach (int i in tris) t.Add(n + i);
			mesh.vertices = v.ToArray();
			mesh.uv = uv.Count == v.Count ? uv.ToArray() : new Vector2[v.Count];
			mesh.tangents = new Vector4[v.Count];
			mesh.triangles = t.ToArray();
			mesh.RecalculateNormals();
			mesh.RecalculateBounds();
		}
	}
}
