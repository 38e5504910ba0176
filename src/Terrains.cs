using UnityEngine;

namespace EasyRoads3D
{
	/// <summary>A terrain and the id of its backup folder.</summary>
	public class Terrains
	{
		public Terrain terrain;
		public string id;
	}
}
