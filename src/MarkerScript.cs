using UnityEngine;

namespace EasyRoads3D
{
	/// <summary>A road marker; snappedMarker is the marker of another road that this one is snapped to.</summary>
	public class MarkerScript : MonoBehaviour
	{
		public Transform snappedMarker;
	}
}
