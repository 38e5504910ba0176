/*
 * Rebuilds the mesh of a road or river object from the per-marker point lists in OCCQCQDOQC. It
 * first finds or creates a child of obj named road or river, clears a road's old child objects,
 * mesh and renderer, and gives the object a filter, renderer, collider and, for roads, a fresh
 * material. It then walks every marker after the first and writes one row of columns vertices per
 * sampled point into the shared buffer C0AA1, with UVs in ax for the main surface. Those rows are
 * copied into new arrays, joined at the loop seam or the open end, optionally extended with corner
 * triangles, and given terrain-space second UVs. Markers flagged newSegment record split vertices
 * in ODDDCDDODQ, and these cut the vertices into child meshes named Mesh0, Mesh1 and so on. The
 * whole mesh is then assigned to the road's own filter and collider.
 */
using System.Collections;
using UnityEngine;

namespace EasyRoads3D
{
    public partial class ODCOCCDOQQ
    {
        // Builds the road or river mesh and its colliders
        public void RoadODOOOCOQDQ(int level, int ODOOQCOQQQ, string path, bool renderBridges)
        {
            // When no road object is cached, the first direct child of obj named road or river is
            // adopted; deeper descendants are not searched.
            if (road == null)
            {
                foreach (Transform child in obj.transform)
                {
                    if (child.gameObject.name == "road" || child.name == "river")
                    {
                        road = child.gameObject;
                        break;
                    }
                }
            }

            // Only roads (objectType 0) have their old geometry torn down here: child objects such
            // as earlier split segments, the previous shared mesh, and the filter and renderer
            // components. Rivers keep their components and get a new mesh assigned later.
            if (road != null && objectType == 0)
            {
                // Always destroys child 0 and steps i back, so i stays at 0 while DestroyImmediate
                // shrinks childCount, and the loop ends once no children remain. Destroying
                // GetChild(i) with a rising i would skip every second child.
                for (var i = 0; i < road.transform.childCount; i++)
                {
                    Object.DestroyImmediate(road.transform.GetChild(0).gameObject);
                    i--;
                }
                if (road.GetComponent(typeof(MeshFilter)) != null)
                {
                    var meshFilter = (MeshFilter) road.GetComponent(typeof(MeshFilter));
                    // The shared mesh is destroyed explicitly because removing the MeshFilter
                    // component does not destroy the mesh it references.
                    if (meshFilter.sharedMesh != null)
                    {
                        Object.DestroyImmediate(meshFilter.sharedMesh);
                    }
                }
                if (road.GetComponent<MeshFilter>())
                {
                    Object.DestroyImmediate(road.GetComponent<MeshFilter>());
                }
                if (road.GetComponent<MeshRenderer>())
                {
                    Object.DestroyImmediate(road.GetComponent<MeshRenderer>());
                }
            }
            if (road == null)
            {
                road = new GameObject("road");
            }
            // The object is detached and reset to the identity transform because the vertices
            // built below are world-space positions, so they render where they were computed.
            // Rivers later move the object to riverOrigin and subtract that height from their
            // vertices to compensate.
            road.transform.parent = null;
            road.transform.position = Vector3.zero;
            road.transform.rotation = Quaternion.identity;
            road.transform.localScale = Vector3.one;
            var riverHeight = 0f;
            var riverOrigin = Vector3.zero;
            // A value of -1 ends the build right after the reset, leaving the object unparented at
            // the origin with no new mesh.
            if (OCQOQCQCOQ.OQCQODCOCO == -1)
            {
                return;
            }
            // Roads and any non-zero ODDDQOQODD take this branch, and rivers with ODDDQOQODD 0
            // take the else branch. Both add a filter and renderer if missing. Roads then get a
            // material, and everything else is renamed river and lifted to the first marker's
            // height.
            if (objectType == 0 || ODDDQOQODD != 0)
            {
                if (road.GetComponent(typeof(MeshFilter)) == null)
                {
                    road.AddComponent(typeof(MeshFilter));
                }
                if (road.GetComponent(typeof(MeshRenderer)) == null)
                {
                    road.AddComponent(typeof(MeshRenderer));
                }
                if (objectType == 0)
                {
                    Material material;
                    // terrainRendered chooses between the roadMaterial and roadMaterialEdit
                    // resources, and specialRoadMaterial swaps the first one's shader for
                    // EasyRoads3DOnTop. Each build instantiates a new material copy.
                    if (terrainRendered)
                    {
                        material = (Material)Object.Instantiate(Resources.Load("roadMaterial", typeof(Material)));
                        if (specialRoadMaterial)
                        {
                            material.shader = Shader.Find("EasyRoads3DOnTop");
                        }
                    }
                    else
                    {
                        material = (Material)Object.Instantiate(Resources.Load("roadMaterialEdit", typeof(Material)));
                    }
                    road.renderer.material = material;
                }
                else
                {
                    road.name = "river";
                    // Marker 0 only supplies the river's base height. The meshing loop below
                    // starts at marker 1.
                    var firstMarker = (ODOCODQDOO)OCCQCQDOQC[0];
                    var position = firstMarker.position;
                    riverOrigin = new Vector3(0f, position.y, 0f);
                    road.transform.position = riverOrigin;
                    riverHeight = riverOrigin.y;
                }
            }
            else
            {
                if (road.GetComponent(typeof(MeshFilter)) == null)
                {
                    road.AddComponent(typeof(MeshFilter));
                }
                if (road.GetComponent(typeof(MeshRenderer)) == null)
                {
                    road.AddComponent(typeof(MeshRenderer));
                }
                road.name = "river";
                var firstMarker = (ODOCODQDOO)OCCQCQDOQC[0];
                var position = firstMarker.position;
                riverOrigin = new Vector3(0f, position.y, 0f);
                road.transform.position = riverOrigin;
                riverHeight = riverOrigin.y;
            }

            if (road.GetComponent(typeof(MeshCollider)) == null)
            {
                road.AddComponent(typeof(MeshCollider));
            }
            road.layer = 31;
            // Setting parent keeps the world pose, so the object stays at the origin or at
            // riverOrigin rather than taking on obj's transform.
            road.transform.parent = obj.transform;
            // columns is the number of vertices across one row. Without bridges it is forced to
            // two, one per edge.
            var columns = OdQODQOD;
            if (!renderBridges)
            {
                columns = 2;
            }
            // ᙅ is computed once and then reused. Below, it serves as the row capacity that sizes
            // C0AA1, ax and az.
            if (ᙅ == 0)
            {
                new ODOOCQDOQO();
                ᙅ = ODOOCQDOQO.OCOOCDCOOQ(OQDCQCCOOD, B5AAA);
            }
            // Too few markers relative to OCQOQCQCOQ.OOCCOCCCQQ ends the build with no new mesh.
            // For example, a value of 20 needs at least 4 markers.
            if (OCCQCQDOQC.Count < OCQOQCQCOQ.OOCCOCCCQQ / 5)
            {
                return;
            }
            // With ODDDQOQODD 0, the buffers hold ᙅ rows of columns vertices each. Other values
            // build a two-column strip with ᙅ - 1 quads of six indices, and columns is reset to 2
            // even if bridges asked for more.
            if (ODDDQOQODD == 0)
            {
                C0AA1 = new Vector3[ᙅ * columns];
                ax = new Vector2[ᙅ * columns];
                ay = new int[ᙅ * columns * 3];
                az = new Color[ᙅ * columns];
            }
            else
            {
                C0AA1 = new Vector3[ᙅ * 2];
                ax = new Vector2[ᙅ * 2];
                ay = new int[(ᙅ - 1) * 6];
                az = new Color[ᙅ * 2];
                columns = 2;
            }
            // endPoints receives the final row of an open path, and pnts receives every sampled
            // centre point in row order.
            var endPoints = new ArrayList();
            pnts.Clear();
            // On a closed loop (OOQDOOQQ), the final entries of the last marker's four edge lists
            // are first copied from the first meshed marker. The left and right seam points of
            // both markers are then moved onto one shared join point, so the first and last rows
            // meet without a gap.
            if (OOQDOOQQ)
            {
                var firstSegment = (ODOCODQDOO)OCCQCQDOQC[1];
                var closingSegment = (ODOCODQDOO)OCCQCQDOQC[OCCQCQDOQC.Count - 1];
                closingSegment.ODCDOQCCQQ[closingSegment.OQDCOCCQOO.Count - 1] = (Vector3)firstSegment.OQDCOCCQOO[0];
                closingSegment.ODOQOCCOOQ[closingSegment.ODCOCQODQQ.Count - 1] = (Vector3)firstSegment.ODCOCQODQQ[0];
                closingSegment.OQQDCDOQDQ[closingSegment.OQDCOCCQOO.Count - 1] = (Vector3)firstSegment.OQQDCDOQDQ[0];
                closingSegment.OCOQOOOOQD[closingSegment.ODCOCQODQQ.Count - 1] = (Vector3)firstSegment.OCOQOOOOQD[0];
                var leftStartDistance = Vector3.Distance((Vector3)firstSegment.OQDCOCCQOO[0], (Vector3)closingSegment.OQDCOCCQOO[closingSegment.OQDCOCCQOO.Count - 2]);
                var leftNextDistance = Vector3.Distance((Vector3)firstSegment.OQDCOCCQOO[1], (Vector3)closingSegment.OQDCOCCQOO[closingSegment.OQDCOCCQOO.Count - 2]);
                // The join lies on the line from the closing marker's second-to-last point to the
                // first marker's second point, at t = distance(first[0], closing[n-2]) /
                // distance(first[1], closing[n-2]). For example, distances 4 and 10 give t = 0.4.
                // Mathf.Lerp clamps t to 0..1, so the join never passes first[1].
                var leftJoin = Vector3.Lerp((Vector3)closingSegment.OQDCOCCQOO[closingSegment.OQDCOCCQOO.Count - 2], (Vector3)firstSegment.OQDCOCCQOO[1], leftStartDistance / leftNextDistance);
                firstSegment.OQDCOCCQOO[0] = closingSegment.OQDCOCCQOO[closingSegment.OQDCOCCQOO.Count - 1] = leftJoin;
                var rightStartDistance = Vector3.Distance((Vector3)firstSegment.ODCOCQODQQ[0], (Vector3)closingSegment.ODCOCQODQQ[closingSegment.ODCOCQODQQ.Count - 2]);
                var rightNextDistance = Vector3.Distance((Vector3)firstSegment.ODCOCQODQQ[1], (Vector3)closingSegment.ODCOCQODQQ[closingSegment.ODCOCQODQQ.Count - 2]);
                var rightJoin = Vector3.Lerp((Vector3)closingSegment.ODCOCQODQQ[closingSegment.ODCOCQODQQ.Count - 2], (Vector3)firstSegment.ODCOCQODQQ[1], rightStartDistance / rightNextDistance);
                firstSegment.ODCOCQODQQ[0] = closingSegment.ODCOCQODQQ[closingSegment.ODCOCQODQQ.Count - 1] = rightJoin;
            }
            // When ODQODCOQDD returns false, no mesh is built.
            if (!ODQODCOQDD())
            {
                return;
            }
            // row counts the emitted vertex rows and addresses the buffers as row * columns +
            // column.
            var row = 0;
            var totalDistance = 0f;
            var previousPoint = Vector3.zero;
            var textureOffset = 0f;
            // Split vertices from a previous build are discarded before new ones are recorded.
            ODDDCDDODQ.Clear();
            var startNewSegment = false;
            var distanceToStart = 0f;
            var waveStart = new float[columns];
            var marker = (ODOCODQDOO)OCCQCQDOQC[1];
            var lastMarker = (ODOCODQDOO)OCCQCQDOQC[OCCQCQDOQC.Count - 1];
            var firstPoint = (Vector3)marker.ptsArray[0];
            // On a closed loop, previousPoint starts at the last point of the last marker, behind
            // the first point. On an open path it starts at the second point, ahead of it, which
            // is why the first river row flips its across vector.
            if (OOQDOOQQ)
            {
                previousPoint = (Vector3)lastMarker.ptsArray[lastMarker.ptsArray.Count - 1];
            }
            else
            {
                previousPoint = (Vector3)marker.ptsArray[1];
            }
            Vector3 previousAcross = Vector3.zero;
            var bankHeight = 0f;
            // OCQOQCDDDO writes these hit values through ref. A previous value of -1 means there
            // is no earlier row yet, so the jump check is skipped for that side.
            var rightHit = -1f;
            var leftHit = -1f;
            var previousRightHit = -1f;
            var previousLeftHit = -1f;
            // Marker 0 is never meshed. Each marker is sampled every level entries, and each
            // sample produces exactly one row.
            for (var k = 1; k < OCCQCQDOQC.Count; k++)
            {
                marker = (ODOCODQDOO)OCCQCQDOQC[k];
                for (var l = 0; l < marker.OQDCOCCQOO.Count; l += level)
                {
                    if (objectType == 1)
                    {
                        // For rivers, the bank points are recomputed for every row. The horizontal
                        // perpendicular of the travel direction, (z, 0, -x) normalized, goes to
                        // OCQOQCDDDO with the left bank's current height, once for each side.
                        var across = (Vector3)marker.ptsArray[l] - previousPoint;
                        across = new Vector3(across.z, 0f, -across.x).normalized;
                        // On an open path, row 0 measures its direction from ptsArray[1] back to
                        // the first point, which runs backwards. The perpendicular is negated so
                        // left and right stay on the same sides as in later rows.
                        if (row == 0 && !OOQDOOQQ)
                        {
                            across = -across;
                        }
                        var leftPoint = (Vector3)marker.OQDCOCCQOO[l];
                        bankHeight = leftPoint.y;
                        marker.OQDCOCCQOO[l] = OCQOQCDDDO((Vector3)marker.ptsArray[l], across, 1f, bankHeight, ref leftHit);
                        marker.ODCOCQODQQ[l] = OCQOQCDDDO((Vector3)marker.ptsArray[l], -across, 1f, bankHeight, ref rightHit);
                        // If either side's hit value grows by more than 5 between consecutive
                        // rows, a warning is logged, unless restoreCall is set.
                        if (!restoreCall && ((previousLeftHit != -1f && leftHit - previousLeftHit > 5f) || (previousRightHit != -1f && rightHit - previousRightHit > 5f)))
                        {
                            Debug.LogWarning("EasyRoads3D Warning: Inaccurate raycast detected, check the river surface geometry and if necessary increase the river bank height in general Settings or Lower all markers.");
                        }
                        previousLeftHit = leftHit;
                        previousRightHit = rightHit;
                    }
                    // The first sample of the path gets V 0, and each later one adds its distance
                    // from the previous sample. V is totalDistance / cl, so the texture repeats
                    // every cl units; with cl 10, a point 25 units along gets V 2.5.
                    // distanceToStart measures from the previous sample to the path's first point
                    // and drives the wave blend on closed loops.
                    if (k > 1 || l > 0)
                    {
                        totalDistance += Vector3.Distance(previousPoint, (Vector3)marker.ptsArray[l]);
                        distanceToStart = Vector3.Distance(previousPoint, firstPoint);
                        textureOffset = totalDistance / cl;
                    }
                    else
                    {
                        textureOffset = 0f;
                    }
                    previousPoint = (Vector3)marker.ptsArray[l];
                    pnts.Add((Vector3)marker.ptsArray[l]);
                    if (ODDDQOQODD == 0)
                    {
                        // With two columns, the left edge goes to the even slot of the row and the
                        // right edge to the odd slot.
                        if (columns == 2)
                        {
                            C0AA1[row * 2] = (Vector3)marker.OQDCOCCQOO[l];
                            C0AA1[row * 2 + 1] = (Vector3)marker.ODCOCQODQQ[l];
                            Vector2 uv;
                            uv.x = 0f;
                            // River U values are edge distances from the centre divided by 3, not
                            // 0 and 1, so the texture keeps its scale as the river widens; a left
                            // bank 6 units out gets U -2. The y values are lowered by riverHeight
                            // because the river object sits at that height.
                            if (objectType == 1)
                            {
                                var leftWidth = Vector3.Distance((Vector3)marker.OQDCOCCQOO[l], (Vector3)marker.ptsArray[l]);
                                uv.x = -leftWidth / 3f;
                                C0AA1[row * 2].y -= riverHeight;
                                C0AA1[row * 2 + 1].y -= riverHeight;
                            }
                            uv.y = textureOffset;
                            ax[row * columns] = uv;
                            uv.x = 1f;
                            if (objectType == 1)
                            {
                                var rightWidth = Vector3.Distance((Vector3)marker.ODCOCQODQQ[l], (Vector3)marker.ptsArray[l]);
                                uv.x = rightWidth / 3f;
                            }
                            uv.y = textureOffset;
                            ax[row * columns + 1] = uv;
                        }
                        else
                        {
                            // Bridge rows spread columns vertices evenly from the left edge
                            // towards the right. Road width comes from OODDDDCDDC, and river width
                            // is the current bank-to-bank distance.
                            var width = OODDDDCDDC;
                            if (objectType == 1)
                            {
                                width = Vector3.Distance((Vector3)marker.ODCOCQODQQ[l], (Vector3)marker.OQDCOCCQOO[l]);
                            }
                            var crossDirection = Vector3.zero;
                            // The across direction points from the left edge to the right. The
                            // first row of an open path takes it from the next sample's edges, and
                            // the last row of an open path reuses the previous row's direction.
                            crossDirection = k == 1 && l == 0 && !OOQDOOQQ ? ((Vector3)marker.ODCOCQODQQ[l + 1] - (Vector3)marker.OQDCOCCQOO[l + 1]).normalized : ((Vector3)marker.ODCOCQODQQ[l] - (Vector3)marker.OQDCOCCQOO[l]).normalized;
                            if (k == OCCQCQDOQC.Count - 1 && l == marker.OQDCOCCQOO.Count - 1 && !OOQDOOQQ)
                            {
                                crossDirection = previousAcross;
                            }
                            previousAcross = crossDirection;
                            // For example, columns 5 and width 8 give step 0.25 and offsets 0, 2,
                            // 4, 6 and 8 from the left edge.
                            var step = 1f / (columns - 1);
                            var bankDistance = Vector3.Distance((Vector3)marker.OQDCOCCQOO[l], (Vector3)marker.ptsArray[l]);
                            var edgePoint = (Vector3)marker.OQDCOCCQOO[l];
                            for (var m = 0; m < columns; m++)
                            {
                                var offset = m * step * width;
                                var point = (Vector3)marker.OQDCOCCQOO[l] + crossDirection * offset;
                                // Only interior columns get the wave, so both edge vertices stay
                                // on the edge line. The wave is amplitude plus amplitude times a
                                // sine, so it ranges from 0 to twice the amplitude and only raises
                                // the surface. With OOQQQDOD 1 and width 8, amplitude is 0.4 and
                                // the lift is 0 to 0.8. The phase follows totalDistance and shifts
                                // by OOQQQDODOffset * 180 degrees per column.
                                if (m > 0 && m < columns - 1 && OOQQQDOD > 0f)
                                {
                                    var amplitude = OOQQQDOD * width * 0.05f;
                                    var wave = amplitude + Mathf.Sin((totalDistance * 100f * OOQQQDODLength + OOQQQDODOffset * m * 180f) * Mathf.Deg2Rad) * amplitude;
                                    // The first row's wave is stored per column so a closed loop
                                    // can return to it at the seam.
                                    if (k == 1 && l == 0)
                                    {
                                        waveStart[m] = wave;
                                    }
                                    // On a closed loop, samples of the last marker within 15 *
                                    // (1.1 - OOQQQDODLength) of the first point blend their wave
                                    // towards the stored start value. With OOQQQDODLength 0.1, the
                                    // zone is 15 units and the divisor 1.1; at distance 14.45 t is
                                    // 0.5, and from 13.9 inward Lerp clamps t to 1.
                                    if (k == OCCQCQDOQC.Count - 1 && distanceToStart < 15f * (1.1f - OOQQQDODLength) && OOQDOOQQ)
                                    {
                                        wave = Mathf.Lerp(wave, waveStart[m], (15f * (1.1f - OOQQQDODLength) - distanceToStart) / (1.1f * (1.1f - OOQQQDODLength)));
                                    }
                                    point.y += wave;
                                }
                                point.y -= riverHeight;
                                C0AA1[row * columns + m] = point;
                                marker.ODCOCQODQQ[l] = point;
                                Vector2 columnUv;
                                columnUv.x = m * step;
                                // For rivers, U is bankDistance minus the column's distance from
                                // the stored left edge point, divided by 3, so U falls as columns
                                // move right.
                                if (objectType == 1)
                                {
                                    var riverOffset = bankDistance - Vector3.Distance(edgePoint, point);
                                    columnUv.x = riverOffset / 3f;
                                }
                                columnUv.y = textureOffset;
                                ax[row * columns + m] = columnUv;
                            }
                        }
                    }
                    else if (ODDDQOQODD == 1)
                    {
                        // Non-zero ODDDQOQODD takes two-column rows from other pairs of marker
                        // lists. Value 1 uses OQQDCDOQDQ and OCOQOOOOQD, 2 uses OOCCDCQOQQ and
                        // ODQQCDQCQQ, and any other value uses OCCOOOCQDD and ODOCDCOQQO. No UVs
                        // are written for these rows.
                        C0AA1[row * 2] = (Vector3)marker.OQQDCDOQDQ[l];
                        C0AA1[row * 2 + 1] = (Vector3)marker.OCOQOOOOQD[l];
                    }
                    else if (ODDDQOQODD == 2)
                    {
                        C0AA1[row * 2] = (Vector3)marker.OOCCDCQOQQ[l];
                        C0AA1[row * 2 + 1] = (Vector3)marker.ODQQCDQCQQ[l];
                    }
                    else
                    {
                        C0AA1[row * 2] = (Vector3)marker.OCCOOOCQDD[l];
                        C0AA1[row * 2 + 1] = (Vector3)marker.ODOCDCOQQO[l];
                    }
                    // The final row of an open road is flattened to the last marker's height,
                    // while rivers keep their computed heights.
                    if (k == OCCQCQDOQC.Count - 1 && l == marker.OQDCOCCQOO.Count - 1 && !OOQDOOQQ && objectType != 1)
                    {
                        for (var c = 0; c < columns; c++)
                        {
                            C0AA1[row * columns + c].y = marker.position.y;
                        }
                    }
                    // The final row of an open path is saved so the last vertex row can be
                    // overwritten with it after copying.
                    if (k == OCCQCQDOQC.Count - 1 && l == marker.OQDCOCCQOO.Count - 1 && !OOQDOOQQ)
                    {
                        for (var c = 0; c < columns; c++)
                        {
                            endPoints.Add(C0AA1[row * columns + c]);
                        }
                    }
                    // The flag is tested before it is set, so a marker flagged newSegment, counted
                    // only when terrainRendered, makes the first row of the next marker record its
                    // left vertex. These recorded vertices mark where the mesh is later cut into
                    // child segments.
                    if (startNewSegment && l == 0)
                    {
                        ODDDCDDODQ.Add(C0AA1[row * columns]);
                        startNewSegment = false;
                    }
                    if (marker.newSegment && terrainRendered)
                    {
                        startNewSegment = true;
                    }
                    // With level above 1, the step could skip the last point of an open path, so
                    // it is shrunk to land exactly on it. For example, 10 points with level 4
                    // visit 0, 4 and 8; at 8, level becomes 10 - 8 - 1 = 1, so point 9 follows.
                    // The shrunken level is kept for the rest of the call.
                    if (level > 1 && k == OCCQCQDOQC.Count - 1 && !OOQDOOQQ && l + level >= marker.OQDCOCCQOO.Count && l != marker.OQDCOCCQOO.Count - 1)
                    {
                        level = marker.OQDCOCCQOO.Count - l - 1;
                    }
                    row++;
                }
            }
            var rowTotal = row;
            // Bridge meshes get fresh indices. Each quad between rows r and r+1 and columns c and
            // c+1 becomes two triangles, (r,c),(r,c+1),(r+1,c+1) and (r+1,c),(r,c),(r+1,c+1). ak
            // persists between calls, so it is cleared first.
            if (renderBridges)
            {
                ay = new int[(columns - 1) * (rowTotal - 1) * 6];
                ak.Clear();
                for (var quadRow = 0; quadRow < rowTotal - 1; quadRow++)
                {
                    for (var quadColumn = 0; quadColumn < columns - 1; quadColumn++)
                    {
                        ak.Add(quadRow * columns + quadColumn);
                        ak.Add(quadRow * columns + quadColumn + 1);
                        ak.Add((quadRow + 1) * columns + quadColumn + 1);
                        ak.Add((quadRow + 1) * columns + quadColumn);
                        ak.Add(quadRow * columns + quadColumn);
                        ak.Add((quadRow + 1) * columns + quadColumn + 1);
                    }
                }
                ak.CopyTo(ay, 0);
            }
            else
            {
                // Without bridges, the indices already held in am are used. CopyTo throws if am
                // has more entries than ay.
                am.CopyTo(ay, 0);
            }

            var vertexCount = (int) (rowTotal / 1.0f) * columns;
            var vertexRows = (int) (rowTotal / 1.0f);
            if (vertexCount / (columns * 1f) != (int)(vertexCount / (columns * 1f)))
            {
                vertexCount++;
                vertexRows++;
            }
            // Each output array gets ODOOQCOQQQ extra slots at the end for the corner geometry
            // below. That code writes twelve vertices and twelve indices there, so a positive
            // ODOOQCOQQQ must be at least 12.
            var vertices = new Vector3[vertexCount + ODOOQCOQQQ];
            var uvs = new Vector2[vertexCount + ODOOQCOQQQ];
            var triangles = new int[(columns - 1) * (vertexRows - 1) * 6 + ODOOQCOQQQ];
            var colors = new Color[vertexCount + ODOOQCOQQQ];
            var target = 0;
            // Copies whole rows from the buffers, which may hold more rows than were filled, and
            // stops once vertices is full.
            for (var source = 0; source < C0AA1.Length; source += columns)
            {
                for (var c = 0; c < columns; c++)
                {
                    vertices[target + c] = C0AA1[source + c];
                    uvs[target + c] = ax[source + c];
                    colors[target + c] = az[source + c];
                }
                target += columns;
                if (target >= vertices.Length)
                {
                    break;
                }
            }
            if (C0AA1[0] != vertices[0])
            {
                vertices[0] = C0AA1[0];
                vertices[1] = C0AA1[1];
            }
            if (C0AA1[C0AA1.Length - 1 - ODOOQCOQQQ] != vertices[vertices.Length - 1])
            {
                vertices[vertices.Length - 2 - ODOOQCOQQQ] = C0AA1[C0AA1.Length - 2];
                vertices[vertices.Length - 1 - ODOOQCOQQQ] = C0AA1[C0AA1.Length - 1];
            }
            target = 0;
            // Copies ay into every index slot except the last ODOOQCOQQQ. Slots beyond ay's length
            // stay 0.
            for (var t = 0; t < triangles.Length - ODOOQCOQQQ; t++)
            {
                if (target < triangles.Length && t < ay.Length)
                {
                    triangles[target] = ay[t];
                }
                target++;
            }
            // The last vertex row, just below the extra slots, is replaced. On a closed loop it
            // becomes a copy of the first row so both ends share positions; on an open path it
            // takes the saved end points.
            if (OOQDOOQQ)
            {
                for (var c = 0; c < columns; c++)
                {
                    vertices[vertices.Length - ODOOQCOQQQ - columns + c] = vertices[c];
                }
            }
            else
            {
                for (var c = 0; c < columns; c++)
                {
                    vertices[vertices.Length - ODOOQCOQQQ - columns + c] = (Vector3)endPoints[c];
                }
            }
            // When the mesh will be split into segments, ODOOQCOQQQ is set to 0 and the corner
            // geometry is dropped. The arrays keep their extra slots, but nothing is written into
            // them.
            if (ODDDCDDODQ.Count > 0)
            {
                ODOOQCOQQQ = 0;
            }
            if (ODOOQCOQQQ > 0)
            {
                // The twelve extra vertices form triangles anchored at (0, ca), (bx, ca), (0, 0)
                // and (bx, 0) relative to bv's position in x and z. Their other vertices are
                // offset from those points by 50 units along x or z.
                int edgeSize = 50;
                int edgeStart = vertices.Length - ODOOQCOQQQ;
                Vector3 edgeOffset;
                edgeOffset.x = 0f;
                edgeOffset.y = 0f;
                edgeOffset.z = ca;
                vertices[edgeStart] = bv.transform.position + edgeOffset;
                edgeOffset.x = edgeSize;
                edgeOffset.y = 0f;
                edgeOffset.z = 0f;
                vertices[edgeStart + 1] = vertices[edgeStart] + edgeOffset;
                edgeOffset.x = 0f;
                edgeOffset.y = 0f;
                edgeOffset.z = -edgeSize;
                vertices[edgeStart + 2] = vertices[edgeStart] + edgeOffset;
                edgeOffset.x = bx;
                edgeOffset.y = 0f;
                edgeOffset.z = ca;
                vertices[edgeStart + 3] = bv.transform.position + edgeOffset;
                edgeOffset.x = -edgeSize;
                edgeOffset.y = 0f;
                edgeOffset.z = 0f;
                vertices[edgeStart + 4] = vertices[edgeStart + 3] + edgeOffset;
                edgeOffset.x = 0f;
                edgeOffset.y = 0f;
                edgeOffset.z = -edgeSize;
                vertices[edgeStart + 5] = vertices[edgeStart + 3] + edgeOffset;
                vertices[edgeStart + 6] = bv.transform.position;
                edgeOffset.x = edgeSize;
                edgeOffset.y = 0f;
                edgeOffset.z = 0f;
                vertices[edgeStart + 7] = vertices[edgeStart + 6] + edgeOffset;
                edgeOffset.x = 0f;
                edgeOffset.y = 0f;
                edgeOffset.z = edgeSize;
                vertices[edgeStart + 8] = vertices[edgeStart + 6] + edgeOffset;
                edgeOffset.x = bx;
                edgeOffset.y = 0f;
                edgeOffset.z = 0f;
                vertices[edgeStart + 9] = bv.transform.position + edgeOffset;
                edgeOffset.x = -edgeSize;
                edgeOffset.y = 0f;
                edgeOffset.z = 0f;
                vertices[edgeStart + 10] = vertices[edgeStart + 9] + edgeOffset;
                edgeOffset.x = 0f;
                edgeOffset.y = 0f;
                edgeOffset.z = 0f;
                vertices[edgeStart + 11] = vertices[edgeStart + 9] + edgeOffset;
                // Even extra vertices get UV (0,0) and odd ones get (1,1).
                for (int corner = 0; corner < 12; corner += 2)
                {
                    Vector2 cornerUv;
                    cornerUv.x = 0f;
                    cornerUv.y = 0f;
                    uvs[edgeStart + corner] = cornerUv;
                    cornerUv.x = 1f;
                    cornerUv.y = 1f;
                    uvs[edgeStart + corner + 1] = cornerUv;
                }
                // The indices are written out of order but form the triangles (1,0,2), (3,4,5),
                // (6,7,8) and (11,10,9), counted from edgeStart.
                int triangleStart = triangles.Length - ODOOQCOQQQ;
                triangles[triangleStart] = edgeStart + 1;
                triangles[triangleStart + 2] = edgeStart + 2;
                triangles[triangleStart + 1] = edgeStart;
                triangles[triangleStart + 3] = edgeStart + 3;
                triangles[triangleStart + 5] = edgeStart + 5;
                triangles[triangleStart + 4] = edgeStart + 4;
                triangles[triangleStart + 6] = edgeStart + 6;
                triangles[triangleStart + 8] = edgeStart + 8;
                triangles[triangleStart + 7] = edgeStart + 7;
                triangles[triangleStart + 9] = edgeStart + 11;
                triangles[triangleStart + 11] = edgeStart + 9;
                triangles[triangleStart + 10] = edgeStart + 10;
            }
            // uv2 maps each vertex's x and z into bv's terrain rectangle as 0..1. With the terrain
            // at x 100 and 500 wide, a vertex at x 350 gets 0.5. Other ODDDQOQODD values leave uv2
            // all zero.
            var terrainUvs = new Vector2[vertices.Length];
            if (ODDDQOQODD == 0)
            {
                var terrainPosition = bv.transform.position;
                var terrainLength = bv.terrainData.size.z;
                var terrainWidth = bv.terrainData.size.x;
                for (var uvIndex = 0; uvIndex < vertices.Length; uvIndex++)
                {
                    terrainUvs[uvIndex].x = (vertices[uvIndex].x - terrainPosition.x) / terrainWidth;
                    terrainUvs[uvIndex].y = (vertices[uvIndex].z - terrainPosition.z) / terrainLength;
                }
            }
            OCOCQCQQOQ();
            var roadOffset = Vector3.zero;
            Mesh mesh;
            MeshFilter meshFilter;

            if (road != null)
            {
                // Split mode walks the vertices in order. When one equals the current split
                // vertex, or the last vertex is reached, the vertices gathered since segmentStart
                // become a child mesh. The count is raised by one when it is not a multiple of
                // columns.
                if (ODDDCDDODQ.Count > 0 && ODDDQOQODD == 0)
                {
                    var segmentVertexCount = 0;
                    var segmentStart = 0;
                    var splitIndex = 0;
                    var meshIndex = 0;
                    for (var vertexIndex = 0; vertexIndex < vertices.Length; vertexIndex++)
                    {
                        if ((Vector3)ODDDCDDODQ[splitIndex] == vertices[vertexIndex] || vertexIndex == vertices.Length - 1)
                        {
                            if (segmentVertexCount * 1f / columns != Mathf.Round(segmentVertexCount * 1f / columns))
                            {
                                segmentVertexCount++;
                            }
                            var segmentVertices = new Vector3[segmentVertexCount];
                            var segmentUvs = new Vector2[segmentVertexCount];
                            System.Array.Copy(vertices, segmentStart, segmentVertices, 0, segmentVertexCount);
                            System.Array.Copy(uvs, segmentStart, segmentUvs, 0, segmentVertexCount);
                            // On a closed loop, the final segment's last row is replaced by the
                            // first row, matching the seam of the whole mesh.
                            if (vertexIndex == vertices.Length - 1 && OOQDOOQQ)
                            {
                                for (var c = 0; c < columns; c++)
                                {
                                    segmentVertices[segmentVertices.Length - columns + c] = vertices[c];
                                }
                            }
                            // Segment triangles use the same two-triangles-per-quad pattern as the
                            // bridge indices above.
                            var segmentRows = segmentVertexCount / columns;
                            var segmentColumns = columns;
                            var segmentTriangles = new int[(segmentColumns - 1) * (segmentRows - 1) * 6];
                            var triangleIndex = 0;
                            for (var quadRow = 0; quadRow < segmentRows - 1; quadRow++)
                            {
                                for (var quadColumn = 0; quadColumn < segmentColumns - 1; quadColumn++)
                                {
                                    segmentTriangles[triangleIndex] = quadRow * segmentColumns + quadColumn;
                                    segmentTriangles[triangleIndex + 1] = quadRow * segmentColumns + quadColumn + 1;
                                    segmentTriangles[triangleIndex + 2] = (quadRow + 1) * segmentColumns + quadColumn + 1;
                                    segmentTriangles[triangleIndex + 3] = (quadRow + 1) * segmentColumns + quadColumn;
                                    segmentTriangles[triangleIndex + 4] = quadRow * segmentColumns + quadColumn;
                                    segmentTriangles[triangleIndex + 5] = (quadRow + 1) * segmentColumns + quadColumn + 1;
                                    triangleIndex += 6;
                                }
                            }
                            var segmentObject = new GameObject();
                            segmentObject.name = "Mesh" + meshIndex;
                            segmentObject.AddComponent(typeof(MeshFilter));
                            segmentObject.AddComponent(typeof(MeshRenderer));
                            segmentObject.AddComponent(typeof(MeshCollider));
                            // Every segment gets its own roadMaterial copy and a collider that
                            // shares the segment mesh.
                            var segmentMaterial = (Material)Object.Instantiate(Resources.Load("roadMaterial", typeof(Material)));
                            if (specialRoadMaterial)
                            {
                                segmentMaterial.shader = Shader.Find("EasyRoads3DOnTop");
                            }
                            segmentObject.renderer.material = segmentMaterial;
                            segmentObject.transform.parent = road.transform;
                            if (objectType == 0)
                            {
                                road.transform.position = Vector3.zero;
                                road.transform.position += roadOffset;
                            }
                            var segmentTerrainUvs = new Vector2[segmentVertices.Length];
                            if (ODDDQOQODD == 0)
                            {
                                var segmentTerrainPosition = bv.transform.position;
                                var segmentTerrainLength = bv.terrainData.size.z;
                                var segmentTerrainWidth = bv.terrainData.size.x;
                                var segmentIndex = 0;
                                while (segmentIndex < segmentVertices.Length)
                                {
                                    segmentTerrainUvs[segmentIndex].x = (segmentVertices[segmentIndex].x - segmentTerrainPosition.x) / segmentTerrainWidth;
                                    segmentTerrainUvs[segmentIndex].y = (segmentVertices[segmentIndex].z - segmentTerrainPosition.z) / segmentTerrainLength;
                                    segmentIndex++;
                                }
                            }
                            var segmentMesh = new Mesh();
                            segmentMesh.vertices = segmentVertices;
                            segmentMesh.uv = segmentUvs;
                            segmentMesh.tangents = new Vector4[segmentVertices.Length];
                            segmentMesh.uv2 = segmentTerrainUvs;
                            segmentMesh.triangles = segmentTriangles;
                            segmentMesh.RecalculateNormals();
                            var segmentFilter = (MeshFilter)segmentObject.GetComponent(typeof(MeshFilter));
                            segmentFilter.sharedMesh = segmentMesh;
                            if (segmentObject.GetComponent(typeof(MeshCollider)))
                            {
                                var segmentCollider = (MeshCollider)segmentObject.GetComponent(typeof(MeshCollider));
                                segmentCollider.sharedMesh = segmentMesh;
                            }
                            // Consecutive segments overlap by one row. The start moves forward by
                            // the segment size minus one row, and the count restarts at one row.
                            segmentStart += segmentVertexCount - columns;
                            segmentVertexCount = columns;
                            splitIndex++;
                            meshIndex++;
                            // Once the last split vertex has been used, splitIndex stays on it, so
                            // the remaining vertices are gathered until the final vertex closes
                            // the last segment.
                            if (splitIndex >= ODDDCDDODQ.Count)
                            {
                                splitIndex = ODDDCDDODQ.Count - 1;
                            }
                        }
                        segmentVertexCount++;
                    }
                }
                if (objectType == 0)
                {
                    road.transform.position = Vector3.zero;
                    road.transform.position += roadOffset;
                }
                // The full mesh is still built and assigned to the road even when child segments
                // exist. Its tangents are all zero vectors.
                mesh = new Mesh();
                mesh.vertices = vertices;
                mesh.uv = uvs;
                mesh.tangents = new Vector4[vertices.Length];
                mesh.uv2 = terrainUvs;
                mesh.triangles = triangles;
                mesh.RecalculateNormals();
                // The same -1 check as at the start. It here stops the finished mesh from being
                // assigned.
                if (OCQOQCQCOQ.OQCQODCOCO == -1)
                {
                    return;
                }
                // Roads and non-zero ODDDQOQODD share one mesh between filter and collider. A road
                // is then lifted by raise in hundredths of a unit, so raise 5 lifts it 0.05, and
                // its renderer is switched on.
                if (objectType == 0 || ODDDQOQODD != 0)
                {
                    meshFilter = (MeshFilter)road.GetComponent(typeof(MeshFilter));
                    meshFilter.sharedMesh = mesh;
                    if (road.GetComponent(typeof(MeshCollider)))
                    {
                        var roadCollider = (MeshCollider)road.GetComponent(typeof(MeshCollider));
                        roadCollider.sharedMesh = mesh;
                    }
                    var raisedPosition = road.transform.position;
                    if (objectType == 0)
                    {
                        raisedPosition.y += raise / 100f;
                        road.transform.position = raisedPosition;
                    }
                    road.renderer.enabled = true;
                }
                else
                {
                    // Rivers with ODDDQOQODD 0 keep their renderer state and only take
                    // waterMaterial when it is set.
                    meshFilter = (MeshFilter)road.GetComponent(typeof(MeshFilter));
                    meshFilter.sharedMesh = mesh;
                    if (road.GetComponent(typeof(MeshCollider)))
                    {
                        var waterCollider = (MeshCollider)road.GetComponent(typeof(MeshCollider));
                        waterCollider.sharedMesh = mesh;
                    }
                    if (waterMaterial != null)
                    {
                        road.renderer.material = waterMaterial;
                    }
                }
                // When both iOS and da are set, TargetIsiOS receives the road object and the final
                // column count.
                if (iOS && da)
                {
                    TargetIsiOS(road, columns);
                }
            }
        }
    }
}
