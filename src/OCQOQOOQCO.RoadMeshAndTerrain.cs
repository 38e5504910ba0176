/*
 * Builds a road mesh from marker point lists and then reshapes Unity terrain heights to match it.
 * ODOOODQDQO drives the work: it moves the markers and road children of the objects in objs to
 * layer 30, snaps marker edge points onto surfaces by raycasting, and calls RoadOOCOQCCCDQ to
 * rebuild the road GameObject on layer 31. It then raycasts down through a grid of heightmap cells
 * around the markers, writes the hit heights into ci and pushes them back into the terrain.
 * RoadOOCOQCCCDQ fills C0AA0, ax and ay row by row, copies them into final arrays with spare slots
 * for corner triangles, and can split the road into child meshes at segment starts. Both methods
 * share state through instance fields, and ODCDQQOOCD runs before each terrain's pass so that bw
 * and bx refer to the terrain being edited.
 */
using System.Collections;
using UnityEngine;
using System;
using EasyRoads3D;

namespace EasyRoads3D{
public partial class OCQOQOOQCO
{
    /// <summary>
    /// Rebuilds this.road from the markers in ODQDOCOCQQ, one vertex row per sampled point and
    /// columns vertices per row. level is the sampling step along each marker's lists, OOCODQOOQC
    /// is the number of extra vertex and triangle slots added at the end for corner pieces, and
    /// renderBridges selects a multi-column grid triangulated here instead of the prebuilt index
    /// list am.
    /// </summary>
    public void RoadOOCOQCCCDQ(int level, int OOCODQOOQC, string path, bool renderBridges)
        {

            // The previous road object is destroyed first, so each call leaves a single "road"
            // child.
            if (this.road != null)
            {
                UnityEngine.Object.DestroyImmediate(this.road.gameObject);
            }
            // Assigning transform.parent later keeps world placement, so the road stays at the
            // world origin with identity rotation and the marker positions can be used directly as
            // vertex positions.
            this.road = new GameObject("road");
            this.road.transform.parent = null;
            this.road.transform.position = Vector3.zero;
            this.road.transform.rotation = Quaternion.identity;
            this.road.transform.localScale = Vector3.one;
            this.road.AddComponent(typeof(MeshFilter));
            this.road.AddComponent(typeof(MeshRenderer));
            this.road.AddComponent(typeof(MeshCollider));
            this.road.renderer.material = (Material)Resources.Load("EasyRoads3D/roadMaterial", typeof(Material));
            // 0x1f is layer 31, the only layer selected by the mask -2147483648 (bit 31 alone)
            // used in the raycasts of ODOOODQDQO.
            this.road.layer = 0x1f;
            this.road.transform.parent = this.obj.transform;
            int columns = this.OdQODQOD;
            // Without renderBridges the grid is reduced to two columns, the left and right edges.
            if (!renderBridges)
            {
                columns = 2;
            }
            // ᙅ is computed only while it is zero, so later calls reuse the row count from the
            // first call.
            if (this.ᙅ == 0)
            {
                ODDODDDCQQ pointCounter = new ODDODDDCQQ();
                this.ᙅ = pointCounter.OCQODCDQOC(OCQQOODQCO, this.cy);
            }
            if (this.dh == 0)
            {
                // Every buffer holds ᙅ rows of columns entries, and ay has three slots per vertex.
                this.C0AA0 = new Vector3[(this.ᙅ * columns)];
                this.ax = new Vector2[this.ᙅ * columns];
                this.ay = new int[((this.ᙅ * columns) * 3)];
                this.az = new Color[this.ᙅ * columns];
            }
            else
            {
                // For any nonzero dh the road is always two columns wide, and ay holds six indices
                // for each of the ᙅ-1 quads between rows.
                this.C0AA0 = new Vector3[this.ᙅ * 2];
                this.ax = new Vector2[this.ᙅ * 2];
                this.ay = new int[(this.ᙅ - 1) * 6];
                this.az = new Color[this.ᙅ * 2];
                columns = 2;
            }
            this.pnts.Clear();
            // When bv is set, the last entry of four of the last marker's lists is overwritten
            // with the first entry of the first real marker, so the path ends exactly where it
            // starts.
            if (this.bv)
            {
                OQQOQCDQQO firstMarker = (OQQOQCDQQO)this.ODQDOCOCQQ[1];
                OQQOQCDQQO lastMarker = (OQQOQCDQQO)this.ODQDOCOCQQ[this.ODQDOCOCQQ.Count - 1];
                lastMarker.OCQCQQODDO[lastMarker.OCQQQQDQCC.Count - 1] = (Vector3)firstMarker.OCQQQQDQCC[0];
                lastMarker.ODDODOOODD[lastMarker.OCCCDCCOQC.Count - 1] = (Vector3)firstMarker.OCCCDCCOQC[0];
                lastMarker.OQCOQDCDCD[lastMarker.OCQQQQDQCC.Count - 1] = (Vector3)firstMarker.OQCOQDCDCD[0];
                lastMarker.ODDDQQCCOQ[lastMarker.OCCCDCCOQC.Count - 1] = (Vector3)firstMarker.ODDDQQCCOQ[0];
            }
            int row = 0;
            float distance = 0f;
            Vector3 previousPoint = Vector3.zero;
            float uvY = 0f;
            // ODQDOCOCQQ[0] is skipped by the main loop and only supplies the start height used
            // for row 0.
            OQQOQCDQQO startMarker = (OQQOQCDQQO)this.ODQDOCOCQQ[0];
            this.OQOCODQCCC.Clear();
            bool segmentPending = false;
            float distanceToStart = 0f;
            // Holds the wave lift of each column at the very first sample, so a looped road can
            // blend back to it near the end.
            float[] startOffsets = new float[columns];
            OQQOQCDQQO marker = (OQQOQCDQQO)this.ODQDOCOCQQ[1];
            Vector3 startPoint = (Vector3)marker.ptsArray[0];
            for (int i = 1; i < this.ODQDOCOCQQ.Count; i++)
            {
                marker = (OQQOQCDQQO)this.ODQDOCOCQQ[i];
                // With level 1 every sample is used, and with level 2 every other one.
                for (int j = 0; j < marker.OCQQQQDQCC.Count; j += level)
                {
                    // The very first sample gets v = 0. Every later sample adds its distance from
                    // the previous point, so v grows with path length.
                    if ((i > 1) || (j > 0))
                    {
                        distance += Vector3.Distance(previousPoint, (Vector3)marker.ptsArray[j]);
                        // This is measured from the previous sample, before previousPoint moves on
                        // to the current one.
                        distanceToStart = Vector3.Distance(previousPoint, startPoint);
                        // Dividing by B4AAA sets how often the texture repeats. With 25 units
                        // travelled and B4AAA = 5, v is 5, so the texture has tiled five times.
                        uvY = distance / this.B4AAA;
                    }
                    else
                    {
                        uvY = 0f;
                    }
                    previousPoint = (Vector3)marker.ptsArray[j];
                    this.pnts.Add((Vector3)marker.ptsArray[j]);
                    if (this.dh == 0)
                    {
                        // With two columns, the row is just the left point from OCQQQQDQCC at u =
                        // 0 and the right point from OCCCDCCOQC at u = 1.
                        if (columns == 2)
                        {
                            this.C0AA0[row * 2] = (Vector3)marker.OCQQQQDQCC[j];
                            this.C0AA0[(row * 2) + 1] = (Vector3)marker.OCCCDCCOQC[j];
                            Vector2 uv = new Vector2(0f, uvY);
                            this.ax[row * columns] = uv;
                            uv = new Vector2(1f, uvY);
                            this.ax[(row * columns) + 1] = uv;
                        }
                        else
                        {
                            // Columns are spaced evenly from the left point along the unit
                            // direction toward the right point. With 5 columns and OOOOQOQOOD = 8,
                            // step is 0.25 and the offsets are 0, 2, 4, 6 and 8.
                            Vector3 across = (((Vector3)marker.OCCCDCCOQC[j]) - ((Vector3)marker.OCQQQQDQCC[j])).normalized;
                            float step = 1f / ((float)(columns - 1));
                            for (int k = 0; k < columns; k++)
                            {
                                float offset = (k * step) * this.OOOOQOQOOD;
                                Vector3 vertex = ((Vector3)marker.OCQQQQDQCC[j]) + (across * offset);
                                // Only inner columns are lifted, so the two outer edges stay on
                                // the edge lines.
                                if (((k > 0) && (k < (columns - 1))) && (this.OOQQQDOD > 0f))
                                {
                                    // wave = amplitude × (1 + sin), so it stays between 0 and 2 ×
                                    // amplitude. With OOQQQDOD = 0.5 and width 8, amplitude is 0.2
                                    // and the lift ranges from 0 to 0.4. The phase in degrees
                                    // advances with distance × 100 × OOQQQDODLength and shifts by
                                    // OOQQQDODOffset × 180 for each column.
                                    float amplitude = this.OOQQQDOD * this.OOOOQOQOOD * 0.05f;
                                    float wave = amplitude + (Mathf.Sin((((distance * 100f) * this.OOQQQDODLength) + ((this.OOQQQDODOffset * k) * 180f)) * Mathf.Deg2Rad) * amplitude);
                                    if ((i == 1) && (j == 0))
                                    {
                                        startOffsets[k] = wave;
                                    }
                                    // On the last marker of a looped road, near the start point,
                                    // the wave is blended toward its start value. With
                                    // OOQQQDODLength = 0.1 the threshold is 15 and the divisor is
                                    // 1.1, so at distance 14.45 the factor is 0.5, and from 13.9
                                    // downward Mathf.Lerp clamps it to 1.
                                    if (((i == (this.ODQDOCOCQQ.Count - 1)) && (distanceToStart < (15f * (1.1f - this.OOQQQDODLength)))) && this.bv)
                                    {
                                        wave = Mathf.Lerp(wave, startOffsets[k], ((15f * (1.1f - this.OOQQQDODLength)) - distanceToStart) / (1.1f * (1.1f - this.OOQQQDODLength)));
                                    }
                                    vertex.y += wave;
                                }
                                this.C0AA0[(row * columns) + k] = vertex;
                                Vector2 uv = new Vector2(k * step, uvY);
                                this.ax[(row * columns) + k] = uv;
                            }
                        }
                    }
                    else if (this.dh == 1)
                    {
                        this.C0AA0[row * 2] = (Vector3)marker.OQCOQDCDCD[j];
                        this.C0AA0[(row * 2) + 1] = (Vector3)marker.ODDDQQCCOQ[j];
                    }
                    else if (this.dh == 2)
                    {
                        this.C0AA0[row * 2] = (Vector3)marker.OCCCDCOOOO[j];
                        this.C0AA0[(row * 2) + 1] = (Vector3)marker.OCCQDDDCDD[j];
                    }
                    else
                    {
                        this.C0AA0[row * 2] = (Vector3)marker.OCCQQOQOCO[j];
                        this.C0AA0[(row * 2) + 1] = (Vector3)marker.OQOQCDQDOD[j];
                    }
                    // For an open road, the first row is flattened to the height of marker 0 and
                    // the last row to the height of the last marker.
                    if ((row == 0) && !this.bv)
                    {
                        for (int m = 0; m < columns; m++)
                        {
                            this.C0AA0[(row * 2) + m].y = startMarker.position.y;
                        }
                    }
                    if (((i == (this.ODQDOCOCQQ.Count - 1)) && (j == (marker.OCQQQQDQCC.Count - 1))) && !this.bv)
                    {
                        for (int n = 0; n < columns; n++)
                        {
                            this.C0AA0[(row * columns) + n].y = marker.position.y;
                        }
                    }
                    // Records the left vertex of the first row of the marker that follows a marker
                    // flagged newSegment. The split code below looks for these positions to find
                    // where each part starts.
                    if (segmentPending && (j == 0))
                    {
                        this.OQOCODQCCC.Add(this.C0AA0[row * columns]);
                        segmentPending = false;
                    }
                    if (marker.newSegment)
                    {
                        segmentPending = true;
                    }
                    row++;
                }
            }
            int rowCount = row;
            if (renderBridges)
            {
                // Each grid cell gives two triangles, (a, a+1, b+1) and (b, a, b+1), where a = r ×
                // columns + c and b = a + columns. For two columns, cell 0 gives 0,1,3 and 2,0,3.
                this.ay = new int[(((columns - 1) * (rowCount - 1)) * 6)];
                this.ak.Clear();
                for (int r = 0; r < (rowCount - 1); r++)
                {
                    for (int c = 0; c < (columns - 1); c++)
                    {
                        this.ak.Add((r * columns) + c);
                        this.ak.Add((r * columns) + (c + 1));
                        this.ak.Add(((r + 1) * columns) + (c + 1));
                        this.ak.Add(((r + 1) * columns) + c);
                        this.ak.Add((r * columns) + c);
                        this.ak.Add(((r + 1) * columns) + (c + 1));
                    }
                }
                this.ak.CopyTo(this.ay, 0);
            }
            else
            {
                // Without bridges the index list is the prebuilt am, copied unchanged.
                this.am.CopyTo(this.ay, 0);
            }
            // Dividing by 1f leaves the value unchanged, so vertexCount is rowCount × columns.
            int vertexCount = ((int)(rowCount / 1f)) * columns;
            int triangleRows = (int)(rowCount / 1f);
            if (((float)vertexCount) / ((float)(columns * 1f)) != ((float)((int)(((float)vertexCount) / ((float)(columns * 1f))))))
            {
                vertexCount++;
                triangleRows++;
            }
            // The final arrays carry OOCODQOOQC extra slots at the end. ODOOODQDQO passes 12,
            // which gives twelve corner vertices and twelve indices, that is four triangles.
            Vector3[] vertices = new Vector3[vertexCount + OOCODQOOQC];
            Vector2[] uvs = new Vector2[vertexCount + OOCODQOOQC];
            int[] triangles = new int[(((columns - 1) * (triangleRows - 1)) * 6) + OOCODQOOQC];
            Color[] colors = new Color[vertexCount + OOCODQOOQC];
            int targetIndex = 0;
            int sourceIndex = 0;
            // Copies whole rows from the build buffers, stopping when either the source or the
            // target array runs out.
            while (sourceIndex < this.C0AA0.Length)
            {
                for (int c = 0; c < columns; c++)
                {
                    vertices[targetIndex + c] = this.C0AA0[sourceIndex + c];
                    uvs[targetIndex + c] = this.ax[sourceIndex + c];
                    colors[targetIndex + c] = this.az[sourceIndex + c];
                }
                targetIndex += columns;
                if (targetIndex >= vertices.Length)
                {
                    break;
                }
                sourceIndex += columns;
            }
            // Makes the first row and the last row of the final arrays match the build buffers.
            if (this.C0AA0[0] != vertices[0])
            {
                vertices[0] = this.C0AA0[0];
                vertices[1] = this.C0AA0[1];
            }
            if (this.C0AA0[(this.C0AA0.Length - 1) - OOCODQOOQC] != vertices[vertices.Length - 1])
            {
                vertices[(vertices.Length - 2) - OOCODQOOQC] = this.C0AA0[this.C0AA0.Length - 2];
                vertices[(vertices.Length - 1) - OOCODQOOQC] = this.C0AA0[this.C0AA0.Length - 1];
            }
            targetIndex = 0;
            // Copies only the road's own indices, which leaves the last OOCODQOOQC slots free for
            // the corner triangles.
            for (int t = 0; t < (triangles.Length - OOCODQOOQC); t++)
            {
                triangles[targetIndex] = this.ay[t];
                targetIndex++;
            }
            // For a looped road, the last row is replaced by the first row so the seam closes
            // exactly.
            if (this.bv)
            {
                for (int c = 0; c < columns; c++)
                {
                    vertices[((vertices.Length - OOCODQOOQC) - columns) + c] = vertices[c];
                }
            }
            // Adds four triangles near corners of the terrain rectangle, measured from bw's
            // position using the offsets bz along x and cb along z, with legs of 50 units. Each
            // group of three vertices is one triangle.
            if (OOCODQOOQC > 0)
            {
                int cornerSize = 50;
                int cornerStart = vertices.Length - OOCODQOOQC;
                Vector3 delta;
                delta.x = 0f;
                delta.y = 0f;
                delta.z = this.cb;
                vertices[cornerStart] = this.bw.transform.position + delta;
                delta.x = cornerSize;
                delta.y = 0f;
                delta.z = 0f;
                vertices[cornerStart + 1] = vertices[cornerStart] + delta;
                delta.x = 0f;
                delta.y = 0f;
                delta.z = -cornerSize;
                vertices[cornerStart + 2] = vertices[cornerStart] + delta;
                delta.x = this.bz;
                delta.y = 0f;
                delta.z = this.cb;
                vertices[cornerStart + 3] = this.bw.transform.position + delta;
                delta.x = -cornerSize;
                delta.y = 0f;
                delta.z = 0f;
                vertices[cornerStart + 4] = vertices[cornerStart + 3] + delta;
                delta.x = 0f;
                delta.y = 0f;
                delta.z = -cornerSize;
                vertices[cornerStart + 5] = vertices[cornerStart + 3] + delta;
                vertices[cornerStart + 6] = this.bw.transform.position;
                delta.x = cornerSize;
                delta.y = 0f;
                delta.z = 0f;
                vertices[cornerStart + 7] = vertices[cornerStart + 6] + delta;
                delta.x = 0f;
                delta.y = 0f;
                delta.z = cornerSize;
                vertices[cornerStart + 8] = vertices[cornerStart + 6] + delta;
                delta.x = this.bz;
                delta.y = 0f;
                delta.z = 0f;
                vertices[cornerStart + 9] = this.bw.transform.position + delta;
                delta.x = -cornerSize;
                delta.y = 0f;
                delta.z = 0f;
                vertices[cornerStart + 10] = vertices[cornerStart + 9] + delta;
                delta.x = 0f;
                delta.y = 0f;
                delta.z = 0f;
                vertices[cornerStart + 11] = vertices[cornerStart + 9] + delta;
                // The corner vertices alternate between uv (0,0) and uv (1,1).
                for (int c = 0; c < 12; c += 2)
                {
                    Vector2 cornerUv;
                    cornerUv.x = 0f;
                    cornerUv.y = 0f;
                    uvs[cornerStart + c] = cornerUv;
                    cornerUv.x = 1f;
                    cornerUv.y = 1f;
                    uvs[(cornerStart + c) + 1] = cornerUv;
                }
                // The index order of each triangle sets its winding, and with it the side Unity
                // treats as the front face.
                int cornerTriangle = triangles.Length - OOCODQOOQC;
                triangles[cornerTriangle] = cornerStart + 1;
                triangles[cornerTriangle + 1] = cornerStart;
                triangles[cornerTriangle + 2] = cornerStart + 2;
                triangles[cornerTriangle + 3] = cornerStart + 3;
                triangles[cornerTriangle + 4] = cornerStart + 4;
                triangles[cornerTriangle + 5] = cornerStart + 5;
                triangles[cornerTriangle + 6] = cornerStart + 6;
                triangles[cornerTriangle + 7] = cornerStart + 7;
                triangles[cornerTriangle + 8] = cornerStart + 8;
                triangles[cornerTriangle + 9] = cornerStart + 11;
                triangles[cornerTriangle + 10] = cornerStart + 10;
                triangles[cornerTriangle + 11] = cornerStart + 9;
            }
            this.OODCDQDQDC();
            Vector3 roadOffset = Vector3.zero;
            Mesh mesh = new Mesh();
            MeshFilter component = null;
            if (this.road != null)
            {
                // When segment starts were recorded in mode 0, the road is also cut into child
                // objects named Mesh0, Mesh1 and so on, each with its own mesh and collider.
                if ((this.OQOCODQCCC.Count > 0) && (this.dh == 0))
                {
                    int partVertexCount = 0;
                    int partStart = 0;
                    int segmentIndex = 0;
                    int partIndex = 0;
                    for (int v = 0; v < vertices.Length; v++)
                    {
                        // A part ends at the vertex that matches the next recorded segment start,
                        // which is the left vertex of a row, or at the last vertex.
                        if ((((Vector3)this.OQOCODQCCC[segmentIndex]) == vertices[v]) || (v == (vertices.Length - 1)))
                        {
                            // A count that is not a whole number of rows is increased by one, as
                            // happens at the final vertex because it is reached before being
                            // counted. For two columns, a count of 7 becomes 8.
                            if (((partVertexCount * 1f) / ((float)columns)) != Mathf.Round((partVertexCount * 1f) / ((float)columns)))
                            {
                                partVertexCount++;
                            }
                            Vector3[] partVertices = new Vector3[partVertexCount];
                            Vector2[] partUvs = new Vector2[partVertexCount];
                            Array.Copy(vertices, partStart, partVertices, 0, partVertexCount);
                            Array.Copy(uvs, partStart, partUvs, 0, partVertexCount);
                            // The last part of a looped road takes the road's first row as its own
                            // last row.
                            if ((v == (vertices.Length - 1)) && this.bv)
                            {
                                for (int c = 0; c < columns; c++)
                                {
                                    partVertices[(partVertices.Length - columns) + c] = vertices[c];
                                }
                            }
                            // Each part is triangulated with the same two-triangles-per-cell
                            // pattern as the full grid, using indices local to the part.
                            int partRows = partVertexCount / columns;
                            int[] partTriangles = new int[((columns - 1) * (partRows - 1)) * 6];
                            int triangleIndex = 0;
                            for (int r = 0; r < (partRows - 1); r++)
                            {
                                for (int c = 0; c < (columns - 1); c++)
                                {
                                    partTriangles[triangleIndex] = (r * columns) + c;
                                    partTriangles[triangleIndex + 1] = (r * columns) + (c + 1);
                                    partTriangles[triangleIndex + 2] = ((r + 1) * columns) + (c + 1);
                                    partTriangles[triangleIndex + 3] = ((r + 1) * columns) + c;
                                    partTriangles[triangleIndex + 4] = (r * columns) + c;
                                    partTriangles[triangleIndex + 5] = ((r + 1) * columns) + (c + 1);
                                    triangleIndex += 6;
                                }
                            }
                            GameObject obj2 = new GameObject();
                            obj2.name = "Mesh" + partIndex.ToString();
                            obj2.AddComponent(typeof(MeshFilter));
                            obj2.AddComponent(typeof(MeshRenderer));
                            obj2.AddComponent(typeof(MeshCollider));
                            obj2.renderer.material = (Material)Resources.Load("EasyRoads3D/roadMaterial", typeof(Material));
                            obj2.transform.parent = this.road.transform;
                            this.road.transform.position = Vector3.zero;
                            this.road.transform.position += roadOffset;
                            Mesh mesh2 = new Mesh();
                            mesh2.vertices = partVertices;
                            mesh2.uv = partUvs;
                            mesh2.tangents = new Vector4[partVertices.Length];
                            mesh2.triangles = partTriangles;
                            mesh2.RecalculateNormals();
                            component = (MeshFilter)obj2.GetComponent(typeof(MeshFilter));
                            component.sharedMesh = mesh2;
                            if (obj2.GetComponent(typeof(MeshCollider)))
                            {
                                MeshCollider collider = (MeshCollider)obj2.GetComponent(typeof(MeshCollider));
                                collider.sharedMesh = mesh2;
                            }
                            // The next part starts one row before this one ended, and its count
                            // starts at one row, so neighbouring parts share a row and leave no
                            // gap. For two columns and a segment start at vertex 10, the first
                            // part covers 0 to 9 and the next begins at 8.
                            partStart += partVertexCount - columns;
                            partVertexCount = columns;
                            segmentIndex++;
                            partIndex++;
                            // After the last recorded start, comparisons keep using the final
                            // entry.
                            if (segmentIndex >= this.OQOCODQCCC.Count)
                            {
                                segmentIndex = this.OQOCODQCCC.Count - 1;
                            }
                        }
                        partVertexCount++;
                    }
                }
                // The full mesh is always assigned to the road object and its collider, even when
                // parts were made.
                this.road.transform.position = Vector3.zero;
                this.road.transform.position += roadOffset;
                mesh = new Mesh();
                mesh.vertices = vertices;
                mesh.uv = uvs;
                mesh.tangents = new Vector4[vertices.Length];
                mesh.triangles = triangles;
                mesh.RecalculateNormals();
                component = (MeshFilter)this.road.GetComponent(typeof(MeshFilter));
                component.sharedMesh = mesh;
                if (this.road.GetComponent(typeof(MeshCollider)))
                {
                    MeshCollider collider2 = (MeshCollider)this.road.GetComponent(typeof(MeshCollider));
                    collider2.sharedMesh = mesh;
                }
                Vector3 position2 = this.road.transform.position;
                // Raises the road by C4AA0/100. ODOOODQDQO sets C4AA0 to r, so r = 5 gives a lift
                // of 0.05.
                position2.y += this.C4AA0 / 100f;
                this.road.transform.position = position2;
                // When parts exist, the road's own renderer is switched off so that only the parts
                // draw, while its collider still uses the full mesh.
                if (this.OQOCODQCCC.Count == 0)
                {
                    this.road.renderer.enabled = true;
                }
                else
                {
                    this.road.renderer.enabled = false;
                }
            }
        }

	  
	public void OOOOCOQOCO(int num, ArrayList arr)
	{
            }

        /// <summary>
        /// Takes the current terrain and its terrainData from OOODCOOOOQ into bw and bx, then calls
        /// ODCQQDQOQC.
        /// </summary>
        public void ODCDQQOOCD()
        {
            bw = OOODCOOOOQ.terrain;            		
            bx = bw.terrainData;
            ODCQQDQOQC();
        }

        /// <summary>
        /// For every Transform in objs, moves the grandchildren under each child named "Markers",
        /// and each child named "road", onto layer lr. ODOOODQDQO uses 30 before its raycasts and
        /// 31 afterwards.
        /// </summary>
        private void ODQCDOODOD(ArrayList objs, int lr)
        {
            for (int i = 0; i < objs.Count; i++)
            {
                foreach (Transform transform in ((Transform)objs[i]))
                {
                    if (transform.name == "Markers")
                    {
                        foreach (Transform transform2 in transform)
                        {
                            foreach (Transform transform3 in transform2)
                            {
                                transform3.gameObject.layer = lr;
                            }
                        }
                    }
                    if (transform.name == "road")
                    {
                        transform.gameObject.layer = lr;
                    }
                }
            }
        }

        /// <summary>
        /// Conforms the terrain under the road. It returns false if any exception is thrown and
        /// true otherwise, and changes to terrain heights made before a failure are not undone.
        /// </summary>
        public bool ODOOODQDQO(Vector3 pos, float r, Transform thisObj, bool ct, ArrayList objs, bool nHandleVegetation)
        {
           try
           {
            dn = objs;
            ODCQDDCCDD = nHandleVegetation;
            ArrayList changedPoints = new ArrayList();
            C4AA0 = r;
                // Layer 30 is outside the layer-31 mask used by the raycasts, so these objects are
                // not hit.
                ODQCDOODOD(objs, 30);
                if(debugFlag){
                    UnityEngine.Debug.Log("pass 121 true");
                }
                for(int q = 0; q< OOODCOOOOQ.terrains.Length; q++){
                    // The active terrain is switched on each pass only when there are several
                    // terrains and selectedTerrain is 0. Otherwise every pass works on the same
                    // terrain.
                    if(OOODCOOOOQ.terrains.Length > 1 && OOODCOOOOQ.selectedTerrain == 0 ){
                        OOODCOOOOQ.terrain = OOODCOOOOQ.terrains[q];
                    }
            // Fills cf and cg, used below as the terrain's x and z origin, and cd and cc, used as
            // the size of one heightmap cell.
            OOODCOOOOQ.GetTerrainInfo(out cf, out cg, out cd, out cc);
            this.ODCDQQOOCD();            
            OODCDQDQDC();
            for (int i = 1; i < this.ODQDOCOCQQ.Count; i++)
            {
                OQQOQCDQQO marker = (OQQOQCDQQO)this.ODQDOCOCQQ[i];
                for (int j = 0; j < marker.OCQQQQDQCC.Count; j++)
                {
                    int layerMask = -2147483648;
                    Vector3 leftPoint = (Vector3)marker.OCQQQQDQCC[j];
                    // Each edge point is cast down from 20 units above its current height and
                    // snapped to the hit height. A point that hits nothing keeps its extra 20
                    // units.
                    leftPoint.y += 20f;
                    if (Physics.Raycast(leftPoint, -Vector3.up, out this.ck, 30f, layerMask))
                    {
                        leftPoint.y = this.ck.point.y;
                    }
                    Vector3 rightPoint = (Vector3)marker.OCCCDCCOQC[j];
                    rightPoint.y += 20f;
                    if (Physics.Raycast(rightPoint, -Vector3.up, out this.ck, 410f, layerMask))
                    {
                        rightPoint.y = this.ck.point.y;
                    }
                    float heightDifference = Mathf.Abs((float)(leftPoint.y - rightPoint.y));
                    if (heightDifference != 0f)
                    {
                        // Both edges are raised by the height difference divided by 25 ×
                        // OOOOQOQOOD. Edges at 10 and 11 with width 8 are each lifted by 1/200 =
                        // 0.005.
                        float lift = heightDifference / (this.OOOOQOQOOD * 25f);
                        leftPoint.y += lift;
                        rightPoint.y += lift;
                    }
                    marker.OCQQQQDQCC[j] = leftPoint;
                    marker.OCCCDCCOQC[j] = rightPoint;
                }
            }
                    if(debugFlag){
                        UnityEngine.Debug.Log("pass 122 true");
                    }
            // Rebuilds the road from every sample with 12 corner slots and the multi-column grid.
            RoadOOCOQCCCDQ(1, 12, "", true);
                    if (this.dc)
                    {
                        this.dc = false;
                        this.dd = false;
                        this.OCDOCQDDQQ();
                        this.OOQQQDCCQO();
                    }
                     if(debugFlag){
                        UnityEngine.Debug.Log("pass 123 true");
                    }
                    if (this.db == null)
                    {
                        this.db = new RenderedObjects();
                    }
                    this.db.OOQODOOCDD = this.cy;
                    this.db.OQQQQQCCDQ = this;
                    this.db.obj = this.obj.gameObject;
                    // db is added to the static OCCQOOCQCD list with copies of the alphamaps and
                    // heights taken before this pass changes the terrain.
                    if (OCQOQOOQCO.OCCQOOCQCD == null)
                    {
                        OCQOQOOQCO.OCCQOOCQCD = new ArrayList();
                    }
                    OCQOQOOQCO.OCCQOOCQCD.Add(this.db);
                    this.db.map = this.bx.GetAlphamaps(0, 0, this.bx.alphamapHeight, this.bx.alphamapWidth);
                    this.db.heightMap = this.bx.GetHeights(0, 0, this.bx.heightmapHeight, this.bx.heightmapWidth);
                     if(debugFlag){
                        UnityEngine.Debug.Log("pass 124 true");
                    }
                    if (this.road != null)
                    {
                        // The road is turned off while the grid raycasts run and turned on again
                        // after all terrains are done.
                        this.road.active = false;
                    }
                    // Collects the x/z rectangle covered by the marker meshes, each widened by
                    // half of the larger of rs + ri and ls + li.
                    float minX = 100000f;
                    float maxX = -100000f;
                    float minZ = 100000f;
                    float maxZ = -100000f;
                    Bounds bounds = new Bounds();
                    int markerIndex = 0;
                    float halfWidth = 0f;
                    float markerCount = 0f;
                    foreach (Transform transform in this.obj)
                    {
                        if (transform.name == "Markers")
                        {
                            foreach (Transform transform2 in transform)
                            {
                                foreach (Transform markerTransform in transform2)
                                {
                                    // markerIndex walks ODQDOCOCQQ in step with the grandchildren
                                    // of "Markers", so the order of the two must match.
                                    OQQOQCDQQO marker2 = (OQQOQCDQQO)this.ODQDOCOCQQ[markerIndex];
                                    if ((marker2.rs + marker2.ri) > (marker2.ls + marker2.li))
                                    {
                                        halfWidth = (marker2.rs + marker2.ri) / 2f;
                                    }
                                    else
                                    {
                                        halfWidth = (marker2.ls + marker2.li) / 2f;
                                    }
                                    MeshFilter component = (MeshFilter)markerTransform.GetComponent(typeof(MeshFilter));
                                    Mesh sharedMesh = component.sharedMesh;
                                    Bounds bounds2 = sharedMesh.bounds;
                                    if ((((bounds2.min.x + markerTransform.position.x) - halfWidth) < minX) || (minX == -10000f))
                                    {
                                        minX = (bounds2.min.x + markerTransform.position.x) - halfWidth;
                                    }
                                    if ((((bounds2.max.x + markerTransform.position.x) + halfWidth) > maxX) || (maxX == -10000f))
                                    {
                                        maxX = (bounds2.max.x + markerTransform.position.x) + halfWidth;
                                    }
                                    if ((((bounds2.min.z + markerTransform.position.z) - halfWidth) < minZ) || (minZ == -10000f))
                                    {
                                        minZ = (bounds2.min.z + markerTransform.position.z) - halfWidth;
                                    }
                                    if ((((bounds2.max.z + markerTransform.position.z) + halfWidth) > maxZ) || (maxZ == -10000f))
                                    {
                                        maxZ = (bounds2.max.z + markerTransform.position.z) + halfWidth;
                                    }
                                    // Sums the marker positions, which are averaged into
                                    // bounds.center after the loop.
                                    bounds.center += markerTransform.position;
                                    markerCount++;
                                    markerIndex++;
                                }
                            }
                        }
                    }
                    // Clamps the rectangle to this terrain's extent, from cf to cf + size.x and
                    // from cg to cg + size.z.
                    if (minX < cf)
                    {
                        minX = cf;
                    }
                    if (maxX > (this.cf + this.bx.size.x))
                    {
                        maxX = this.cf + this.bx.size.x;
                    }
                    if (minZ < this.cg)
                    {
                        minZ = this.cg;
                    }
                    if (maxZ > (this.cg + this.bx.size.z))
                    {
                        maxZ = this.cg + this.bx.size.z;
                    }
                    Vector3 center = new Vector3();
                    center.x = minX + ((maxX - minX) / 2f);
                    center.z = minZ + ((maxZ - minZ) / 2f);
                    center.y = 0f;
                    this.C6AA0 = center;
                    bounds.center = bounds.center / markerCount;
                    // Converts the rectangle's centre to a heightmap cell. With center.x - cf =
                    // 100 and cd = 2, the column is 50.
                    int centerColumn = (int)((center.x - cf) / cd);
                    int centerRow = (int)((center.z - cg) / cc);
                    // The grid spans the rectangle plus 2 × OCQCQQOQQD + bn, in cells. A 40-unit
                    // width with 12 units of padding and cd = 2 gives 26 columns, from 37 to 62
                    // around column 50.
                    int columnCount = (int)((((maxX - minX) + ((2f * this.OCQCQQOQQD) + this.bn)) / cd));
                    int rowCount = (int)((((maxZ - minZ) + ((2f * this.OCQCQQOQQD) + this.bn)) / cc));
                    ArrayList gridPoints = new ArrayList();
                    for (int n = 0; n < rowCount; n++)
                    {
                        for (int m = 0; m < columnCount; m++)
                        {
                            tPoint point = new tPoint();
                            point.x = (int)((centerColumn - (columnCount * 0.5)) + m);
                            point.z = (int)((centerRow - (rowCount * 0.5)) + n);
                            gridPoints.Add(point);
                        }
                    }
                     if(debugFlag){
                        UnityEngine.Debug.Log("pass 125 true");
                    }
                    int hitCount = 0;
                    Vector3 changedPoint = Vector3.zero;
                    foreach (tPoint point2 in gridPoints)
                    {
                        // Skips cells whose index falls outside ci.
                        if (((point2.z * this.bx.heightmapHeight) + point2.x) < this.ci.Length)
                        {
                            if (((point2.z * this.bx.heightmapWidth) + point2.x) >= 0)
                            {
                                float height = this.ci[(point2.z * this.bx.heightmapHeight) + point2.x];
                                Vector3 rayStart;
                                rayStart.x = this.bw.gameObject.transform.position.x + (point2.x * this.cd);
                                // The ray starts 100 units above the cell's current height in
                                // world units and reaches 410 units down.
                                rayStart.y = this.bw.gameObject.transform.position.y + (height * this.bx.size.y);
                                rayStart.z = this.bw.gameObject.transform.position.z + (point2.z * this.cc);
                                int roadLayerMask = -2147483648;
                                rayStart.y += 100f;
                                if (Physics.Raycast(rayStart, -Vector3.up, out this.ck, 410f, roadLayerMask))
                                {
                                    // Hit heights are lowered by cl and turned back into a
                                    // normalized heightmap value. With a hit at 52, cl = 0.5,
                                    // terrain y 0 and size.y 600, the value is 51.5/600 ≈ 0.086.
                                    float newHeight = this.ck.point.y - this.cl;
                                    newHeight = (newHeight - this.bw.gameObject.transform.position.y) / this.bx.size.y;
                                    this.ci[(point2.z * this.bx.heightmapWidth) + point2.x] = newHeight;
                                    // Each changed cell is stored as (column, row, new height) in
                                    // the Vector3's x, y and z.
                                    changedPoint.x = point2.x;
                                    changedPoint.y = point2.z;
                                    changedPoint.z = newHeight;
                                    changedPoints.Add(changedPoint);
                                    hitCount++;
                                }
                            }
                        }
                    }
                     if(debugFlag){
                        UnityEngine.Debug.Log("pass 121 " + hitCount);
                    }
                    // The heights array is indexed [row, column], and ci is flattened as row ×
                    // heightmapWidth + column, so the whole of ci is written back in a single
                    // SetHeights call.
                    float[,] heights = this.bx.GetHeights(0, 0, this.bx.heightmapWidth, this.bx.heightmapHeight);
                    for (int y = 0; y < this.bx.heightmapHeight; y++)
                    {
                        for (int x = 0; x < this.bx.heightmapWidth; x++)
                        {
                            heights[y, x] = this.ci[(y * this.bx.heightmapWidth) + x];
                        }
                    }
                    this.bx.SetHeights(0, 0, heights);
                }
                // cj receives the changed cells from every terrain pass, in order.
                this.cj = new Vector3[changedPoints.Count];
                for (int p = 0; p < changedPoints.Count; p++)
                {
                    this.cj[p] = (Vector3)changedPoints[p];
                }
                this.ODDCCQDQQC(false);
                if (this.road != null)
                {
                    this.road.active = true;
                }
                this.cm = false;
                // Returns the objects in objs to layer 31.
                this.ODQCDOODOD(objs, 0x1f);
                if(ODCQDDCCDD){                  
                    this.OQOODDDOOD();
                }
                
           }catch{
              return false;
             }
           return true;
        }
}
}
