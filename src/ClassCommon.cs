using System.Collections;
using UnityEngine;
namespace EasyRoads3D {
    /// <summary>Utilities for the runtime classes</summary>
    public class SplineUtility {
        /// <summary>Calculates the points between the nodes</summary>
        /// <param name="nodes">Nodes to use for calculating</param>
        /// <param name="faceDist">Control Points are ignored</param>
        /// <returns>The calculated points</returns>
        public static Vector3[] CalculatePoints(ArrayList nodes, float faceDist)
        {
            Vector3[] vector = (Vector3[])nodes.ToArray(typeof(Vector3));
            float num = 0.0f;
            Vector3 a = Vector3.zero;
            ArrayList arrayList = new ArrayList();
            // Only segments with a node on each side are sampled, so the first and last nodes act
            // as tangent guides; fewer than four nodes yields an empty array.
            for (int i = 1; i < vector.Length - 2; i++)
            {
                float num2 = Vector3.Distance(vector[i], vector[i + 1]);
                // Step of 0.2 world units along a segment: a 10-unit segment gives 0.02 per step,
                // about 50 samples; coincident nodes make num2 zero and the step infinite.
                float num3 = 0.2f / num2;
                // num is never changed, so every segment starts sampling at t = 0.
                float num4 = num;
                while ((double)num4 < 1.0)
                {
                    Vector3 vector3 = CatmullRom(vector[i-1], vector[i], vector[i + 1], vector[i + 2], num4);
                    // A point is kept only when farther than faceDist from the last kept point,
                    // which also applies across segment boundaries.
                    if ((double)Vector3.Distance(a, vector3) > (double)faceDist)
                    {
                        a = vector3;
                        arrayList.Add(vector3);
                    }
                    num4 += num3;
                }
            }
            return (Vector3[])arrayList.ToArray(typeof(Vector3));
        }
        /// <summary>Calculates the heigths for the side extruders</summary>
        /// <param name="tr"> Points to use for calculating</param>
        /// <param name="distances1">distances1 The positions on the left side of the road where the extruder starts</param>
        /// <param name="distances2">distances2 The positions on the right side of the road where the extruder starts</param>
        public static void CalculateExtruderHeights(Vector3[] tr, float[] distances1, float[] distances2, ref float[] heights1, ref float[] heights2)
        {
            Vector3 v = Vector3.zero;
            if (distances1 != null)
            {
                for (int i = 0; i < distances1.Length; i++)
                {
                    float t = distances1[i];
                    // tr[0..3] are the four control nodes of the left side; heights1 must be at
                    // least as long as distances1.
                    v = CatmullRom(tr[0], tr[1], tr[2], tr[3], t);
                    heights1[i] = v.y;
                }
            }
            if (distances2 != null)
            {
                for (int j = 0; j < distances2.Length; j++)
                {
                    float t = distances2[j];
                    // tr[4..7] are the control nodes of the right side, so tr needs at least eight
                    // entries whenever distances2 is set.
                    v = CatmullRom(tr[4], tr[5], tr[6], tr[7], t);
                    heights2[j] = v.y;
                }
            }
        }
        /// <summary>Calculates a Catmull-Rom spline</summary>
        /// <param name="P0">Node 0</param>
        /// <param name="P1">Node 1</param>
        /// <param name="P2">Node 2</param>
        /// <param name="P3">Node 3</param>
        /// <param name="t">Value between 0-1</param>
        /// <returns>The calculated position</returns>
        public static Vector3 CatmullRom(Vector3 P0, Vector3 P1, Vector3 P2, Vector3 P3, float t)
        {
            float num = t * t;
            float num2 = num * t;
            // Tangents are half the span between each node's neighbours, so the curve passes
            // through P1 at t = 0 and P2 at t = 1.
            Vector3 vector = 0.5f * (P2 - P0);
            Vector3 vector2 = 0.5f * (P3 - P1);
            float num3 = 2f * num2 - 3f * num + 1f;
            float num4 = -2f * num2 + 3f * num;
            float num5 = num2 - 2f * num + t;
            float num6 = num2 - num;
            return num3 * P1 + num4 * P2 + num5 * vector + num6 * vector2;
        }
    }
    /// <summary>Contains the UV vertex data of the object and procedural object</summary>
    public class UVClass
    {
        public int[] proceduralVertices;
        public GameObject go;
        public int[] goVertices;
    }
}
