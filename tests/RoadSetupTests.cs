using System.Collections.Generic;
using EasyRoads3D;
using UnityEngine;
using Xunit;

namespace Roads.Tests
{
	public class RoadSetupTests : TestWorkDir
	{
		[Fact]
		public void StartLaysSplinePointsThroughTheMarkersWithEdgesAtTheRoadWidth()
		{
			RoadObjectScript road = StartedRoad();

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
