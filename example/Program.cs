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
			return 0;
		}
	}
}
