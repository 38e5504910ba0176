using System;
using System.IO;
using EasyRoads3D;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// The start: builds a terrain, the road network and one road from a marker file (the first
	/// argument, or markers.txt beside the program), sends the engine's start message, and prints
	/// what the road builder made. It works in work/ beside the program, where the scripts keep
	/// their files.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string path = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(AppContext.BaseDirectory, "markers.txt");
			Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "work"));
			Directory.SetCurrentDirectory(Path.Combine(AppContext.BaseDirectory, "work"));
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
			// The set-up reaches the licence check only when it completes; otherwise it has logged
			// why, and there is nothing to build on.
			if (OCCDCDCODQ.OCQQOCOQDC == 0) { Console.WriteLine("the road set-up did not complete; nothing more to build"); return 1; }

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

			// The terrain: shaped to the road with its grass and trees cleared, the road painted
			// into the second texture layer, then restored.
			Vector3 middle = builder.OQOOQQCDQD[builder.OQOOQQCDQD.Count / 2].position;
			Console.WriteLine("terrain height under the road's middle: " + terrain.SampleHeight(middle));
			System.Collections.Generic.List<Transform> roads = new System.Collections.Generic.List<Transform> { road.transform };
			builder.OOOQCOQCDD(Vector3.zero, 0f, road.transform, false, roads, true);
			Console.WriteLine("after shaping: " + terrain.SampleHeight(middle) + (OCCDCDCODQ.OCQQOCOQDC == -1 ? " (refused by the licence check)" : ""));
			bool painted = builder.ODQQDDOQOQ(true, 0, true, builder.tuwY, builder.roadResolution, builder.raise, 1f, 0, 0, 0, false, 2, builder.OdQODQOD, 0f, 0f, 0f);
			Console.WriteLine("painted into layer 2: " + painted);
			builder.OOQOOQQQQO(roads);
			Console.WriteLine("after restoring: " + terrain.SampleHeight(middle));

			// Export: the road, and the network of its one road, as OBJ files.
			if (builder.road.GetComponent<MeshFilter>().sharedMesh == null) Console.WriteLine("export: no road mesh to export (refused by the licence check)");
			else
			{
				builder.OQDQDQQQQO(0);
				builder.OCCDQODCOC("Scenes/Example.unity", new System.Collections.ArrayList(), new System.Collections.ArrayList { new System.Collections.ArrayList { builder.road } });
			}
			foreach (string file in Directory.GetFiles(Directory.GetCurrentDirectory(), "*.obj", SearchOption.AllDirectories))
			{
				string[] lines = File.ReadAllLines(file);
				Console.WriteLine("exported " + Path.GetRelativePath(Directory.GetCurrentDirectory(), file) + ": " + Array.FindAll(lines, l => l.StartsWith("v ")).Length + " v lines, " + Array.FindAll(lines, l => l.StartsWith("f ")).Length + " f lines");
			}

			// The fly-over: the main camera flies along the road, half a marker span a step.
			GameObject camera = new GameObject("Main Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			builder.camScript = new OCDQDCQDQQ();
			if (builder.camScript.ODOQQQQDOC(true, 0f, new System.Collections.ArrayList(), -1, road.geoResolution, builder))
			{
				for (int i = 0; i < 11; i++)
				{
					builder.camScript.OQOODCCQDD(0.5f);
					Console.WriteLine("fly-over camera: " + Camera.main.transform.position);
				}
			}

			// A second road across the first through its middle marker, where the editor snaps a
			// marker of the new road to it and gives it the intersection marker; then the
			// editor's intersection steps: find where the roads meet, then build the junctions.
			// Both read the road lists that the final road build fills.
			if (road.ptsArray.Count == 0) Console.WriteLine("intersections: refused by the licence check");
			else
			{
				int mid = markers.Length / 2;
				Vector3 across = Vector3.Cross(markers[mid + 1] - markers[mid - 1], Vector3.up).normalized * 30f;
				RoadObjectScript road2 = Scene.BuildRoad("Road2", new[] { markers[mid] - across, markers[mid], markers[mid] + across * 0.5f, markers[mid] + across }, network);
				road2.gameObject.SendMessage("Start");
				Transform snapped = road2.OOCCCQDQCC.GetChild(1);
				snapped.GetComponent<MarkerScript>().snappedMarker = road.OOCCCQDQCC.GetChild(mid);
				snapped.gameObject.AddComponent<InterSectionMarkerScript>();
				System.Collections.Generic.List<RoadObjectScript> scripts = new System.Collections.Generic.List<RoadObjectScript> { road, road2 };
				ODQCQQQDCQ.OCCCOQOOOQ(true, road2, scripts, 0f);
				IntersectionsController.OQQDCCQQOQ(road2, scripts, true);
				Console.WriteLine("intersections found: " + ODQCQQQDCQ.ODQCDDCDOC.Count);
				foreach (OCDQDOODOC found in network.ODQDCOOCQC) Console.WriteLine("  at " + found.OODQOCQQQQ + ", junction mesh: " + (found.OODOOCCDQO1.Length + found.OODOOCCDQO2.Length) + " vertices");
			}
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
