using System.Collections.Generic;
using System.Linq;
using EasyRoads3D;
using UnityEngine;
using Xunit;

namespace Roads.Tests
{
	public class IntersectionTests : TestWorkDir
	{
		RoadObjectScript road1, road2;
		List<RoadObjectScript> roads;
		InterSectionMarkerScript marker;

		// A second road through the first road's third marker, its middle marker snapped there
		// and carrying the intersection marker, as the editor leaves them.
		void Crossing()
		{
			road1 = StartedRoad();
			road2 = Example.Scene.BuildRoad("Road2", new[] { new Vector3(110, 7, 30), Markers[2], new Vector3(90, 7, 100) }, road1.erController);
			road2.gameObject.SendMessage("Start");
			Transform snapped = road2.OOCCCQDQCC.GetChild(1);
			snapped.GetComponent<MarkerScript>().snappedMarker = road1.OOCCCQDQCC.GetChild(2);
			marker = snapped.gameObject.AddComponent<InterSectionMarkerScript>();
			roads = new List<RoadObjectScript> { road1, road2 };
			ODQCQQQDCQ.OCCCOQOOOQ(true, road2, roads, 0f);
		}

		static Mesh MeshOf(RoadObjectScript road) { return road.OOOCOCOQDD.road.GetComponent<MeshFilter>().sharedMesh; }

		[Fact]
		public void CrossingRoadsGiveOneIntersectionAtTheCrossingWithEightCornersAroundIt()
		{
			Crossing();
			OCDQDOODOC found = Assert.Single(ODQCQQQDCQ.ODQCDDCDOC);
			Assert.True(Vector3.Distance(Markers[2], found.OODQOCQQQQ) < 1f);
			Vector3[] corners = found.OQCDOCDOQQ.Concat(found.OOCOOQQDCO).Concat(found.OCCQCDCOCD).Concat(found.OCQCCCOOCO).ToArray();
			Assert.Equal(8, corners.Length);
			Assert.All(corners, c => Assert.InRange(Vector3.Distance(c, found.OODQOCQQQQ), 2f, 5f));
			Assert.Equal(new[] { road1.OOOCOCOQDD.road, road2.OOOCOCOQDD.road }, found.OOQCDQCODC);
			Assert.Same(marker.gameObject, found.marker);
		}

		[Fact]
		public void BuildingCutsBothRoadsAndAddsJunctionMeshesThatIndexTheirOwnVertices()
		{
			Crossing();
			IntersectionsController.OQQDCCQQOQ(road2, roads, true);
			OCDQDOODOC found = ODQCQQQDCQ.ODQCDDCDOC[0];
			Vector3[][] pieces = { found.OODOOCCDQO1, found.OODOOCCDQO2 };
			int[][] tris = { found.OOOOQOODCD1, found.OOOOQOODCD2 };
			for (int e = 0; e < 2; e++)
			{
				RoadObjectScript road = roads[e];
				int rows = road.OOOQOOOODO.Count;
				Assert.NotEmpty(tris[e]);
				Assert.All(tris[e], i => Assert.InRange(i, 0, pieces[e].Length - 1));
				Mesh mesh = MeshOf(road);
				Assert.Equal(rows * 2 + pieces[e].Length, mesh.vertices.Length);
				int[] t = mesh.triangles;
				int kept = Enumerable.Range(0, t.Length / 3).Count(k => t[k * 3] < rows * 2 && t[k * 3 + 1] < rows * 2 && t[k * 3 + 2] < rows * 2);
				Assert.InRange(kept, 1, (rows - 1) * 2 - 5);
				Assert.Contains(t, i => i >= rows * 2);
			}
			// the road with priority (the first) covers the square between the corners
			Assert.True(found.OODOOCCDQO1.Length > found.OODOOCCDQO2.Length);
		}

		[Fact]
		public void TheMarkerKeepsTheRecordAndStoresItsArrays()
		{
			Crossing();
			IntersectionsController.OQQDCCQQOQ(road2, roads, true);
			OCDQDOODOC found = Assert.Single(road1.erController.ODQDCOOCQC);
			Assert.Same(marker, ODQCQQQDCQ.OQQQQCODCQ(found));
			Assert.True(marker.init);
			Assert.Equal(found.OODQOCQQQQ, marker.crosspointcenter);
			Assert.Equal(new[] { marker.gameObject, found.OOQCDQCODC[0], found.OOQCDQCODC[1] }, marker.storedObjs);
			Assert.Equal(found.OODQOCQQQQ, marker.storedVecs.Last());
			Vector3[] pieces = found.OODOOCCDQO1.Concat(found.OODOOCCDQO2).ToArray();
			Assert.Equal(pieces, marker.storedVecs.Skip(marker.storedVecs.Length - 1 - pieces.Length).Take(pieces.Length));
			// with its marker gone, the automatic search finds the crossing without a manager: it is
			// passed over, and the stored record, whose manager is gone, is dropped
			Object.DestroyImmediate(marker);
			ODQCQQQDCQ.OCCCOQOOOQ(false, road2, roads, 0f);
			ODQCQQQDCQ.ODDQOOOOCO(road2.OOOCOCOQDD.road.transform, road2.ptsArray, ODQCQQQDCQ.OQDCCDCOOQ2, ODQCQQQDCQ.ODQOQCCQOO2, road2, roads);
			IntersectionsController.OQQDCCQQOQ(road2, roads, true);
			Assert.Empty(road1.erController.ODQDCOOCQC);
		}

		[Fact]
		public void TheAutomaticSearchFindsOnlyRoadsThatMeet()
		{
			Crossing();
			RoadObjectScript apart = Example.Scene.BuildRoad("Road3", new[] { new Vector3(20, 7, 150), new Vector3(60, 7, 160), new Vector3(100, 7, 170), new Vector3(140, 7, 180) }, road1.erController);
			apart.gameObject.SendMessage("Start");
			roads.Add(apart);
			foreach (RoadObjectScript road in new[] { apart, road2 })
			{
				ODQCQQQDCQ.OCCCOQOOOQ(false, road, roads, 0f);
				ODQCQQQDCQ.ODDQOOOOCO(road.OOOCOCOQDD.road.transform, road.ptsArray, ODQCQQQDCQ.OQDCCDCOOQ2, ODQCQQQDCQ.ODQOQCCQOO2, road, roads);
				Assert.Equal(road == apart ? 0 : 1, ODQCQQQDCQ.ODQCDDCDOC.Count);
			}
		}

		[Fact]
		public void ADeadEndGetsARoundedCap()
		{
			RoadObjectScript road = StartedRoad();
			road.deadEnd = true;
			int vertices = MeshOf(road).vertices.Length;
			ODQCQQQDCQ.OQCDCOCCDC(road.OOOCOCOQDD.road, road.OOOQOOOODO, road.OCCDOQDDOD, new OCDQDOODOC[0], road, false);
			Assert.Equal(road.deadEndSegments + 2, road.endDeadVecs.Count);
			Assert.Equal(road.endDeadVecs, MeshOf(road).vertices.Skip(vertices));
			Assert.All(road.endDeadVecs.Skip(1), p => Assert.Equal(road.OOOCOCOQDD.deadEndRadius, Vector3.Distance(p, road.endDeadVecs[0]), 2));
			Assert.True(Vector3.Distance(road.OOOQOOOODO.Last(), road.endDeadVecs[1]) < 0.01f);
			Assert.True(Vector3.Distance(road.OCCDOQDDOD.Last(), road.endDeadVecs.Last()) < 0.01f);
		}

		[Fact]
		public void ARoundaboutIsARingOfItsRadiusAroundItsMarkers()
		{
			OpenGates();
			Example.Scene.BuildTerrain();
			RoadObjectScript road = Example.Scene.BuildRoad("Roundabout", new[] { new Vector3(90, 7, 90), new Vector3(110, 7, 110) }, Example.Scene.BuildNetwork());
			road.roadType = 1;
			road.gameObject.SendMessage("Start");
			Vector3[] v = MeshOf(road).vertices;
			Assert.Equal(road.ptsArray.Count * 2, v.Length);
			float r = road.OOOCOCOQDD.roundAboutRadius;
			for (int i = 0; i < v.Length; i++) Assert.Equal(i % 2 == 0 ? r + 2.5f : r - 2.5f, Vector3.Distance(v[i], new Vector3(100, 7, 100)), 3);
		}
	}
}
