/*
 * Builds Unity meshes for a chain of segments held in OQOQQQODDQ, meshing each segment from index
 * 1 onward. Each point of a segment becomes a row of four vertices taken from lsArray, OOCDQQOQCO,
 * ODDQQCQCOQ and rsArray. The first halfCount+1 points go into the mesh of the previous segment's
 * child object, and the later points are carried in nextVerts to the front of the next iteration's
 * vertex array. Each mesh is handed to that child's MeshFilter and, if present, its MeshCollider.
 * When OOQDOOQQ is set, the chain is closed by joining the leftover rows with the first meshed
 * segment. The fields C0AA1, ap, ar and at are rebuilt many times as working buffers, while
 * rightVecs, leftVecs and bb keep growing across the whole run.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EasyRoads3D {
    public partial class OCDQQDODDO {
        /// <summary>
        /// Calls OQCQDQQODC before any meshing, and may return early at three points: when
        /// terrainRendered is true, when cp is false, or when there are more than two segments.
        /// Reads OQOQQQODDQ[0] unconditionally, and the closed path also reads index 1.
        /// </summary>
        public void OCOQOODODQ() {
            // Presizes the buffers from ᙅ, using two vertices per unit and (ᙅ-1)*6 indices; with ᙅ
            // = 5 that gives 10 vertices and 24 indices. C0AA1, ap, ar and at are reallocated per
            // segment further down.
            if (ᙅ > 0) {
                C0AA1 = new Vector3[ᙅ * 2];
                ap = new Vector2[ᙅ * 2];
                aq = new int[(ᙅ - 1) * 6];
                ar = new Color[ᙅ * 2];
                au = new Vector3[ᙅ * 2];
                av = new Vector2[ᙅ * 2];
                aw = new int[(ᙅ - 1) * 6];
                ax = new Color[ᙅ * 2];
                ay = new Vector3[ᙅ * 2];
                az = new Vector2[ᙅ * 2];
                B1AAA = new int[(ᙅ - 1) * 6];
                C1AA1 = new Color[ᙅ * 2];
                at = new int[(ᙅ - 1) * 18];
            }

            if (debugFlag) { Debug.Log("debug: step 9"); }

            // Closing the chain: the final entry of each of the last segment's six point lists is
            // overwritten with entry 0 of segment 1, the first segment the loop meshes, so the end
            // meets the start.
            if (OOQDOOQQ) {
                ODOCCCODDC firstSegment = OQOQQQODDQ[1];
                ODOCCCODDC lastSegment = OQOQQQODDQ[OQOQQQODDQ.Count - 1];

                lastSegment.OOCDQQOQCO[lastSegment.OOCDQQOQCO.Count - 1] = firstSegment.OOCDQQOQCO[0];
                lastSegment.ODDQQCQCOQ[lastSegment.ODDQQCQCOQ.Count - 1] = firstSegment.ODDQQCQCOQ[0];
                lastSegment.lsArray[lastSegment.lsArray.Count - 1] = firstSegment.lsArray[0];
                lastSegment.rsArray[lastSegment.rsArray.Count - 1] = firstSegment.rsArray[0];
                lastSegment.OQCCQQQCDD[lastSegment.OQCCQQQCDD.Count - 1] = firstSegment.OQCCQQQCDD[0];
                lastSegment.OCOODDDDCD[lastSegment.OCOODDDDCD.Count - 1] = firstSegment.OCOODDDDCD[0];
            }

            //create the mesh object
            OQCQDQQODC();

            // Here the mesh work is handed to RoadOCOQOODODQ and nothing below runs.
            if (terrainRendered == true) {
                //terrain already rendered for these points
                RoadOCOQOODODQ(1, 0, "", true);
                return;
            }

            if (dl == 10) { dl = ODOQCOCOQC.ODDDQCDQCD(dl); }

            int rowIndex = 0;
            int rowCount = 0;
            Vector3[] nextVerts = new Vector3[0],
                    firstVerts = new Vector3[0];
            // halfCount is the number of the current segment's points meshed into the previous
            // object, and prevHalfCount is the same for the previous segment. offset is the number
            // of carried rows at the front of C0AA1, and shift (0 or 1) corrects offset when the
            // carried block ended in an unfilled row.
            int halfCount = 0, prevHalfCount = 0, offset = 0, extra = 0, shift = 0;
            Vector3 prevPoint = Vector3.zero;
            GameObject meshObject = null;
            GameObject firstMeshObject = null;
            Transform segmentTransform = null, prevTransform = null;
            MeshFilter meshFilter;
            MeshCollider meshCollider;

            ODOCCCODDC segment = OQOQQQODDQ[0];
            segmentTransform = segment.object1;
            ODOCCCODDC prevSegment;

            ODOCCCODDC startSegment = OQOQQQODDQ[0];
            Vector3 startPosition = startSegment.position;
            float distance;
            Vector3 direction = Vector3.zero;

            // Keeps the last child of segment 0's object; the first loop iteration writes its mesh
            // onto that child.
            foreach (Transform child in segmentTransform) {
                meshObject = child.gameObject;
                firstMeshObject = child.gameObject;
            }

            if (debugFlag) { Debug.Log("debug: step 10 " + rowIndex); }

            // Iteration i writes into meshObject, which belongs to segment i-1, so each object's
            // mesh spans its own carried rows plus the first half of the following segment.
            for (int segmentIndex = 1; segmentIndex < OQOQQQODDQ.Count; segmentIndex++) {
                segment = OQOQQQODDQ[segmentIndex];

                bool keepStart = true;
                bool keepEnd = true;

                if (segmentIndex > 0) {
                    prevSegment = OQOQQQODDQ[segmentIndex - 1];
                    // The start is kept when the previous segment has neither renderFlag nor
                    // tunnelFlag, or has OQQCQCQQCO set, or cs is set; otherwise the leading
                    // carried rows are trimmed below.
                    if ((!prevSegment.renderFlag && !prevSegment.tunnelFlag) || (prevSegment.OQQCQCQQCO || cs)) {
                        keepStart = true;
                    }
                    else {
                        keepStart = false;
                    }
                }

                // Same test on the current segment; a false result drops this segment's rows from
                // the triangle range.
                if ((!segment.renderFlag && !segment.tunnelFlag) || (segment.OQQCQCQQCO || cs)) {
                    keepEnd = true;
                }
                else {
                    keepEnd = false;
                }

                // direction and distance trace a straight line from the previous segment's
                // position; they are used only for the water level below.
                direction = (segment.position - startPosition).normalized;
                distance = 0;

                segmentTransform = segment.object1;

                // With 7 points, halfCount = 4: points 0 to 4 go into C0AA1 and points 4 to 6 go
                // into nextVerts, so point 4 appears in both and the two meshes share that row.
                halfCount = Mathf.CeilToInt(segment.OOCDQQOQCO.Count / 2.0f); //len of cur mesh
                extra = 0;
                if (segmentIndex < OQOQQQODDQ.Count) {
                    // Rows written to C0AA1 are made local to this transform, since that segment's
                    // child receives the mesh.
                    ODOCCCODDC previous = OQOQQQODDQ[segmentIndex - 1];
                    prevTransform = previous.object1;
                }
                else
                { prevHalfCount = 0; }

                // Four vertices per row, with room for carried rows plus halfCount+1 new ones;
                // halfCount 4 and prevHalfCount 3 give 8 rows and 32 vertices. ar and ap stay at
                // default values.
                C0AA1 = new Vector3[(halfCount + prevHalfCount + 1) * 4];
                ap = new Vector2[(halfCount + prevHalfCount + 1) * 4];
                aq = new int[((halfCount + prevHalfCount + 1 - 1) * 6 * 2)];
                ar = new Color[(halfCount + prevHalfCount + 1) * 4];

                // Example: the previous segment had 7 points and halfCount 4, so it carried 3
                // filled rows, shift became 1, and offset = 4 - 1 = 3.
                offset = prevHalfCount - shift;

                if (nextVerts.Length > 0) {
                    nextVerts.CopyTo(C0AA1, 0);
                }

                nextVerts = new Vector3[halfCount * 4];
                // Carried rows plus rows 0 to halfCount of this segment; in the example, 3 + 4 + 1
                // = 8.
                rowCount = halfCount + offset + 1;

                // Returning here leaves this and all later segments without new meshes.
                if (!cp) { return; }

                for (int pointIndex = 0; pointIndex < segment.OQCCQQQCDD.Count; pointIndex++) {
                    // The very first point of segment 1 has no predecessor. Later, prevPoint
                    // carries across segments, so the gap between segments is counted both in bb
                    // and in this segment's distance.
                    if (pointIndex > 0 || segmentIndex > 1) {
                        float pointDistance = Vector3.Distance(segment.ptsArray[pointIndex], prevPoint);
                        bb += pointDistance;
                        distance += pointDistance;
                    }

                    prevPoint = segment.ptsArray[pointIndex]; //for length

                    // Every point of every segment is appended; nothing in this method clears
                    // these lists.
                    rightVecs.Add(segment.OQCCQQQCDD[pointIndex]);
                    leftVecs.Add(segment.OCOODDDDCD[pointIndex]);

                    //for water bed flattening
                    if (objectType == 1) {
                        Vector3 waterCenter = startPosition + direction * distance;
                        waterCenter.y += segment.waterLevel;
                        Vector3 edge = segment.lsArray[pointIndex];
                        if (edge.y < waterCenter.y) {
                            edge.y = waterCenter.y;
                        }
                        segment.lsArray[pointIndex] = edge;

                        edge = segment.rsArray[pointIndex];
                        if (edge.y < waterCenter.y) {
                            edge.y = waterCenter.y;
                        }
                        segment.rsArray[pointIndex] = edge;
                    }

                    // Rows from halfCount on are stored relative to this segment's own transform,
                    // for the next mesh.
                    if (pointIndex >= halfCount + extra) {
                        nextVerts[(rowIndex - halfCount - extra) * 4] = segment.lsArray[pointIndex] - segmentTransform.position;
                        nextVerts[((rowIndex - halfCount - extra) * 4) + 1] = segment.OOCDQQOQCO[pointIndex] - segmentTransform.position;
                        nextVerts[((rowIndex - halfCount - extra) * 4) + 2] = segment.ODDQQCQCOQ[pointIndex] - segmentTransform.position;
                        nextVerts[((rowIndex - halfCount - extra) * 4) + 3] = segment.rsArray[pointIndex] - segmentTransform.position;
                    }

                    // Rows 0 to halfCount go after the carried rows, at row offset + pointIndex.
                    if (pointIndex <= halfCount) {
                        C0AA1[(offset + rowIndex) * 4] = segment.lsArray[pointIndex] - prevTransform.position;
                        C0AA1[((offset + rowIndex) * 4) + 1] = segment.OOCDQQOQCO[pointIndex] - prevTransform.position;
                        C0AA1[((offset + rowIndex) * 4) + 2] = segment.ODDQQCQCOQ[pointIndex] - prevTransform.position;
                        C0AA1[((offset + rowIndex) * 4) + 3] = segment.rsArray[pointIndex] - prevTransform.position;
                    }

                    rowIndex += 1;
                    prevHalfCount = halfCount;
                }

                int startRow = 0;
                int endRow = rowCount; //verticies length

                if (!keepStart) {
                    // Keeps only the last carried row as the joint, so offset 3 gives startRow 2.
                    startRow = Mathf.Max(offset - 1, 0);
                }

                if (!keepEnd) {
                    // Removes all of this segment's rows; for example, 8 - (4 + 1) leaves endRow
                    // 3.
                    endRow -= halfCount + 1;
                }

                int meshWidth = 4; //total ceil mesh faces (mesh width)
                // Three quads per row pair with six indices each, sized from endRow alone.
                at = new int[(meshWidth - 1) * Mathf.Max(endRow - 1, 0) * 6];

                int triIndex = 0;

                // Each adjacent row pair gives three quads split into two triangles. For row 0,
                // column 0 the indices are 0,1,5 and 4,0,5.
                for (int step = 1, row = startRow; row < endRow - step; row += step) //columns of n faces
                {
                    for (int column = 0; column < meshWidth - 1; column++) //rows of quadFace
                    {
                        at[triIndex + 0] = row * meshWidth + column;
                        at[triIndex + 1] = row * meshWidth + column + 1;
                        at[triIndex + 2] = (row + step) * meshWidth + column + 1;
                        at[triIndex + 3] = (row + step) * meshWidth + column;
                        at[triIndex + 4] = row * meshWidth + column;
                        at[triIndex + 5] = (row + step) * meshWidth + column + 1;
                        triIndex += 6;
                    }
                }

                //shift for next batch of points
                if (nextVerts[nextVerts.Length - 1] == Vector3.zero) { shift = 1; } else { shift = 0; }

                //set data to mesh
                Mesh segmentMesh = new Mesh();
                segmentMesh.Clear();
                // Vertices are assigned before triangles because Unity checks triangle indices
                // against the current vertex count. Tangents are set to zero vectors and normals
                // are recalculated from the triangles.
                segmentMesh.vertices = C0AA1;
                segmentMesh.colors = ar;
                segmentMesh.uv = ap;
                segmentMesh.tangents = new Vector4[C0AA1.Length];
                segmentMesh.triangles = at;
                segmentMesh.RecalculateNormals();

                meshFilter = (MeshFilter)meshObject.GetComponent(typeof(MeshFilter));

                // The previous mesh is destroyed immediately so it is not left behind once it is
                // replaced.
                if ((Object)meshFilter.sharedMesh != null) {
                    Object.DestroyImmediate(meshFilter.sharedMesh);
                }

                meshFilter.sharedMesh = segmentMesh;

                meshObject.layer = 31;

                if ((bool)meshObject.GetComponent(typeof(MeshCollider))) {
                    meshCollider = (MeshCollider)meshObject.GetComponent(typeof(MeshCollider));
                    meshCollider.sharedMesh = segmentMesh;
                }

                // Segment 1's complete vertex array is kept for joining in the closed case.
                if (segmentIndex == 1) {
                    firstVerts = new Vector3[C0AA1.Length];
                    C0AA1.CopyTo(firstVerts, 0);
                }

                //reset mesh before for next difference set of points
                rowIndex = 0;

                // The next iteration's mesh, or the final leftover mesh, goes onto this segment's
                // last child.
                foreach (Transform child in segmentTransform) {
                    meshObject = child.gameObject;
                }

                prevHalfCount = halfCount;
                startPosition = segment.position;
            }

            // Threshold for the early return after the helper call.
            int maxSegments = 2;

            if (OOQDOOQQ) {
                //need to combine
                C0AA1 = new Vector3[firstVerts.Length + nextVerts.Length - 4];
                ar = new Color[firstVerts.Length + nextVerts.Length - 4];
                ap = new Vector2[firstVerts.Length + nextVerts.Length - 4];
                nextVerts.CopyTo(C0AA1, 0);
                firstVerts.CopyTo(C0AA1, nextVerts.Length - 4);

                int closedRows = (int)(C0AA1.Length / 4.0f); //len of cur mesh

                int closedWidth = 4; //total ceil mesh faces (mesh width)
                at = new int[(closedWidth - 1) * (closedRows - 1) * 6];

                int closedTriIndex = 0;

                for (int step = 1, row = 0; row < closedRows - step; row += step) //columns of n faces
                {
                    for (int column = 0; column < closedWidth - 1; column++) //rows of quadFace
                    {
                        at[closedTriIndex + 0] = row * closedWidth + column;
                        at[closedTriIndex + 1] = row * closedWidth + column + 1;
                        at[closedTriIndex + 2] = (row + step) * closedWidth + column + 1;
                        at[closedTriIndex + 3] = (row + step) * closedWidth + column;
                        at[closedTriIndex + 4] = row * closedWidth + column;
                        at[closedTriIndex + 5] = (row + step) * closedWidth + column + 1;
                        closedTriIndex += 6;
                    }
                }

                Mesh closedMesh = new Mesh();
                closedMesh.Clear();
                closedMesh.vertices = C0AA1;
                closedMesh.colors = ar;
                closedMesh.uv = ap;
                closedMesh.tangents = new Vector4[C0AA1.Length];
                closedMesh.triangles = at;
                closedMesh.RecalculateNormals();

                // The joined strip replaces the mesh on segment 0's child.
                meshFilter = (MeshFilter)firstMeshObject.GetComponent(typeof(MeshFilter));
                meshFilter.sharedMesh = closedMesh;
                firstMeshObject.layer = 31;

                if ((bool)firstMeshObject.GetComponent(typeof(MeshCollider))) {
                    meshCollider = (MeshCollider)firstMeshObject.GetComponent(typeof(MeshCollider));
                    meshCollider.sharedMesh = closedMesh;
                }

            } else {
                // Open chain: the last segment's leftover rows become their own mesh on that
                // segment's last child.
                C0AA1 = new Vector3[nextVerts.Length];
                ar = new Color[nextVerts.Length];
                ap = new Vector2[nextVerts.Length];

                nextVerts.CopyTo(C0AA1, 0);

                int lastRows = (int)(C0AA1.Length / 4.0f); //len of cur

                int lastWidth = 4; //total ceil mesh faces (mesh width)
                at = new int[(lastWidth - 1) * (lastRows - 1) * 6];

                int lastTriIndex = 0;

                for (int step = 1, row = 0; row < lastRows - step; row += step) //columns of n faces
                {
                    for (int column = 0; column < lastWidth - 1; column++) //rows of quadFace
                    {
                        at[lastTriIndex + 0] = row * lastWidth + column;
                        at[lastTriIndex + 1] = row * lastWidth + column + 1;
                        at[lastTriIndex + 2] = (row + step) * lastWidth + column + 1;
                        at[lastTriIndex + 3] = (row + step) * lastWidth + column;
                        at[lastTriIndex + 4] = row * lastWidth + column;
                        at[lastTriIndex + 5] = (row + step) * lastWidth + column + 1;
                        lastTriIndex += 6;
                    }
                }

                Mesh lastMesh = new Mesh();
                lastMesh.Clear();
                lastMesh.vertices = C0AA1;
                lastMesh.colors = ar;
                lastMesh.uv = ap;
                lastMesh.tangents = new Vector4[C0AA1.Length];
                lastMesh.triangles = at;
                lastMesh.RecalculateNormals();

                meshFilter = (MeshFilter)meshObject.GetComponent(typeof(MeshFilter));
                meshFilter.sharedMesh = lastMesh;
                meshObject.layer = 31;

                if ((bool)meshObject.GetComponent(typeof(MeshCollider))) {
                    meshCollider = (MeshCollider)meshObject.GetComponent(typeof(MeshCollider));
                    meshCollider.sharedMesh = lastMesh;
                }
            }

            OOOQOCOCCC helper = new OOOQOCOCCC();
            // Receives ᙅ as a string together with bn and B5AAA.
            helper.ODOQDQODQO(ᙅ.ToString(), bn, B5AAA);

            // With more than two segments the method stops here.
            if (OQOQQQODDQ.Count > maxSegments) { return; }

            // Each pass copies entry index into index + 1, walking upward, so with two entries
            // entry 0 is copied over entry 1.
            for (int index = 0; index < OQOQQQODDQ.Count - 1; index++)
            //shift array
            { OQOQQQODDQ[index + 1] = OQOQQQODDQ[index]; }

            if (debugFlag) { Debug.Log("debug: step 11 " + OQOQQQODDQ.Count); }
        }

        /// <summary>
        /// For x &gt; 2, stores x in OOQODQDCDQ and returns da*dd - 2; otherwise it stores x - 1
        /// and returns da*db - 2. For example, x = 3, da = 4 and dd = 5 give 18.
        /// </summary>
        int GetCheckValue1(int x) {
            if (x > 2) {
                OOQODQDCDQ = x;
            }
            else {
                OOQODQDCDQ = x - 1;
            }

            if (x > 2) {
                return (da * dd) - 2;
            }
            else {
                return (da * db) - 2;
            }
        }
    }
}
