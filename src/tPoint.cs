namespace EasyRoads3D
{
	/// <summary>One cell of a heightmap, alphamap or detail layer, and a value kept for it.</summary>
	public class tPoint
	{
		public int x;
		public int z;
		public int v;
	}
}
