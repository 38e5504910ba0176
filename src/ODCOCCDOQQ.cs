/*
 * Builds and adjusts per-node point data for an ordered node list (OCCQCQDOQC, holding ODOCODQDOO
 * objects), and most steps return early outside the Unity editor. OODDQDCOOD starts the process:
 * it fixes start and end positions, appends a copy of the first node when the path is closed, and
 * hands off to an OCQOODQCDD instance. ODCQDOCCDQ takes a PointER list, copies it into ᙃ and runs
 * OQOCQDCQDC. That method clears and refills each touched node's arrays through OOQQDCCDDO, then
 * re-smooths side values over node ranges via OODQDQDDDO and OQQQCOOCDC, and fits point heights to
 * the terrain in OCDDODQDDO. The steps share state through instance fields and the node list
 * rather than return values.
 */
using System;
using System.Collections;
using UnityEngine;

namespace EasyRoads3D
{
    public partial class ODCOCCDOQQ
    {
        private int bh;
        private float bi;
        private float bj;
        private float bk;
        private bool bl;
        /// <summary>
        /// Reference value for each node's ri and li: OODQDQDDDO treats any node whose ri or li
        /// differs from it as changed and re-smooths that side.
        /// </summary>
        public float OCODCDOCCC;
        private float bm;
        private bool bo;
        private int bp;
        public GameObject road;
        public int objectType = 0;
        public float OOQQQDOD;
        public float OOQQQDODOffset = 0f;
        public float OOQQQDODLength = 0f;
        private Vector3[] C0AA1;
        private Vector2[] ax;
        private int[] ay;
        private Color[] az;
        private int[] ba;
        private Vector3[] bb;
        private Vector2[] bc;
        private int[] bd;
        private Color[] be;
        private Vector3[] bf;
        private Vector2[] bg;
        private int[] B1AAA;
        private Color[] C1AA1;
        private GameObject bq;
        private GameObject B2AAA;
        private GameObject C2AA1;
        private Material br;
        private Material bs;
        public static bool OOCQODDODDCheck;
        public static bool OOCQODDODDInit;
        private Transform bt;
        public Transform obj;
        private string bu;
        public static bool OOCQODDODD = false;
        public string OODQCDCDQD = "";
        public bool OOQDOOQQ;
        /// <summary>
        /// Set by OODDQDCOOD. For a closed path it holds the original last node's position, and
        /// OCCCOOOQQC holds node 1's. For an open path they hold the first and last nodes'
        /// positions.
        /// </summary>
        public Vector3 ODQQQOCOQO;
        public Vector3 OCCCOOOQQC;
        /// <summary>
        /// Copied from the same two nodes as ODQQQOCOQO and OCCCOOOQQC.
        /// </summary>
        public float startFloorDepth;
        public float endFloorDepth;
        private Terrain bv;
        private TerrainData bw;
        private float bx;
        private int bz;
        private float ca;
        private float cb;
        private float B3AAA;
        private float C3AA1;
        private float cc;
        private float cd;
        private float ce;
        private float cf;
        private float[] cg;
        private float[] ch;
        private Vector3[] ci;
        private RaycastHit cj;
        private float ck;
        public float raise = 0.002f;
        private bool B4AAA;
        private int C4AA1 = 0;
        private int co;
        private int cp = 0;
        private int cq = 0;
        private int cr;
        private bool cs;
        private string B5AAA;
        public static bool OCDQDQDOOD = false;
        public static string OQDCQCCOOD = "";
        private bool C5AA1;
        private bool cx;
        public static bool debugFlag = false;
        public static ArrayList ODDCDQDOOC = new ArrayList();
        private RenderedObjects cy;
        private bool cz;
        private bool da;
        private int db;
        private int dc;
        private Vector3 dd;
        private Quaternion de;
        private Vector3 df;
        /// <summary>
        /// Created only in camera mode by OODDQDCOOD, which keeps the instance after calling
        /// OCCDCODCCQ on it.
        /// </summary>
        public OCQOODQCDD camScript;
        public int ODDDQOQODD = 0;
        private int dj;
        public bool applyAnimation = false;
        public int ODDCCQQDOQ = 0;
        public int ODQCODDODD = 0;
        public int OODQQQCCOQ = 0;
        public int OCCCDOQOCC = 0;
        public int ODCOOCCCQC = 0;
        private bool dl;
        private int cu = 0;
        /// <summary>
        /// OODDQDCOOD sets this to the node count minus cw, using cw's value from before that call.
        /// </summary>
        private int cv = 0;
        /// <summary>
        /// Set to 1 when OODDQDCOOD appends the closing copy of the first node.
        /// </summary>
        private int cw = 0;
        public static GameObject OQOQQCDDCC;
        public ArrayList OODOQCDDOO;
        /// <summary>
        /// OCOCQCQQOQ fills dm, dn and dp with 3x3, 5x5 and 7x7 weight grids stored row by row.
        /// </summary>
        private float[] dm;
        private float[] dn;
        private float[] dp;
        private float[] dq;
        public static GameObject selgo = null;
        private Material dr;
        public bool specialRoadMaterial = false;
        private float C7AA1;
        private float ds;
        public bool terrainRendered;
        public Material waterMaterial;
        public bool doRestore;
        public float traveled = 0f;
        public float startTime;
        public int el = 0;
        public bool OODQCQQOCO = false;
        public Vector3[] flyOverPoints;
        public Vector3 newPos;
        private bool du;
        public bool restoreCall;
        public bool multipleTerrains;
        private MeshCollider dv;
        private float dw;
        public bool iOS;
        public static string ODOQQDDCCO = "";
        public Material roadMaterialEdit;

        /// <summary>
        /// Reset to 0 by OODDQDCOOD and then raised or lowered in ODCQDOCCDQ as points replace the
        /// old points of each node.
        /// </summary>
        private int ᙅ = 0;
        private int ag = 0;
        public int cid;
        private int ah = 0;
        /// <summary>
        /// While true, ODCQDOCCDQ fills ᙃ but does not go on to OQOCQDCQDC.
        /// </summary>
        private bool ai = false;
        private Vector3 ᙄ;

        /// <summary>
        /// Scans the direct children of obj, storing a child named "Objects" in bt and any child
        /// named "road" or "river" in road, so the last match wins. It then fills the three
        /// symmetric weight grids.
        /// </summary>
        private void OCOCQCQQOQ()
        {
            foreach (Transform transform in this.obj)
            {
                if (((UnityEngine.Object)transform).name == "Objects")
                {
                    this.bt = transform;
                    if (((UnityEngine.Object)((Component)transform).gameObject).name == "road")
                        this.road = ((Component)transform).gameObject;
                }
                if (((UnityEngine.Object)((Component)transform).gameObject).name == "road" || ((UnityEngine.Object)((Component)transform).gameObject).name == "river")
                    this.road = ((Component)transform).gameObject;
            }
            // 3x3 grid: the centre entry (index 4) is 1, edge midpoints are 0.5 and corners are 0.
            this.dm = new float[9];
            this.dm[0] = 0.0f;
            this.dm[1] = 0.5f;
            this.dm[2] = 0.0f;
            this.dm[3] = 0.5f;
            this.dm[4] = 1f;
            this.dm[5] = 0.5f;
            this.dm[6] = 0.0f;
            this.dm[7] = 0.5f;
            this.dm[8] = 0.0f;
            // 5x5 grid with centre index 12 equal to 1. Values halve toward the rim, and the four
            // corners are 0.
            this.dn = new float[25];
            this.dn[0] = 0.0f;
            this.dn[1] = 0.125f;
            this.dn[2] = 0.25f;
            this.dn[3] = 0.125f;
            this.dn[4] = 0.0f;
            this.dn[5] = 0.125f;
            this.dn[6] = 0.25f;
            this.dn[7] = 0.5f;
            this.dn[8] = 0.25f;
            this.dn[9] = 0.125f;
            this.dn[10] = 0.25f;
            this.dn[11] = 0.5f;
            this.dn[12] = 1f;
            this.dn[13] = 0.5f;
            this.dn[14] = 0.25f;
            this.dn[15] = 0.125f;
            this.dn[16] = 0.25f;
            this.dn[17] = 0.5f;
            this.dn[18] = 0.25f;
            this.dn[19] = 0.125f;
            this.dn[20] = 0.0f;
            this.dn[21] = 0.125f;
            this.dn[22] = 0.25f;
            this.dn[23] = 0.125f;
            this.dn[24] = 0.0f;
            // 7x7 grid with centre index 24 equal to 1. It keeps the same mirror symmetry across
            // rows and columns, with zeros in the corner regions.
            this.dp = new float[49];
            this.dp[0] = 0.0f;
            this.dp[1] = 0.0f;
            this.dp[2] = 0.0625f;
            this.dp[3] = 0.125f;
            this.dp[4] = 0.0625f;
            this.dp[5] = 0.0f;
            this.dp[6] = 0.0f;
            this.dp[7] = 0.0f;
            this.dp[8] = 0.0875f;
            this.dp[9] = 0.1875f;
            this.dp[10] = 0.25f;
            this.dp[11] = 0.1875f;
            this.dp[12] = 0.0875f;
            this.dp[13] = 0.0f;
            this.dp[14] = 0.0625f;
            this.dp[15] = 0.1875f;
            this.dp[16] = 0.375f;
            this.dp[17] = 0.5f;
            this.dp[18] = 0.375f;
            this.dp[19] = 0.1875f;
            this.dp[20] = 0.0625f;
            this.dp[21] = 0.125f;
            this.dp[22] = 0.25f;
            this.dp[23] = 0.5f;
            this.dp[24] = 1f;
            this.dp[25] = 0.5f;
            this.dp[26] = 0.25f;
            this.dp[27] = 0.125f;
            this.dp[28] = 0.0625f;
            this.dp[29] = 0.1875f;
            this.dp[30] = 0.375f;
            this.dp[31] = 0.5f;
            this.dp[32] = 0.375f;
            this.dp[33] = 0.1875f;
            this.dp[34] = 0.0625f;
            this.dp[35] = 0.0f;
            this.dp[36] = 0.0875f;
            this.dp[37] = 0.1875f;
            this.dp[38] = 0.25f;
            this.dp[39] = 0.1875f;
            this.dp[40] = 0.0875f;
            this.dp[41] = 0.0f;
            this.dp[42] = 0.0f;
            this.dp[43] = 0.0f;
            this.dp[44] = 0.0625f;
            this.dp[45] = 0.125f;
            this.dp[46] = 0.0625f;
            this.dp[47] = 0.0f;
            this.dp[48] = 0.0f;
        }

        /// <summary>
        /// Prepares the node list and starts point generation. It returns false outside the editor,
        /// when there are fewer than two nodes, or when any exception is thrown, because the catch
        /// block swallows it. Otherwise it returns true. In camera mode it goes through OCCDCODCCQ;
        /// otherwise it goes through l on a throwaway OCQOODQCDD.
        /// </summary>
        public bool OODDQDCOOD(
          float geo,
          Transform thisObj,
          bool ct,
          bool renderMode,
          bool camMode,
          int objectType)
        {
            try
            {
                if (!Application.isEditor)
                    return false;
                if (this.OCCQCQDOQC.Count < 2)
                    return false;
                // The static reference is set before any step that can throw, so it holds thisObj
                // even when the method returns false.
                ODCOCCDOQQ.OQOQQCDDCC = ((Component)thisObj).gameObject;
                this.OOQDOOQQ = ct;
                if (!renderMode)
                    this.cz = false;
                this.da = renderMode;
                // Uses cw as left by an earlier call. For example, 5 nodes with cw still 0 give cv
                // = 5; after a closed call, cw becomes 1.
                this.cv = this.OCCQCQDOQC.Count - this.cw;
                // Closed path: a copy of node 0 is appended. Its num is the count before the
                // append, which equals the copy's own index. The copy takes node 0's rs and ls
                // both in its rs/ls fields and in OOOOOQDCQQ/OCCCODCOQQ.
                if (ct)
                {
                    ODOCODQDOO node = new ODOCODQDOO();
                    ODOCODQDOO firstNode = (ODOCODQDOO)this.OCCQCQDOQC[0];
                    node.position = firstNode.position;
                    node.tension = firstNode.tension;
                    node.num = this.OCCQCQDOQC.Count;
                    node.object1 = firstNode.object1;
                    node.ri = firstNode.ri;
                    node.li = firstNode.li;
                    node.rt = firstNode.rt;
                    node.lt = firstNode.lt;
                    node.rs = firstNode.rs;
                    node.OOOOOQDCQQ = firstNode.rs;
                    node.ls = firstNode.ls;
                    node.OCCCODCOQQ = firstNode.ls;
                    node.OOQOOCDDDQ = firstNode.OOQOOCDDDQ;
                    node.object2 = firstNode.object2;
                    node.floorDepth = firstNode.floorDepth;
                    node.waterLevel = firstNode.waterLevel;
                    node.lockWaterLevel = firstNode.lockWaterLevel;
                    this.cw = 1;
                    this.OCCQCQDOQC.Add((object)node);
                    // After the append, index Count-2 is the original last node. For example, with
                    // 4 original nodes the copy sits at index 4, the start values come from index
                    // 3, and the end values come from index 1.
                    node = (ODOCODQDOO)this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 2];
                    this.ODQQQOCOQO = node.position;
                    this.startFloorDepth = node.floorDepth;
                    node = (ODOCODQDOO)this.OCCQCQDOQC[1];
                    this.OCCCOOOQQC = node.position;
                    this.endFloorDepth = node.floorDepth;
                    // The sharp-corner setting goes to the appended copy, not to node 1.
                    ((ODOCODQDOO)this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 1]).sharpCorner = firstNode.sharpCorner;
                }
                else
                {
                    // Open path: the start comes from the first node and the end from the last
                    // node, with nothing appended.
                    ODOCODQDOO node = (ODOCODQDOO)this.OCCQCQDOQC[0];
                    this.ODQQQOCOQO = node.position;
                    this.startFloorDepth = node.floorDepth;
                    node = (ODOCODQDOO)this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 1];
                    this.OCCCOOOQQC = node.position;
                    this.endFloorDepth = node.floorDepth;
                }
                // Resets the counter that ODCQDOCCDQ adjusts per point.
                this.ᙅ = 0;
                ArrayList arrayList = new ArrayList();
                if (!camMode)
                {
                    if (ODCOCCDOQQ.debugFlag)
                        Debug.Log((object)" Debug: step 1 5");
                    // The builder is used only for this one call of l, with this instance passed
                    // in, and is then dropped.
                    OCQOODQCDD builder = new OCQOODQCDD();
                    builder.l(true, 0f, new ArrayList(), -1, geo, this, objectType);
                    builder = (OCQOODQCDD)null;
                }
                else
                {
                    // The flag is cleared first and set again only if OCCDCODCCQ returns false.
                    this.OODDDOQOCQ = false;
                    // Saves the main camera's position and rotation in dd and de. If no camera is
                    // tagged MainCamera, Camera.main is null, the access throws, and the catch
                    // block turns it into a false return.
                    this.dd = ((Component)Camera.main).transform.position;
                    this.de = ((Component)Camera.main).transform.rotation;
                    this.camScript = new OCQOODQCDD();
                    if (!this.camScript.OCCDCODCCQ(true, 0.0f, arrayList, -1, geo, this))
                        this.OODDDOQOCQ = true;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Empty body; calling it has no effect.
        /// </summary>
        public static void OCDODDCODC(GameObject go)
        {
        }

        /// <summary>
        /// Empty body; calling it has no effect.
        /// </summary>
        public static void ODODCDDQQQ()
        {
        }

        /// <summary>
        /// Copies a PointER list into ᙃ, keeps the point counter ᙅ in step, closes the loop when
        /// needed, and then rebuilds node data through OQOCQDCQDC unless ai is set. arr must hold
        /// at least one point, and at least two when innerPoint equals the first point's position.
        /// </summary>
        public void ODCQDOCCDQ(ArrayList arr, Vector3 innerPoint)
        {
            if (ODCOCCDOQQ.debugFlag)
                Debug.Log((object)("Debug step 2: " + (object)arr.Count));
            if (!Application.isEditor)
                return;
            PointER firstPoint = (PointER)arr[0];
            // When innerPoint sits exactly on the first point, it is pushed 0.3 units beyond that
            // point, away from the second point. For example, first (0,0,0) and second (0,0,1)
            // give direction (0,0,-1) and move innerPoint to (0,0,-0.3).
            if (innerPoint == firstPoint.position)
            {
                PointER secondPoint = (PointER)arr[1];
                Vector3 direction = innerPoint - secondPoint.position;
                direction.Normalize();
                innerPoint += direction * 0.3f;
            }
            // With two or fewer points, ODCOOCCCQC keeps its previous value.
            if (arr.Count > 2)
                this.ODCOOCCCQC = this.GetCheckValue1(arr.Count);
            if (ODCOCCDOQQ.debugFlag)
                Debug.Log((object)("Debug: Step 3 " + (object)arr.Count));
            this.ᙃ.Clear();
            int startIndex;
            if (this.ᙃ.Count > 0)
            {
                startIndex = this.ᙃ.Count;
            }
            else
            {
                startIndex = 0;
            }
            // Starting at -1 makes the first point always count as a new Time.
            int lastTime = -1;
            foreach (PointER point in arr)
            {
                this.ᙃ.Add((object)point);
                // On the first point of each Time whose node exists, that node's old point count
                // is subtracted, and every point adds 1. Example: Times 3,3,4 with 5 old points on
                // node 3 and 2 on node 4 give -5+1+1-2+1 = -4, which is the new count of 3 minus
                // the old count of 7.
                if (this.OCCQCQDOQC.Count > point.Time && lastTime != point.Time)
                {
                    ODOCODQDOO ctUtil = (ODOCODQDOO)this.OCCQCQDOQC[(int)point.Time];
                    this.ᙅ -= ctUtil.ptsArray.Count;
                }
                lastTime = (int)point.Time;
                this.db = lastTime;
                ++this.ᙅ;
            }
            // Closed path: a closing point at the first position is added with the last point's
            // Time, but only when the last point is not already there, so the loop end is never
            // doubled.
            if (this.OOQDOOQQ)
            {
                PointER lastPoint = (PointER)this.ᙃ[this.ᙃ.Count - 1];
                if (lastPoint.position != firstPoint.position)
                {
                    PointER closingPoint = new PointER();
                    closingPoint.position = firstPoint.position;
                    closingPoint.Time = lastPoint.Time;
                    this.ᙃ.Add((object)closingPoint);
                    ++this.ᙅ;
                }
            }
            if (this.ai) return;
            this.OQOCQDCQDC(startIndex, innerPoint);
        }

        /// <summary>
        /// Rebuilds per-node arrays from the points in ᙃ. Each node's arrays are cleared the first
        /// time its Time appears, then refilled point by point through OOQQDCCDDO. After that, side
        /// values are smoothed, the path end is checked, and heights are fitted to the terrain
        /// unless in render mode.
        /// </summary>
        private void OQOCQDCQDC(int start, Vector3 innerPoint)
        {
            if (ODCOCCDOQQ.debugFlag)
                Debug.Log((object)("Debug: Step 4 " + (object)start));
            if (!Application.isEditor)
                return;
            // start 0 is a full rebuild that empties every shared list; any other value is kept in
            // bh.
            if (start == 0)
            {
                this.bh = 0;
                this.aj.Clear();
                this.ak.Clear();
                this.BAAAA.Clear();
                this.aw.Clear();
                this.CAAA1.Clear();
                this.am.Clear();
                this.ao.Clear();
                this.ap.Clear();
                this.aq.Clear();
                this.ar.Clear();
                this.at.Clear();
                this.au.Clear();
                this.av.Clear();
                this.bh = 0;
            }
            else
                this.bh = start;
            this.leftVecs.Clear();
            this.rightVecs.Clear();
            this.bi = 0.0f;
            start = 0;
            int index = 0;
            int gridSize = 4;
            int rows = 3;
            int lastTime = -1;
            bool flag = false;
            this.bj = 0.0f;
            bool secondFlag = false;
            int columns = 4;
            this.bk = 0.0f;
            int pointCounter = 0;
            this.dc = 7;
            foreach (PointER pointEr in this.ᙃ)
            {
                if (index >= start)
                {
                    // Clearing happens once per node, before its first point is processed, so the
                    // node's arrays hold only points from this pass. Points whose Time is at or
                    // past the node count update no node arrays.
                    if (lastTime != (int)pointEr.Time)
                    {
                        this.bj = 0.0f;
                        if (this.OCCQCQDOQC.Count > pointEr.Time)
                        {
                            ODOCODQDOO ctUtil = (ODOCODQDOO)this.OCCQCQDOQC[(int)pointEr.Time];
                            ctUtil.OCDOOCCQCC.Clear();
                            ctUtil.OOODODCOQQ.Clear();
                            ctUtil.ODCOCQODQQ.Clear();
                            ctUtil.OQOCCOQDDQ.Clear();
                            ctUtil.OQDCOCCQOO.Clear();
                            ctUtil.OCQQDQDODO.Clear();
                            ctUtil.ODOQOCCOOQ.Clear();
                            ctUtil.ODCDOQCCQQ.Clear();
                            ctUtil.rsArray.Clear();
                            ctUtil.lsArray.Clear();
                            ctUtil.OCDCCDQDDO.Clear();
                            ctUtil.OCQQODOCCO.Clear();
                            ctUtil.ODDDOOCQCO.Clear();
                            ctUtil.lsNodeArray.Clear();
                            ctUtil.rsNodeArray.Clear();
                            ctUtil.rsFloatArray.Clear();
                            ctUtil.lsFloatArray.Clear();
                            ctUtil.leftSurfaceFloatArray.Clear();
                            ctUtil.rightSurfaceFloatArray.Clear();
                            ctUtil.OQQDCDOQDQ.Clear();
                            ctUtil.OCOQOOOOQD.Clear();
                            ctUtil.OOCCDCQOQQ.Clear();
                            ctUtil.ODQQCDQCQQ.Clear();
                            ctUtil.OCCOOOCQDD.Clear();
                            ctUtil.ODOCDCOQQO.Clear();
                            ctUtil.ptsArray.Clear();
                            ctUtil.OQCDCOQODC();
                        }
                    }
                    // The returned innerPoint feeds the next call, so each point is processed
                    // relative to the result of the one before.
                    innerPoint = this.OOQQDCCDDO(pointEr.position, (int)pointEr.Time, innerPoint, pointEr.curveFlag, pointCounter, flag, secondFlag);
                    // pointCounter is 0 only for the first call and stays 1 afterwards.
                    if (pointCounter == 0)
                        ++pointCounter;
                    lastTime = (int)pointEr.Time;
                    // Ends one past the last Time seen; for example, a last Time of 7 leaves bz at
                    // 8.
                    this.bz = lastTime + 1;
                }
                ++index;
            }
            // Always 3 * 4 + 2 = 14.
            this.ODDCCQQDOQ = rows * columns + 2;
            if (ODCOCCDOQQ.debugFlag)
                Debug.Log((object)"Passed step 5");
            // Needs at least three nodes, because the last three are read.
            if (this.OCCQCQDOQC.Count > 2 && this.bl)
            {
                ArrayList selection = new ArrayList();
                selection.Add((object)(this.OCCQCQDOQC.Count - 2));
                selection.Add((object)(this.OCCQCQDOQC.Count - 1));
                ODOCODQDOO lastNode = (ODOCODQDOO)this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 1];
                ODOCODQDOO secondLastNode = (ODOCODQDOO)this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 2];
                ODOCODQDOO thirdLastNode = (ODOCODQDOO)this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 3];
                // If any of the last three nodes' rs differs from bn, the right side (side 1) is
                // re-smoothed with target 2. The selection [Count-2, Count-1] gives OQQQCOOCDC a
                // range of Count-2 to Count-1, unless the key node's num lies outside it.
                if ((double)lastNode.rs != (double)this.bn || (double)secondLastNode.rs != (double)this.bn || (double)thirdLastNode.rs != (double)this.bn)
                {
                    this.OQQQCOOCDC(secondLastNode, selection, 2, 1);
                }
            }
            // Always 4 * 4 - 2 = 14.
            this.ODQCODDODD = gridSize * gridSize - 2;
            this.OODQDQDDDO();
            // da holds the renderMode value stored by OODDQDCOOD; in render mode the terrain
            // fitting in OCDDODQDDO is skipped.
            if(!da)
            {
                this.OCDDODQDDO();
            }
            if (ODCOCCDOQQ.debugFlag)
                Debug.Log((object)"Debug: Step 6 ");
            this.cx = true;
            if (this.bl)
                this.OQDCDQOOQC();
            this.OQDCDQOOQC();
            // Publishes the count to the static OCQOQCQCOQ.ODQCODDODD. Clearing bl stops the end
            // check above from running again until bl is set elsewhere.
            OCQOQCQCOQ.ODQCODDODD = this.ODQCODDODD;
            this.bl = false;
        }

        /// <summary>
        /// Fits the heights of each node's ODOQOCCOOQ and ODCDOQCCQQ points to the terrain. Only
        /// nodes 2 through Count-2 are visited, so both a previous and a next node always exist.
        /// </summary>
        private void OCDDODQDDO()
        {
            for (int index = 2; index < this.OCCQCQDOQC.Count - 1; ++index)
            {
                ODOCODQDOO node = (ODOCODQDOO)this.OCCQCQDOQC[index];
                ODOCODQDOO prevNode = (ODOCODQDOO)this.OCCQCQDOQC[index - 1];
                ODOCODQDOO nextNode = (ODOCODQDOO)this.OCCQCQDOQC[index + 1];
                if (node.renderFlag && node.OCOOCOCQOD)
                {
                    this.cz = true;
                    float total = 0.0f;
                    ArrayList distances = new ArrayList();
                    for (int i = 0; i < node.ptsArray.Count; ++i)
                    {
                        // Builds cumulative distances: from the previous node's position to the
                        // first point, then between points, then from the last point to the node's
                        // position. Since the final entry equals total, the last fraction is 1.
                        // For example, legs 2, 3 and 5 give 2, 5, 10 and fractions 0.2, 0.5, 1.
                        total = i != 0 ? (i >= node.ptsArray.Count - 1 ? total + Vector3.Distance((Vector3)node.ptsArray[i], node.position) : total + Vector3.Distance((Vector3)node.ptsArray[i], (Vector3)node.ptsArray[i + 1])) : Vector3.Distance(prevNode.position, (Vector3)node.ptsArray[i]);
                        distances.Add((object)total);
                    }
                    if (this.OCCQCQDOQC.Count == 0)
                        break;
                    for (int i = 0; i < node.ptsArray.Count; ++i)
                    {
                        if (!prevNode.renderFlag)
                        {
                            // The previous node is not rendered, so heights ramp from the previous
                            // node's y toward the terrain height at this node. For example, prev y
                            // 10 and terrain 4 give a difference of 6; fraction 0.5 gives 7, and
                            // the last point (fraction 1) lands at 4.
                            float terrainY1 = OQDOODDCCO.GetTerrainY(node.position, this.multipleTerrains);
                            float difference = prevNode.position.y - terrainY1;
                            Vector3 position = prevNode.position;
                            Vector3 vector3 = (Vector3)node.ODOQOCCOOQ[i];
                            vector3.y = position.y - difference * ((float)distances[i] / total);
                            node.ODOQOCCOOQ[i] = (object)vector3;
                            // ODCDOQCCQQ takes the same y, so both arrays stay level with each
                            // other.
                            Vector3 v = (Vector3)node.ODCDOQCCQQ[i];
                            v.y = vector3.y;
                            node.ODCDOQCCQQ[i] = (object)v;
                        }
                        else if (!nextNode.renderFlag)
                        {
                            // Next node not rendered: y = node y + (terrain height at
                            // prevNode.position − node y) × (1 − fraction). For example, node y 5,
                            // terrain 9 and fraction 0.2 give 8.2; the last point gives 5.
                            Vector3 position = node.position;
                            float terrainY2 = OQDOODDCCO.GetTerrainY(prevNode.position, this.multipleTerrains);
                            float difference = terrainY2 - position.y;
                            Vector3 vector3 = (Vector3)node.ODOQOCCOOQ[i];
                            vector3.y = position.y + difference * (1f - (float)distances[i] / total);
                            node.ODOQOCCOOQ[i] = (object)vector3;
                            Vector3 v = (Vector3)node.ODCDOQCCQQ[i];
                            v.y = vector3.y;
                            node.ODCDOQCCQQ[i] = (object)v;
                        }
                    }
                }
                else if (node.renderFlag || node.tunnelFlag)
                {
                    // Rendered or tunnel nodes outside the first case have each point's y in both
                    // arrays set to OQDOODDCCO.GetTerrainY at that point.
                    this.cz = true;
                    for (int i = 0; i < node.ptsArray.Count; ++i)
                    {
                        Vector3 v = (Vector3)node.ODCDOQCCQQ[i];
                        v.y = OQDOODDCCO.GetTerrainY(v, this.multipleTerrains);
                        node.ODCDOQCCQQ[i] = (object)v;
                        v = (Vector3)node.ODOQOCCOOQ[i];
                        v.y = OQDOODDCCO.GetTerrainY(v, this.multipleTerrains);
                        node.ODOQOCCOOQ[i] = (object)v;
                    }
                }
            }
        }

        /// <summary>
        /// Scans every node and, per side, flags whether rt/lt is non-zero, whether ri/li differs
        /// from OCODCDOCCC, and whether rs/ls differs from bn. It then runs OQQQCOOCDC over nodes 1
        /// to Count-1 for each affected target.
        /// </summary>
        public void OODQDQDDDO()
        {
            // With fewer than two nodes there is nothing to smooth.
            if (this.OCCQCQDOQC.Count <= 1)
                return;
            bool rightTChanged = false;
            bool leftTChanged = false;
            bool rightIChanged = false;
            bool leftIChanged = false;
            bool rightSChanged = false;
            bool leftSChanged = false;
            for (int index = 0; index <= this.OCCQCQDOQC.Count - 1; ++index)
            {
                ODOCODQDOO ctUtil = (ODOCODQDOO)this.OCCQCQDOQC[index];
                if ((double)ctUtil.rt != 0.0)
                    rightTChanged = true;
                if ((double)ctUtil.lt != 0.0)
                    leftTChanged = true;
                if ((double)ctUtil.ri != (double)this.OCODCDOCCC)
                    rightIChanged = true;
                if ((double)ctUtil.li != (double)this.OCODCDOCCC)
                    leftIChanged = true;
                if ((double)ctUtil.rs != (double)this.bn)
                    rightSChanged = true;
                if ((double)ctUtil.ls != (double)this.bn)
                    leftSChanged = true;
            }
            ArrayList arrayList = new ArrayList();
            arrayList.Add((object)1);
            arrayList.Add((object)(this.OCCQCQDOQC.Count - 1));
            // The key node is index 2 when there are more than two nodes, otherwise index 1.
            ODOCODQDOO ctUtil1 = this.OCCQCQDOQC.Count <= 2 ? (ODOCODQDOO)this.OCCQCQDOQC[1] : (ODOCODQDOO)this.OCCQCQDOQC[2];
            // Changes cascade: an rt change re-runs targets 0, 1 and 2 on the right side (1), an
            // ri change re-runs 1 and 2, and an rs change re-runs only 2. The left side (0)
            // follows the same pattern.
            if (rightTChanged)
                this.OQQQCOOCDC(ctUtil1, arrayList, 0, 1);
            if (leftTChanged)
                this.OQQQCOOCDC(ctUtil1, arrayList, 0, 0);
            if (rightIChanged || rightTChanged)
                this.OQQQCOOCDC(ctUtil1, arrayList, 1, 1);
            if (leftIChanged || leftTChanged)
                this.OQQQCOOCDC(ctUtil1, arrayList, 1, 0);
            if (rightSChanged || rightIChanged || rightTChanged)
                this.OQQQCOOCDC(ctUtil1, arrayList, 2, 1);
            // Returns without left-side work when none of the left flags is set.
            if (!leftSChanged && !leftIChanged && !leftTChanged)
                return;
            this.OQQQCOOCDC(ctUtil1, arrayList, 2, 0);
        }

        /// <summary>
        /// Turns a selection of node indices plus a key node into an inclusive range, then
        /// dispatches on target and side. The range methods always receive the lower bound first.
        /// </summary>
        public void OQQQCOOCDC(
          ODOCODQDOO keyNode,
          ArrayList softSelArray,
          int target,
          int side)
        {
            int start;
            int end;
            // start ends as the largest selected index and end as the smallest. For example, [1,
            // 5] gives start 5 and end 1.
            if (softSelArray.Count > 0)
            {
                start = 0;
                end = 10000000;
                foreach (int num in softSelArray)
                {
                    if (num > start)
                        start = num;
                    if (num < end)
                        end = num;
                }
                // The key node's num widens the range on at most one side. A key num of 2 with [1,
                // 5] leaves the range at 1..5, while a key num of 7 raises start to 7.
                if (keyNode.num > start)
                    start = keyNode.num;
                else if (keyNode.num < end)
                    end = keyNode.num;
            }
            else
            {
                // An empty selection narrows the range to the key node alone.
                end = keyNode.num;
                start = keyNode.num;
            }
            // Side -1 computes the range and then does nothing.
            if (side == -1)
                return;
            // Target 0 calls one method per side, target 1 calls two per side (the second being
            // the same one target 2 uses), and any other target calls only that shared one.
            if (target == 0)
            {
                if (side == 0)
                {
                    this.OQOCQDCDOC(end, start);
                }
                else
                {
                    this.OOCODOOQDQ(end, start);
                }
            }
            else if (target == 1)
            {
                if (side == 0)
                {
                    this.ODDCCDOCCD(end, start);
                    this.OCQCQDQCDC(end, start);
                }
                else
                {
                    this.OCCDQODCDO(end, start);
                    this.OOCCODCOOQ(end, start);
                }
            }
            else if (side == 0)
            {
                this.OCQCQDQCDC(end, start);
            }
            else
            {
                this.OOCCODCOOQ(end, start);
            }
        }

        /// <summary>
        /// Recomputes ODCOCQODQQ heights for nodes start through end on the rt side. It collects
        /// control points (two lead-in points, one per node, and two trailing points), each taken
        /// from a node's last edge entries with its y raised by rt and passed through ODOODCCCQQ
        /// with OODDDDCDDC. It also collects per-node distance ratios, and writes the heights that
        /// OCQOODQCDD.i returns back in order.
        /// </summary>
        private void OOCODOOQDQ(int start, int end)
        {
            ArrayList points = new ArrayList();
            ODOCODQDOO prevNode = (ODOCODQDOO)this.OCCQCQDOQC[start - 1];
            ODOCODQDOO firstNode = (ODOCODQDOO)this.OCCQCQDOQC[0];
            ODOCODQDOO secondNode = (ODOCODQDOO)this.OCCQCQDOQC[1];
            // With start above 2, the lead-in points come from the last entries of nodes start-2
            // and start-1.
            if (start > 2)
            {
                ODOCODQDOO prevPrevNode = (ODOCODQDOO)this.OCCQCQDOQC[start - 2];
                this.OOQCOCDDDC(prevPrevNode);
                Vector3 vector3 = (Vector3)prevPrevNode.ODCOCQODQQ[prevPrevNode.ODCOCQODQQ.Count - 1];
                vector3.y = vector3.y + (float)prevPrevNode.rt;
                Vector3 point = this.ODOODCCCQQ((Vector3)prevPrevNode.OQDCOCCQOO[prevPrevNode.OQDCOCCQOO.Count - 1], vector3, this.OODDDDCDDC);
                points.Add((object)point);
                vector3 = (Vector3)prevNode.ODCOCQODQQ[prevNode.ODCOCQODQQ.Count - 1];
                vector3.y += prevNode.rt;
                point = this.ODOODCCCQQ((Vector3)prevNode.OQDCOCCQOO[prevNode.ODCOCQODQQ.Count - 1], vector3, this.OODDDDCDDC);
                points.Add((object)point);
            }
            else
            {
                // Closed path: the first lead-in point comes from node Count-2, the node just
                // before the appended closing copy. Open path: it comes from node 1's first entry
                // raised by node 0's rt.
                if (this.OOQDOOQQ)
                {
                    ODOCODQDOO closingNode = (ODOCODQDOO)this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 2];
                    Vector3 vector3 = (Vector3)closingNode.ODCOCQODQQ[closingNode.ODCOCQODQQ.Count - 1];
                    vector3.y = vector3.y + (float)closingNode.rt;
                    Vector3 point = this.ODOODCCCQQ((Vector3)closingNode.OQDCOCCQOO[closingNode.ODCOCQODQQ.Count - 1], vector3, this.OODDDDCDDC);
                    points.Add((object)point);
                }
                else
                {
                    Vector3 vector3 = (Vector3)secondNode.ODCOCQODQQ[0];
                    vector3.y = vector3.y + (float)firstNode.rt;
                    Vector3 point = this.ODOODCCCQQ((Vector3)secondNode.OQDCOCCQOO[0], vector3, this.OODDDDCDDC);
                    points.Add((object)point);
                }
                // The second lead-in point repeats node 1's first entry when start is below 2;
                // otherwise it comes from node start-1's last entry.
                if (start < 2)
                {
                    Vector3 vector3 = (Vector3)secondNode.ODCOCQODQQ[0];
                    vector3.y = vector3.y + (float)firstNode.rt;
                    Vector3 point = this.ODOODCCCQQ((Vector3)secondNode.OQDCOCCQOO[0], vector3, this.OODDDDCDDC);
                    points.Add((object)point);
                }
                else
                {
                    Vector3 vector3 = (Vector3)prevNode.ODCOCQODQQ[prevNode.ODCOCQODQQ.Count - 1];
                    vector3.y += prevNode.rt;
                    Vector3 point = this.ODOODCCCQQ((Vector3)prevNode.OQDCOCCQOO[prevNode.ODCOCQODQQ.Count - 1], vector3, this.OODDDDCDDC);
                    points.Add((object)point);
                }
            }
            ArrayList ratios = new ArrayList();
            // Ranges starting at node 0 are processed from node 1.
            if (start == 0)
                start = 1;
            // lastIndex stops one short of the last node when end reaches the end of the list. For
            // example, with 6 nodes, start 1 and end 5, lastIndex is 4. The loop then gathers
            // ratios for nodes 1..5 and points for nodes 1..4, and the two trailing points come
            // from the last node and from node 1 (closed) or the last node again (open), for 8
            // points in all.
            int lastIndex = end + 1 >= this.OCCQCQDOQC.Count ? this.OCCQCQDOQC.Count - 2 : end;
            for (int nodeIndex = start; nodeIndex <= lastIndex + 1; ++nodeIndex)
            {
                ODOCODQDOO node = (ODOCODQDOO)this.OCCQCQDOQC[nodeIndex];
                int lastDistanceIndex = node.OCDOOCCQCC.Count - 1;
                float totalDistance = (float)node.OCDOOCCQCC[lastDistanceIndex];
                // Each node's entries are divided by its last entry, giving values that end at 1.
                // For example, entries 2, 5, 10 give 0.2, 0.5, 1.
                for (int i = 0; i < node.OCDOOCCQCC.Count; ++i)
                    ratios.Add((object)((float)node.OCDOOCCQCC[i] / totalDistance));
                if (nodeIndex <= lastIndex)
                {
                    Vector3 vector3 = (Vector3)node.ODCOCQODQQ[node.ODCOCQODQQ.Count - 1];
                    vector3.y += node.rt;
                    Vector3 point = this.ODOODCCCQQ((Vector3)node.OQDCOCCQOO[node.ODCOCQODQQ.Count - 1], vector3, this.OODDDDCDDC);
                    // Each node that adds a point has OCCDDQCOOD reset to 0.
                    node.OCCDDQCOOD = 0.0f;
                    points.Add((object)point);
                }
            }
            ODOCODQDOO lastNode = (ODOCODQDOO)this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 1];
            // The first trailing point comes from node end+1 if it exists, otherwise from the last
            // node.
            if (this.OCCQCQDOQC.Count > end + 1)
            {
                ODOCODQDOO node = (ODOCODQDOO)this.OCCQCQDOQC[end + 1];
                Vector3 vector3 = (Vector3)node.ODCOCQODQQ[node.ODCOCQODQQ.Count - 1];
                vector3.y += node.rt;
                Vector3 point = this.ODOODCCCQQ((Vector3)node.OQDCOCCQOO[node.ODCOCQODQQ.Count - 1], vector3, this.OODDDDCDDC);
                node.OCCDDQCOOD = 0.0f;
                points.Add((object)point);
            }
            else if (this.OCCQCQDOQC.Count > end)
            {
                Vector3 vector3 = (Vector3)lastNode.ODCOCQODQQ[lastNode.ODCOCQODQQ.Count - 1];
                vector3.y = vector3.y + (float)lastNode.rt;
                Vector3 point = this.ODOODCCCQQ((Vector3)lastNode.OQDCOCCQOO[lastNode.ODCOCQODQQ.Count - 1], vector3, this.OODDDDCDDC);
                lastNode.OCCDDQCOOD = 0.0f;
                points.Add((object)point);
            }
            else
            {
                Vector3 vector3 = (Vector3)lastNode.ODCOCQODQQ[lastNode.ODCOCQODQQ.Count - 1];
                vector3.y = vector3.y + (float)lastNode.rt;
                Vector3 point = this.ODOODCCCQQ((Vector3)lastNode.OQDCOCCQOO[lastNode.ODCOCQODQQ.Count - 1], vector3, this.OODDDDCDDC);
                lastNode.OCCDDQCOOD = 0.0f;
                points.Add((object)point);
            }
            // The second trailing point comes from node end+2, then end+1, then, at the list end,
            // from node 1's last entry on a closed path or the last node's on an open one.
            if (this.OCCQCQDOQC.Count > end + 2)
            {
                ODOCODQDOO node = (ODOCODQDOO)this.OCCQCQDOQC[end + 2];
                Vector3 vector3 = (Vector3)node.ODCOCQODQQ[node.ODCOCQODQQ.Count - 1];
                vector3.y = vector3.y + (float)node.rt;
                Vector3 point = this.ODOODCCCQQ((Vector3)node.OQDCOCCQOO[node.ODCOCQODQQ.Count - 1], vector3, this.OODDDDCDDC);
                points.Add((object)point);
            }
            else if (this.OCCQCQDOQC.Count > end + 1)
            {
                ODOCODQDOO node = (ODOCODQDOO)this.OCCQCQDOQC[end + 1];
                Vector3 vector3 = (Vector3)node.ODCOCQODQQ[node.ODCOCQODQQ.Count - 1];
                vector3.y = vector3.y + (float)node.rt;
                Vector3 point = this.ODOODCCCQQ((Vector3)node.OQDCOCCQOO[node.ODCOCQODQQ.Count - 1], vector3, this.OODDDDCDDC);
                node.OCCDDQCOOD = 0.0f;
                points.Add((object)point);
            }
            else if (this.OCCQCQDOQC.Count > end)
            {
                if (this.OOQDOOQQ)
                {
                    Vector3 vector3 = (Vector3)secondNode.ODCOCQODQQ[secondNode.ODCOCQODQQ.Count - 1];
                    vector3.y = vector3.y + (float)secondNode.rt;
                    Vector3 point = this.ODOODCCCQQ((Vector3)secondNode.OQDCOCCQOO[secondNode.ODCOCQODQQ.Count - 1], vector3, this.OODDDDCDDC);
                    points.Add((object)point);
                }
                else
                {
                    Vector3 vector3 = (Vector3)lastNode.ODCOCQODQQ[lastNode.ODCOCQODQQ.Count - 1];
                    vector3.y = vector3.y + (float)lastNode.rt;
                    Vector3 point = this.ODOODCCCQQ((Vector3)lastNode.OQDCOCCQOO[lastNode.ODCOCQODQQ.Count - 1], vector3, this.OODDDDCDDC);
                    points.Add((object)point);
                }
            }
            ArrayList heights = new OCQOODQCDD().i(points, ratios, 0, this);
            int pointIndex = 0;
            int nodeOffset = 0;
            // Heights are applied in order starting at node start: one per ODCOCQODQQ entry,
            // moving to the next node after a node's last entry. For example, nodes with 3 and 2
            // entries take heights 0–2 and 3–4.
            for (int index = 0; index < heights.Count; ++index)
            {
                ODOCODQDOO node = (ODOCODQDOO)this.OCCQCQDOQC[start + nodeOffset];
                Vector3 vector3 = (Vector3)node.ODCOCQODQQ[pointIndex];
                vector3.y = (float)heights[index];
                node.ODCOCQODQQ[pointIndex] = (object)vector3;
                if (pointIndex == node.ODCOCQODQQ.Count - 1)
                {
                    ++nodeOffset;
                    pointIndex = 0;
                }
                else
                    ++pointIndex;
            }
        }
    }
}
