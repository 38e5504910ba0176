/*
 * Works on a terrain's heightmap, trees and detail layers around the road object, and measures
 * distances along a marker list. OQOODDDOOD moves each tree instance for which OODQQCQDQD finds
 * road underneath into storedTrees. It then calls ODCCODCDDD, which zeros detail cells that a
 * downward raycast finds on road and keeps their old values in storedDetails, one list per detail
 * layer. OQODCQOOQO later appends the stored trees back and calls OQCQCCODCQ to write the stored
 * detail values back, so it relies on the remove pass having run first on the same detail layout.
 * ODCCODQOOO rewrites a square patch of heights from OQODOOCCQC, and OODOQODODO sums point
 * distances along ODQDOCOCQQ up to a given marker.
 */
using UnityEngine;
using System.Collections;

namespace EasyRoads3D
{
    public partial class OCQOQOOQCO
    {
        private ArrayList ᙃ = new ArrayList();
        public ArrayList ODQDOCOCQQ = new ArrayList();
        private ArrayList aj = new ArrayList();
        private ArrayList ak = new ArrayList();
        private ArrayList al = new ArrayList();
        private ArrayList BAAAA = new ArrayList();
        public int OdQODQOD = 4;
        private ArrayList CAAA0 = new ArrayList();
        private ArrayList am = new ArrayList();
        private ArrayList an = new ArrayList();
        private ArrayList ao = new ArrayList();
        private ArrayList ap = new ArrayList();
        private ArrayList aq = new ArrayList();
        private ArrayList ar = new ArrayList();
        private ArrayList at = new ArrayList();
        private ArrayList au = new ArrayList();
        private ArrayList av = new ArrayList();
        private ArrayList aw = new ArrayList();
        private ArrayList B0AAA = new ArrayList();
        public float OOOOQOQOOD = 5f;
        private float bn = 5f;
        private float B4AAA = 15f;
        private int cn = 1;
        private float cp = 1f;
        private float cq = 1f;
        public bool OCDQODQDDO = true;
        private ArrayList di = new ArrayList();
        private ArrayList storedTrees = new ArrayList();
        private ArrayList storedDetails = new ArrayList();
        public float OOQDDDQCDQ = 2f;
        public float ODCDQOOQQD = 1f;
        public bool ODCQDDCCDD = true;
        public ArrayList OQOCODQCCC = new ArrayList();
        public ArrayList pnts = new ArrayList();
        private System.Diagnostics.Stopwatch B7AAA = new System.Diagnostics.Stopwatch();

        public static string erInit = "";
        public static bool er3 = true;
        public static string ODOODOQOQD = "";
        public static string sobj = "";
        public static string ed = "";
        public static ArrayList terrainList = new ArrayList();

        /// <summary>
        /// Rewrites a square patch of size cells around a normalized centre, clamped to the
        /// heightmap edges. Example: size 5 gives xOffset 2 and xOffset2 1, so with centerX 10 the
        /// patch runs from 8 up to but not including 13, five cells wide.
        /// </summary>
        public void ODCCODQOOO(float xCenterNormalized, float yCenterNormalized, float size)
        {
            int centerX = Mathf.RoundToInt(xCenterNormalized * bx.heightmapWidth);
            int centerY = Mathf.RoundToInt(yCenterNormalized * bx.heightmapHeight);
            int xOffset = Mathf.RoundToInt(size) / 2;
            int xOffset2 = Mathf.RoundToInt(size) % 2;
            int xTopL = Mathf.Clamp(centerX - xOffset, 0, bx.heightmapWidth - 1);
            int yTopL = Mathf.Clamp(centerY - xOffset, 0, bx.heightmapHeight - 1);
            // The top-left corner is clamped to the last index, but the bottom-right is clamped to
            // the width itself, because it is an exclusive end used only to compute xSize and
            // ySize.
            int xBotR = Mathf.Clamp(centerX + xOffset + xOffset2, 0, bx.heightmapWidth);
            int yBotR = Mathf.Clamp(centerY + xOffset + xOffset2, 0, bx.heightmapHeight);
            int xSize = xBotR - xTopL;
            int ySize = yBotR - yTopL;
            float strength = 1f;
            float[,] heights = bx.GetHeights(xTopL, yTopL, xSize, ySize);
            for (int y = 0; y < ySize; y++)
            {
                for (int x = 0; x < xSize; x++)
                {
                    float height = heights[y, x];
                    // With strength fixed at 1, Lerp returns its second argument. Each cell
                    // therefore takes OQODOOCCQC's value for its absolute heightmap coordinate,
                    // and the value read from heights is discarded.
                    height = Mathf.Lerp(ySize, OQODOOCCQC(x + xTopL, y + yTopL), strength);
                    heights[y, x] = height;
                }
            }
            bx.SetHeights(xTopL, yTopL, heights);
        }
        /// <summary>
        /// Appends the trees held in storedTrees to the current tree instances, then restores the
        /// stored detail values. storedTrees is not cleared here; only the remove pass in
        /// OQOODDDOOD resets it.
        /// </summary>
        public void OQODCQOOQO()
        {
            ArrayList trees = new ArrayList();
            for (int i = 0; i < bx.treeInstances.Length; i++)
            {
                TreeInstance treeInstance = new TreeInstance();
                treeInstance = bx.treeInstances[i];
                trees.Add(treeInstance);
            }
            for (int i = 0; i < storedTrees.Count; i++)
            {
                trees.Add((TreeInstance)storedTrees[i]);
            }
            bx.treeInstances = new TreeInstance[trees.Count];
            bx.treeInstances = (TreeInstance[])trees.ToArray(typeof(TreeInstance));
            OQCQCCODCQ();
        }
        /// <summary>
        /// Splits tree instances into those kept and those stored, depending on whether OODQQCQDQD
        /// finds road under them, and then strips details. dh is set to 2 before a call to
        /// RoadOOCOQCCCDQ ahead of the work, and set back to 0 before a second call after it.
        /// </summary>
        public void OQOODDDOOD()
        {
            dh = 2;
            RoadOOCOQCCCDQ(1, 12, "", true);
            ArrayList newTrees = new ArrayList();
            // Cleared first so that a second remove pass replaces, rather than adds to, the trees
            // awaiting restore.
            storedTrees.Clear();
            for (int i = 0; i < bx.treeInstances.Length; i++)
            {
                TreeInstance treeInstance = new TreeInstance();
                treeInstance = bx.treeInstances[i];
                Vector3 pos = treeInstance.position;
                // Tree positions are normalized, so each axis is scaled by bx.size and offset by
                // bw's position to get a world point for the raycast. Example: x 0.25 on a size of
                // 1000 at origin 0 gives 250.
                pos.x = bw.transform.position.x + pos.x * bx.size.x;
                pos.y = bw.transform.position.y + pos.y * bx.size.y;
                pos.z = bw.transform.position.z + pos.z * bx.size.z;
                if (OODQQCQDQD(pos))
                    newTrees.Add(treeInstance);
                else
                    storedTrees.Add(treeInstance);
            }
            bx.treeInstances = new TreeInstance[newTrees.Count];
            bx.treeInstances = (TreeInstance[])newTrees.ToArray(typeof(TreeInstance));
            ODCCODCDDD();
            dh = 0;
            RoadOOCOQCCCDQ(1, 12, "", true);
        }
        /// <summary>
        /// Writes the stored cell values back into each detail layer, with list k of storedDetails
        /// going to layer k. The number and order of detail prototypes must therefore match those
        /// at the time ODCCODCDDD ran. Cells not in the lists keep their current values.
        /// </summary>
        public void OQCQCCODCQ()
        {
            for (int k = 0; k < storedDetails.Count; k++)
            {
                ArrayList points = (ArrayList)storedDetails[k];
                int[,] p = bx.GetDetailLayer(0, 0, bx.detailResolution, bx.detailResolution, k);
                for (int z = 0; z < points.Count; z++)
                {
                    tPoint point = (tPoint)points[z];
                    p[point.z, point.x] = point.v;
                }
                bx.SetDetailLayer(0, 0, k, p);
            }
        }
        /// <summary>
        /// For each detail prototype, reads the full layer, moves every non-zero value at a road
        /// cell into a tPoint list and zeros it there. A list is added even when it is empty, which
        /// keeps storedDetails indexed by layer.
        /// </summary>
        public void ODCCODCDDD()
        {
            dh = 3;
            RoadOOCOQCCCDQ(1, 12, "", true);
            storedDetails.Clear();
            // The road cells are computed once and reused for every layer.
            ArrayList roadBounds = OQDCQQQCQC();
            for (int k = 0; k < bx.detailPrototypes.Length; k++)
            {
                int[,] p = bx.GetDetailLayer(0, 0, bx.detailResolution, bx.detailResolution, k);
                ArrayList points = new ArrayList();
                foreach (tPoint point in roadBounds)
                {
                    if (p[point.z, point.x] != 0)
                    {
                        tPoint stored = new tPoint();
                        stored.x = point.x;
                        stored.z = point.z;
                        stored.v = p[point.z, point.x];
                        points.Add(stored);
                        p[point.z, point.x] = 0;
                    }
                }
                storedDetails.Add(points);
                bx.SetDetailLayer(0, 0, k, p);
            }
        }
        /// <summary>
        /// Returns false only when a ray cast straight down from 20 units above vect hits road
        /// first. The ray reaches 30 units, so it ends 10 below vect. No hit, or a hit on another
        /// object, returns true.
        /// </summary>
        public bool OODQQCQDQD(Vector3 vect)
        {
            bool result = true;
            Vector3 pos = vect;
            // int.MinValue has only bit 31 set, so the ray tests layer 31 alone.
            LayerMask mask = int.MinValue;
            pos.y = pos.y + 20f;
            if (Physics.Raycast(pos, -Vector3.up, out ck, 30f, mask))
            {
                if (ck.transform.gameObject == road)
                    result = false;
            }
            return result;
        }
        /// <summary>
        /// Returns the detail-grid cells covered by road. It lays a grid of cells over the road
        /// mesh's bounding box, then keeps the in-range cells where a downward raycast from above
        /// the terrain surface hits road.
        /// </summary>
        public ArrayList OQDCQQQCQC()
        {
            MeshFilter filter = (MeshFilter)road.GetComponent(typeof(MeshFilter));
            Mesh mesh = filter.sharedMesh;
            Bounds meshBounds = mesh.bounds;
            // Size of one detail cell in world units; for example, a terrain 1000 wide with a
            // detail resolution of 500 gives 2.
            float width = bx.size.x / bx.detailResolution;
            float height = bx.size.z / bx.detailResolution;
            int centerX = (int)((meshBounds.center.x - cf) / width);
            int centerY = (int)((meshBounds.center.z - cg) / height);
            int quadWidth = (int)(meshBounds.size.x / width);
            int quadHeight = (int)(meshBounds.size.z / height);
            ArrayList vals = new ArrayList();
            for (int upDown = 0; upDown < quadHeight; upDown++)
            {
                for (int leftRight = 0; leftRight < quadWidth; leftRight++)
                {
                    tPoint p = new tPoint();
                    // Cells start half the box width left of the centre cell; for example, centerX
                    // 100 and quadWidth 10 give x from 95 to 104.
                    p.x = (int)(centerX - quadWidth * 0.5 + leftRight);
                    p.z = (int)(centerY - quadHeight * 0.5 + upDown);
                    vals.Add(p);
                }
            }
            ArrayList arrayList = new ArrayList();
            Vector3 pos2;
            LayerMask mask;
            foreach (tPoint p in vals)
            {
                // Cells below zero or at or past the resolution are skipped before sampling.
                if (p.z >= 0 && p.x >= 0 && p.z < bx.detailResolution && p.x < bx.detailResolution)
                {
                    pos2 = Vector3.zero;
                    // The cell's world position uses the active terrain's transform. Its y comes
                    // from SampleHeight, raised by 20 so the 30-unit ray starts above the surface.
                    pos2.x = Terrain.activeTerrain.gameObject.transform.position.x + p.x * width;
                    pos2.z = Terrain.activeTerrain.gameObject.transform.position.z + p.z * height;
                    pos2.y = Terrain.activeTerrain.SampleHeight(pos2);
                    mask = int.MinValue;
                    pos2.y = pos2.y + 20f;
                    if (Physics.Raycast(pos2, -Vector3.up, out ck, 30f, mask))
                    {
                        if (ck.transform.gameObject == road)
                            arrayList.Add(p);
                    }
                }
            }
            return arrayList;
        }
        /// <summary>
        /// For each child of tr named Markers, sets the active state and renderer of each transform
        /// under bt to flag. The loop body does not depend on which child matched.
        /// </summary>
        public void ODDQOOOQDD(Transform tr, bool flag)
        {
            foreach (Transform child in tr)
            {
                if (child.name == "Markers")
                {
                    foreach (Transform marker in bt)
                    {
                        marker.gameObject.active = flag;
                        marker.gameObject.renderer.enabled = flag;
                    }
                }
            }
        }
        /// <summary>
        /// Returns three strings: the total length from the start to the end of marker m, the
        /// length of the current section, and the length of marker m alone. The first two are
        /// divided by 1000; the third is unscaled. An m of 0 returns all zeros, and an m past the
        /// last index sums the whole list.
        /// </summary>
        public string[] OODOQODODO(int m)
        {
            float totalDistance = 0f;
            float sectionDistance = 0f;
            float markerDistance = 0f;
            string[] distances = new string[3];
            distances[0] = "0";
            distances[1] = "0";
            distances[2] = "0";
            if (m == 0)
            {
                return distances;
            }
            Vector3 lastPoint = Vector3.zero;
            // Index 0 of ODQDOCOCQQ is skipped. The very first point only seeds lastPoint. After
            // that, each step includes the gap from the previous marker's last point, so
            // markerDistance covers that gap plus the marker's own points.
            for (int i = 1; i < ODQDOCOCQQ.Count; i++)
            {
                OQQOQCDQQO marker = (OQQOQCDQQO)ODQDOCOCQQ[i];
                markerDistance = 0f;
                for (int j = 0; j < marker.ptsArray.Count; j++)
                {
                    if (i > 1 || j > 0)
                    {
                        float dist = Vector3.Distance(lastPoint, (Vector3)marker.ptsArray[j]);
                        totalDistance += dist;
                        sectionDistance += dist;
                        markerDistance += dist;
                    }
                    lastPoint = (Vector3)marker.ptsArray[j];
                }
                // The break comes after marker m's points are summed and before its newSegment
                // check, so m's own flag never resets the section.
                if (i == m)
                {
                    break;
                }
                // A marker flagged newSegment starts a new section at the next marker, so
                // sectionDistance counts only from there.
                if (marker.newSegment)
                {
                    sectionDistance = 0f;
                }
            }
            // ToString("N") formats with group separators and the culture's decimal digits; for
            // example, 2500 units becomes 2.5 before formatting.
            distances[0] = (totalDistance / 1000f).ToString("N");
            distances[1] = (sectionDistance / 1000f).ToString("N");
            distances[2] = markerDistance.ToString("N");
            return distances;
        }
    }
}
