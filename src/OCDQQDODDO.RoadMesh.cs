/*
 * Builds the surface mesh for a road or river from its marker segments. It finds or creates a
 * child named "road" or "river", clears the old geometry, and then walks each sample point of the
 * segments from index 1 onward, filling the row arrays C0AA1, ap and ar. Those rows are copied
 * into final arrays, stitched at the start and end, and given terrain-relative second UVs.
 * Optional corner geometry can be appended. When split points were recorded, the vertex run is
 * also cut into child meshes "Mesh0", "Mesh1" and so on. The method rewrites class fields and the
 * segments' edge lists in place, so callers see changed marker data afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace EasyRoads3D
{
    public partial class OCDQQDODDO
    {
        /// <summary>
        /// level is the step through each segment's sample indices, and it can shrink on the last
        /// segment. ODOOQQQOOC reserves that many extra slots at the end of the vertex, UV, color
        /// and triangle arrays. renderBridges chooses between a full grid of OdQODQOD columns with
        /// triangles built here, and two columns with triangles copied from af.
        /// </summary>
        public void RoadOCOQOODODQ(int level, int ODOOQQQOOC, string path, bool renderBridges)
        {
            // When no road object is cached, the first child of obj named "road" or "river" is
            // reused, so a rebuild replaces the existing object instead of adding a second one.
            if (this.road == (Object)null)
                foreach (Transform child in this.obj.transform)
                {
                    if (child.gameObject.name == "road" || child.name == "river")
                    {
                        this.road = child.gameObject;
                        break;
                    }
                }

            // Road destruction
            if (this.road != (Object)null && this.objectType == 0)
            {
                // DestroyImmediate removes the child at once, so index 0 moves to the next child
                // each pass and the loop ends when none are left.
                while (this.road.transform.childCount > 0)
                {
                    Object.DestroyImmediate(this.road.transform.GetChild(0).gameObject);
                }

                // The mesh asset is destroyed before its filter is removed, because destroying the
                // component alone would leave the old Mesh object alive with nothing referencing
                // it.
                if (this.road.GetComponent(typeof(MeshFilter)) != (Object)null)
                {
                    MeshFilter oldFilter = (MeshFilter)this.road.GetComponent(typeof(MeshFilter));
                    if (oldFilter.sharedMesh != (Object)null)
                    {
                        Object.DestroyImmediate(oldFilter.sharedMesh);
                    }
                }

                if (this.road.GetComponent<MeshFilter>())
                {
                    Object.DestroyImmediate(this.road.GetComponent<MeshFilter>());
                }

                if (this.road.GetComponent<MeshRenderer>())
                {
                    Object.DestroyImmediate(this.road.GetComponent<MeshRenderer>());
                }
            }

            // Nothing was found or kept, so a fresh object named "road" is made. The river paths
            // below rename it.
            if (this.road == (Object)null)
            {
                this.road = new GameObject("road");
            }

            // The object is detached and reset to the identity transform at the world origin, so
            // the world-space vertices computed below can be used directly as local coordinates.
            this.road.transform.parent = null;
            this.road.transform.position = Vector3.zero;
            this.road.transform.rotation = Quaternion.identity;
            this.road.transform.localScale = Vector3.one;
            float riverBaseHeight = 0f;
            Vector3 riverOffset = Vector3.zero;
            // Regular roads (objectType 0) and any OOCCQQCOOQ other than 0 take this branch. Only
            // a nonzero objectType with OOCCQQCOOQ equal to 0 falls to the river-only branch.
            if (this.objectType == 0 || this.OOCCQQCOOQ != 0)
            {
                if (this.road.GetComponent(typeof(MeshFilter)) == (Object)null)
                {
                    this.road.AddComponent(typeof(MeshFilter));
                }

                if (this.road.GetComponent(typeof(MeshRenderer)) == (Object)null)
                {
                    this.road.AddComponent(typeof(MeshRenderer));
                }

                if (this.objectType == 0)
                {
                    Material roadMaterial;
                    // Instantiate gives this road its own copy of the loaded material, so the
                    // shader swap below changes that copy and not the shared resource.
                    if (this.terrainRendered)
                    {
                        roadMaterial = (Material)Object.Instantiate(Resources.Load("roadMaterial", typeof(Material)));
                        if (this.specialRoadMaterial)
                        {
                            roadMaterial.shader = Shader.Find("EasyRoads3DOnTop");
                        }
                    }
                    else
                    {
                        roadMaterial = (Material)Object.Instantiate(Resources.Load("roadMaterialEdit", typeof(Material)));
                    }

                    this.road.renderer.material = roadMaterial;
                }
                else
                {
                    this.road.name = "river";
                    // The river object is lifted to the first marker's height, and riverBaseHeight
                    // is later subtracted from vertex heights. For example, with the marker at y
                    // 12, a bank point at world y 12.5 is stored as 0.5 and renders back at 12.5.
                    ODOCCCODDC firstMarker = this.OQOQQQODDQ[0];
                    Vector3 firstMarkerPosition = firstMarker.position;
                    riverOffset = new Vector3(0f, firstMarkerPosition.y, 0f);
                    this.road.transform.position = riverOffset;
                    riverBaseHeight = riverOffset.y;
                }
            }
            else
            {
                if (this.road.GetComponent(typeof(MeshFilter)) == (Object)null)
                {
                    this.road.AddComponent(typeof(MeshFilter));
                }

                if (this.road.GetComponent(typeof(MeshRenderer)) == (Object)null)
                {
                    this.road.AddComponent(typeof(MeshRenderer));
                }

                this.road.name = "river";
                ODOCCCODDC firstMarker = this.OQOQQQODDQ[0];
                Vector3 firstMarkerPosition = firstMarker.position;
                riverOffset = new Vector3(0f, firstMarkerPosition.y, 0f);
                this.road.transform.position = riverOffset;
                riverBaseHeight = riverOffset.y;
            }

            // A collider is added for every object type. It receives the finished mesh at the end.
            if (this.road.GetComponent(typeof(MeshCollider)) == (Object)null)
            {
                this.road.AddComponent(typeof(MeshCollider));
            }

            // The layer is set while the object is still detached.
            this.road.layer = 31;
            // Setting transform.parent keeps the world pose, so the object stays at the origin or
            // at the river offset whatever obj's transform is.
            this.road.transform.parent = this.obj.transform;
            int pointsPerRow = this.OdQODQOD;
            // Without bridges the rows are forced to two points, the left and right edges.
            if (!renderBridges)
            {
                pointsPerRow = 2;
            }

            // ᙅ is computed once, only while it is still 0, from OQDCOQOCQC and B5AAA. It then
            // sizes every row buffer below.
            if (this.ᙅ == 0)
            {
                new OOOQOCOCCC();
                this.ᙅ = OOOQOCOCCC.ODOCQOOCDQ(this.OQDCOQOCQC, this.B5AAA);
            }

            // Too few markers ends the method here. For objectType 0 the old mesh and renderer
            // have already been destroyed at this point.
            if (this.OQOQQQODDQ.Count < this.ODOQCOCOQC.OOODOOOCOQ / 5)
            {
                return;
            }

            // The buffers are sized for ᙅ rows. For example, ᙅ 100 with 5 points per row gives 500
            // vertex slots and 1500 index slots. The edge-strip variants (OOCCQQCOOQ not 0) always
            // use two points and six indices per quad between rows.
            if (this.OOCCQQCOOQ == 0)
            {
                this.C0AA1 = new Vector3[this.ᙅ * pointsPerRow];
                this.ap = new Vector2[this.ᙅ * pointsPerRow];
                this.aq = new int[this.ᙅ * pointsPerRow * 3];
                this.ar = new Color[this.ᙅ * pointsPerRow];
            }
            else
            {
                this.C0AA1 = new Vector3[this.ᙅ * 2];
                this.ap = new Vector2[this.ᙅ * 2];
                this.aq = new int[(this.ᙅ - 1) * 6];
                this.ar = new Color[this.ᙅ * 2];
                pointsPerRow = 2;
            }

            // pnts is rebuilt with each visited center point, in walk order.
            this.pnts.Clear();
            // For a closed loop, the last edge sample of the final segment and the first edge
            // sample of segment 1 are forced onto one shared joint point, so the ring has no gap.
            if (this.OOQDOOQQ)
            {
                ODOCCCODDC loopStart = this.OQOQQQODDQ[1];
                ODOCCCODDC loopEnd = this.OQOQQQODDQ[this.OQOQQQODDQ.Count - 1];
                loopEnd.OOCDQQOQCO[loopEnd.OQCCQQQCDD.Count - 1] = loopStart.OQCCQQQCDD[0];
                loopEnd.ODDQQCQCOQ[loopEnd.OCOODDDDCD.Count - 1] = loopStart.OCOODDDDCD[0];
                loopEnd.OODOQCDCDO[loopEnd.OQCCQQQCDD.Count - 1] = loopStart.OODOQCDCDO[0];
                loopEnd.OQCDOOQDDD[loopEnd.OCOODDDDCD.Count - 1] = loopStart.OQCDOOQDDD[0];
                // The joint is placed on the line from the end's second-to-last point toward the
                // start's second point, at t = gap / span. For example, a gap of 3 and a span of 4
                // give t 0.75. The same point is then written to both lists.
                float leftGap = Vector3.Distance(loopStart.OQCCQQQCDD[0], loopEnd.OQCCQQQCDD[loopEnd.OQCCQQQCDD.Count - 2]);
                float leftSpan = Vector3.Distance(loopStart.OQCCQQQCDD[1], loopEnd.OQCCQQQCDD[loopEnd.OQCCQQQCDD.Count - 2]);
                Vector3 leftJoin = Vector3.Lerp(loopEnd.OQCCQQQCDD[loopEnd.OQCCQQQCDD.Count - 2], loopStart.OQCCQQQCDD[1], leftGap / leftSpan);
                List<Vector3> startLeftEdge = loopStart.OQCCQQQCDD;
                int leftJoinIndex = 0;
                loopEnd.OQCCQQQCDD[loopEnd.OQCCQQQCDD.Count - 1] = (startLeftEdge[leftJoinIndex] = leftJoin);
                float rightGap = Vector3.Distance(loopStart.OCOODDDDCD[0], loopEnd.OCOODDDDCD[loopEnd.OCOODDDDCD.Count - 2]);
                float rightSpan = Vector3.Distance(loopStart.OCOODDDDCD[1], loopEnd.OCOODDDDCD[loopEnd.OCOODDDDCD.Count - 2]);
                Vector3 rightJoin = Vector3.Lerp(loopEnd.OCOODDDDCD[loopEnd.OCOODDDDCD.Count - 2], loopStart.OCOODDDDCD[1], rightGap / rightSpan);
                List<Vector3> startRightEdge = loopStart.OCOODDDDCD;
                int rightJoinIndex = 0;
                loopEnd.OCOODDDDCD[loopEnd.OCOODDDDCD.Count - 1] = (startRightEdge[rightJoinIndex] = rightJoin);
            }

            // Walk state. travelled sums center-line distance, textureV is travelled divided by
            // ce, and rowIndex counts the rows written into the buffers.
            int rowIndex = 0;
            float travelled = 0f;
            float textureV = 0f;
            this.OQODCCQOQD.Clear();
            bool startNewMesh = false;
            float distanceToStart = 0f;
            // startWave keeps each column's wave height from the very first row, so a closed loop
            // can blend its last rows back to it.
            float[] startWave = new float[pointsPerRow];
            ODOCCCODDC segment = this.OQOQQQODDQ[1];
            ODOCCCODDC finalSegment = this.OQOQQQODDQ[this.OQOQQQODDQ.Count - 1];
            Vector3 startPoint = segment.ptsArray[0];
            Vector3 previousPoint;
            // previousPoint seeds the first distance and direction. A loop starts from the final
            // segment's last point. An open path uses its own second point, which lies ahead, so
            // the first river perpendicular is flipped below.
            if (this.OOQDOOQQ)
            {
                previousPoint = finalSegment.ptsArray[finalSegment.ptsArray.Count - 1];
            }
            else
            {
                previousPoint = segment.ptsArray[1];
            }

            Vector3 previousDirection = Vector3.zero;
            float bankHeight = 0f;
            List<Vector3> endRow = new List<Vector3>();
            // -1 means no raycast result yet, so the first row never triggers the jump warning.
            float rightHit = -1f;
            float leftHit = -1f;
            float previousRightHit = -1f;
            float previousLeftHit = -1f;
            // Segment 0 is skipped. k advances by level, which can be reduced on the last segment
            // so the final sample is still reached.
            for (int j = 1; j < this.OQOQQQODDQ.Count; j++)
            {
                segment = this.OQOQQQODDQ[j];
                for (int k = 0; k < segment.OQCCQQQCDD.Count; k += level)
                {
                    // Rivers recompute both banks on each row. (z, 0, -x) is the travel direction
                    // turned 90 degrees about the vertical axis, so (1,0,0) gives (0,0,-1).
                    // OOCODCCDCO is cast both ways from the center at the old bank height.
                    if (this.objectType == 1)
                    {
                        Vector3 sideDirection = segment.ptsArray[k] - previousPoint;
                        Vector3 flatPerpendicular = new Vector3(sideDirection.z, 0f, -sideDirection.x);
                        sideDirection = flatPerpendicular.normalized;
                        if (rowIndex == 0 && !this.OOQDOOQQ)
                        {
                            sideDirection = -sideDirection;
                        }

                        Vector3 leftPoint = segment.OQCCQQQCDD[k];
                        bankHeight = leftPoint.y;
                        segment.OQCCQQQCDD[k] = this.OOCODCCDCO(segment.ptsArray[k], sideDirection, 1f, bankHeight, ref leftHit);
                        segment.OCOODDDDCD[k] = this.OOCODCCDCO(segment.ptsArray[k], -sideDirection, 1f, bankHeight, ref rightHit);
                        // A hit value that rises by more than 5 from the previous row logs a
                        // warning. The left side is tested first, so a left warning suppresses the
                        // right test for that row. restoreCall silences both.
                        if (!this.restoreCall)
                        {
                            if (previousLeftHit != -1f && leftHit - previousLeftHit > 5f)
                            {
                                Debug.LogWarning("EasyRoads3D Warning: Inaccurate raycast detected, check the river surface geometry and if necessary increase the river bank height in general Settings or Lower all markers.");
                            }
                            else if (previousRightHit != -1f && rightHit - previousRightHit > 5f)
                            {
                                Debug.LogWarning("EasyRoads3D Warning: Inaccurate raycast detected, check the river surface geometry and if necessary increase the river bank height in general Settings or Lower all markers.");
                            }
                        }

                        previousLeftHit = leftHit;
                        previousRightHit = rightHit;
                    }

                    // The first row of the walk stays at V 0. Every later row adds its distance
                    // from the previous center point before V is derived.
                    if (j > 1 || k > 0)
                    {
                        travelled += Vector3.Distance(previousPoint, segment.ptsArray[k]);
                        distanceToStart = Vector3.Distance(previousPoint, startPoint);
                        textureV = travelled / this.ce;
                    }
                    else
                    {
                        textureV = 0f;
                    }

                    previousPoint = segment.ptsArray[k];
                    this.pnts.Add(segment.ptsArray[k]);
                    // OOCCQQCOOQ 0 builds the main surface. Other values copy a pair of
                    // alternative edge lists, two points per row.
                    if (this.OOCCQQCOOQ == 0)
                    {
                        // With two points per row, a road maps U 0 to 1 across its width. A river
                        // uses signed distance from the center divided by 3, so a left bank 6
                        // units out gets U -2. Both river banks are lowered by riverBaseHeight.
                        if (pointsPerRow == 2)
                        {
                            this.C0AA1[rowIndex * 2] = segment.OQCCQQQCDD[k];
                            this.C0AA1[rowIndex * 2 + 1] = segment.OCOODDDDCD[k];
                            this.ap[rowIndex * pointsPerRow].x = 0f;
                            if (this.objectType == 1)
                            {
                                float leftWidth = Vector3.Distance(segment.OQCCQQQCDD[k], segment.ptsArray[k]);
                                this.ap[rowIndex * pointsPerRow].x = -leftWidth / 3f;
                                this.C0AA1[rowIndex * 2].y = this.C0AA1[rowIndex * 2].y - riverBaseHeight;
                                this.C0AA1[rowIndex * 2 + 1].y = this.C0AA1[rowIndex * 2 + 1].y - riverBaseHeight;
                            }

                            this.ap[rowIndex * pointsPerRow].y = textureV;
                            this.ap[rowIndex * pointsPerRow + 1].x = 1f;
                            if (this.objectType == 1)
                            {
                                float rightWidth = Vector3.Distance(segment.OCOODDDDCD[k], segment.ptsArray[k]);
                                this.ap[rowIndex * pointsPerRow + 1].x = rightWidth / 3f;
                            }

                            this.ap[rowIndex * pointsPerRow + 1].y = textureV;
                        }
                        else
                        {
                            // A road uses the fixed width ODDQOQOQOQ. A river measures its actual
                            // bank-to-bank distance on this row.
                            float rowWidth = this.ODDQOQOQOQ;
                            if (this.objectType == 1)
                            {
                                rowWidth = Vector3.Distance(segment.OCOODDDDCD[k], segment.OQCCQQQCDD[k]);
                            }

                            Vector3 acrossDirection = Vector3.zero;
                            // The first row of an open path takes its direction from sample k+1,
                            // so that segment needs at least two samples. The last row of an open
                            // path reuses the previous row's direction.
                            if (j == 1 && k == 0 && !this.OOQDOOQQ)
                            {
                                Vector3 edgeSpan = segment.OCOODDDDCD[k + 1] - segment.OQCCQQQCDD[k + 1];
                                acrossDirection = edgeSpan.normalized;
                            }
                            else
                            {
                                Vector3 edgeSpan = segment.OCOODDDDCD[k] - segment.OQCCQQQCDD[k];
                                acrossDirection = edgeSpan.normalized;
                            }

                            if (j == this.OQOQQQODDQ.Count - 1 && k == segment.OQCCQQQCDD.Count - 1 && !this.OOQDOOQQ)
                            {
                                acrossDirection = previousDirection;
                            }

                            previousDirection = acrossDirection;
                            // Columns are spread evenly from the left edge. With 5 points the step
                            // is 0.25, placing vertices at 0, 0.25, 0.5, 0.75 and 1 times the
                            // width.
                            float columnStep = 1f / (float)(pointsPerRow - 1);
                            float leftToCenter = Vector3.Distance(segment.OQCCQQQCDD[k], segment.ptsArray[k]);
                            Vector3 edgeStart = segment.OQCCQQQCDD[k];
                            for (int l = 0; l < pointsPerRow; l++)
                            {
                                float offset = (float)l * columnStep * rowWidth;
                                Vector3 vertex = segment.OQCCQQQCDD[k] + acrossDirection * offset;
                                // Only interior columns get a wave. The amplitude is OOQQQDOD ×
                                // width × 0.05, so OOQQQDOD 1 on a width of 10 gives 0.5. The
                                // height amplitude + sin × amplitude then stays between 0 and 1,
                                // never below the edge plane. The sine argument is built in
                                // degrees and turned into radians by the 0.017453292 factor.
                                if (l > 0 && l < pointsPerRow - 1 && this.OOQQQDOD > 0f)
                                {
                                    float amplitude = this.OOQQQDOD * rowWidth * 0.05f;
                                    float wave = amplitude + Mathf.Sin((travelled * 100f * this.OOQQQDODLength + this.OOQQQDODOffset * (float)l * 180f) * 0.017453292f) * amplitude;
                                    if (j == 1 && k == 0)
                                    {
                                        startWave[l] = wave;
                                    }

                                    // On a closed loop, the last segment eases its waves toward
                                    // startWave near the start. With OOQQQDODLength 0.1, the blend
                                    // begins inside 15 units and Mathf.Lerp's clamped t reaches 1
                                    // at 13.9 units, since t = (15 − d) / 1.1.
                                    if (j == this.OQOQQQODDQ.Count - 1 && distanceToStart < 15f * (1.1f - this.OOQQQDODLength) && this.OOQDOOQQ)
                                    {
                                        wave = Mathf.Lerp(wave, startWave[l], (15f * (1.1f - this.OOQQQDODLength) - distanceToStart) / (1.1f * (1.1f - this.OOQQQDODLength)));
                                    }

                                    vertex.y += wave;
                                }

                                vertex.y -= riverBaseHeight;
                                this.C0AA1[rowIndex * pointsPerRow + l] = vertex;
                                // Each column overwrites OCOODDDDCD[k], so after the loop it holds
                                // the last column's vertex, already lowered by riverBaseHeight.
                                segment.OCOODDDDCD[k] = vertex;
                                Vector2 uv;
                                uv.x = (float)l * columnStep;
                                // A river's U here is the distance left of the center minus the
                                // distance walked from the left edge, divided by 3. It is positive
                                // at the left edge, 0 at the center line and negative to the
                                // right.
                                if (this.objectType == 1)
                                {
                                    float fromCenter = leftToCenter - Vector3.Distance(edgeStart, vertex);
                                    uv.x = fromCenter / 3f;
                                }

                                uv.y = textureV;
                                this.ap[rowIndex * pointsPerRow + l] = uv;
                            }
                        }
                    }
                    else if (this.OOCCQQCOOQ == 1)
                    {
                        // These edge-strip variants write positions only. Their ap entries keep
                        // the zeros of the freshly allocated array.
                        this.C0AA1[rowIndex * 2] = segment.OODOQCDCDO[k];
                        this.C0AA1[rowIndex * 2 + 1] = segment.OQCDOOQDDD[k];
                    }
                    else if (this.OOCCQQCOOQ == 2)
                    {
                        this.C0AA1[rowIndex * 2] = segment.OCOQOOCDCD[k];
                        this.C0AA1[rowIndex * 2 + 1] = segment.OODQCDQODQ[k];
                    }
                    else
                    {
                        this.C0AA1[rowIndex * 2] = segment.OOOOODOODO[k];
                        this.C0AA1[rowIndex * 2 + 1] = segment.OQODOOOQDD[k];
                    }

                    // The last row of an open, non-river path is flattened to the final marker's
                    // height.
                    if (j == this.OQOQQQODDQ.Count - 1 && k == segment.OQCCQQQCDD.Count - 1 && !this.OOQDOOQQ && this.objectType != 1)
                    {
                        for (int column = 0; column < pointsPerRow; column++)
                        {
                            this.C0AA1[rowIndex * pointsPerRow + column].y = segment.position.y;
                        }
                    }

                    // The last row of an open path is saved so it can overwrite the final vertex
                    // row after compaction.
                    if (j == this.OQOQQQODDQ.Count - 1 && k == segment.OQCCQQQCDD.Count - 1 && !this.OOQDOOQQ)
                    {
                        for (int column = 0; column < pointsPerRow; column++)
                        {
                            endRow.Add(this.C0AA1[rowIndex * pointsPerRow + column]);
                        }
                    }

                    // newSegment marks the rows of its segment. The next row with k 0, which is
                    // the first row of a later segment, records its first vertex as a split point
                    // in OQODCCQOQD.
                    if (startNewMesh && k == 0)
                    {
                        this.OQODCCQOQD.Add(this.C0AA1[rowIndex * pointsPerRow]);
                        startNewMesh = false;
                    }

                    if (segment.newSegment && this.terrainRendered)
                    {
                        startNewMesh = true;
                    }

                    // This shortens the step so the last sample is always visited. For example,
                    // with 10 samples and level 4, k runs 0, 4, 8, then level becomes 1 and k 9 is
                    // still reached.
                    if (level > 1 && j == this.OQOQQQODDQ.Count - 1 && !this.OOQDOOQQ && k + level >= segment.OQCCQQQCDD.Count && k != segment.OQCCQQQCDD.Count - 1)
                    {
                        level = segment.OQCCQQQCDD.Count - k - 1;
                    }

                    rowIndex++;
                }
            }

            int rowCount = rowIndex;
            // Each quad between row r and r+1 gives two triangles. With 3 columns and 2 rows, the
            // first quad's indices are 0, 1, 4 and 3, 0, 4.
            if (renderBridges)
            {
                int gridRows = rowCount;
                int gridColumns = pointsPerRow;
                this.aq = new int[(gridColumns - 1) * (gridRows - 1) * 6];
                this.ad.Clear();
                for (int row = 0; row < gridRows - 1; row++)
                {
                    for (int column = 0; column < gridColumns - 1; column++)
                    {
                        this.ad.Add(row * gridColumns + column);
                        this.ad.Add(row * gridColumns + column + 1);
                        this.ad.Add((row + 1) * gridColumns + column + 1);
                        this.ad.Add((row + 1) * gridColumns + column);
                        this.ad.Add(row * gridColumns + column);
                        this.ad.Add((row + 1) * gridColumns + column + 1);
                    }
                }

                this.ad.CopyTo(this.aq, 0);
            }
            else
            {
                this.af.CopyTo(this.aq, 0);
            }

            // Only rows actually visited count, which can be fewer than the ᙅ rows allocated. A
            // fractional row count would add one more vertex and row.
            int vertexCount = (int)((float)rowCount / 1f) * pointsPerRow;
            int rowTotal = (int)((float)rowCount / 1f);
            if ((float)vertexCount / (float)pointsPerRow != (float)((int)((float)vertexCount / (float)pointsPerRow)))
            {
                vertexCount++;
                rowTotal++;
            }

            // Every final array carries ODOOQQQOOC extra tail slots. The index count is (columns −
            // 1) × (rows − 1) × 6, so 5 columns and 40 rows give 936 indices plus the tail.
            Vector3[] vertices = new Vector3[vertexCount + ODOOQQQOOC];
            Vector2[] uvs = new Vector2[vertexCount + ODOOQQQOOC];
            int[] triangles = new int[(pointsPerRow - 1) * (rowTotal - 1) * 6 + ODOOQQQOOC];
            Color[] colors = new Color[vertexCount + ODOOQQQOOC];
            int target = 0;
            int source = 0;
            // Whole rows are copied until the destination is full. Because C0AA1 was sized from ᙅ,
            // rows beyond rowCount can also fill the reserved tail.
            while (source < this.C0AA1.Length)
            {
                for (int column = 0; column < pointsPerRow; column++)
                {
                    vertices[target + column] = this.C0AA1[source + column];
                    uvs[target + column] = this.ap[source + column];
                    colors[target + column] = this.ar[source + column];
                }

                target += pointsPerRow;
                if (target >= vertices.Length)
                {
                    break;
                }

                source += pointsPerRow;
            }

            // The first row's two vertices and the last rows' end vertices are re-copied from
            // C0AA1 whenever the copy left them different.
            if (this.C0AA1[0] != vertices[0])
            {
                vertices[0] = this.C0AA1[0];
                vertices[1] = this.C0AA1[1];
            }

            if (this.C0AA1[this.C0AA1.Length - 1 - ODOOQQQOOC] != vertices[vertices.Length - 1])
            {
                vertices[vertices.Length - 2 - ODOOQQQOOC] = this.C0AA1[this.C0AA1.Length - 2];
                vertices[vertices.Length - 1 - ODOOQQQOOC] = this.C0AA1[this.C0AA1.Length - 1];
            }

            int triangleIndex = 0;
            // Only the non-reserved part of triangles is filled from aq. Any slot past aq's length
            // stays 0.
            for (int sourceIndex = 0; sourceIndex < triangles.Length - ODOOQQQOOC; sourceIndex++)
            {
                if (triangleIndex < triangles.Length && sourceIndex < this.aq.Length)
                {
                    triangles[triangleIndex] = this.aq[sourceIndex];
                }

                triangleIndex++;
            }

            // A closed loop repeats its first row as the last row so the ring meets exactly. An
            // open path restores its saved end row, which the shortened step makes sure was
            // captured.
            if (this.OOQDOOQQ)
            {
                for (int column = 0; column < pointsPerRow; column++)
                {
                    vertices[vertices.Length - ODOOQQQOOC - pointsPerRow + column] = vertices[column];
                }
            }
            else
            {
                for (int column = 0; column < pointsPerRow; column++)
                {
                    vertices[vertices.Length - ODOOQQQOOC - pointsPerRow + column] = endRow[column];
                }
            }

            // Recorded split points turn off the extra corner geometry. The reserved tail slots
            // then keep whatever was already written into them.
            if (this.OQODCCQOQD.Count > 0)
            {
                ODOOQQQOOC = 0;
            }

            // Twelve vertex slots and twelve index slots are written, so ODOOQQQOOC must be at
            // least 12. There are four groups of three vertices, each built from a point at bo's
            // position offset by bq and/or bs plus two neighbours 50 units away along x or z.
            if (ODOOQQQOOC > 0)
            {
                int cornerSize = 50;
                int extraStart = vertices.Length - ODOOQQQOOC;
                Vector3 cornerOffset;
                cornerOffset.x = 0f;
                cornerOffset.y = 0f;
                cornerOffset.z = this.bs;
                vertices[extraStart] = this.bo.transform.position + cornerOffset;
                cornerOffset.x = cornerSize;
                cornerOffset.y = 0f;
                cornerOffset.z = 0f;
                vertices[extraStart + 1] = vertices[extraStart] + cornerOffset;
                cornerOffset.x = 0f;
                cornerOffset.y = 0f;
                cornerOffset.z = -cornerSize;
                vertices[extraStart + 2] = vertices[extraStart] + cornerOffset;
                cornerOffset.x = this.bq;
                cornerOffset.y = 0f;
                cornerOffset.z = this.bs;
                vertices[extraStart + 3] = this.bo.transform.position + cornerOffset;
                cornerOffset.x = -cornerSize;
                cornerOffset.y = 0f;
                cornerOffset.z = 0f;
                vertices[extraStart + 4] = vertices[extraStart + 3] + cornerOffset;
                cornerOffset.x = 0f;
                cornerOffset.y = 0f;
                cornerOffset.z = -cornerSize;
                vertices[extraStart + 5] = vertices[extraStart + 3] + cornerOffset;
                vertices[extraStart + 6] = this.bo.transform.position;
                cornerOffset.x = cornerSize;
                cornerOffset.y = 0f;
                cornerOffset.z = 0f;
                vertices[extraStart + 7] = vertices[extraStart + 6] + cornerOffset;
                cornerOffset.x = 0f;
                cornerOffset.y = 0f;
                cornerOffset.z = cornerSize;
                vertices[extraStart + 8] = vertices[extraStart + 6] + cornerOffset;
                cornerOffset.x = this.bq;
                cornerOffset.y = 0f;
                cornerOffset.z = 0f;
                vertices[extraStart + 9] = this.bo.transform.position + cornerOffset;
                cornerOffset.x = -cornerSize;
                cornerOffset.y = 0f;
                cornerOffset.z = 0f;
                vertices[extraStart + 10] = vertices[extraStart + 9] + cornerOffset;
                cornerOffset.x = 0f;
                cornerOffset.y = 0f;
                cornerOffset.z = 0f;
                vertices[extraStart + 11] = vertices[extraStart + 9] + cornerOffset;
                // The corner vertices alternate between UV (0,0) and (1,1).
                for (int uvIndex = 0; uvIndex < 12; uvIndex += 2)
                {
                    Vector2 cornerUv;
                    cornerUv.x = 0f;
                    cornerUv.y = 0f;
                    uvs[extraStart + uvIndex] = cornerUv;
                    cornerUv.x = 1f;
                    cornerUv.y = 1f;
                    uvs[extraStart + uvIndex + 1] = cornerUv;
                }

                // The indices fill four triangles in the order (1, 0, 2), (3, 4, 5), (6, 7, 8) and
                // (11, 10, 9), all relative to the corner block.
                int triangleStart = triangles.Length - ODOOQQQOOC;
                triangles[triangleStart] = extraStart + 1;
                triangles[triangleStart + 2] = extraStart + 2;
                triangles[triangleStart + 1] = extraStart;
                triangles[triangleStart + 3] = extraStart + 3;
                triangles[triangleStart + 5] = extraStart + 5;
                triangles[triangleStart + 4] = extraStart + 4;
                triangles[triangleStart + 6] = extraStart + 6;
                triangles[triangleStart + 8] = extraStart + 8;
                triangles[triangleStart + 7] = extraStart + 7;
                triangles[triangleStart + 9] = extraStart + 11;
                triangles[triangleStart + 11] = extraStart + 9;
                triangles[triangleStart + 10] = extraStart + 10;
            }

            // The second UV maps each vertex onto bo's terrainData area. For example, with the
            // terrain at x 0 and width 1000, a vertex at x 250 gets 0.25. The edge-strip variants
            // keep all zeros.
            Vector2[] terrainUvs = new Vector2[vertices.Length];
            if (this.OOCCQQCOOQ == 0)
            {
                Vector3 terrainPosition = this.bo.transform.position;
                float terrainLength = this.bo.terrainData.size.z;
                float terrainWidth = this.bo.terrainData.size.x;
                for (int index = 0; index < vertices.Length; index++)
                {
                    terrainUvs[index].x = (vertices[index].x - terrainPosition.x) / terrainWidth;
                    terrainUvs[index].y = (vertices[index].z - terrainPosition.z) / terrainLength;
                }
            }

            this.OQCQDQQODC();
            Vector3 roadOffset = Vector3.zero;
            Mesh mesh = new Mesh();
            MeshFilter meshFilter = null;
            if (this.road != (Object)null)
            {
                // Split pieces are cut only for the main surface. Each split vertex, or the very
                // last vertex, closes one piece.
                if (this.OQODCCQOQD.Count > 0 && this.OOCCQQCOOQ == 0)
                {
                    int segmentVertexCount = 0;
                    int segmentStart = 0;
                    int splitIndex = 0;
                    int meshIndex = 0;
                    for (int vertexIndex = 0; vertexIndex < vertices.Length; vertexIndex++)
                    {
                        // The pieces overlap by one row. With 5 points per row and a split at
                        // vertex 50, the first piece holds vertices 0–49. The next starts at 45,
                        // so both share row 45–49.
                        if (this.OQODCCQOQD[splitIndex] == vertices[vertexIndex] || vertexIndex == vertices.Length - 1)
                        {
                            if ((float)(segmentVertexCount * 1f / (float)pointsPerRow) != (float)Mathf.Round((float)segmentVertexCount * 1f / (float)pointsPerRow))
                            {
                                segmentVertexCount++;
                            }

                            Vector3[] segmentVertices = new Vector3[segmentVertexCount];
                            Vector2[] segmentUvs = new Vector2[segmentVertexCount];
                            Array.Copy(vertices, segmentStart, segmentVertices, 0, segmentVertexCount);
                            Array.Copy(uvs, segmentStart, segmentUvs, 0, segmentVertexCount);
                            // On a closed loop, the final piece ends on the first row so the ring
                            // still joins across pieces.
                            if (vertexIndex == vertices.Length - 1 && this.OOQDOOQQ)
                            {
                                for (int column = 0; column < pointsPerRow; column++)
                                {
                                    segmentVertices[segmentVertices.Length - pointsPerRow + column] = vertices[column];
                                }
                            }

                            int segmentRows = segmentVertexCount / pointsPerRow;
                            int segmentColumns = pointsPerRow;
                            int[] segmentTriangles = new int[(segmentColumns - 1) * (segmentRows - 1) * 6];
                            int segmentTriangle = 0;
                            for (int row = 0; row < segmentRows - 1; row++)
                            {
                                for (int column = 0; column < segmentColumns - 1; column++)
                                {
                                    segmentTriangles[segmentTriangle] = row * segmentColumns + column;
                                    segmentTriangles[segmentTriangle + 1] = row * segmentColumns + column + 1;
                                    segmentTriangles[segmentTriangle + 2] = (row + 1) * segmentColumns + column + 1;
                                    segmentTriangles[segmentTriangle + 3] = (row + 1) * segmentColumns + column;
                                    segmentTriangles[segmentTriangle + 4] = row * segmentColumns + column;
                                    segmentTriangles[segmentTriangle + 5] = (row + 1) * segmentColumns + column + 1;
                                    segmentTriangle += 6;
                                }
                            }

                            // Each piece is its own child with its own renderer, collider and
                            // material copy. It is triangulated with the same
                            // two-triangles-per-quad order as the full grid.
                            GameObject segmentObject = new GameObject();
                            segmentObject.name = "Mesh" + meshIndex.ToString();
                            segmentObject.AddComponent(typeof(MeshFilter));
                            segmentObject.AddComponent(typeof(MeshRenderer));
                            segmentObject.AddComponent(typeof(MeshCollider));
                            Material segmentMaterial = (Material)Object.Instantiate(Resources.Load("roadMaterial", typeof(Material)));
                            if (this.specialRoadMaterial)
                            {
                                segmentMaterial.shader = Shader.Find("EasyRoads3DOnTop");
                            }

                            segmentObject.renderer.material = segmentMaterial;
                            segmentObject.transform.parent = this.road.transform;
                            // roadOffset is never changed in this method, so this keeps the road
                            // at the world origin.
                            if (this.objectType == 0)
                            {
                                this.road.transform.position = Vector3.zero;
                                this.road.transform.position += roadOffset;
                            }

                            Vector2[] segmentTerrainUvs = new Vector2[segmentVertices.Length];
                            if (this.OOCCQQCOOQ == 0)
                            {
                                Vector3 segmentTerrainPosition = this.bo.transform.position;
                                float segmentTerrainLength = this.bo.terrainData.size.z;
                                float segmentTerrainWidth = this.bo.terrainData.size.x;
                                int uv2Index = 0;
                                while (uv2Index < segmentVertices.Length)
                                {
                                    segmentTerrainUvs[uv2Index].x = (segmentVertices[uv2Index].x - segmentTerrainPosition.x) / segmentTerrainWidth;
                                    segmentTerrainUvs[uv2Index].y = (segmentVertices[uv2Index].z - segmentTerrainPosition.z) / segmentTerrainLength;
                                    uv2Index++;
                                }
                            }

                            // The tangents array is left at all zeros. Normals are recomputed from
                            // the piece's own triangles, so they are not smoothed across the piece
                            // boundaries.
                            mesh = new Mesh
                            {
                                vertices = segmentVertices,
                                uv = segmentUvs,
                                tangents = new Vector4[segmentVertices.Length],
                                uv2 = segmentTerrainUvs,
                                triangles = segmentTriangles
                            };
                            mesh.RecalculateNormals();
                            meshFilter = (MeshFilter)segmentObject.GetComponent(typeof(MeshFilter));
                            meshFilter.sharedMesh = mesh;
                            if (segmentObject.GetComponent(typeof(MeshCollider)))
                            {
                                MeshCollider segmentCollider = (MeshCollider)segmentObject.GetComponent(typeof(MeshCollider));
                                segmentCollider.sharedMesh = mesh;
                            }

                            segmentStart += segmentVertexCount - pointsPerRow;
                            segmentVertexCount = pointsPerRow;
                            splitIndex++;
                            meshIndex++;
                            // After the last split point, the index stays clamped there, so only
                            // the final vertex can close the remaining piece.
                            if (splitIndex >= this.OQODCCQOQD.Count)
                            {
                                splitIndex = this.OQODCCQOQD.Count - 1;
                            }
                        }

                        segmentVertexCount++;
                    }
                }

                if (this.objectType == 0)
                {
                    this.road.transform.position = Vector3.zero;
                    this.road.transform.position += roadOffset;
                }

                // The full mesh is still built and assigned to the road object, even when split
                // pieces were created as its children.
                mesh = new Mesh
                {
                    vertices = vertices,
                    uv = uvs,
                    tangents = new Vector4[vertices.Length],
                    uv2 = terrainUvs,
                    triangles = triangles
                };
                mesh.RecalculateNormals();
                if (this.objectType == 0 || this.OOCCQQCOOQ != 0)
                {
                    meshFilter = (MeshFilter)this.road.GetComponent(typeof(MeshFilter));
                    meshFilter.sharedMesh = mesh;
                    if (this.road.GetComponent(typeof(MeshCollider)))
                    {
                        MeshCollider roadCollider = (MeshCollider)this.road.GetComponent(typeof(MeshCollider));
                        roadCollider.sharedMesh = mesh;
                    }

                    Vector3 roadPosition = this.road.transform.position;
                    if (this.objectType == 0)
                    {
                        // raise is divided by 100 before lifting the road, so raise 5 moves it up
                        // by 0.05 units.
                        roadPosition.y += this.raise / 100f;
                        this.road.transform.position = roadPosition;
                    }

                    this.road.renderer.enabled = true;
                }
                else
                {
                    // River-only objects get the same mesh assignment. waterMaterial replaces the
                    // renderer's material only when one is set.
                    meshFilter = (MeshFilter)this.road.GetComponent(typeof(MeshFilter));
                    meshFilter.sharedMesh = mesh;
                    if (this.road.GetComponent(typeof(MeshCollider)))
                    {
                        MeshCollider riverCollider = (MeshCollider)this.road.GetComponent(typeof(MeshCollider));
                        riverCollider.sharedMesh = mesh;
                    }

                    if (this.waterMaterial != (Object)null)
                    {
                        this.road.renderer.material = this.waterMaterial;
                    }
                }

                // When both iOS and cs are set, TargetIsiOS receives the finished road object and
                // the row width as the last step.
                if (this.iOS && this.cs)
                {
                    this.TargetIsiOS(this.road, pointsPerRow);
                    return;
                }
            }
        }
    }
}
