using System;
using UnityEngine;

namespace EasyRoads3D
{
	/// <summary>Roundabouts, and the rounded caps of roads that end in a dead end.</summary>
	public static class roadEndRoundabout
	{
		public static void BuildRoundabout(RoadObjectScript scr)
		{
			throw new NotImplementedException("roundabouts: intersections job");
		}

		public static void CulDeSacStart(int segments, RoadObjectScript scr)
		{
			throw new NotImplementedException("dead ends: intersections job");
		}

		public static void CulDeSacEnd(int segments, RoadObjectScript scr)
		{
			throw new NotImplementedException("dead ends: intersections job");
		}

		public static void RebuildMesh(RoadObjectScript scr)
		{
			throw new NotImplementedException("dead ends: intersections job");
		}
	}
}
