/*
 * Mutable data holder with no logic: a Vector3 position, two float times and two flags.
 */
using UnityEngine;

namespace EasyRoads3D
{
    public class Point
    {
        public float timeCreated;
        public Vector3 position;
        public bool lineBreak;
        public int curveFlag;
        public float Time;
    }
}
