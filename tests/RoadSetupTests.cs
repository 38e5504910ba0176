using System.Collections.Generic;
using EasyRoads3D;
using Example;
using UnityEngine;
using Xunit;

namespace Roads.Tests
{
	public class RoadSetupTests : TestWorkDir
	{
		static readonly Vector3[] Markers = { new Vector3(40, 7, 40), new Vector3(70, 7, 55), new Vector3(100, 7.5f, 65), new Vector3(130, 7.5f, 90) };

		[Fact]
		public void StartLaysSplinePointsThroughTheMarkersWithEdgesAtTheRoadWidth()
		{
			OpenGates();
			Scene.BuildTerrain();
			RoadObjectScript road = Scene.BuildRoad("Road1", Markers, Scene.BuildNetwork());
			road.gameObject.SendMessage("Start");

			List<Vector3> points = new List<Vector3>();
			foreach (OQCOCDCODC node in road.OOOCOCOQDD.OQOOQQCDQD)
			{
				points.AddRange(node.ptsArray);
				for (int k = 0; k < node.ptsArray.Count; k++)
				{
					Assert.Equal(road.roadWidth, Vector3.Distance(node.OQCCODCCOC[k], node.OQCOODCCCQ[k]), 3);
					Assert.True(Vector3.Distance(Vector3.Lerp(node.OQCCODCCOC[k], node.OQCOODCCCQ[k], 0.5f), node.ptsArray[k]) < 0.001f);
				}
			}
			Assert.True(points.Count > 50);
			foreach (Vector3 m in Markers) Assert.Contains(points, p => Vector3.Distance(p, m) <= road.geoResolution);
		}
	}
}
