using System;
using System.IO;
using EasyRoads3D;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// The start: builds a terrain, the road network and one road from a marker file (the first
	/// argument, or markers.txt beside the program), sends the engine's start message, and prints
	/// what the road builder made. Files go under the working directory's EasyRoads3D folder.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string path = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "markers.txt");
			Vector3[] markers = Scene.ReadMarkers(path);
			Console.WriteLine("markers: " + markers.Length);
			foreach (Vector3 m in markers) Console.WriteLine("  " + m);

			Terrain terrain = Scene.BuildTerrain();
			ER3DControllerScript network = Scene.BuildNetwork();
			RoadObjectScript road = Scene.BuildRoad("Road1", markers, network);
			road.gameObject.SendMessage("Start");
			OCQDDQOCOO builder = road.OOOCOCOQDD;

			int points = 0;
			foreach (OQCOCDCODC node in builder.OQOOQQCDQD) points += node.ptsArray.Count;
			Console.WriteLine("spline points: " + points);
			OQCOCDCODC first = builder.OQOOQQCDQD.Find(n => n.OQCCODCCOC.Count > 0);
			OQCOCDCODC last = builder.OQOOQQCDQD.FindLast(n => n.OQCCODCCOC.Count > 0);
			if (first != null)
			{
				Console.WriteLine("first left/right edge: " + first.OQCCODCCOC[0] + " " + first.OQCOODCCCQ[0]);
				Console.WriteLine("last left/right edge: " + last.OQCCODCCOC[last.OQCCODCCOC.Count - 1] + " " + last.OQCOODCCCQ[last.OQCOODCCCQ.Count - 1]);
			}
			if (OCCDCDCODQ.OCQQOCOQDC == -1) Console.WriteLine("protection: no licence; the builder refuses further steps");

			// The meshes the editor builds next: the edit surface came with the set-up; then the
			// segment meshes, the final road and the side walls.
			PrintMesh("edit surface", builder.roadSurface);
			builder.OOCQOQODQD();
			int segmentVertices = 0;
			foreach (OQCOCDCODC node in builder.OQOOQQCDQD)
			{
				Mesh segment = node.object1.GetChild(0).GetComponent<MeshFilter>().sharedMesh;
				if (segment != null && node.object1.GetChild(0).gameObject.layer == 31) segmentVertices += segment.vertices.Length;
			}
			Console.WriteLine("segment meshes: " + (segmentVertices > 0 ? segmentVertices + " vertices" : "refused by the licence check"));
			builder.RoadOOCQOQODQD(1, 12, "", true);
			PrintMesh("final road", builder.road);
			System.Collections.ArrayList left = new System.Collections.ArrayList(), right = new System.Collections.ArrayList();
			foreach (OQCOCDCODC node in builder.OQOOQQCDQD) { left.AddRange(node.OQCCODCCOC); right.AddRange(node.OQCOODCCCQ); }
			builder.OCQQCCCODD(left, "leftWall");
			builder.OCQQCCCODD(right, "rightWall");
			PrintMesh("left wall", builder.leftWall);
			PrintMesh("right wall", builder.rightWall);

			// A second road across the first through its middle marker, where the editor snaps a
			// marker of the new road to it and gives it the intersection marker; then the
			// editor's intersection steps: find where the roads meet, then build the junctions.
			// Both read the road lists that the final road build fills.
			if (road.ptsArray.Count == 0) { Console.WriteLine("intersections: refused by the licence check"); return 0; }
			int mid = markers.Length / 2;
			Vector3 across = Vector3.Cross(markers[mid + 1] - markers[mid - 1], Vector3.up).normalized * 30f;
			RoadObjectScript road2 = Scene.BuildRoad("Road2", new[] { markers[mid] - across, markers[mid], markers[mid] + across * 0.5f, markers[mid] + across }, network);
			road2.gameObject.SendMessage("Start");
			Transform snapped = road2.OOCCCQDQCC.GetChild(1);
			snapped.GetComponent<MarkerScript>().snappedMarker = road.OOCCCQDQCC.GetChild(mid);
			snapped.gameObject.AddComponent<InterSectionMarkerScript>();
			System.Collections.Generic.List<RoadObjectScript> roads = new System.Collections.Generic.List<RoadObjectScript> { road, road2 };
			ODQCQQQDCQ.OCCCOQOOOQ(true, road2, roads, 0f);
			IntersectionsController.OQQDCCQQOQ(road2, roads, true);
			Console.WriteLine("intersections found: " + ODQCQQQDCQ.ODQCDDCDOC.Count);
			foreach (OCDQDOODOC found in network.ODQDCOOCQC) Console.WriteLine("  at " + found.OODQOCQQQQ + ", junction mesh: " + (found.OODOOCCDQO1.Length + found.OODOOCCDQO2.Length) + " vertices");
			return 0;
		}

		static void PrintMesh(string what, GameObject go)
		{
			Mesh mesh = go == null ? null : go.GetComponent<MeshFilter>().sharedMesh;
			if (mesh == null || mesh.vertices.Length == 0) Console.WriteLine(what + ": refused by the licence check");
			else Console.WriteLine(what + ": " + mesh.vertices.Length + " vertices, " + mesh.triangles.Length / 3 + " triangles");
		}
	}
}
