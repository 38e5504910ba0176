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
			// Tagged as the main camera; this is the camera the fly-over is expected to move.
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			OCDQDCQDQQ fly = new OCDQDCQDQQ();
			Assert.True(fly.ODOQQQQDOC(true, 0f, new ArrayList(), -1, 1f, b));
			fly.OQOODCCQDD(0.25f);
			Assert.True(Vector3.Distance(cam.transform.position, Markers[0]) < Vector3.Distance(Markers[0], Markers[1]) / 2);
			// Forty more steps of 0.25 overshoot the road; the camera stops at the last marker,
			// facing along the last stretch.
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
			// Four steps of 10 cover 40 units; whatever is left after the first stretch is
			// measured along the second. If markers 0 and 1 are 30 apart, the tracer ends 10 past
			// marker 1.
			float past = 40f - Vector3.Distance(Markers[0], Markers[1]);
			Assert.True(Vector3.Distance(tracer.transform.position, Markers[1] + (Markers[2] - Markers[1]).normalized * past) < 0.01f);
			// FlyOverPos maps 0 to the first marker and 1 to the last.
			Assert.True(Vector3.Distance(b.FlyOverPos(0f), Markers[0]) < 0.01f);
			Assert.True(Vector3.Distance(b.FlyOverPos(1f), Markers[3]) < 0.01f);
		}

		[Fact]
		public void ClickBetweenTwoMarkersGivesTheIndexBetweenThemAndNoneNextToAMarker()
		{
			OCQDDQOCOO b = StartedRoad().OOOCOCOQDD;
			Vector3 pos = Vector3.Lerp(Markers[1], Markers[2], 0.5f), tmp = Vector3.zero;
			int first = -1, second = -1;
			float d1 = 0, d2 = 0;
			OQCOCDCODC k1 = null, k2 = null;
			b.OQCODQQDQC(ref pos, ref first, ref second, ref d1, ref d2, ref k1, ref k2, ref tmp);
			Assert.Equal(new[] { 1, 2 }, new[] { first, second });
			Assert.Equal(2, b.GetMarkerIndex(k2.object1));
			// At 0.9 of the way the click is close to marker 2, so no index between markers is
			// given.
			pos = Vector3.Lerp(Markers[1], Markers[2], 0.9f);
			first = -1;
			b.OQCODQQDQC(ref pos, ref first, ref second, ref d1, ref d2, ref k1, ref k2, ref tmp);
			Assert.Equal(-1, first);
		}

		[Fact]
		public void HidingMarkersDisablesTheirRenderersAndShowingEnablesThem()
		{
			RoadObjectScript road = StartedRoad();
			foreach (bool show in new[] { false, true })
			{
				road.OOOCOCOQDD.OCDQCQOQDQ(show, null);
				foreach (Transform m in road.OOCCCQDQCC)
				{
					Assert.Equal(show, m.GetComponent<Renderer>().enabled);
					// The child of each marker has its own renderer, and it follows the same
					// setting.
					Assert.Equal(show, m.GetChild(0).GetComponent<Renderer>().enabled);
				}
			}
		}

		[Fact]
		public void MarkerSurfacesTakeTheSurfaceOpacityAndFadeAroundTheSelectedMarker()
		{
			RoadObjectScript road = StartedRoad();
			OCQDDQOCOO b = road.OOOCOCOQDD;
			Transform markers = road.OOCCCQDQCC;
			b.OCOQOCQOOO(0.4f, null);
			foreach (Transform m in markers) b.OOQOQOCDDO(m);
			Transform[] faded;
			float[] left;
			// Selecting marker 1 fades only its neighbours, markers 0 and 2.
			b.OQDCOOQOOO(markers.GetChild(1), new GameObject[0], true, 40f, markers, out faded, out left, new GameObject[0]);
			Assert.Equal(new[] { markers.GetChild(0), markers.GetChild(2) }, faded);
			Color c = markers.GetChild(2).GetChild(0).GetComponent<Renderer>().sharedMaterial.color;
			Assert.Equal(0.4f, c.a);
			// Alpha keeps the surface opacity; green is 1 minus what is left for that marker.
			Assert.Equal(1f - left[1], c.g, 4);
		}

		[Fact]
		public void SideObjectSettingsMirrorAndFlipFacesUnlessAskedToKeepThem()
		{
			GameObject a = GameObject.CreatePrimitive(PrimitiveType.Cube), c = GameObject.CreatePrimitive(PrimitiveType.Cube);
			Mesh before = a.GetComponent<MeshFilter>().sharedMesh;
			GameObject[] gois = { a }, p1 = { c }, p2 = { null };
			// Entries are split by "/-/" and fields by "~". The result mirrors a's x as 0.5 − x
			// and swaps the first two indices of its triangles, while c keeps its triangles.
			ODOQQCOCCD.ODQQOOCODC(ref gois, ref p1, ref p2, "2~True~False~0~0~0~False~True/-/2~True~False~0.5~0~0~False~False");
			Mesh m = a.GetComponent<MeshFilter>().sharedMesh;
			for (int i = 0; i < m.vertices.Length; i++) Assert.Equal(new Vector3(0.5f - before.vertices[i].x, before.vertices[i].y, before.vertices[i].z), m.vertices[i]);
			Assert.Equal(new[] { before.triangles[1], before.triangles[0], before.triangles[2] }, new[] { m.triangles[0], m.triangles[1], m.triangles[2] });
			Assert.Equal(before.triangles, c.GetComponent<MeshFilter>().sharedMesh.triangles);
			GameObject[] upsideDown = { GameObject.CreatePrimitive(PrimitiveType.Cube) };
			// With "-" in the first two entries, the object passed still gets its triangles
			// swapped.
			ODOQQCOCCD.ODQQOOCODC(ref upsideDown, ref p2, ref p2, "-/-/2~False~True~0~0~0~False~False");
			Assert.Equal(before.triangles[1], upsideDown[0].GetComponent<MeshFilter>().sharedMesh.triangles[0]);
			ODOQQCOCCD.CleanMeshes(a.transform.parent.gameObject);
			// Cleaning empties the temp container, which is named after the namespace.
			Assert.Equal(0, GameObject.Find(typeof(ODOQQCOCCD).Namespace + " temp container").transform.childCount);
		}

		[Fact]
		public void RegistrationWithoutAServerReturnsItsEmptyAnswerAndSetsNoRegisteredFlag()
		{
			// With no server the call gives an empty string and leaves the registered flag false.
			Assert.Equal("", OCQDDQOCOO.OOODQQCQCO("user name", "mail@host", "serial"));
			Assert.False(OCQDDQOCOO.ODDDQDCODD);
		}
	}
}
