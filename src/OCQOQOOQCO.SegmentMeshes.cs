/*
 * Builds Unity meshes from the cross-section samples held by each entry of ODQDOCOCQQ, where every
 * sample gives four positions taken from lsArray, OCQCQQODDO, ODDODOOODD and rsArray. OCDCOCCOOD
 * packs every sample into three world-space strips in one pass and assigns them to the objects bq,
 * B2AAA and C2AA0. OOCOQCCCDQ instead builds one mesh per pair of neighbouring points, with
 * vertices made relative to a point's object1 transform, and places it on a child of that object.
 * Both methods size their arrays from ᙅ, add travelled distance into bi, join the last point back
 * to point 1 when bv is set, call OODCDQDQDC and finish with ODDCQOQOQD.
 */
using UnityEngine;

namespace EasyRoads3D
{
    public partial class OCQOQOOQCO : System.Object
    {

        public void OCDCOCCOOD()
        {
            // verticesL stays empty when ᙅ is zero; otherwise each sample fills four of its slots
            // in the packing loop below.
            Vector3[] verticesL = new Vector3[0];

            // Each of the three strips gets two vertices per sample and six indices per pair of
            // neighbouring samples; for example, ᙅ = 10 gives 20 vertices and 54 indices per
            // strip.
            if (ᙅ > 0)
            {
                C0AA0 = new Vector3[ᙅ * 2];
                ax = new Vector2[ᙅ * 2];
                ay = new int[(ᙅ - 1) * 6];
                az = new Color[ᙅ * 2];

                bb = new Vector3[ᙅ * 2];
                bc = new Vector2[ᙅ * 2];
                bd = new int[(ᙅ - 1) * 6];
                be = new Color[ᙅ * 2];

                bf = new Vector3[ᙅ * 2];
                bg = new Vector2[ᙅ * 2];
                B1AAA = new int[(ᙅ - 1) * 6];
                C1AA0 = new Color[ᙅ * 2];
                verticesL = new Vector3[ᙅ * 6];
                ba = new int[(ᙅ - 1) * 18];
            }

            // For a closed strip, the first sample of point 1 is written over the last sample of
            // the last point in six lists, so the end meets the start; this needs at least two
            // entries in ODQDOCOCQQ.
            if (bv)
            {
                OQQOQCDQQO po1 = (OQQOQCDQQO)(ODQDOCOCQQ[1]) as OQQOQCDQQO;
                OQQOQCDQQO po2 = (OQQOQCDQQO)(ODQDOCOCQQ[ODQDOCOCQQ.Count - 1]) as OQQOQCDQQO;
                po2.OCQCQQODDO[po2.OCQCQQODDO.Count - 1] = (Vector3)po1.OCQCQQODDO[0];
                po2.ODDODOOODD[po2.ODDODOOODD.Count - 1] = (Vector3)po1.ODDODOOODD[0];
                po2.lsArray[po2.lsArray.Count - 1] = (Vector3)po1.lsArray[0];
                po2.rsArray[po2.rsArray.Count - 1] = (Vector3)po1.rsArray[0];
                po2.OCQQQQDQCC[po2.OCQQQQDQCC.Count - 1] = (Vector3)po1.OCQQQQDQCC[0];
                po2.OCCCDCCOQC[po2.OCCCDCCOQC.Count - 1] = (Vector3)po1.OCCCDCCOQC[0];
            }

            int arrayIndex1 = 0;

            Vector3 lastPos = Vector3.zero;

            // Point 0 is skipped. Samples of all later points are packed back to back, and
            // arrayIndex1 counts them, so their total must not exceed ᙅ or the array writes go out
            // of range.
            for (int i = 1; i < ODQDOCOCQQ.Count; i++)
            {
                OQQOQCDQQO pointO = (OQQOQCDQQO)(ODQDOCOCQQ[i]) as OQQOQCDQQO;

                for (int u = 0; u < pointO.OCQQQQDQCC.Count; u++)
                {
                    // Only the very first sample is skipped, because lastPos still holds zero
                    // there. bi is only ever added to, so it grows on top of its previous value.
                    if (u > 0 || i > 1)
                    {
                        bi += Vector3.Distance((Vector3)pointO.ptsArray[u], lastPos);
                    }

                    lastPos = (Vector3)pointO.ptsArray[u];

                    // Sample k becomes vertices 2k and 2k+1 in each strip. C0AA0 spans OCQCQQODDO
                    // to ODDODOOODD, bb spans ODDODOOODD to rsArray and bf spans lsArray to
                    // OCQCQQODDO, so neighbouring strips share an edge position.
                    C0AA0[arrayIndex1 * 2] = (Vector3)pointO.OCQCQQODDO[u];
                    C0AA0[arrayIndex1 * 2 + 1] = (Vector3)pointO.ODDODOOODD[u];

                    bb[arrayIndex1 * 2] = (Vector3)pointO.ODDODOOODD[u];
                    bb[arrayIndex1 * 2 + 1] = (Vector3)pointO.rsArray[u];

                    bf[arrayIndex1 * 2] = (Vector3)pointO.lsArray[u];
                    bf[arrayIndex1 * 2 + 1] = (Vector3)pointO.OCQCQQODDO[u];

                    // Here all four positions of a sample are kept in order at slots 4k to 4k+3,
                    // the layout the grid triangulation below assumes.
                    verticesL[arrayIndex1 * 4] = (Vector3)pointO.lsArray[u];
                    verticesL[arrayIndex1 * 4 + 1] = (Vector3)pointO.OCQCQQODDO[u];
                    verticesL[arrayIndex1 * 4 + 2] = (Vector3)pointO.ODDODOOODD[u];
                    verticesL[arrayIndex1 * 4 + 3] = (Vector3)pointO.rsArray[u];
                    arrayIndex1++;
                }
            }

            int tVectr = ᙅ;
            int h = 4;
            int index = 0;
            // This rebuilds ba as a grid of ᙅ columns with four vertices each; for ᙅ = 3 it holds
            // 3 bands × 2 column gaps × 6 = 36 indices.
            ba = new int[(h - 1) * (tVectr - 1) * 6];

            int vIndex;
            int width;
            int height;

            for (vIndex = 1, width = 0; width < tVectr - vIndex; width += vIndex)
            {
                for (height = 0; height < h - 1; height++)
                {
                    // Each band between column vertices height and height+1 gets two triangles;
                    // for width = 0 and height = 0 they are (0, 1, 5) and (4, 0, 5).
                    ba[index] = width * h + height;
                    ba[index + 1] = width * h + height + 1;
                    ba[index + 2] = (width + vIndex) * h + height + 1;
                    ba[index + 3] = (width + vIndex) * h + height;
                    ba[index + 4] = width * h + height;
                    ba[index + 5] = (width + vIndex) * h + height + 1;

                    index += 6;
                }
            }

            int i1;

            // The triangles of the three strips come from aq and au, not from ba. ay and bd
            // receive identical indices, and au must hold at least aq.Count entries, which must
            // not exceed (ᙅ − 1) × 6.
            for (i1 = 0; i1 < aq.Count; i1++)
            {
                ay[i1] = (int)(aq[i1]);
                bd[i1] = (int)(aq[i1]);
                B1AAA[i1] = (int)(au[i1]);
            }

            // OODCDQDQDC runs after positions and indices are filled and before any array is
            // handed to a mesh.
            OODCDQDQDC();

            MeshFilter meshF;
            MeshCollider meshC;
            // Vertices are assigned before triangles because Unity checks indices against the
            // current vertex count. uv and colors must have the same length as the vertices, and
            // normals are recalculated only once triangles exist.
            Mesh mesh = new Mesh();
            mesh.Clear();
            mesh.vertices = C0AA0;
            mesh.colors = az;
            	
			mesh.uv = ax;
            mesh.tangents = new Vector4[C0AA0.Length];
            mesh.triangles = ay;
            mesh.RecalculateNormals();
            // The MeshFilter is cast without a check, so it must be present. The collider is
            // optional and, when present, receives the same Mesh instance.
            meshF = (MeshFilter)bq.GetComponent(typeof(MeshFilter));
            meshF.sharedMesh = mesh;

            if (bq.GetComponent(typeof(MeshCollider)))
            {
                meshC = (MeshCollider)bq.GetComponent(typeof(MeshCollider));
                meshC.sharedMesh = mesh;
            }

            bq.renderer.enabled = true;

            Mesh mesh1 = new Mesh();
            mesh1.Clear();
            mesh1.vertices = bb;
            mesh1.colors = be;
            mesh1.uv = bc;
            mesh1.triangles = bd;
            mesh1.RecalculateNormals();
            meshF = (MeshFilter)B2AAA.GetComponent(typeof(MeshFilter));
            meshF.sharedMesh = mesh1;

            if (B2AAA.GetComponent(typeof(MeshCollider)))
            {
                meshC = (MeshCollider)B2AAA.GetComponent(typeof(MeshCollider));
                meshC.sharedMesh = mesh1;
            }

            B2AAA.renderer.enabled = true;

            Mesh mesh2 = new Mesh();
            mesh2.Clear();
            mesh2.vertices = bf;
            mesh2.colors = C1AA0;
            mesh2.uv = bg;
            mesh2.triangles = B1AAA;
            mesh2.RecalculateNormals();
            meshF = (MeshFilter)C2AA0.GetComponent(typeof(MeshFilter));
            meshF.sharedMesh = mesh2;

            if (C2AA0.GetComponent(typeof(MeshCollider)))
            {
                meshC = (MeshCollider)C2AA0.GetComponent(typeof(MeshCollider));
                meshC.sharedMesh = mesh2;
            }

            C2AA0.renderer.enabled = true;

            // ODDCQOQOQD gets ᙅ as text together with OCQQOODQCO and cy; OOCOQCCCDQ passes bu in
            // place of OCQQOODQCO.
            ODDODDDCQQ cutilO = new ODDODDDCQQ();
            cutilO.ODDCQOQOQD(ᙅ.ToString(), OCQQOODQCO, cy);
        }

        /// <summary>
        /// Produces one mesh per neighbouring pair of points, each covering the second half of the
        /// earlier point's samples plus the first half of the later point's. It also produces a
        /// final mesh for the last tail, which is joined to the first segment when bv is set.
        /// </summary>
        public void OOCOQCCCDQ()
        {
            if (ᙅ > 0)
            {
                C0AA0 = new Vector3[ᙅ * 2];
                ax = new Vector2[ᙅ * 2];
                ay = new int[(ᙅ - 1) * 6];
                az = new Color[ᙅ * 2];

                bb = new Vector3[ᙅ * 2];
                bc = new Vector2[ᙅ * 2];
                bd = new int[(ᙅ - 1) * 6];
                be = new Color[ᙅ * 2];

                bf = new Vector3[ᙅ * 2];
                bg = new Vector2[ᙅ * 2];
                B1AAA = new int[(ᙅ - 1) * 6];
                C1AA0 = new Color[ᙅ * 2];
                ba = new int[(ᙅ - 1) * 18];
            }

            if (bv)
            {
                OQQOQCDQQO po1 = (OQQOQCDQQO)(ODQDOCOCQQ[1]) as OQQOQCDQQO;
                OQQOQCDQQO po2 = (OQQOQCDQQO)(ODQDOCOCQQ[ODQDOCOCQQ.Count - 1]) as OQQOQCDQQO;
                po2.OCQCQQODDO[po2.OCQCQQODDO.Count - 1] = (Vector3)po1.OCQCQQODDO[0];
                po2.ODDODOOODD[po2.ODDODOOODD.Count - 1] = (Vector3)po1.ODDODOOODD[0];
                po2.lsArray[po2.lsArray.Count - 1] = (Vector3)po1.lsArray[0];
                po2.rsArray[po2.rsArray.Count - 1] = (Vector3)po1.rsArray[0];
                po2.OCQQQQDQCC[po2.OCQQQQDQCC.Count - 1] = (Vector3)po1.OCQQQQDQCC[0];
                po2.OCCCDCCOQC[po2.OCCCDCCOQC.Count - 1] = (Vector3)po1.OCCCDCCOQC[0];
            }

            // Here OODCDQDQDC runs before the per-segment loop, and the loop then reallocates ax
            // and az, so each segment mesh gets all-zero colors and UVs.
            OODCDQDQDC();

            int vOff = 0;
            int vCount = 0;

            Vector3[] vL = new Vector3[0];
            Vector3[] vR = new Vector3[0];

            int hGroups = 0;
            int down = 0;
            int up = 0;
            int gap = 0;
            int last = 0;

            Vector3 lastPos = Vector3.zero;

            GameObject mObj1 = null;
            GameObject mObj2 = null;

            Transform oLeft = null;
            Transform oRight = null;

            OQQOQCDQQO pointO = (OQQOQCDQQO)(ODQDOCOCQQ[0]) as OQQOQCDQQO;
            oLeft = pointO.object1;
            OQQOQCDQQO pointR;

            // mObj1 and mObj2 end up as the last child of point 0's object1. The first segment is
            // built relative to that object, and mObj2 is kept for the closing mesh.
            foreach (Transform ob in oLeft)
            {
                mObj1 = ob.gameObject;
                mObj2 = ob.gameObject;
            }


            for (int i = 1; i < ODQDOCOCQQ.Count; i++)
            {

                pointO = (OQQOQCDQQO)(ODQDOCOCQQ[i]) as OQQOQCDQQO;

                bool first = true;
                bool end = true;

                // first is set when the earlier point of the pair has renderFlag false or
                // OODCODDQOO set, or when dd is set; end applies the same test to the later point.
                if (i > 0)
                {
                    pointR = (OQQOQCDQQO)(ODQDOCOCQQ[i - 1]) as OQQOQCDQQO;
                    if (!(pointR.renderFlag) || pointR.OODCODDQOO || dd)
                    {
                        first = true;
                    }
                    else
                    {
                        first = false;
                    }
                }

                if (!(pointO.renderFlag) || pointO.OODCODDQOO || dd)
                {
                    end = true;
                }
                else
                {
                    end = false;
                }

                oLeft = pointO.object1;
                // Half the samples, rounded up, belong to the earlier half; for example, 5 samples
                // give hGroups = 3 and 4 give 2.
                hGroups = (int)Mathf.Ceil(pointO.OCQCQQODDO.Count / 2f);

                down = 0;

                // Since i stays below the count, oRight is always the earlier point's object1, and
                // every vertex of this segment is taken relative to it.
                if (i < ODQDOCOCQQ.Count)
                {
                    OQQOQCDQQO pointN = (OQQOQCDQQO)(ODQDOCOCQQ[i - 1]) as OQQOQCDQQO;
                    oRight = pointN.object1;

                }
                else
                {
                    up = 0;
                }

                // new mesh


                C0AA0 = new Vector3[(hGroups + up + 1) * 4];

                // Within this loop, up holds the previous point's hGroups (zero on the first
                // pass), so the mesh has room for that point's tail, this point's head and one
                // more group.
                ax = new Vector2[(hGroups + up + 1) * 4];
                ay = new int[((hGroups + up + 1) - 1) * 12];
                az = new Color[(hGroups + up + 1) * 4];


                // last counts the tail groups that were really filled last time. With 5 earlier
                // samples, vL had 3 groups but only 2 were written, so gap = 1 and last = 2; the
                // head of this point then starts at group 2, over the empty slot.
                last = up - gap;

                // The earlier point's tail, stored relative to its own object1 (which is this
                // pass's oRight), fills the start of the new mesh.
                if (vL.Length > 0)
                {
                    vL.CopyTo(C0AA0, 0);
                }

                vL = new Vector3[hGroups * 4];
                vCount = hGroups + last + 1;

                // When da is false, the whole method returns at this point, before any mesh is
                // assigned and without the final ODDCQOQOQD call.
                if (!da)
                {
                    return;
                }

                // vOff starts at zero for every point, so it equals u inside this loop.
                for (int u = 0; u < pointO.OCQQQQDQCC.Count; u++)
                {
                    if (u > 0 || i > 1)
                    {
                        bi += Vector3.Distance((Vector3)pointO.ptsArray[u], lastPos);
                    }

                    lastPos = (Vector3)pointO.ptsArray[u];

                    // Samples from hGroups onward form this point's tail. They are stored relative
                    // to its own object1 and kept for the next segment; with 5 samples, u = 3 and
                    // 4 go to groups 0 and 1 of a 3-group vL.
                    if (u >= hGroups + down)
                    {
                        vL[(vOff - hGroups - down) * 4] = (Vector3)pointO.lsArray[u] - oLeft.position;
                        vL[(vOff - hGroups - down) * 4 + 1] = (Vector3)pointO.OCQCQQODDO[u] - oLeft.position;
                        vL[(vOff - hGroups - down) * 4 + 2] = (Vector3)pointO.ODDODOOODD[u] - oLeft.position;
                        vL[(vOff - hGroups - down) * 4 + 3] = (Vector3)pointO.rsArray[u] - oLeft.position;
                    }

                    // Samples 0 to hGroups, one more than half, form the head of this segment at
                    // group last + u.
                    if (u <= hGroups)
                    {
                        C0AA0[(last + vOff) * 4] = (Vector3)pointO.lsArray[u] - oRight.position;
                        C0AA0[(last + vOff) * 4 + 1] = (Vector3)pointO.OCQCQQODDO[u] - oRight.position;
                        C0AA0[(last + vOff) * 4 + 2] = (Vector3)pointO.ODDODOOODD[u] - oRight.position;
                        C0AA0[(last + vOff) * 4 + 3] = (Vector3)pointO.rsArray[u] - oRight.position;
                    }
                    vOff++;
                    up = hGroups;
                }


                int a = 0;
                int b = vCount;

                // The triangles span groups a to b − 1. When the earlier point passes the flag
                // test, they start at group last − 1; when the later point passes it, b drops to
                // last. In both cases a band is only drawn where one side is flagged.
                if (!first)
                {
                    a = Mathf.Max(last - 1, 0);
                }

                if (!end)
                {
                    b -= hGroups + 1;
                }

                // Draw mesh
                int hSteps = 4;

                // ba is sized for columns 0 to b − 1. When a is above zero, fewer columns are
                // written and the remaining entries stay zero.
                int y = (hSteps - 1) * Mathf.Max(b - 1, 0) * 6;
                ba = new int[y];

                // Create triangles
                int step = 0;
                int wVert;
                int i1;
                int uyz;

                // This uses the same four-vertex column pattern as OCDCOCCOOD; for i1 = 2 and uyz
                // = 0 it yields (8, 9, 13, 12, 8, 13).
                for (wVert = 1, i1 = a; i1 < b - wVert; i1 += wVert)
                {
                    for (uyz = 0; uyz < hSteps - 1; uyz++)
                    {
                        ba[step] = i1 * hSteps + uyz;
                        ba[step + 1] = i1 * hSteps + uyz + 1;
                        ba[step + 2] = (i1 + wVert) * hSteps + uyz + 1;
                        ba[step + 3] = (i1 + wVert) * hSteps + uyz;
                        ba[step + 4] = i1 * hSteps + uyz;
                        ba[step + 5] = (i1 + wVert) * hSteps + uyz + 1;
                        step += 6;
                    }
                }


                // An empty last slot in vL means this point had an odd sample count, which sets up
                // the next segment's offset; the test is for exactly zero.
                if (vL[vL.Length - 1] == Vector3.zero)
                {
                    gap = 1;
                }
                else
                {
                    gap = 0;

                }
                Mesh nmesh = new Mesh();
                nmesh.Clear();
                nmesh.vertices = C0AA0;
                nmesh.colors = az;
                nmesh.uv = ax;
                nmesh.tangents = new Vector4[C0AA0.Length];
                nmesh.triangles = ba;
                nmesh.RecalculateNormals();

                MeshFilter meshF;
                MeshCollider meshC;

                meshF = (MeshFilter)mObj1.GetComponent(typeof(MeshFilter));
                meshF.sharedMesh = nmesh;
                // Every segment object is put on layer 31.
                mObj1.layer = 31;

                if (mObj1.GetComponent(typeof(MeshCollider)))
                {
                    meshC = (MeshCollider)mObj1.GetComponent(typeof(MeshCollider));
                    meshC.sharedMesh = nmesh;
                }

                // The first segment's vertices are saved in vR so the closing mesh can reuse them.
                if (i == 1)
                {

                    vR = new Vector3[C0AA0.Length];
                    C0AA0.CopyTo(vR, 0);
                }


                vOff = 0;

                // The next segment is drawn on the last child of this point's object1, the
                // transform its vertices will be made relative to.
                foreach (Transform ob in oLeft)
                {
                    mObj1 = ob.gameObject;
                }

                up = hGroups;
            }

            int ct;
            int v;

            if (bv)
            {

                // For a closed strip, the last tail is followed by the first segment. The two
                // overlap by one group of four, so vR's first group overwrites vL's last slot,
                // which after the endpoint copy at the start holds the same sample or is the empty
                // slot.
                C0AA0 = new Vector3[vR.Length + vL.Length - 4];
                az = new Color[vR.Length + vL.Length - 4];
                ax = new Vector2[vR.Length + vL.Length - 4];
                vL.CopyTo(C0AA0, 0);
                vR.CopyTo(C0AA0, vL.Length - 4);

                // Create triangles
                ct = (int)(C0AA0.Length / 4);
                v = 4;

                // This triangulates every column, so it gives (ct − 1) × 3 quads; 3 groups give 12
                // triangles.
                ba = new int[(v - 1) * (ct - 1) * 6];

                int ant = 0;
                int h;
                int i1;
                int feg;

                for (h = 1, i1 = 0; i1 < ct - h; i1 += h)
                {
                    for (feg = 0; feg < v - 1; feg++)
                    {
                        ba[ant] = i1 * v + feg;
                        ba[ant + 1] = i1 * v + feg + 1;
                        ba[ant + 2] = (i1 + h) * v + feg + 1;
                        ba[ant + 3] = (i1 + h) * v + feg;
                        ba[ant + 4] = i1 * v + feg;
                        ba[ant + 5] = (i1 + h) * v + feg + 1;
                        ant += 6;
                    }
                }

                Mesh nmesh1 = new Mesh();
                nmesh1.Clear();
                nmesh1.vertices = C0AA0;
                nmesh1.colors = az;
                nmesh1.uv = ax;
                nmesh1.tangents = new Vector4[C0AA0.Length];
                nmesh1.triangles = ba;
                nmesh1.RecalculateNormals();
                MeshFilter meshF1;
                MeshCollider meshC1;

                // The closing mesh goes on mObj2, the child of point 0's object1 that vR was built
                // relative to.
                meshF1 = (MeshFilter)mObj2.GetComponent(typeof(MeshFilter));
                meshF1.sharedMesh = nmesh1;
                mObj2.layer = 31;

                if (mObj2.GetComponent(typeof(MeshCollider)))
                {
                    meshC1 = (MeshCollider)mObj2.GetComponent(typeof(MeshCollider));
                    meshC1.sharedMesh = nmesh1;
                }
            }
            else
            {
                // For an open strip, only the last point's tail is meshed, on the last child of
                // that point's object1.
                C0AA0 = new Vector3[vL.Length];
                az = new Color[vL.Length];
                ax = new Vector2[vL.Length];
                vL.CopyTo(C0AA0, 0);

                // Create triangles
                ct = (int)(C0AA0.Length / 4);
                v = 4;

                ba = new int[((v - 1) * (ct - 1) * 6)];

                int ant = 0;
                int h;
                int i1;
                int feg;

                for (h = 1, i1 = 0; i1 < ct - h; i1 += h)
                {
                    for (feg = 0; feg < v - 1; feg++)
                    {
                        ba[ant] = i1 * v + feg;
                        ba[ant + 1] = i1 * v + feg + 1;
                        ba[ant + 2] = (i1 + h) * v + feg + 1;
                        ba[ant + 3] = (i1 + h) * v + feg;
                        ba[ant + 4] = i1 * v + feg;
                        ba[ant + 5] = (i1 + h) * v + feg + 1;
                        ant += 6;
                    }
                }

                Mesh nmesh1 = new Mesh();
                nmesh1.Clear();
                nmesh1.vertices = C0AA0;
                nmesh1.colors = az;
                nmesh1.uv = ax;
                nmesh1.tangents = new Vector4[C0AA0.Length];
                nmesh1.triangles = ba;
                nmesh1.RecalculateNormals();
                MeshFilter meshF1;
                MeshCollider meshC1;

                meshF1 = (MeshFilter)mObj1.GetComponent(typeof(MeshFilter));
                meshF1.sharedMesh = nmesh1;
                mObj1.layer = 31;

                if (mObj1.GetComponent(typeof(MeshCollider)))
                {
                    meshC1 = (MeshCollider)mObj1.GetComponent(typeof(MeshCollider));
                    meshC1.sharedMesh = nmesh1;
                }
            }

            // This ends with the same ODDCQOQOQD call as OCDCOCCOOD but with bu as the second
            // argument.
            ODDODDDCQQ cutilO = new ODDODDDCQQ();
            cutilO.ODDCQOQOQD(ᙅ.ToString(), bu, cy);

        }

    }
}
