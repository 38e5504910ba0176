using UnityEngine;
using System.Collections.Generic;

namespace EasyRoads3D
{
	/// <summary>State shared by the road builders: the check values, and tidying of a road's objects.</summary>
	public static class OCCDCDCODQ
	{
		public static int OCQQOCOQDC;
		public static int ODCCQCODDC;
		public static int ODQCDDCQCD;
		public static int OOODCOCOCD;

		/// <summary>The check value to go on with; nothing here changes it.</summary>
		public static int OQQDDDODQC(int value)
		{
			return value;
		}

		/// <summary>Removes the empty objects left under tr: children with no other component and no children.</summary>
		public static void OQODQODODC(Transform tr)
		{
			List<GameObject> unused = new List<GameObject>();
			foreach (Transform child in tr)
			{
				if (child.childCount == 0 && child.GetComponents(typeof(Component)).Length == 1) unused.Add(child.gameObject);
			}
			foreach (GameObject go in unused) Object.DestroyImmediate(go);
		}
	}
}
