/*
 * Rebuilds a road's hidden segment meshes from the entries in OQOOQQCDQD, each entry holding
 * parallel point lists and an object1 transform. OOCQOQODQD runs only when ODCCQCODDC equals
 * OODOODDOCC, a field that GetCheckValue1 sets. In the main loop, each entry's points are split
 * near their middle: the leading rows are appended to the rows carried over from the entry before
 * and meshed onto a child of that entry's object, while the trailing rows are carried forward.
 * After the loop, the leftover rows become one more mesh, joined to the first entry's rows when
 * OOQDOOQQ is set. The fields C0AA1, aj, al and am serve as shared scratch buffers and are
 * reallocated at several points.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EasyRoads3D
{
    public partial class OCQDDQOCOO
    {
        public void OOCQOQODQD()
        {

            // The method does nothing unless ODCCQCODDC matches OODOODDOCC. GetCheckValue1 below
            // sets that field to x when x is above 2, and to x - 1 otherwise.
            if (ODCCQCODDC != OODOODDOCC) return;
            // Each per-segment buffer holds two vertices per point, and (totalPoints - 1) * 2 triangles of 3
            // indices each; with totalPoints = 5 that is 10 vertices and 24 indices. When totalPoints is 0 or less the
            // old buffers are kept.
            if (totalPoints > 0)
            {
                C0AA1 = new Vector3[totalPoints * 2];
                aj = new Vector2[totalPoints * 2];
                ak = new int[(totalPoints - 1) * 2 * 3];
                al = new Color[totalPoints * 2];

                an = new Vector3[totalPoints * 2];
                ao = new Vector2[totalPoints * 2];
                ap = new int[(totalPoints - 1) * 2 * 3];
                aq = new Color[totalPoints * 2];

                ar = new Vector3[totalPoints * 2];
                at = new Vector2[totalPoints * 2];
                B1AAA = new int[(totalPoints - 1) * 2 * 3];
                C1AA1 = new Color[totalPoints * 2];

                // Three column gaps per row with six indices per quad give (totalPoints - 1) * 18
                // indices. With totalPoints = 5 that is 72. The main loop sizes am again for each
                // entry.
                am = new int[(totalPoints - 1) * (2 + 1) * 6];
            }
            if (debugFlag) Debug.Log("debug: step 9");
            // Overwrites the last element of every point list in the final entry with the first
            // element from entry 1, so that the final entry ends where entry 1 starts. At least
            // two entries are needed here.
            if (OOQDOOQQ)
            {
                OQCOCDCODC own = OQOOQQCDQD[1];
                OQCOCDCODC nex = OQOOQQCDQD[OQOOQQCDQD.Count - 1];

                nex.OQCOQQOCCO[nex.OQCOQQOCCO.Count - 1] = own.OQCOQQOCCO[0];
                nex.ODOODOCCOQ[nex.ODOODOCCOQ.Count - 1] = own.ODOODOCCOQ[0];
                nex.lsArray[nex.lsArray.Count - 1] = own.lsArray[0];
                nex.rsArray[nex.rsArray.Count - 1] = own.rsArray[0];
                nex.OQCCODCCOC[nex.OQCCODCCOC.Count - 1] = own.OQCCODCCOC[0];
                nex.OQCOODCCCQ[nex.OQCOODCCCQ.Count - 1] = own.OQCOODCCCQ[0];
            }


            OCOQQOQCQD();



            // When terrainRendered is set, all work is handed to RoadOOCQOQODQD with the arguments
            // shown, and none of the mesh building below runs.
            if (terrainRendered)
            {
                RoadOOCQOQODQD(1, 12, "", true);
                return;
            }

            if (cs == 10)
            {
                cs = OCCDCDCODQ.OQQDDDODQC(cs);
            }

            int terrainLength = 0;
            int count = 0;
            Vector3[] terrainCoords = new Vector3[0];
            Vector3[] terrainCoordList = new Vector3[0];
            int segments = 0;
            int segments2 = 0;
            int preSegments1 = 0;
            int preSegments2 = 0;
            int extraSegment = 0;
            int cycle = 0;
            Vector3 prevHeight = Vector3.zero;

            GameObject go = null;
            GameObject go2 = null;
            Transform tr = null;
            Transform tr2 = null;
            MeshFilter mf;
            MeshCollider mc;

            OQCOCDCODC blob1 = OQOOQQCDQD[0];
            tr = blob1.object1;

            OQCOCDCODC foo = OQOOQQCDQD[0];
            Vector3 prevPos1 = foo.position;
            float aTerrainLength;
            Vector3 fromToPos = Vector3.zero;

            // go and go2 end up as the last child of the first entry's object1, and stay null if
            // it has no children. go2 keeps this value and receives the joined mesh when OOQDOOQQ
            // is set.
            foreach (Transform child in tr)
            {
                go = child.gameObject;
                go2 = child.gameObject;

            }

            if (debugFlag) Debug.Log("debug: step 10 " + count);
            // The loop starts at entry 1 because each pass finishes the mesh of entry i - 1. That
            // mesh is made from the rows carried over from entry i - 1 plus the leading rows of
            // entry i.
            for (int i = 1; i < OQOOQQCDQD.Count; i++)
            {
                OQCOCDCODC blob = OQOOQQCDQD[i];

                // aFlag describes the previous entry and aFlag2 the current one. Each is true when
                // its entry is not rendered, has OCOOQOCDDC set, or bz is set. A false flag trims
                // the triangle range below.
                bool aFlag = true;
                bool aFlag2 = true;

                if (i > 0)
                {
                    OQCOCDCODC nextNode = OQOOQQCDQD[i - 1];
                    if (!nextNode.renderFlag || nextNode.OCOOQOCDDC || bz)
                    {
                        aFlag = true;
                    }
                    else
                    {
                        aFlag = false;
                    }
                }
                if (!blob.renderFlag || blob.OCOOQOCDDC || bz)
                {
                    aFlag2 = true;
                }
                else
                {
                    aFlag2 = false;
                }

                terrainLength += blob.OQCCODCCOC.Count;
                fromToPos = (blob.position - prevPos1).normalized;
                aTerrainLength = 0;

                tr = blob.object1;

                // Half the points, rounded up, go into the leading part. For example, 7 points
                // give Ceil(3.5) = 4.
                segments = (int)Mathf.Ceil(blob.OQCOQQOCCO.Count / 2f);

                if (segments < blob.OQCOQQOCCO.Count / 2f)
                {
                    extraSegment = 1;
                }
                else
                {
                    extraSegment = 0;
                }
                extraSegment = 0;

                if (i < OQOOQQCDQD.Count)
                {
                    OQCOCDCODC prevBlob = OQOOQQCDQD[i - 1];
                    tr2 = prevBlob.object1;
                }
                else
                {

                    preSegments1 = 0;
                }

                // Room for the carried rows (preSegments1), the leading rows and one extra row, at
                // four vertices per row. With segments = 4 and preSegments1 = 0 that is 20
                // vertices and 48 indices.
                C0AA1 = new Vector3[(segments + preSegments1 + 1) * 4];
                aj = new Vector2[(segments + preSegments1 + 1) * 4];
                ak = new int[((segments + preSegments1 + 1) - 1) * 12];
                al = new Color[(segments + preSegments1 + 1) * 4];

                preSegments2 = (int)Mathf.Ceil((float)(terrainCoordList.Length / 4));

                preSegments2 = ((int)Mathf.Floor((float)(terrainCoordList.Length / 4)) - cycle);

                // Row offset at which this entry's rows are written into C0AA1. It is one row
                // earlier when cycle is 1, so the first new row overwrites the last carried row.
                preSegments2 = preSegments1 - cycle;

                // Puts the previous entry's trailing rows at the start of C0AA1, ahead of this
                // entry's leading rows.
                if (terrainCoordList.Length > 0)
                {
                    terrainCoordList.CopyTo(C0AA1, 0);
                }

                // Holds the trailing rows of this entry for the next pass, or for the closing mesh
                // after the loop.
                terrainCoordList = new Vector3[segments * 4];

                segments2 = segments + preSegments2 + 1;

                // A cleared bx ends the whole method here, before any mesh is built or any file is
                // written.
                if (!bx) return;

                // The count of OQCCODCCOC sets the bound, so ptsArray, lsArray, rsArray,
                // OQCOQQOCCO and ODOODOCCOQ must each be at least that long.
                for (int j = 0; j < blob.OQCCODCCOC.Count; j++)
                {
                    // prevHeight carries over between entries, so only the very first point of
                    // entry 1 adds no distance. av totals over the whole road, and aTerrainLength
                    // totals within this entry.
                    if (j > 0 || i > 1)
                    {
                        float distance = Vector3.Distance(blob.ptsArray[j], prevHeight);
                        av += distance;
                        aTerrainLength += distance;
                    }
                    prevHeight = blob.ptsArray[j];

                    // Raises each side point to at least a floor height. The floor is taken from
                    // the straight line out of the previous entry's position, at the distance
                    // walked so far, plus waterLevel. With a floor of 2.5, a side point at y 2.1
                    // becomes 2.5, while one at 3 is left as it is.
                    if (objectType == 1)
                    {
                        Vector3 checkPos = prevPos1 + fromToPos * aTerrainLength;
                        checkPos.y += blob.waterLevel;

                        Vector3 offsetValue = blob.lsArray[j];
                        Vector3 check = blob.ptsArray[j];
                        if (offsetValue.y < checkPos.y) offsetValue.y = checkPos.y;
                        blob.lsArray[j] = offsetValue;

                        offsetValue = blob.rsArray[j];
                        check = blob.ptsArray[j];
                        if (offsetValue.y < checkPos.y) offsetValue.y = checkPos.y;
                        blob.rsArray[j] = offsetValue;
                    }

                    // count equals j here because it is reset after each entry, so trailing point
                    // j lands in row j - segments. With 7 points and segments = 4, rows 0 to 2 are
                    // filled and row 3 stays zero.
                    if (j >= segments + extraSegment)
                    {
                        terrainCoordList[(count - segments - extraSegment) * 4] = blob.lsArray[j] - tr.position;
                        terrainCoordList[(count - segments - extraSegment) * 4 + 1] = blob.OQCOQQOCCO[j] - tr.position;
                        terrainCoordList[(count - segments - extraSegment) * 4 + 2] = blob.ODOODOCCOQ[j] - tr.position;
                        terrainCoordList[(count - segments - extraSegment) * 4 + 3] = blob.rsArray[j] - tr.position;
                    }

                    // Rows are made relative to the previous entry's transform, because the mesh
                    // belongs to that entry's child. The point at j == segments goes into both
                    // buffers, which gives the seam row. Each row runs left side, OQCOQQOCCO,
                    // ODOODOCCOQ, right side.
                    if (j <= segments)
                    {
                        C0AA1[(preSegments2 + count) * 4] = blob.lsArray[j] - tr2.position;
                        C0AA1[(preSegments2 + count) * 4 + 1] = blob.OQCOQQOCCO[j] - tr2.position;
                        C0AA1[(preSegments2 + count) * 4 + 2] = blob.ODOODOCCOQ[j] - tr2.position;
                        C0AA1[(preSegments2 + count) * 4 + 3] = blob.rsArray[j] - tr2.position;
                    }

                    count++;

                    preSegments1 = segments;
                }

                if (OCCDCDCODQ.OCQQOCOQDC == -1) return;

                int a = 0;
                int aa = segments2;
                // A rendered previous entry skips the carried rows except the last one. A rendered
                // current entry drops its segments + 1 leading rows from the end.
                if (!aFlag) a = Mathf.Max(preSegments2 - 1, 0);
                if (!aFlag2) aa -= (segments + 1);

                int widthSegments = 4;

                am = new int[(widthSegments - 1) * Mathf.Max(aa - 1, 0) * 6];

                int index = 0;
                // Each pair of adjacent rows j and j + 1 gets two triangles for each of the three
                // column gaps. For j = 0 and k = 0 these are the indices 0, 1, 5 and 4, 0, 5.
                for (int z = 1, j = a; j < aa - z; j += z)
                {
                    for (int k = 0; k < widthSegments - 1; k++)
                    {
                        am[index] = j * widthSegments + k;
                        am[index + 1] = j * widthSegments + k + 1;
                        am[index + 2] = (j + z) * widthSegments + k + 1;
                        am[index + 3] = (j + z) * widthSegments + k;
                        am[index + 4] = j * widthSegments + k; ;
                        am[index + 5] = (j + z) * widthSegments + k + 1;
                        index += 6;
                    }
                }

                // A last vertex equal to Vector3.zero, as happens when an odd point count leaves
                // the final row unwritten, sets cycle. The next entry then starts writing one row
                // earlier.
                if (terrainCoordList[(terrainCoordList.Length) - 1] == Vector3.zero)
                {
                    cycle = 1;
                }
                else
                {
                    cycle = 0;
                }

                // Vertices are assigned before triangles because Unity checks the indices against
                // the current vertex count. The colors and UV arrays have the same length as the
                // vertices, filled with default values, and the tangents are zero vectors.
                Mesh quadMesh = new Mesh();
                quadMesh.Clear();
                quadMesh.vertices = C0AA1;
                quadMesh.colors = al;
                quadMesh.uv = aj;
                quadMesh.tangents = new Vector4[C0AA1.Length];
                quadMesh.triangles = am;
                quadMesh.RecalculateNormals();

                mf = (MeshFilter)go.GetComponent(typeof(MeshFilter));
                // The mesh this child held before is destroyed before the new one is assigned.
                if (mf.sharedMesh != null) Object.DestroyImmediate(mf.sharedMesh);
                mf.sharedMesh = quadMesh;
                go.layer = 31;
                if (go.GetComponent(typeof(MeshCollider)))
                {
                    mc = (MeshCollider)go.GetComponent(typeof(MeshCollider));
                    mc.sharedMesh = quadMesh;
                }
                // The renderer ends up disabled and the object inactive, so the mesh remains on
                // layer 31 for the filter and any collider but is not drawn.
                go.GetComponent<Renderer>().enabled = true;
                go.GetComponent<Renderer>().enabled = false;
                go.active = false;

                // Entry 1's combined rows are kept so that they can be joined after the loop when
                // OOQDOOQQ is set.
                if (i == 1)
                {
                    terrainCoords = new Vector3[C0AA1.Length];
                    C0AA1.CopyTo(terrainCoords, 0);
                }

                // go moves to the last child of this entry's object1, which the next pass then
                // meshes as the previous entry.
                count = 0;
                foreach (Transform child in tr)
                {
                    go = child.gameObject;
                }
                preSegments1 = segments;
                prevPos1 = blob.position;
            }

            int overlaps = 2;
            if (OOQDOOQQ)
            {
                // The trailing rows overlap entry 1's rows by one row: the first row of
                // terrainCoords overwrites the last row of terrainCoordList. With 16 and 20
                // vertices that gives 32 vertices, or 8 rows, and 126 indices.
                C0AA1 = new Vector3[terrainCoords.Length + terrainCoordList.Length - 4];
                al = new Color[terrainCoords.Length + terrainCoordList.Length - 4];
                aj = new Vector2[terrainCoords.Length + terrainCoordList.Length - 4];
                terrainCoordList.CopyTo(C0AA1, 0);
                terrainCoords.CopyTo(C0AA1, terrainCoordList.Length - 4);

                segments2 = (int)(C0AA1.Length / 4f);
                preSegments1 = 4;

                am = new int[(preSegments1 - 1) * (segments2 - 1) * 6];

                int index = 0;
                for (int z = 1, j = 0; j < segments2 - z; j += z)
                {
                    for (int k = 0; k < preSegments1 - 1; k++)
                    {
                        am[index] = j * preSegments1 + k;
                        am[index + 1] = j * preSegments1 + k + 1;
                        am[index + 2] = (j + z) * preSegments1 + k + 1;
                        am[index + 3] = (j + z) * preSegments1 + k;
                        am[index + 4] = j * preSegments1 + k; ;
                        am[index + 5] = (j + z) * preSegments1 + k + 1;
                        index += 6;
                    }
                }

                Mesh mesh2 = new Mesh();
                mesh2.Clear();
                mesh2.vertices = C0AA1;
                mesh2.colors = al;
                mesh2.uv = aj;
                mesh2.tangents = new Vector4[C0AA1.Length];
                mesh2.triangles = am;
                mesh2.RecalculateNormals();

                mf = (MeshFilter)go2.GetComponent(typeof(MeshFilter));
                mf.sharedMesh = mesh2;
                go2.layer = 31;
                if (go.GetComponent(typeof(MeshCollider)))
                {
                    mc = (MeshCollider)go2.GetComponent(typeof(MeshCollider));
                    mc.sharedMesh = mesh2;
                }

            }
            else
            {
                // Without OOQDOOQQ, the last entry's trailing rows alone become the mesh of go,
                // which is the last child of the last entry's object1.
                C0AA1 = new Vector3[terrainCoordList.Length];
                al = new Color[terrainCoordList.Length];
                aj = new Vector2[terrainCoordList.Length];
                terrainCoordList.CopyTo(C0AA1, 0);

                segments2 = (int)(C0AA1.Length / 4f);
                preSegments1 = 4;

                am = new int[(preSegments1 - 1) * (segments2 - 1) * 6];

                int index = 0;
                for (int z = 1, j = 0; j < segments2 - z; j += z)
                {
                    for (int k = 0; k < preSegments1 - 1; k++)
                    {
                        am[index] = j * preSegments1 + k;
                        am[index + 1] = j * preSegments1 + k + 1;
                        am[index + 2] = (j + z) * preSegments1 + k + 1;
                        am[index + 3] = (j + z) * preSegments1 + k;
                        am[index + 4] = j * preSegments1 + k; ;
                        am[index + 5] = (j + z) * preSegments1 + k + 1;
                        index += 6;
                    }
                }

                Mesh mesh2 = new Mesh();
                mesh2.Clear();
                mesh2.vertices = C0AA1;
                mesh2.colors = al;
                mesh2.uv = aj;
                mesh2.tangents = new Vector4[C0AA1.Length];
                mesh2.triangles = am;
                mesh2.RecalculateNormals();

                mf = (MeshFilter)go.GetComponent(typeof(MeshFilter));
                mf.sharedMesh = mesh2;
                go.layer = 31;
                if (go.GetComponent(typeof(MeshCollider)))
                {
                    mc = (MeshCollider)go.GetComponent(typeof(MeshCollider));
                    mc.sharedMesh = mesh2;
                }
                go.GetComponent<Renderer>().enabled = false;
                go.active = false;
            }

            // Passes totalPoints as a string, along with C2AA1 and bv, to
            // ERFileManager.totalptsFileWrite. This only runs when the loop did not return early.
            ERFileManager helper = new ERFileManager();
            helper.totalptsFileWrite(totalPoints.ToString(), C2AA1, bv);
            // A road of two entries or more ends here, so no entry is overwritten by the one
            // before it.
            if (OQOOQQCDQD.Count >= overlaps) return;

            for (int t = 0; t < OQOOQQCDQD.Count - 1; t++)
            {
                OQOOQQCDQD[t + 1] = OQOOQQCDQD[t];
            }

            if (debugFlag) Debug.Log("debug: step 11 " + OQOOQQCDQD.Count);
        }

        /// <summary>
        /// Setting OODOODDOCC here changes the gate at the top of OOCQOQODQD. For example, x = 3
        /// stores 3 and returns ch * C5AA1 - 2, while x = 2 stores 1 and returns ch * ci - 2.
        /// </summary>
        int GetCheckValue1(int x)
        {
            if (x > 2)
            {
                OODOODDOCC = x;
            }
            else
            {
                OODOODDOCC = x - 1;
            }

            if (x > 2)
            {
                return ch * C5AA1 - 2;
            }
            return ch * ci - 2;
        }

        /// <summary>
        /// Stores the animation flag, wave size and wave height in their fields before calling
        /// RoadOOCQOQODQD with geo and a second argument of 0.
        /// </summary>
        public void OQQDCCCDOD(int geo, bool napplyAnimation, float nwaveSize, float nwaveHeight)
        {
            applyAnimation = napplyAnimation;
            waveSize = nwaveSize;
            waveHeight = nwaveHeight;
            RoadOOCQOQODQD(geo, 0, "", true);
        }

    }

}
