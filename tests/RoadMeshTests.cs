using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EasyRoads3D;
using UnityEngine;
using Xunit;

namespace Roads.Tests
{
	public class RoadMeshTests : TestWorkDir
	{
		static Mesh MeshOf(GameObject go) { return go.GetComponent<MeshFilter>().sharedMesh; }

		static List<Vector3> All(OCQDDQOCOO b, System.Func<OQCOCDCODC, List<Vector3>> list)
		{
			List<Vector3> all = new List<Vector3>();
			foreach (OQCOCDCODC node in b.OQOOQQCDQD) all.AddRange(list(node));
			return all;
		}

		[Theory]
		[InlineData(4)]
		[InlineData(2)]
		public void EditSurfaceCoversTheRoadFromOuterLeftToOuterRight(int count)
		{
			OCQDDQOCOO b = StartedRoad(Markers.Take(count).ToArray()).OOOCOCOQDD;
			Vector3[] v = MeshOf(b.roadSurface).vertices;
			List<Vector3> outerLeft = All(b, n => n.lsArray);
			Assert.Equal(outerLeft[0], v[0]);
			Assert.Equal(All(b, n => n.rsArray).Last(), v[outerLeft.Count * 4 - 1]);
			Assert.True(MeshOf(b.roadSurface).triangles.Length > 0);
			Assert.Equal(31, b.roadSurface.layer);
		}

		[Fact]
		public void FinalRoadMeshRunsAlongBothEdgesAndKeepsEveryQuad()
		{
			OCQDDQOCOO b = StartedRoad().OOOCOCOQDD;
			b.RoadOOCQOQODQD(1, 12, "", true);
			Mesh mesh = MeshOf(b.road);
			Vector3[] v = mesh.vertices;
			int[] t = mesh.triangles;
			List<Vector3> left = All(b, n => n.OQCCODCCOC);
			int rows = left.Count, columns = b.OdQODQOD;
			Assert.Equal(rows * columns + 12, v.Length);
			Assert.Equal(left[1], v[columns]);
			Assert.All(t, i => Assert.InRange(i, 0, v.Length - 1));
			// every quad between neighbouring rows, the last ones too, then the 12 corner indices
			Assert.Equal((columns - 1) * (rows - 1) * 6 + 12, t.Length);
			int last = (rows - 2) * columns + columns - 2;
			Assert.Equal(new[] { last, last + 1, last + columns + 1 }, t.Skip(t.Length - 12 - 6).Take(3));
			b.OQQQCOOOQD(true, b.tuwY, b.roadResolution, b.raise + 50, false, columns, 0f, 0f, 0f);
			Assert.Equal(columns, b.OdQODQOD);
			Assert.Equal(rows * columns, MeshOf(b.road).vertices.Length);
		}

		[Fact]
		public void SegmentMeshesHoldEachMarkersStretchOfRoad()
		{
			OCQDDQOCOO b = StartedRoad().OOOCOCOQDD;
			b.OOCQOQODQD();
			List<Vector3> world = new List<Vector3>();
			foreach (OQCOCDCODC node in b.OQOOQQCDQD)
			{
				Transform segment = node.object1.GetChild(0);
				Assert.Equal(31, segment.gameObject.layer);
				world.AddRange(MeshOf(segment.gameObject).vertices.Select(p => p + segment.position));
			}
			foreach (Vector3 p in All(b, n => n.lsArray)) Assert.Contains(world, w => Vector3.Distance(w, p) < 0.001f);
		}

		[Fact]
		public void SegmentMeshesAreBuiltWhenTheFirstMarkersAreRendered()
		{
			OCQDDQOCOO b = StartedRoad().OOOCOCOQDD;
			b.OQOOQQCDQD[0].renderFlag = b.OQOOQQCDQD[1].renderFlag = true;
			b.OOCQOQODQD();
			Assert.All(b.OQOOQQCDQD.Skip(1), n => Assert.NotNull(MeshOf(n.object1.GetChild(0).gameObject)));
		}

		[Fact]
		public void ClearingARoadEmptiesItsMeshAndRemovesEveryChild()
		{
			OCQDDQOCOO b = StartedRoad().OOOCOCOQDD;
			for (int i = 0; i < 4; i++) new GameObject("part" + i).transform.parent = b.road.transform;
			ODQCQQQDCQ.OODQOQDQOC(true, b.road);
			Assert.Null(MeshOf(b.road));
			Assert.Equal(0, b.road.transform.childCount);
		}

		[Fact]
		public void RiverWavesLiftTheInnerColumnsAlongTheRiver()
		{
			OCQDDQOCOO b = StartedRoad().OOOCOCOQDD;
			b.ODCCDCQDCD(1, b.obj);
			b.OOQQQDOD = 1f;
			b.OOQQQDODLength = 0.5f;
			b.OQQDCCCDOD(1, true, 0.5f, 0.15f);
			Assert.Equal("river", b.road.name);
			Vector3[] v = MeshOf(b.road).vertices;
			int columns = b.OdQODQOD;
			List<float> lift = new List<float>();
			for (int row = 0; row + 1 < v.Length / columns; row++)
			{
				Vector3 left = v[row * columns], right = v[row * columns + columns - 1];
				for (int c = 1; c < columns - 1; c++) lift.Add(v[row * columns + c].y - Mathf.Lerp(left.y, right.y, c / (columns - 1f)));
			}
			Assert.True(lift.Min() < 0.05f);
			Assert.True(lift.Max() > 0.5f);
			Assert.All(lift, l => Assert.True(l > -0.001f));
		}

		[Fact]
		public void WallsStandOnBothSidesOfTheRoad()
		{
			OCQDDQOCOO b = StartedRoad().OOOCOCOQDD;
			b.OCQQCCCODD(new ArrayList(All(b, n => n.OQCCODCCOC)), "leftWall");
			b.OCQQCCCODD(new ArrayList(All(b, n => n.OQCOODCCCQ)), "rightWall");
			foreach (GameObject wall in new[] { b.leftWall, b.rightWall })
			{
				Assert.Equal(b.road.transform, wall.transform.parent);
				Assert.Equal(29, wall.layer);
				Assert.False(wall.activeSelf);
			}
			Vector3[] left = MeshOf(b.leftWall).vertices, right = MeshOf(b.rightWall).vertices;
			Vector3 firstLeft = b.OQOOQQCDQD.First(n => n.OQCCODCCOC.Count > 0).OQCCODCCOC[0];
			Assert.Equal(new Vector3(firstLeft.x, 0, firstLeft.z), left[0]);
			Assert.Equal(new Vector3(firstLeft.x, 200, firstLeft.z), left[1]);
			Assert.True(Vector3.Distance(left[0], right[0]) > 4.9f);
		}
	}
}
