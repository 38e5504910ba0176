using System.Collections;
using EasyRoads3D;
using UnityEngine;
using Xunit;

namespace Roads.Tests
{
	public class FlyOverAndMarkerTests : TestWorkDir
	{
		[Fact]
		public void FlyOverCameraMovesAlongTheRoadFromItsStartToItsEnd()
		{
			OCQDDQOCOO b = StartedRoad().OOOCOCOQDD;
			GameObject cam = new GameObject("Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			OCDQDCQDQQ fly = new OCDQDCQDQQ();
			Assert.True(fly.ODOQQQQDOC(true, 0f, new ArrayList(), -1, 1f, b));
			fly.OQOODCCQDD(0.25f);
			Assert.True(Vector3.Distance(cam.transform.position, Markers[0]) < Vector3.Distance(Markers[0], Markers[1]) / 2);
			for (int i = 0; i < 40; i++) fly.OQOODCCQDD(0.25f);
			Assert.True(Vector3.Distance(cam.transform.position, Markers[3]) < 0.01f);
			Assert.True(Vector3.Dot(cam.transform.forward, Markers[3] - Markers[2]) > 0);
		}

		[Fact]
		public void TracerAndFlyOverPositionFollowTheMarkersFromStartToEnd()
		{
			RoadObjectScript road = StartedRoad();
			OCQDDQOCOO b = road.OOOCOCOQDD;
			b.OCCODOCCDQ(road.transform, true);
			b.ODQOCDOOCC();
			b.OQCOCODDQO();
			GameObject tracer = new GameObject("tracer");
			for (int i = 0; i < 4; i++) b.OODOCQQQCO(tracer, 10f, 0f, 1f);
			float past = 40f - Vector3.Distance(Markers[0], Markers[1]);
			Assert.True(Vector3.Distance(tracer.transform.position, Markers[1] + (Markers[2] - Markers[1]).normalized * past) < 0.01f);
			Assert.True(Vector3.Distance(b.FlyOverPos(0f), Markers[0]) < 0.01f);
			Assert.True(Vector3.Distance(b.FlyOverPos(1f), Markers[3]) < 0.01f);
		}

		[Fact]
		public void RegistrationWithoutAServerReturnsItsEmptyAnswerAndSetsNoRegisteredFlag()
		{
			Assert.Equal("", OCQDDQOCOO.OOODQQCQCO("user name", "mail@host", "serial"));
			Assert.False(OCQDDQOCOO.ODDDQDCODD);
		}
	}
}
