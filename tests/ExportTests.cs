using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EasyRoads3D;
using UnityEngine;
using Xunit;

namespace Roads.Tests
{
	public class ExportTests : TestWorkDir
	{
		static string[] Lines(string path, string kind) { return File.ReadAllLines(path).Where(l => l.StartsWith(kind)).ToArray(); }

		static int[] FaceIndices(string path)
		{
			// Takes the vertex index, the part before the first "/", from every corner of every
			// face line.
			return Lines(path, "f ").SelectMany(l => l.Substring(2).Split(' ')).Select(t => int.Parse(t.Split('/')[0])).ToArray();
		}

		[Fact]
		public void RoadObjHoldsEveryVertexWithTheAxesSwappedAndFacesInsideThem()
		{
			OCQDDQOCOO b = StartedRoad().OOOCOCOQDD;
			b.RoadOOCQOQODQD(1, 12, "", true);
			b.OQDQDQQQQO(0);
			Vector3[] v = b.road.GetComponent<MeshFilter>().sharedMesh.vertices;
			string obj = Data + "Road1/Road1.obj";
			Assert.Equal(v.Length, Lines(obj, "v ").Length);
			// Each vertex line holds x, z, y in that order.
			Assert.Equal("v " + v[0].x + " " + v[0].z + " " + v[0].y, Lines(obj, "v ")[0]);
			// OBJ indices are one-based, so valid values run from 1 to the vertex count.
			Assert.All(FaceIndices(obj), i => Assert.InRange(i, 1, v.Length));
		}

		[Fact]
		public void NetworkObjOffsetsTheSecondRoadsFacesByTheFirstsVertices()
		{
			OCQDDQOCOO first = StartedRoad().OOOCOCOQDD;
			RoadObjectScript second = Example.Scene.BuildRoad("Road2", new[] { new Vector3(40, 7, 150), new Vector3(80, 7, 160), new Vector3(120, 7, 150) }, first.roadObjectScript.erController);
			second.gameObject.SendMessage("Start");
			int n1 = first.road.GetComponent<MeshFilter>().sharedMesh.vertices.Length;
			int n2 = second.OOOCOCOQDD.road.GetComponent<MeshFilter>().sharedMesh.vertices.Length;
			int f1 = first.road.GetComponent<MeshFilter>().sharedMesh.triangles.Length / 3;
			// Both roads sit in one inner list so they go to one network file, in a folder named
			// after the scene file.
			first.OCCDQODCOC("Scenes/Town.unity", new ArrayList(), new ArrayList { new ArrayList { first.road, second.OOOCOCOQDD.road } });
			string obj = Data + "Town/Road_Network.obj";
			Assert.Equal(n1 + n2, Lines(obj, "v ").Length);
			int[] faces = FaceIndices(obj);
			Assert.All(faces.Take(f1 * 3), i => Assert.InRange(i, 1, n1));
			// The second road's faces are offset by the first road's vertex count: its vertex 0 is
			// written as n1 + 1.
			Assert.All(faces.Skip(f1 * 3), i => Assert.InRange(i, n1 + 1, n1 + n2));
		}

		[Fact]
		public void PointCountWrittenWithTheSegmentsSizesTheFinalRoadAfterALightSetUp()
		{
			RoadObjectScript road = StartedRoad();
			OCQDDQOCOO b = road.OOOCOCOQDD;
			b.OOCQOQODQD();
			// The count file holds the sum of the points over every marker's node.
			int points = b.OQOOQQCDQD.Sum(n => n.ptsArray.Count);
			Assert.Equal(points.ToString(), File.ReadAllText(Data + "Road1/totalpts.er3d").Trim());
			// camera mode prepares the markers only, so the point count comes from the file
			Assert.True(b.OQQDCDDODC(road.geoResolution, road.transform, false, false, true, 0));
			b.RoadOOCQOQODQD(1, 12, "", true);
			// Each point gives a row of b.OdQODQOD vertices, and 12 more follow; e.g. 60 points
			// and 3 columns give 192.
			Assert.Equal(points * b.OdQODQOD + 12, b.road.GetComponent<MeshFilter>().sharedMesh.vertices.Length);
		}

		[Fact]
		public void ShapingBacksUpOneLineAMarker()
		{
			RoadObjectScript road = StartedRoad();
			road.OOOCOCOQDD.OOOQCOQCDD(Vector3.zero, 0f, road.transform, false, new List<Transform> { road.transform }, false);
			string[] backup = File.ReadAllLines(Data + "Road1/OCCOCCDCOO.backup");
			Assert.Equal(Markers.Length, backup.Length);
			// One line per marker, beginning with its x, y and z separated by spaces and ending
			// that part with "|".
			Assert.StartsWith(Markers[1].x + " " + Markers[1].y + " " + Markers[1].z + "|", backup[1]);
		}

		[Fact]
		public void RenamingTheRoadMovesItsDataFolder()
		{
			RoadObjectScript road = StartedRoad();
			road.OOOCOCOQDD.OOCQOQODQD();
			road.gameObject.name = "Highway";
			Assert.True(road.OOOCOCOQDD.OCOCCQQQOC());
			Assert.False(Directory.Exists(Data + "Road1"));
			Assert.True(File.Exists(Data + "Highway/totalpts.er3d"));
			// The static scene path follows the renamed folder.
			Assert.EndsWith(Data + "Highway", OCQDDQOCOO.scene);
		}
	}
}
