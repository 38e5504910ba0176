/*
 * Clears grass and trees from the terrain under a road mesh and puts them back, moves a camera or
 * tracer along a spline through the road's marker objects, and holds mesh helpers for tangents,
 * vertex snapping, vertex welding and OBJ text output. OOQOQCQODQ gets the road's detail cells
 * from OQCCCDOOOC, zeroes them layer by layer into cg, moves trees found by the layer-31 raycast
 * into cf, and hands both to a save call. OOQOOQDOOC expects cg and cf as that bake left them. The
 * spline path needs OCCODOCCDQ to fill flyOverPoints first, then ODQOCDOOCC to build cumulative
 * span lengths in OOQCQCOOQOs and the total in B6AAA, before FlyOverPos maps a fraction onto it
 * through OOQDCDOOQQ. OCCDQODCOC resets the shared vertex counter B5AAA, which OQCDCOCDQD advances
 * once per written vertex.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.IO;

namespace EasyRoads3D
{
    public partial class OCQDDQOCOO
    {
        /// <summary>
        /// Bakes the tile(s) when baking a road network.
        /// </summary>
        public void OOQOQCQODQ()
        {
            OQDCDOQODQ = 3;

            RoadOOCQOQODQD(1, 12, "", true);

            // cg is emptied or created before filling, so a later restore only sees cells taken by
            // this bake.
            if (cg != null)
                cg.Clear();
            else
                cg = new List<List<tPoint>>();

            // Cells whose sample point lies over the road mesh itself, as found by OQCCCDOOOC.
            List<tPoint> list = OQCCCDOOOC();

            // List d added to cg belongs to detail layer d; OOQOOQDOOC relies on this order when
            // it writes the cells back.
            for (int d = 0; d < ODQDCQQDOD.detailPrototypes.Length; d++)
            {
                // The layer comes back indexed [z, x], which is why every access below is
                // data[p.z, p.x].
                int[,] data = ODQDCQQDOD.GetDetailLayer(0, 0, ODQDCQQDOD.detailResolution, ODQDCQQDOD.detailResolution, d);

                List<tPoint> detList = new List<tPoint>();

                foreach (tPoint p in list)
                {
                    // Only cells with grass are stored; e.g. cell x=10, z=4 with density 7 on
                    // layer 2 becomes a tPoint (10, 4, 7) in cg[2], and the cell is then set to 0.
                    if (data[p.z, p.x] != 0)
                    {
                        // Each layer keeps its own copy of the cell, so every layer's density is kept.
                        tPoint stored = new tPoint();
                        stored.x = p.x;
                        stored.z = p.z;
                        stored.v = data[p.z, p.x];
                        detList.Add(stored);
                        data[p.z, p.x] = 0;
                    }
                }
                cg.Add(detList);

                // The whole edited layer is written back in one call after all its road cells are
                // zeroed.
                ODQDCQQDOD.SetDetailLayer(0, 0, d, data);
            }

            // Trees standing on the road are taken away too and kept in cf.
            cf.Clear();
            // Trees kept on the terrain; the rest are collected in cf.
            List<TreeInstance> standing = new List<TreeInstance>();
            foreach (TreeInstance tree in ODQDCQQDOD.treeInstances)
            {
                // Tree positions are normalized 0..1, so they are scaled by the terrain size and
                // shifted by its position; e.g. (0.5, 0, 0.25) on a 1000 x 600 x 1000 terrain at
                // the origin gives (500, 0, 250). A true result means nothing on layer 31 was hit
                // there, so the tree stays.
                if (CheckTreesPointStatic(Vector3.Scale(tree.position, ODQDCQQDOD.size) + terrain.transform.position))
                    standing.Add(tree);
                else
                    cf.Add(tree);
            }
            // Assigning the array replaces every tree instance on the terrain with the kept ones.
            ODQDCQQDOD.treeInstances = standing.ToArray();

            // The save folder sits under the working directory, named from the terrain through
            // OODDCDCOQO.ODDQCQQCQD plus B4AAA.ODODQCOQOD.
            string folderName = Directory.GetCurrentDirectory() + "/EasyRoads3D/" + OODDCDCOQO.ODDQCQQCQD(terrain) + "/" + B4AAA.ODODQCOQOD;
            OODDCDCOQO.OOQDQCQQOD(cf.ToArray(), cg, folderName);
        }

        /// <summary>
        /// Puts back the grass and the trees that OOQOQCQODQ took away under the road.
        /// </summary>
        public void OOQOOQDOOC()
        {
            // List d is written into layer d; stored densities overwrite the cell, and cells not
            // in cg keep their current value.
            for (int d = 0; d < cg.Count; d++)
            {
                int[,] data = ODQDCQQDOD.GetDetailLayer(0, 0, ODQDCQQDOD.detailResolution, ODQDCQQDOD.detailResolution, d);
                foreach (tPoint p in cg[d])
                    data[p.z, p.x] = p.v;
                ODQDCQQDOD.SetDetailLayer(0, 0, d, data);
            }
            // Emptying cg and cf after use means a second call adds nothing twice.
            cg.Clear();
            // Removed trees are appended after the trees now on the terrain.
            List<TreeInstance> trees = new List<TreeInstance>(ODQDCQQDOD.treeInstances);
            trees.AddRange(cf);
            ODQDCQQDOD.treeInstances = trees.ToArray();
            cf.Clear();
        }

        /// <summary>
        /// One fly-over step: the main camera goes to pos and looks at lookAt. lastSegment tells
        /// that the last usable segment of the path has been reached; past it both points come
        /// as zero and the camera stays where it is.
        /// </summary>
        public void OCCOQDDOOQ(Vector3 pos, Vector3 lookAt, bool lastSegment)
        {
            // Past the last segment both points arrive as zero; returning here avoids setting a
            // zero forward vector and leaves the camera in place.
            if (pos == lookAt) return;
            Camera cam = Camera.main;
            cam.transform.position = pos;
            // The forward vector points from pos to lookAt; Unity normalizes it.
            cam.transform.forward = lookAt - pos;
        }

        /// <summary>
        /// Does nothing without markers in OQOOQQCDQD or without an active terrain.
        /// </summary>
        public void ODDCQCCCCD()
        {
            if (OQOOQQCDQD.Count > 0)
            {
                float dif = 0f;
                if (Terrain.activeTerrain != null)
                {
                    TerrainData tdata = Terrain.activeTerrain.terrainData;
                    // heightmapResolution is an int divided by a float, so this is float division;
                    // e.g. 513 over a width of 1000 gives 0.513.
                    dif = tdata.heightmapResolution / Terrain.activeTerrain.terrainData.size.x;
                    float difZ = tdata.heightmapResolution / Terrain.activeTerrain.terrainData.size.z;

                    // Resets OCCDCDCODQ.OCQQOCOQDC to -1 each time this runs.
                    OCCDCDCODQ.OCQQOCOQDC = -1;

                    // Both cq and cr get the X ratio split over the marker count; with 0.513 and
                    // 10 markers each is 0.0513.
                    cq = dif / OQOOQQCDQD.Count;
                    cr = dif / OQOOQQCDQD.Count;
                }
            }
        }

        /// <summary>
        /// Checks if a position does not have a tree.
        /// </summary>
        public static bool CheckTreesPointStatic(Vector3 vect)
        {
            // True means a downward ray hit no collider on layer 31 within 100 units above or
            // below the point; any layer-31 object counts, not only trees.
            bool flag = true;
            RaycastHit h;
            // 1 << 31 selects layer 31 alone.
            LayerMask layerMask = 1 << 31;
            // Starting 100 above with a length of 200 covers the point plus and minus 100 units.
            vect.y += 100;
            if (Physics.Raycast(vect, -Vector3.up, out h, 200, layerMask))
            {
                flag = false;
            }
            return flag;
        }

        public bool ODCQQODODO(Vector3 vect)
        {
            // Unlike CheckTreesPointStatic, false only when the layer-31 hit is the road object
            // itself; the hit is kept in bl.
            bool flag = true;

            LayerMask layerMask = 1 << 31;
            vect.y += 100;
            if (Physics.Raycast(vect, -Vector3.up, out bl, 200, layerMask))
            {
                if (bl.transform.gameObject == road)
                {
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// True only when ODQOCQCCCQ equals OCQCDDOQQC.
        /// </summary>
        public bool OCODCODQCC()
        {
            if (ODQOCQCCCQ != OCQCDDOQQC)
                return false;
            return true;
        }

        /// <summary>
        /// Returns detail cells inside the combined bounds of the meshes in gos that lie over a
        /// layer-31 collider, and appends each cell's sampled world point to vecs in the same
        /// order.
        /// </summary>
        public static List<tPoint> OQODQCDQCO(ArrayList gos, ref List<Vector3> vecs)
        {
            Terrain terrain = Terrain.activeTerrain;
            TerrainData tdata = Terrain.activeTerrain.terrainData;
            float dX = tdata.size.x / tdata.detailResolution;
            float dZ = tdata.size.z / tdata.detailResolution;

            Vector3 center = Vector3.zero;
            // Start values of plus and minus 100000 are replaced by the first bounds; with an
            // empty gos they stay, endX and endZ come out negative and no cells are produced.
            float dif = 100000.0f;
            float maxdif = -100000.0f;
            float difz = 100000.0f;
            float maxzdif = -100000.0f;
            for (int i = 0; i < gos.Count; i++)
            {
                GameObject go = (GameObject)gos[i];
                MeshFilter filter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
                // sharedMesh.bounds is in the mesh's local space and is used as is, without the
                // object's transform.
                Bounds b = filter.sharedMesh.bounds;
                center += b.center;
                if (b.min.x < dif)
                    dif = b.min.x;
                if (b.max.x > maxdif)
                    maxdif = b.max.x;
                if (b.min.z < difz)
                    difz = b.min.z;
                if (b.max.z > maxzdif)
                    maxzdif = b.max.z;
            }

            float terMinX = Terrain.activeTerrain.gameObject.transform.position.x;
            float terMinZ = Terrain.activeTerrain.gameObject.transform.position.z;
            // Cell index from the distance to the terrain origin; e.g. a 1000-wide terrain with
            // detail resolution 1024 gives dX of about 0.977, so bounds starting at x=100 give
            // corX 102.
            int corX = (int)((dif - terMinX) / dX);
            int corZ = (int)((difz - terMinZ) / dZ);
            int endX = (int)((maxdif - dif) / dX);
            int endZ = (int)((maxzdif - difz) / dZ);

            List<tPoint> corners = new List<tPoint>();
            for (int z = 0; z < endZ; z++)
            {
                for (int x = 0; x < endX; x++)
                {
                    tPoint tp = new tPoint();
                    tp.x = corX + x;
                    tp.z = corZ + z;
                    corners.Add(tp);
                }
            }

            List<tPoint> cornersGood = new List<tPoint>();
            foreach (tPoint p in corners)
            {
                // Cells at or past the detail resolution are skipped.
                if (p.z < tdata.detailResolution && p.x < tdata.detailResolution)
                {
                    Vector3 vect = Vector3.zero;
                    vect.x = Terrain.activeTerrain.gameObject.transform.position.x + p.x * dX;
                    vect.z = Terrain.activeTerrain.gameObject.transform.position.z + p.z * dZ;
                    // SampleHeight is relative to the terrain, so the terrain's Y is added to get
                    // a world height.
                    vect.y = Terrain.activeTerrain.SampleHeight(vect) + Terrain.activeTerrain.gameObject.transform.position.y;

                    LayerMask layerMask = 1 << 31;
                    // The ray starts 20 above the surface and reaches 30 down, so colliders up to
                    // 10 below the surface still count.
                    vect.y += 20;
                    RaycastHit h;
                    if (Physics.Raycast(vect, -Vector3.up, out h, 30, layerMask))
                    {
                        cornersGood.Add(p);
                        vecs.Add(vect);
                    }
                }
            }
            return cornersGood;
        }

        /// <summary>
        /// Determines the corners that lay within the road mesh
        /// </summary>
        public List<tPoint> OQCCCDOOOC()
        {
            // Builds a grid of endX by endZ cells centred on the cell under the road mesh's bounds
            // centre, then keeps the cells whose sample point hits the road collider; e.g. centre
            // x 300 with offset 0 and dX 1 gives corX 300, a 40-wide mesh gives endX 40, and x
            // runs 280 to 319.
            MeshFilter filter = (MeshFilter)road.GetComponent(typeof(MeshFilter));
            Mesh m = filter.sharedMesh;
            Bounds b = m.bounds;
            float dX = ODQDCQQDOD.size.x / ODQDCQQDOD.detailResolution;
            float dZ = ODQDCQQDOD.size.z / ODQDCQQDOD.detailResolution;

            // Moving the road back by half a cell while probing is the same as sampling each cell
            // at its centre instead of its corner.
            road.transform.position = new Vector3(-dX / 2, 0, -dZ / 2);

            int corX = (int)((b.center.x - OOOCQQQQOQ) / dX);
            int corZ = (int)((b.center.z - OCDQOODCQC) / dZ);
            int endX = (int)(b.size.x / dX);
            int endZ = (int)(b.size.z / dZ);

            List<tPoint> corners = new List<tPoint>();
            for (int z = 0; z < endZ; z++)
            {
                for (int x = 0; x < endX; x++)
                {
                    tPoint tp = new tPoint();
                    // The sum is computed as a double and cast to int, which truncates toward
                    // zero.
                    tp.x = (int)(corX - endX * 0.5 + x);
                    tp.z = (int)(corZ - endZ * 0.5 + z);
                    corners.Add(tp);
                }
            }

            List<tPoint> cornersGood = new List<tPoint>();

            foreach (tPoint p in corners)
            {
                // Cells below zero or at or past the resolution are skipped before sampling.
                if (p.z >= 0 && p.x >= 0 && p.z < ODQDCQQDOD.detailResolution && p.x < ODQDCQQDOD.detailResolution)
                {
                    Vector3 vect = Vector3.zero;
                    vect.x = Terrain.activeTerrain.gameObject.transform.position.x + p.x * dX;
                    vect.z = Terrain.activeTerrain.gameObject.transform.position.z + p.z * dZ;
                    vect.y = Terrain.activeTerrain.SampleHeight(vect) + Terrain.activeTerrain.gameObject.transform.position.y;

                    LayerMask layerMask = 1 << 31;
                    vect.y += 20;
                    // Only a hit on the road object itself keeps the cell; other layer-31
                    // colliders are ignored.
                    if (Physics.Raycast(vect, -Vector3.up, out bl, 30, layerMask))
                    {
                        if (bl.transform.gameObject == road)
                            cornersGood.Add(p);
                    }
                }
            }

            // The road is put at the origin afterwards, not at wherever it was before the call.
            road.transform.position = Vector3.zero;

            return cornersGood;
        }

        /// <summary>
        /// Show or hides editor objects
        /// </summary>
        public static void OCQDOOODCO(Transform tr, bool flag)
        {
            // Only direct children of a child named Markers are switched; each needs a Renderer,
            // or GetComponent returns null and the access throws.
            foreach (Transform c in tr)
            {
                if (c.name == "Markers")
                {
                    foreach (Transform m in c)
                    {
                        m.gameObject.GetComponent<Renderer>().enabled = flag;
                    }
                }
            }
        }

        /// <summary>
        /// Returns, formatted with ToString("N"), the path length up to marker m and the length
        /// since the last newSegment marker, both divided by 1000, plus the length of marker m's
        /// own points undivided; m of 0 gives three "0" strings.
        /// </summary>
        public string[] OOOQOQDQOO(int m)
        {
            float length1 = 0f;
            float length2 = 0f;
            float length3 = 0f;
            string[] distanceText = new string[3];
            distanceText[0] = "0"; distanceText[1] = "0"; distanceText[2] = "0";
            if (m == 0)
            {
                return distanceText;
            }

            Vector3 v = Vector3.zero;
            // Element 0 is skipped, and the gap from one marker's last point to the next marker's
            // first point is counted too.
            for (int i = 1; i < OQOOQQCDQD.Count; i++)
            {
                OQCOCDCODC markElement = OQOOQQCDQD[i];
                length3 = 0f;

                for (int c = 0; c < markElement.ptsArray.Count; c++)
                {
                    // Skips only the very first point, since v still holds zero there.
                    if (i > 1 || c > 0)
                    {
                        float distance = Vector3.Distance(v, markElement.ptsArray[c]);
                        length1 += distance;
                        length2 += distance;
                        length3 += distance;
                    }
                    v = markElement.ptsArray[c];
                }
                // An m beyond the list runs the loop to the end and returns the totals over all
                // markers.
                if (i == m)
                {
                    break;
                }
                // The reset happens after the m check, so a newSegment flag only affects markers
                // after it.
                if (markElement.newSegment)
                {
                    length2 = 0f;
                }
            }
            // Formatting follows the current culture; e.g. 2500 gives "2.50" under en-US.
            distanceText[0] = (length1 / 1000f).ToString("N");
            distanceText[1] = (length2 / 1000f).ToString("N");
            distanceText[2] = length3.ToString("N");

            return distanceText;
        }

        /// <summary>
        /// Gets the tree prototype names
        /// </summary>
        public static string[] OQDDQCQODC()
        {
            // Slot 0 holds the label, so prototype k appears at index k + 1, matching the num - 1
            // in OCCQDCCQOC.
            string[] treeProtoNames;
            treeProtoNames = new string[Terrain.activeTerrain.terrainData.treePrototypes.Length + 1];
            treeProtoNames[0] = "Terrain Prototypes";
            int i = 1;
            foreach (TreePrototype prot in Terrain.activeTerrain.terrainData.treePrototypes)
            {
                treeProtoNames[i] = prot.prefab.name;
                i++;
            }
            return treeProtoNames;
        }

        /// <summary>
        /// Returns the gameobject based on the index number
        /// </summary>
        public static GameObject OCCQDCCQOC(int num)
        {
            // num must be 1 or more; 0 is the label slot from OQDDQCQODC and has no prototype.
            return Terrain.activeTerrain.terrainData.treePrototypes[num - 1].prefab;
        }

        /// <summary>
        /// Gets the status of the terrain heightmap.
        /// </summary>
        public static bool GetStatus()
        {
            // True when the heightmap backup file exists in the terrain's folder under the working
            // directory.
            string projectFolder = System.IO.Directory.GetCurrentDirectory() + "/EasyRoads3D/" + OODDCDCOQO.ODDQCQQCQD(Terrain.activeTerrain);
            if (File.Exists(projectFolder + "/OOQCDQCODC_heightmap.backup"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Advances tracer by speed times deltaT along the straight segments of flyOverPoints,
        /// resuming from segment el, then shifts it sideways by offset.
        /// </summary>
        public void OODOCQQQCO(GameObject tracer, float speed, float offset, float deltaT)
        {
            if (speed == 0)
                return;

            // e.g. deltaT 0.02 and speed 10 move 0.2 units.
            float delta = deltaT * speed;
            float t1 = 0; // this is the point before the point (where the target is positioned)
            // t1 is the length from point 1 up to point el, the part of the path already passed.
            for (int i = 1; i < el; i++) t1 += Vector3.Distance(flyOverPoints[i], flyOverPoints[i + 1]);
            float t2 = traveled; // this the last point (where the target is positioned)

            traveled += delta;

            // Logs the numeric sum of delta and traveled, not the two values.
            Debug.Log(delta + traveled);

            Vector3 dir = Vector3.zero;
            float totalTravel = 0.0f;
            // first determine the exact location
            for (int i = el; i < flyOverPoints.Length - 1; i++)
            {
                totalTravel += Vector3.Distance(flyOverPoints[i], flyOverPoints[i + 1]);

                if (t1 + totalTravel >= traveled)
                {
                    Vector3 direc = flyOverPoints[i + 1] - flyOverPoints[i];
                    dir = direc.normalized;

                    // moveBy is what remains of the segment; e.g. segment (0,0,0) to (10,0,0) with
                    // t1 + totalTravel 10 and traveled 7 gives moveBy 3 and newPos (7,0,0).
                    float moveBy = t1 + totalTravel - traveled;
                    t2 += moveBy;
                    newPos += dir * moveBy;

                    // This assignment overrides the increment just above: moveBy is what is left
                    // of the segment, so newPos is placed back from the segment's end point.
                    newPos = flyOverPoints[i + 1] - dir * moveBy;

                    // Keeping el means the next call starts its search at this segment.
                    el = i;
                    break;
                }
                else
                {
                    t2 += Vector3.Distance(flyOverPoints[i], flyOverPoints[i + 1]);
                }
            }

            // The perpendicular in the XZ plane; for dir (1,0,0) it is (0,0,1), so a positive
            // offset moves toward -Z, to the right when looking along +X. Past the end dir stays
            // zero, this vector is zero, and newPos is unchanged.
            Vector3 offsetVect = new Vector3(-dir.z, 0f, dir.x).normalized;
            newPos += offsetVect * -offset;

            tracer.transform.position = newPos;
            tracer.transform.forward = dir;
        }

        /// <summary>
        /// Gets the Fly Over position
        /// </summary>
        public Vector3 FlyOverPos(float offset)
        {
            // first determine the exact location
            float traveled = offset * B6AAA;
            // offset is a fraction of the total length B6AAA, kept in a local that hides the
            // traveled field; curPoint defaults to the last span, which is used when no cumulative
            // distance exceeds it, as at offset 1.
            int curPoint = OOQCQCOOQOs.Count - 2;
            for (int i = 0; i < OOQCQCOOQOs.Count; i++)
            {
                if (OOQCQCOOQOs[i] > traveled)
                {
                    curPoint = i - 1;
                    break;
                }
            }

            if (curPoint < 0)
                curPoint = 0;

            // t is the linear fraction of span length, not an arc-length parameter, so speed can
            // vary inside a span. E.g. distances [0, 10, 25] and offset 0.6 give traveled 15,
            // curPoint 1 and t (15-10)/(25-10) = 0.333.
            float t = (traveled - OOQCQCOOQOs[curPoint]) / (OOQCQCOOQOs[curPoint + 1] - OOQCQCOOQOs[curPoint]);
            // OOQCQCOOQOs[c] marks the start of the span from flyOverPoints[c+1] to [c+2], so the
            // four control points are c to c+3; in the example, points 1 to 4.
            curPoint++;
            return OOQDCDOOQQ(flyOverPoints[curPoint - 1], flyOverPoints[curPoint], flyOverPoints[curPoint + 1], flyOverPoints[curPoint + 2], t);
        }

        /// <summary>
        /// Determines the markers in the road object
        /// Depending on the type a different number of vertices are needed
        /// </summary>
        public ArrayList OCCODOCCDQ(Transform sobj, bool flag)
        {
            // World positions of children of a child named Markers, in child order.
            ArrayList arl = new ArrayList();
            foreach (Transform child in sobj)
            {
                if (child.name == "Markers")
                {
                    foreach (Transform mark in child)
                    {
                        arl.Add(mark.position);
                    }
                }
            }
            if (flag)
            {
                // The padding gives the spline one point before the first and enough after the
                // last. Markers A, B, C become C, A, B, C, A, B when closed, so the path returns
                // to A, and A, A, B, C, C when open; at least one marker is needed.
                if (OOQDOOQQ)
                {
                    arl.Insert(0, arl[arl.Count - 1]);
                    arl.Add(arl[1]);
                    arl.Add(arl[2]);
                }
                else
                {
                    arl.Add(arl[arl.Count - 1]);
                    arl.Insert(0, arl[0]);
                }
            }

            flyOverPoints = new Vector3[arl.Count];
            for (int i = 0; i < arl.Count; i++)
            {
                flyOverPoints[i] = (Vector3)arl[i];
            }

            Debug.Log("markers: " + flyOverPoints.Length);

            return arl;
        }

        /// <summary>
        /// Interpolates the fly over path
        /// </summary>
        public static Vector3 OOQDCDOOQQ(Vector3 P0, Vector3 P1, Vector3 P2, Vector3 P3, float t)
        {
            // Cubic Hermite segment whose tangents are half the difference of the neighbouring
            // points; t 0 returns P1 and t 1 returns P2.
            float t2 = t * t;
            float t3 = t2 * t;

            Vector3 M0 = 0.5f * (P2 - P0);
            Vector3 M1 = 0.5f * (P3 - P1);

            // At t 0.5 the weights are 0.5, 0.5, 0.125 and -0.125, giving the midpoint of P1 and
            // P2 plus 0.125 times (M0 - M1).
            float H00 = 2 * t3 - 3 * t2 + 1;
            float H10 = -2 * t3 + 3 * t2;
            float H01 = t3 - 2 * t2 + t;
            float H11 = t3 - t2;

            return (H00 * P1 + H10 * P2 + H01 * M0 + H11 * M1);
        }

        /// <summary>
        /// Sets the fly over factors.
        /// </summary>
        public void OQCOCODDQO()
        {
            // el starts at 1, so the first OODOCQQQCO step searches from the segment after padding
            // point 0 with t1 zero.
            traveled = 0;
            startTime = Time.time;
            el = 1;
        }

        /// <summary>
        /// Gets the roadobject ready for the Fly Over function
        /// </summary>
        public void ODQOCDOOCC()
        {
            List<float> distances = new List<float>();
            // Needs flyOverPoints filled by OCCODOCCDQ; with fewer than four points the list holds
            // only 0 and B6AAA ends up 0.
            OOQCQCOOQOs = OCODDOCOOD(flyOverPoints);

            B6AAA = 0f;
            B6AAA = OOQCQCOOQOs[OOQCQCOOQOs.Count - 1];

            Debug.Log("marker distances: " + OOQCQCOOQOs.Count);
            Debug.Log("fly over: " + flyOverPoints.Length);
            Debug.Log("total distance: " + B6AAA);
            Debug.Log(OOQCQCOOQOs.Count + " " + flyOverPoints.Length);
        }

        /// <summary>
        /// Determines the distances from each marker to the next
        /// </summary>
        public List<float> OCODDOCOOD(Vector3[] tr)
        {
            // Entry 0 is 0 and entry k is the length of spans 1 to k, each span i drawn through
            // points i-1 to i+2 and measured as a polyline.
            List<float> distances = new List<float>();
            distances.Add(0);
            List<Vector3> vecs = new List<Vector3>();
            float length = 0f;
            float totalLength = 0f;
            Vector3 lastpoint = Vector3.zero;
            float calibrate = 0.0f;

            for (int i = 1; i < tr.Length - 2; i++)
            {
                if (calibrate > 0)
                    calibrate--;
                // calibrate is zero at the start of every span, so each span is sampled from t 0.
                calibrate = 0;

                // A step of 0.0005 means 2000 samples per span.
                float lock4 = 0.0005f; // 0.0005f for better roads;
                float lock3 = calibrate;
                while (lock3 < 1)
                {
                    Vector3 vec = OOQDCDOOQQ(tr[i - 1], tr[i], tr[i + 1], tr[i + 2], lock3);
                    vecs.Add(vec);
                    // The first sample adds no length; any sample exactly at the origin is also
                    // skipped. The gap from one span's last sample to the next span's first is
                    // counted in the later span.
                    if (lastpoint != Vector3.zero)
                    {
                        float distance = Vector3.Distance(lastpoint, vec);
                        length += distance;
                        totalLength += distance;
                    }
                    lastpoint = vec;
                    calibrate = lock3;
                    lock3 += lock4;
                }
                distances.Add(totalLength);
            }
            return distances;
        }

        /// <summary>
        /// Shows surfaces to be shown or hidden (depending on the object type)
        /// </summary>
        public void ODCCDCQDCD(int objType, Transform ot)
        {
            // Type 2 hides the marker surfaces; every other type shows them.
            if (objType == 2) // flyover
            {
                ShowSurfaces(ot, false);
            }
            else
            {
                ShowSurfaces(ot, true);
            }
            objectType = objType;
        }

        public void ShowSurfaces(Transform tr, bool flag)
        {
            List<Transform> kids = new List<Transform>();
            foreach (Transform c in tr) kids.Add(c);
            foreach (Transform child in kids)
            {
                if (child.name == "Markers")
                {
                    // The surfaces are children of each marker, one level below Markers.
                    foreach (Transform c in child)
                    {
                        foreach (Transform mark in c)
                        {
                            if (mark.gameObject.GetComponent(typeof(MeshFilter)))
                            {
                                MeshFilter filter = (MeshFilter)mark.gameObject.GetComponent(typeof(MeshFilter));
                                // The shared mesh is cleared for both flag values, which also
                                // empties it for any other object using the same mesh.
                                filter.sharedMesh.Clear();
                            }

                            mark.gameObject.active = flag;
                            mark.gameObject.GetComponent<Renderer>().enabled = flag;
                        }
                    }
                }
                if (child.name == "Side Objects")
                {
                    // Side objects are destroyed; the children were listed first, so no sibling is skipped.
                    if (flag)
                        GameObject.DestroyImmediate(child.gameObject);
                }
            }
        }

        public static void TangentSolver(Mesh mesh)
        {

            // Per triangle, edge vectors and UV deltas give the U and V directions, which are
            // summed per vertex; a triangle with zero UV area makes r infinite.
            int triangleCount = mesh.triangles.Length / 3;
            int vertexCount = mesh.vertices.Length;

            Vector3[] tan1 = new Vector3[vertexCount];
            Vector3[] tan2 = new Vector3[vertexCount];
            Vector4[] tangents = new Vector4[vertexCount];

            // Needs mesh.uv and mesh.normals with one entry per vertex.
            for (long ind = 0; ind < triangleCount * 3; ind += 3)
            {
                long i1 = mesh.triangles[ind];
                long i2 = mesh.triangles[ind + 1];
                long i3 = mesh.triangles[ind + 2];

                Vector3 v1 = mesh.vertices[i1];
                Vector3 v2 = mesh.vertices[i2];
                Vector3 v3 = mesh.vertices[i3];

                Vector2 w1 = mesh.uv[i1];
                Vector2 w2 = mesh.uv[i2];
                Vector2 w3 = mesh.uv[i3];

                float x1 = v2.x - v1.x;
                float x2 = v3.x - v1.x;
                float y1 = v2.y - v1.y;
                float y2 = v3.y - v1.y;
                float z1 = v2.z - v1.z;
                float z2 = v3.z - v1.z;

                float s1 = w2.x - w1.x;
                float s2 = w3.x - w1.x;
                float t1 = w2.y - w1.y;
                float t2 = w3.y - w1.y;

                float r = 1.0f / (s1 * t2 - s2 * t1);
                Vector3 sdir = new Vector3((t2 * x1 - t1 * x2) * r, (t2 * y1 - t1 * y2) * r, (t2 * z1 - t1 * z2) * r);
                Vector3 tdir = new Vector3((s1 * x2 - s2 * x1) * r, (s1 * y2 - s2 * y1) * r, (s1 * z2 - s2 * z1) * r);

                tan1[i1] += sdir;
                tan1[i2] += sdir;
                tan1[i3] += sdir;

                tan2[i1] += tdir;
                tan2[i2] += tdir;
                tan2[i3] += tdir;
            }

            for (long i = 0; i < vertexCount; ++i)
            {
                Vector3 n = mesh.normals[i];
                Vector3 t = tan1[i];
                // The summed U direction is made perpendicular to the normal and normalized.
                Vector3 tmp = (t - n * Vector3.Dot(n, t)).normalized;

                tangents[i] = new Vector4(tmp.x, tmp.y, tmp.z);
                // w is -1 when the V direction points against the cross of normal and U, as with
                // mirrored UVs, otherwise 1.
                tangents[i].w = (Vector3.Dot(Vector3.Cross(n, t), tan2[i]) < 0.0f) ? -1.0f : 1.0f;
            }
            mesh.tangents = tangents;
        }

        public int GetMarkerIndex(Transform mk)
        {
            // Returns 0 when mk is not found, the same as a match on the first marker.
            int ind = 0;
            for (int i = 0; i < roadObjectScript.OQOOQQCDQD.Count; i++)
            {
                OQCOCDCODC mElem = roadObjectScript.OQOOQQCDQD[i];
                if (mElem.object1 == mk)
                {
                    ind = i;
                    break;
                }
            }
            return ind;
        }

        /// <summary>
        /// Checks whether the vertices should be adjusted (only in Editor)
        /// </summary>
        public static void CheckRoadsVertices(ArrayList scrpts)
        {
            // count is the entry's position in scrpts, logged for null entries.
            int count = 0;
            foreach (OCQDDQOCOO scr in scrpts)
            {
                if (scr != null)
                {
                    // The road mesh and then the mesh of each direct child are adjusted.
                    ODOCQQOOQD(scr, scr.road);
                    foreach (Transform child in scr.road.transform)
                    {
                        ODOCQQOOQD(scr, child.gameObject);
                    }
                }
                else
                {
                    Debug.Log("Warning (please report): script is null: " + count);
                }
                count++;
            }
        }

        public static void ODOCQQOOQD(OCQDDQOCOO scr, GameObject go)
        {
            // Lifts vertices lying up to 0.25 below the terrain onto it; e.g. y 10.0 with height
            // 10.2 becomes 10.2, while height 10.4 leaves it. Vertex positions go to SampleHeight
            // as they are.
            MeshFilter filter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
            Vector3[] verts = filter.sharedMesh.vertices;

            float h;
            Terrain terrain = Terrain.activeTerrain;
            int start = 2;
            // The first two vertices are skipped unless OOQDOOQQ is set.
            if (scr.OOQDOOQQ)
                start = 0;

            for (int i = start; i < verts.Length; i++)
            {
                h = terrain.SampleHeight(verts[i]);
                if (h > verts[i].y)
                {
                    if (h - verts[i].y < 0.25f)
                    {
                        verts[i].y = h;
                    }
                }
            }
            // Written to the shared mesh, so every object using it sees the change.
            filter.sharedMesh.vertices = verts;
        }

        public void ODOODDQCCQ(List<Vector3> OCOCDODCQQ)
        {
            // For each vertex from index 2, finds the first later vertex at the same position and
            // points its triangle references at the earlier index, unless that position is in the
            // OCOCDODCQQ list. Only triangles and derived data are written back.
            MeshFilter filter = (MeshFilter)road.GetComponent(typeof(MeshFilter));
            Vector3[] verts = filter.sharedMesh.vertices;
            int[] tris = filter.sharedMesh.triangles;

            int index = -1;

            for (int i = 2; i < verts.Length - 1; i++)
            {
                // Merged duplicates are zeroed in the local copy, so this skips them; a vertex
                // truly at the origin is skipped too.
                if (verts[i] != Vector3.zero)
                {
                    index = ODQQQCQOCC(ref verts, i + 1, ref verts[i], OCOCDODCQQ);
                    if (index != -1)
                    {
                        ODCCQODOQC(ref tris, index, i);
                    }
                }
            }
            filter.sharedMesh.triangles = tris;
            filter.sharedMesh.RecalculateNormals();
            filter.sharedMesh.RecalculateBounds();
        }

        public int ODQQQCQOCC(ref Vector3[] verts, int start, ref Vector3 v, List<Vector3> OCOCDODCQQ)
        {
            // Stops at the first later match: zeroes it and returns its index, or returns -1 when
            // v is in the keep list. Each vertex merges at most one later duplicate per call.
            Vector3 ver;
            Vector3 ver2 = v;
            for (int i = start; i < verts.Length; i++)
            {
                ver = verts[i];
                if (ver == ver2)
                {
                    bool flag = false;
                    for (int j = 0; j < OCOCDODCQQ.Count; j++)
                    {
                        Vector3 cv = OCOCDODCQQ[j];
                        if (v == OCOCDODCQQ[j])
                            flag = true;
                    }

                    if (!flag)
                    {
                        verts[i] = Vector3.zero;
                        return i;
                    }
                    else
                        return -1;
                }
            }
            return -1;
        }

        public void ODCCQODOQC(ref int[] tris, int old, int newInt)
        {
            // e.g. tris [5, 7, 9, 7] with old 7 and newInt 3 becomes [5, 3, 9, 3].
            for (int i = 0; i < tris.Length; i++)
            {
                if (tris[i] == old)
                {
                    tris[i] = newInt;
                }
            }
        }

        /// <summary>
        /// Saves road networks to .obj file
        /// </summary>
        public void OCCDQODCOC(string scene, ArrayList materialArray, ArrayList goArray)
        {
            // Writes one OBJ group per entry of goArray, each an ArrayList of GameObjects; all
            // meshes of a type go into one group named Road type j.
            StringBuilder vertabba = new StringBuilder();
            StringBuilder uvabba = new StringBuilder();
            StringBuilder nrmabba = new StringBuilder();
            StringBuilder fabba = new StringBuilder();
            StringBuilder subMeshHolder = new StringBuilder();

            Vector3 center = Vector3.zero;

            int groupOffset = 0;
            // B5AAA counts vertices written so far, and groupOffset passes that count to the
            // helpers for the next mesh.
            B5AAA = 0;
            GameObject go = null;
            string groupName = "";
            for (int j = 0; j < goArray.Count; j++)
            {
                ArrayList gos = (ArrayList)goArray[j];
                GameObject[] gs = (GameObject[])gos.ToArray(typeof(GameObject));
                for (int i = 0; i < gs.Length; i++)
                {
                    go = gs[i];
                    subMeshHolder.Append("\n");
                    groupName = "Road type " + j;
                    vertabba = OQCDCOCDQD(0, gs[i], vertabba, groupOffset, groupName);
                    uvabba = OCQQQOQOQD(0, gs[i], uvabba, groupOffset, groupName);
                    nrmabba = OCDQODDDCD(0, gs[i], nrmabba, groupOffset, groupName);
                    fabba = ODCCQCQCDD(0, gs[i], fabba, groupOffset, groupName);
                    groupOffset = B5AAA;
                }


                // write objects
                Vector3 vm = Vector3.zero;
                // Replacing commas keeps decimals as dots under cultures that use a comma
                // separator. The position is the last object of this road type.
                subMeshHolder.Append("# position ").Append(go.transform.position.x.ToString().Replace(",", ".") + " " +
                                                         go.transform.position.y.ToString().Replace(",", ".") + " " +
                                                         go.transform.position.z.ToString().Replace(",", ".") + "\n");

                subMeshHolder.Append("g ").Append(groupName).Append("\n");

                subMeshHolder.Append(vertabba);
                subMeshHolder.Append("\n");
                subMeshHolder.Append(uvabba);
                subMeshHolder.Append("\n");
                subMeshHolder.Append(nrmabba);
                subMeshHolder.Append("\n");
                subMeshHolder.Append("usemtl ").Append("material").Append("\n");
                subMeshHolder.Append("usemap ").Append("material").Append("\n");
                subMeshHolder.Append("\n");
                subMeshHolder.Append(fabba);
                subMeshHolder.Append("s 1\n");

                // Clearing the builders keeps each road type's data out of the next group.
                vertabba.Length = 0;
                uvabba.Length = 0;
                nrmabba.Length = 0;
                fabba.Length = 0;
            }

            // strip root and remove extension
            string[] sp = scene.Split(char.Parse("/"));
            // e.g. "Assets/Scenes/Main.unity" becomes "Main.unity" and then "Main".
            scene = sp[sp.Length - 1];
            sp = scene.Split(char.Parse("."));
            string[] arr = new string[sp.Length - 1];
            for (int i = 0; i < sp.Length - 1; i++)
                arr[i] = sp[i];
            scene = string.Join(".", arr);

            string folderName = Directory.GetCurrentDirectory() + "/EasyRoads3D/" + scene;
            if (!Directory.Exists(folderName))
            {
                try
                {
                    Directory.CreateDirectory(folderName);
                }
                catch (System.Exception ex) { Debug.Log("Could not create directory: " + folderName + " " + ex); }
            }

            if (Directory.Exists(folderName))
            {
                ERFileManager.writeFile(subMeshHolder.ToString(), scene, "Road_Network");
            }
        }

        /// <summary>
        /// Retrieves the material index belonging to particular texture combination
        /// </summary>
        public int ODCDCCCCQC(Shader s, Texture2D tex, ArrayList materialArray)
        {
            // Each entry holds a Shader at 0 and a Texture2D at 1; returns the first index
            // matching both, or -1.
            int m = -1;
            for (int i = 0; i < materialArray.Count; i++)
            {
                ArrayList arl = (ArrayList)materialArray[i];
                Shader shade = (Shader)arl[0];
                Texture2D texx = (Texture2D)arl[1];
                if (s == shade && tex == texx)
                {
                    m = i;
                    break;
                }
            }
            return m;
        }

        /// <summary>
        /// Gets obj data from the meshes
        /// </summary>
        public StringBuilder OQCDCOCDQD(int OQOCQOODQD, GameObject go, StringBuilder sb, int OCCQDQQQQD, string groupName)
        {
            MeshFilter filter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
            Mesh mesh = filter.sharedMesh;
            Renderer r = filter.GetComponent<Renderer>();
            Material[] mats = r.sharedMaterials;

            // This assignment only changes the local parameter.
            OCCQDQQQQD = B5AAA;

            Vector3 nullVect = Vector3.zero;
            foreach (Vector3 vv in mesh.vertices)
            {
                Vector3 vect = vv - nullVect;
                // Writes "v x z y", swapping Y and Z, in the mesh's local space; e.g. (1.5, 2, 3)
                // gives "v 1.5 3 2".
                sb.Append("v " + vect.x.ToString().Replace(",", ".") + " " +
                                                         vect.z.ToString().Replace(",", ".") + " " +
                                                         vect.y.ToString().Replace(",", ".") + "\n");

                // One per vertex, so after the call B5AAA holds the total vertex count written so
                // far.
                this.B5AAA++;
            }
            return sb;
        }
    }
}
