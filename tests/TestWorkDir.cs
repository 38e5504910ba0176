using System;
using System.IO;
using EasyRoads3D;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Roads.Tests
{
	/// <summary>
	/// Runs each test in a fresh working directory, where the scripts keep their files, and
	/// leaves an empty scene and closed gates behind.
	/// </summary>
	public abstract class TestWorkDir : IDisposable
	{
		readonly string previous = Directory.GetCurrentDirectory();
		/// <summary>The scripts' data folder under the working directory, named as their namespace.</summary>
		protected static readonly string Data = typeof(OCQDDQOCOO).Namespace + "/";
		protected readonly string dir = Path.Combine(Path.GetTempPath(), "roads-test-" + Guid.NewGuid().ToString("N"));

		protected TestWorkDir()
		{
			Directory.CreateDirectory(dir);
			Directory.SetCurrentDirectory(dir);
		}

		/// <summary>Sets the licence check values as a licensed editor has them; only tests do this.</summary>
		protected static void OpenGates()
		{
			OCCDCDCODQ.OCQQOCOQDC = 1;
			OCCDCDCODQ.ODCCQCODDC = 14;
			OCQDDQOCOO.OQOCQCDQOC = 14;
			OCQDDQOCOO.ODQOCQCCCQ = 14;
			OCQDDQOCOO.ODCCQCODDC = -2;
		}

		protected static readonly Vector3[] Markers = { new Vector3(40, 7, 40), new Vector3(70, 7, 55), new Vector3(100, 7.5f, 65), new Vector3(130, 7.5f, 90) };

		/// <summary>A terrain, the network and a road on markers (Markers unless given), started behind open gates.</summary>
		protected static RoadObjectScript StartedRoad(Vector3[] markers = null)
		{
			OpenGates();
			Example.Scene.BuildTerrain();
			RoadObjectScript road = Example.Scene.BuildRoad("Road1", markers ?? Markers, Example.Scene.BuildNetwork());
			road.gameObject.SendMessage("Start");
			return road;
		}

		public virtual void Dispose()
		{
			foreach (GameObject go in (GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject))) UnityEngine.Object.DestroyImmediate(go);
			OCQDDQOCOO.terrainList.Clear();
			OODDCDCOQO.terrain = null;
			OCCDCDCODQ.OCQQOCOQDC = 0;
			OCCDCDCODQ.ODCCQCODDC = 0;
			OCQDDQOCOO.OQOCQCDQOC = 0;
			OCQDDQOCOO.ODQOCQCCCQ = 0;
			OCQDDQOCOO.ODCCQCODDC = 0;
			Directory.SetCurrentDirectory(previous);
			Directory.Delete(dir, true);
		}
	}
}
