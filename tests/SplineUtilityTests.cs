using System.Collections;
using EasyRoads3D;
using UnityEngine;
using Xunit;

namespace Roads.Tests
{
	public class SplineUtilityTests
	{
		[Fact]
		public void CalculatePointsSpacesPointsBetweenTheInnerNodes()
		{
			ArrayList nodes = new ArrayList { new Vector3(0, 0, 0), new Vector3(0, 0, 10), new Vector3(10, 0, 20), new Vector3(20, 0, 20), new Vector3(30, 0, 30) };
			Vector3[] points = SplineUtility.CalculatePoints(nodes, 1f);
			Assert.True(points.Length > 20);
			// The outer nodes only shape the curve; the points run from the second node to the
			// fourth.
			Assert.True(Vector3.Distance(points[0], new Vector3(0, 0, 10)) < 1.5f);
			Assert.True(Vector3.Distance(points[points.Length - 1], new Vector3(20, 0, 20)) < 1.5f);
			// Neighbouring points are always more than the 1 unit spacing apart.
			for (int i = 1; i < points.Length; i++) Assert.True(Vector3.Distance(points[i - 1], points[i]) > 1f);
		}

		[Fact]
		public void CatmullRomPassesThroughTheInnerNodes()
		{
			Vector3 p0 = new Vector3(-5, 1, 0), p1 = new Vector3(0, 2, 0), p2 = new Vector3(5, 3, 4), p3 = new Vector3(9, 0, 9);
			// Catmull-Rom gives p1 at t = 0 and p2 at t = 1.
			Assert.Equal(p1, SplineUtility.CatmullRom(p0, p1, p2, p3, 0f));
			Assert.Equal(p2, SplineUtility.CatmullRom(p0, p1, p2, p3, 1f));
		}

		[Fact]
		public void ExtruderHeightsComeFromEachSidesNodes()
		{
			Vector3[] tr = new Vector3[8];
			for (int i = 0; i < 4; i++) { tr[i] = new Vector3(i, 2, 0); tr[i + 4] = new Vector3(i, 7, 0); }
			float[] h1 = new float[2], h2 = new float[3];
			// The first four entries of tr are one side at height 2, the last four the other side
			// at height 7; each side's heights take that side's y.
			SplineUtility.CalculateExtruderHeights(tr, new float[] { 0f, 0.5f }, new float[] { 0f, 0.5f, 1f }, ref h1, ref h2);
			Assert.Equal(new float[] { 2, 2 }, h1);
			Assert.Equal(new float[] { 7, 7, 7 }, h2);
		}
	}
}
