using System.Collections.Generic;
using System.Linq;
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
					// Each edge pair is exactly roadWidth apart and centred on its spline point.
					Assert.Equal(road.roadWidth, Vector3.Distance(node.OQCCODCCOC[k], node.OQCOODCCCQ[k]), 3);
					Assert.True(Vector3.Distance(Vector3.Lerp(node.OQCCODCCOC[k], node.OQCOODCCCQ[k], 0.5f), node.ptsArray[k]) < 0.001f);
				}
			}
			Assert.True(points.Count > 50);
			// Every marker lies within geoResolution of some spline point.
			foreach (Vector3 m in Markers) Assert.Contains(points, p => Vector3.Distance(p, m) <= road.geoResolution);
		}

		[Fact]
		public void AdjustingTheFirstMarkerRebuildsEverySideAndTarget()
		{
			OCQDDQOCOO b = StartedRoad().OOOCOCOQDD;
			for (int target = 0; target < 3; target++)
				for (int side = 0; side < 2; side++) b.OQDDQDOOCO(b.OQOOQQCDQD[0], new List<int>(), target, side);
			OQCOCDCODC second = b.OQOOQQCDQD[1];
			// The second node's edges must stay between the first and third markers' heights.
			foreach (Vector3 p in second.OQCCODCCOC.Concat(second.OQCOODCCCQ)) Assert.InRange(p.y, Markers[0].y - 0.1f, Markers[2].y + 0.1f);
		}
	}
}
