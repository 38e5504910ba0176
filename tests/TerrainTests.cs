using System.Collections.Generic;
using System.IO;
using System.Linq;
using EasyRoads3D;
using UnityEngine;
using Xunit;

namespace Roads.Tests
{
	public class TerrainTests : TestWorkDir
	{
		static readonly Vector3 Far = new Vector3(20, 0, 180);

		/// <summary>Builds the road's segment meshes and shapes it into the terrain with its vegetation.</summary>
		static RoadObjectScript Shape(RoadObjectScript road)
		{
			road.OOOCOCOQDD.OOCQOQODQD();
			Assert.True(road.OOOCOCOQDD.OOOQCOQCDD(Vector3.zero, 0f, road.transform, false, new List<Transform> { road.transform }, true));
			return road;
		}

		static bool Paint(OCQDDQOCOO b, int layer)
		{
			return b.ODQQDDOQOQ(true, 0, true, b.tuwY, b.roadResolution, b.raise, 1f, 0, 0, 0, false, layer, b.OdQODQOD, 0f, 0f, 0f);
		}

		static Vector3 RoadPoint(OCQDDQOCOO b) { return b.OQOOQQCDQD[b.OQOOQQCDQD.Count / 2].ptsArray[5]; }

		[Theory]
		[InlineData(4)]
		[InlineData(2)]
		public void ShapingBringsTheTerrainUnderTheRoadToItsHeightAndLeavesFarCellsAlone(int count)
		{
			RoadObjectScript road = StartedRoad(Markers.Take(count).ToArray());
			Terrain terrain = Terrain.activeTerrain;
			float far = terrain.SampleHeight(Far);
			Shape(road);
			Vector3 p = RoadPoint(road.OOOCOCOQDD);
			Assert.Equal(p.y, terrain.SampleHeight(p), 1);
			Assert.Equal(far, terrain.SampleHeight(Far));
			Assert.True(road.OOOCOCOQDD.terrainRendered);
			Assert.Same(road.OOOCOCOQDD, road.erController.ODQQQCQCQO.Single().OOOCOCOQDD);
			Assert.True(File.Exists(Data + "terrain1/Road1_heightmap.backup"));
			Assert.True(File.Exists(Data + "terrain1/Road1_splatMap0.png"));
		}

		[Fact]
		public void ShapingTheNetworkLeavesTheStatusOfATerrainBackup()
		{
			RoadObjectScript road = StartedRoad();
			Assert.False(OCQDDQOCOO.GetStatus());
			Assert.True(road.OOOCOCOQDD.ODCDOOODCD(new List<Transform> { road.transform }));
			Assert.Equal(RoadPoint(road.OOOCOCOQDD).y, Terrain.activeTerrain.SampleHeight(RoadPoint(road.OOOCOCOQDD)), 1);
			Assert.True(OCQDDQOCOO.GetStatus());
		}

		[Fact]
		public void PaintingRaisesTheChosenLayerUnderTheRoadAndTheLayersStillSumToOne()
		{
			OCQDDQOCOO b = Shape(StartedRoad()).OOOCOCOQDD;
			Assert.True(Paint(b, 2));
			TerrainData data = b.terrain.terrainData;
			float[,,] map = data.GetAlphamaps(0, 0, 64, 64);
			Vector3 p = RoadPoint(b);
			int x = (int)(p.x / 200 * 64), z = (int)(p.z / 200 * 64);
			Assert.Equal(new[] { 0f, 1f, 0f }, new[] { map[z, x, 0], map[z, x, 1], map[z, x, 2] });
			Assert.Equal(1f, map[60, 5, 0]);
			for (int i = 0; i < 64; i++) for (int j = 0; j < 64; j++) Assert.Equal(1f, map[i, j, 0] + map[i, j, 1] + map[i, j, 2], 5);
			Texture2D mask = ERFileManager.dFileToTex(Data + "Road1/roadSplatMap.png", 64, 64);
			Assert.Equal(1f, mask.GetPixel(x, z).a);
			Assert.Equal(0f, mask.GetPixel(5, 60).a);
		}

		[Fact]
		public void PaintingARoadAtTheTerrainsCornerPaintsItsCells()
		{
			OCQDDQOCOO b = Shape(StartedRoad(new[] { new Vector3(-6, 7, -6), new Vector3(40, 7, 20), new Vector3(80, 7, 30) })).OOOCOCOQDD;
			Assert.True(Paint(b, 2));
			Vector3 p = b.OQOOQQCDQD[1].ptsArray.First(q => q.x > 3 && q.z > 3);
			Assert.Equal(1f, b.terrain.terrainData.GetAlphamaps(0, 0, 64, 64)[(int)(p.z / 200 * 64), (int)(p.x / 200 * 64), 1]);
		}

		[Fact]
		public void RestoreGivesBackTheFirstHeightsAndAlphamapsAndVegetation()
		{
			RoadObjectScript road = StartedRoad();
			TerrainData data = Terrain.activeTerrain.terrainData;
			float[,] heights = data.GetHeights(0, 0, 129, 129);
			float[,,] map = data.GetAlphamaps(0, 0, 64, 64);
			Shape(road);
			OCQDDQOCOO b = road.OOOCOCOQDD;
			Vector3 p = RoadPoint(b);
			int dx = (int)(p.x / 200 * 64), dz = (int)(p.z / 200 * 64);
			Assert.Equal(0, data.GetDetailLayer(0, 0, 64, 64, 0)[dz, dx]);
			Assert.Equal(9, data.treeInstances.Length);
			Assert.True(Paint(b, 2));
			b.OOQOOQQQQO(new List<Transform> { road.transform });
			Assert.Equal(heights, data.GetHeights(0, 0, 129, 129));
			Assert.Equal(map, data.GetAlphamaps(0, 0, 64, 64));
			Assert.All(data.GetDetailLayer(0, 0, 64, 64, 0).Cast<int>(), v => Assert.Equal(1, v));
			Assert.Equal(10, data.treeInstances.Length);
			Assert.False(File.Exists(Data + "Road1/roadSplatMap_tmp.png"));
			Assert.False(File.Exists(Data + "terrain1/Road1_splatMap0.png"));
			Assert.False(b.terrainRendered);
		}

		[Fact]
		public void RestoringOneRoadKeepsTheRoadsRenderedAfterIt()
		{
			RoadObjectScript first = StartedRoad();
			Terrain terrain = Terrain.activeTerrain;
			Vector3 p1 = RoadPoint(first.OOOCOCOQDD);
			float ground = terrain.SampleHeight(p1);
			RoadObjectScript second = Example.Scene.BuildRoad("Road2", new[] { new Vector3(40, 12, 150), new Vector3(80, 12, 160), new Vector3(120, 12, 150) }, first.erController);
			second.gameObject.SendMessage("Start");
			Shape(first);
			Shape(second);
			Vector3 p2 = second.OOOCOCOQDD.OQOOQQCDQD[1].ptsArray[5];
			Assert.Equal(p2.y, terrain.SampleHeight(p2), 1);
			first.OOOCOCOQDD.OOQOOQQQQO(new List<Transform> { first.transform });
			Assert.Equal(ground, terrain.SampleHeight(p1), 3);
			Assert.Equal(p2.y, terrain.SampleHeight(p2), 1);
			Assert.Same(second.OOOCOCOQDD, first.erController.ODQQQCQCQO.Single().OOOCOCOQDD);
		}

		[Fact]
		public void RestoreWithoutItsHeightBackupKeepsTheShapedHeights()
		{
			RoadObjectScript road = Shape(StartedRoad());
			float shaped = Terrain.activeTerrain.SampleHeight(RoadPoint(road.OOOCOCOQDD));
			File.Delete(Data + "terrain1/Road1_heightmap.backup");
			road.OOOCOCOQDD.OOQOOQQQQO(new List<Transform> { road.transform });
			Assert.Equal(shaped, Terrain.activeTerrain.SampleHeight(RoadPoint(road.OOOCOCOQDD)));
		}

		[Fact]
		public void TerrainBackupsGiveBackWhatWasSaved()
		{
			Terrain terrain = Example.Scene.BuildTerrain();
			TerrainData data = terrain.terrainData;
			float[,] heights = data.GetHeights(0, 0, 129, 129);
			float[,,] map = data.GetAlphamaps(0, 0, 64, 64);
			int[,] grass = data.GetDetailLayer(0, 0, 64, 64, 0);
			TreeInstance[] trees = data.treeInstances;
			OODDCDCOQO.OCDCCOOCCD(terrain.gameObject);
			OODDCDCOQO.ODQQDCOCCD(terrain.gameObject);
			OODDCDCOQO.ODOCODDDDQ(terrain.gameObject);

			data.SetHeights(0, 0, new float[129, 129]);
			data.SetAlphamaps(0, 0, new float[64, 64, 3]);
			data.SetDetailLayer(0, 0, 0, new int[64, 64]);
			data.treeInstances = new TreeInstance[0];
			OODDCDCOQO.OCODCCDCOD(terrain.gameObject);
			OODDCDCOQO.OODQQQOQCD(false, 1f, 1, "", terrain.gameObject);
			OODDCDCOQO.OOQDCCCDQC(terrain.gameObject);

			Assert.Equal(heights, data.GetHeights(0, 0, 129, 129));
			Assert.Equal(map, data.GetAlphamaps(0, 0, 64, 64));
			Assert.Equal(grass, data.GetDetailLayer(0, 0, 64, 64, 0));
			Assert.Equal(trees.Select(t => t.position), data.treeInstances.Select(t => t.position));

			// a road splat image from a file is blended over the restored map
			Texture2D splat = new Texture2D(64, 64, TextureFormat.ARGB32, false);
			for (int y = 0; y < 64; y++) for (int x = 0; x < 64; x++) splat.SetPixel(x, y, Color.white);
			File.WriteAllBytes("road.png", splat.EncodeToPNG());
			OODDCDCOQO.OODQQQOQCD(false, 1f, 2, Path.GetFullPath("road.png"), terrain.gameObject);
			float[,,] painted = data.GetAlphamaps(0, 0, 64, 64);
			Assert.Equal(new[] { 0f, 1f, 0f }, Enumerable.Range(0, 3).Select(l => painted[20, 10, l]));
		}

		[Fact]
		public void TerrainHelpersRefuseAnObjectWithoutATerrainOrABackupIdentity()
		{
			Terrain terrain = Example.Scene.BuildTerrain();
			float[,] heights = terrain.terrainData.GetHeights(0, 0, 129, 129);
			OODDCDCOQO.OCODCCDCOD(null);
			OODDCDCOQO.OCODCCDCOD(new GameObject("not a terrain"));
			OCQDDQOCOO.terrainList.Clear();
			OODDCDCOQO.OCDCCOOCCD(terrain.gameObject);
			Assert.False(File.Exists(Data + "terrain1/heightdata"));
			Assert.Equal(heights, terrain.terrainData.GetHeights(0, 0, 129, 129));
		}

		[Fact]
		public void TerrainListOffersAllTerrainsAndTheSelectionPicksOne()
		{
			Terrain first = Example.Scene.BuildTerrain();
			GameObject second = new GameObject("Second");
			second.AddComponent<Terrain>().terrainData = new TerrainData();
			second.transform.position = new Vector3(200, 0, 0);
			OODDCDCOQO.terrain = null;
			OODDCDCOQO.OQODDOODDD();
			Assert.Equal(new[] { "All Terrains", "Terrain", "Second" }, OODDCDCOQO.terrainStrings);
			Assert.Equal(1, OODDCDCOQO.selectedTerrain);
			OODDCDCOQO.selectedTerrain = 2;
			OODDCDCOQO.AdaptSelection();
			Assert.Equal("Second", OODDCDCOQO.terrain.name);
			float x, z, w, h;
			OODDCDCOQO.GetTerrainInfo(out x, out z, out w, out h);
			Assert.Equal(1000f / 32f, w);
			Assert.Equal(200f, x);
			OODDCDCOQO.terrain = null;
		}
	}
}
