/*
 * Marks a Unity object with a public terrain identifier string.
 */
using UnityEngine;


namespace EasyRoads3D
{
    public class EasyRoads3DTerrainID : MonoBehaviour
    {
        public string terrainid;
    }
}
