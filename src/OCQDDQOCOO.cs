/*
 * Sets up and rebuilds the editor-time geometry of a road from its markers (OQOOQQCDQD) and path
 * points (points). OCOQQOQCQD links or creates the child objects the road draws into and fills
 * three weight tables. OQQDCDDODC checks the marker list, records start and end positions and
 * floor depths, appends a copy of marker 0 when ct is set, and outside cam mode passes itself to a
 * new OCDQDCQDQQ. OQQCODCQOQ stores incoming points and calls BuildRoadGeometry, which clears each
 * marker's per-build lists, adds one cross section per point, then runs the smoothing passes
 * through OQDDQDOOCO. State is shared through instance fields and roadObjectScript's lists, and
 * OQQDCDDODC, OQQCODCQOQ and BuildRoadGeometry return early outside the Unity editor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace EasyRoads3D
{
    public partial class OCQDDQOCOO
    {
        /// <summary>
        /// Net change in path point count worked out by OQQCODCQOQ; OQQDCDDODC resets it to 0
        /// before each build.
        /// </summary>
        private int totalPoints;
        private int h;
        private int j;
        private int au;
        private int bb;
        private int bf;
        private int bm;
        private int C3AA1;
        private int bo;
        private int bp;
        private int bq;
        private int bs;
        private int bt;
        private int bu;
        private int ca;
        private int cb;
        private int cs;
        private int ch;
        private int ci;
        private int C5AA1;
        private int B5AAA;
        /// <summary>
        /// Cleared by OQQDCDDODC when renderMode is off, and set by OCDQQCCQCO as soon as it
        /// adjusts any marker that has renderFlag.
        /// </summary>
        private bool C4AA1;
        /// <summary>
        /// Holds the renderMode of the last OQQDCDDODC call; while it is false, BuildRoadGeometry
        /// runs the terrain height pass OCDQQCCQCO.
        /// </summary>
        private bool bz;
        private bool ay;
        private bool k;
        private bool br;
        private bool bw;
        private bool bx;
        private bool cu;
        private bool ba;
        private bool cj;
        public int cid;
        public int objectType;
        public float OOQQQDOD, OOQQQDODOffset, OOQQQDODLength;
        public float ODODDQQODO;
        private float av;
        private float aw;
        private float ax;
        private float az;
        private float be;
        private float bg;
        private float bh;
        private float bi;
        private float bj;
        public float OOCQCQDCOD;
        public float OCCQODCCOQ;
        public float OOOCQQQQOQ;
        public float OCDQOODCQC;
        public float startFloorDepth;
        public float endFloorDepth;
        public float lowerPath;
        public float raise;
        private float cq;
        private float cr;
        public float traveled;
        public float startTime;
        /// <summary>
        /// Weight tables of side 3, 5 and 7, filled row by row in OCOQQOQCQD.
        /// </summary>
        private float[] ck;
        private float[] cl;
        private float[] cm;
        private float B6AAA;
        private float bn;
        private float B3AAA = 1f;
        private List<int> o = new List<int>();
        private List<int> q = new List<int>();
        private List<int> u = new List<int>();
        private List<int> aa = new List<int>();
        private List<int> ad = new List<int>();
        private List<int> ag = new List<int>();
        private List<int> ai = new List<int>();
        private List<int> n = new List<int>();
        private List<int> BAAAA = new List<int>();
        private List<int> CAAA1 = new List<int>();
        private List<int> ab = new List<int>();
        private List<int> ac = new List<int>();
        private List<int> ae = new List<int>();
        private List<int> af = new List<int>();
        private List<int> ah = new List<int>();
        private float[] bk;
        public float[] OQCQOQQQOD;
        public string OOQQQOQOCO;
        private string bv;
        private string C2AA1;
        public bool OOQDOOQQ;
        public bool applySplatmap;
        public bool terrainRendered;
        public bool doRestore;
        public bool specialRoadMaterial;
        public bool restoreCall;
        public bool OOOOQDDDOC;
        public bool applyAnimation;
        public bool OQDQCODQCQ;
        public bool disableMarkerIndents;
        public bool deadStart;
        public bool deadStartClosed;
        public bool deadStartRounded;
        public bool deadEnd;
        public bool deadEndClosed;
        public bool deadEndRounded;
        public int el;
        public int OQDCDOQODQ;
        public int roadPriority;
        public int ODQCDDCQCD;
        public int OOODCOCOCD;
        public int OCDQQDDCOQ;
        public int OCQCDDOQQC;
        public int OODOODDOCC;
        public int roadType;
        public float deadStartUVOffset;
        public float deadStartOffset;
        public float deadEndUVOffset;
        public float deadEndOffset;
        public float rDist;
        public static bool ODDDQDCODD;
        public static bool ODDDQDCODDCheck;
        public static bool ODDDQDCODDInit;
        public static bool OODCDQDOCO;
        public static bool debugFlag;
        public static GameObject selgo;
        public static GameObject OCDDDCCCQC;
        public static string scene;
        public static float[,,] detailmap;
        private Vector3 ᙅ;
        private Vector3 cc;
        private Quaternion cd;
        private Vector3[] C0AA1;
        private Vector2[] aj;
        private int[] ak;
        private Color[] al;
        private int[] am;
        private Vector3[] an;
        private Vector2[] ao;
        private int[] ap;
        private Color[] aq;
        private Vector3[] ar;
        private Vector2[] at;
        private int[] B1AAA;
        private Color[] C1AA1;
        public Vector3 OODCOOQODD;
        public Vector3 OQDDCCCCOQ;
        public Vector3 OQCCCODDCD;
        public Vector3[] flyOverPoints;
        public Vector3 newPos;
        public Vector3 roundaboutPos;
        public Vector3 raStartPos;
        public GameObject road;
        public GameObject roadTmp;
        public GameObject roadSurface;
        private GameObject bc;
        private GameObject bd;
        public GameObject leftWall;
        public GameObject rightWall;
        public Transform objparent;
        public Transform obj;
        public Terrain terrain;
        public TerrainData ODQDCQQDOD;
        public OCDQDCQDQQ camScript;
        public ER3DControllerScript erController;
        public RoadObjectScript roadObjectScript;
        public Material waterMaterial;
        public Material roadMaterial;
        public Material roadSurfaceMaterial;
        private Material B2AAA;
        private Material cn;
        private RaycastHit bl;
        private RenderedObjects B4AAA;
        public List<Transform> ODOOQCOCQQ;
        public Vector3[] heightChanges;

        /// <summary>
        /// Links objparent, road, roadTmp and roadSurface to direct children of obj by name, and
        /// creates the "Editor Surface" child when none exists. Children are matched in order, so
        /// if two children qualify for the same field, the later one wins. A child named "river" is
        /// taken as road just as "road" is. It also fills the ck, cl and cm tables and sets h, so
        /// it must run before anything reads them.
        /// </summary>
        public void OCOQQOQCQD()
        {
            foreach (Transform child in obj)
            {
                if (child.name == "Objects") { objparent = child; if (child.gameObject.name == "road") { road = child.gameObject; } }
                if (child.gameObject.name == "road" || child.gameObject.name == "river") { road = child.gameObject; }
                if (child.gameObject.name == "tmpRoad") { roadTmp = child.gameObject; }
                if (child.gameObject.name == "Editor Surface") { roadSurface = child.gameObject; }
            }
            // No child named "Editor Surface" was found, so one is built at the world origin with
            // mesh components and placed under obj.
            if (roadSurface == null)
            {
                roadSurface = new GameObject("Editor Surface");
                // The parent is cleared before the pose is set, so the values below are world
                // values. Assigning obj as the parent afterwards keeps that world pose, and the
                // local values then absorb obj's transform.
                roadSurface.transform.parent = null;
                roadSurface.transform.position = Vector3.zero;
                roadSurface.transform.rotation = Quaternion.identity;
                roadSurface.transform.localScale = Vector3.one;
                roadSurface.AddComponent(typeof(MeshFilter));
                roadSurface.AddComponent(typeof(MeshRenderer));
                roadSurface.AddComponent(typeof(MeshCollider));
                roadSurface.layer = 31;
                roadSurface.transform.parent = obj;
                // Instantiate gives the surface its own copy of the loaded material, so changes to
                // it do not reach the shared resource asset.
                roadSurface.GetComponent<Renderer>().sharedMaterial = (Material)UnityEngine.Object.Instantiate(Resources.Load("surfaceMaterial", typeof(Material)));
            }
            // A surface found by name but lacking a MeshFilter gets the same components, material
            // and layer as a newly made one.
            if (roadSurface.GetComponent(typeof(MeshFilter)) == null)
            {
                roadSurface.AddComponent(typeof(MeshFilter));
                roadSurface.AddComponent(typeof(MeshRenderer));
                roadSurface.AddComponent(typeof(MeshCollider));
                roadSurface.GetComponent<Renderer>().sharedMaterial = (Material)UnityEngine.Object.Instantiate(Resources.Load("surfaceMaterial", typeof(Material)));
                roadSurface.layer = 31;
            }
            // The 3x3 table has 1 in the centre, 0.5 in the four edge-adjacent cells and 0 in the
            // corners.
            ck = new float[9];
            ck[0] = 0; ck[1] = 0.5f; ck[2] = 0; ck[3] = 0.5f; ck[4] = 1; ck[5] = 0.5f; ck[6] = 0; ck[7] = 0.5f; ck[8] = 0;
            // The 5x5 table peaks at 1 in the centre (index 12) and falls off through 0.5, 0.25
            // and 0.125 to 0 in the corners.
            cl = new float[25];
            cl[0] = 0; cl[1] = 0.125f; cl[2] = 0.25f; cl[3] = 0.125f; cl[4] = 0;
            cl[5] = 0.125f; cl[6] = 0.25f; cl[7] = 0.5f; cl[8] = 0.25f; cl[9] = 0.125f;
            cl[10] = 0.25f; cl[11] = 0.5f; cl[12] = 1; cl[13] = 0.5f; cl[14] = 0.25f;
            cl[15] = 0.125f; cl[16] = 0.25f; cl[17] = 0.5f; cl[18] = 0.25f; cl[19] = 0.125f;
            cl[20] = 0; cl[21] = 0.125f; cl[22] = 0.25f; cl[23] = 0.125f; cl[24] = 0;
            // The 7x7 table also peaks at 1 in its centre cell, index 24 (row 3, column 3).
            cm = new float[49];
            cm[0] = 0; cm[1] = 0; cm[2] = 0.0625f; cm[3] = 0.125f; cm[4] = 0.0625f; cm[5] = 0; cm[6] = 0;
            cm[7] = 0; cm[8] = 0.0875f; cm[9] = 0.1875f;
            cm[10] = 0.25f;
            cm[11] = 0.1875f;
            cm[12] = 0.0875f;
            cm[13] = 0; cm[14] = 0.0625f;
            cm[15] = 0.1875f; cm[16] = 0.375f; cm[17] = 0.5f; cm[18] = 0.375f; cm[19] = 0.1875f; cm[20] = 0.0625f;
            cm[21] = 0.125f; cm[22] = 0.25f; cm[23] = 0.5f; cm[24] = 1; cm[25] = 0.5f; cm[26] = 0.25f;
            cm[27] = 0.125f; cm[28] = 0.0625f; cm[29] = 0.1875f; cm[30] = 0.375f;
            cm[31] = 0.5f;
            cm[32] = 0.375f;
            cm[33] = 0.1875f;
            cm[34] = 0.0625f; cm[35] = 0; cm[36] = 0.0875f; cm[37] = 0.1875f;
            cm[38] = 0.25f;
            cm[39] = 0.1875f;
            cm[40] = 0.0875f;
            cm[41] = 0; cm[42] = 0; cm[43] = 0; cm[44] = 0.0625f; cm[45] = 0.125f; cm[46] = 0.0625f; cm[47] = 0; cm[48] = 0;
            // 7 is the side length of the largest table, cm.
            h = 7;
        }
        /// <summary>
        /// Prepares the road for a build and returns whether it went ahead. It returns false
        /// outside the editor, when there are fewer than two markers, or when any exception is
        /// thrown inside it, which the catch at the end swallows. With roadType 1 the road is
        /// handed to roadEndRoundabout.BuildRoundabout and true is returned without touching the
        /// markers.
        /// </summary>
        public bool OQQDCDDODC(float geo, Transform thisObj, bool ct, bool renderMode, bool camMode, int objectType)
        {
            try
            {
                if (!Application.isEditor)
                {
                    return false;
                }
                if (roadType == 1)
                {
                    roadEndRoundabout.BuildRoundabout(roadObjectScript);
                    return true;
                }
                if (OQOOQQCDQD.Count < 2)
                {
                    return false;
                }
                this.geoRes = geo;
                OCDDDCCCQC = thisObj.gameObject;
                OOQDOOQQ = ct;
                if (!renderMode)
                {
                    C4AA1 = false;
                }
                bz = renderMode;
                // bt is taken before bu is set to 1 below, so it uses bu from an earlier call.
                // Example: 4 markers with bu still 1 gives bt 3.
                bt = OQOOQQCDQD.Count - bu;
                if (ct)
                {
                    // Appends a copy of marker 0 as a new last marker. Its num is the count before
                    // the add, which is its own index: with 4 markers it is stored at index 4 with
                    // num 4. rs and ls are also copied into OCCOOQDQCC and OOCOQDDQOQ.
                    OQCOCDCODC temp2 = new OQCOCDCODC();
                    OQCOCDCODC temp1 = OQOOQQCDQD[0];
                    temp2.position = temp1.position; temp2.tension = temp1.tension; temp2.num = OQOOQQCDQD.Count; temp2.object1 = temp1.object1; temp2.ri = temp1.ri;
                    temp2.li = temp1.li; temp2.rt = temp1.rt; temp2.lt = temp1.lt; temp2.rs = temp1.rs; temp2.OCCOOQDQCC = temp1.rs; temp2.ls = temp1.ls; temp2.OOCOQDDQOQ = temp1.ls;
                    temp2.ODQQOOOCCQ = temp1.ODQQOOOCCQ;
                    temp2.object2 = temp1.object2;
                    temp2.floorDepth = temp1.floorDepth; temp2.waterLevel = temp1.waterLevel; temp2.lockWaterLevel = temp1.lockWaterLevel;
                    bu = 1; OQOOQQCDQD.Add(temp2);
                    // With the copy in place, the start is the marker before the copy and the end
                    // is marker 1. Example: 4 markers grow to 5, the start is taken from index 3
                    // and the end from index 1.
                    temp2 = OQOOQQCDQD[OQOOQQCDQD.Count - 2];
                    OODCOOQODD = temp2.position;
                    startFloorDepth = temp2.floorDepth;
                    temp2 = OQOOQQCDQD[1];
                    OQDDCCCCOQ = temp2.position;
                    endFloorDepth = temp2.floorDepth;
                    // This writes marker 0's sharpCorner onto the appended closing copy.
                    OQOOQQCDQD[OQOOQQCDQD.Count - 1].sharpCorner = temp1.sharpCorner;
                }
                else
                {
                    // For an open road, the start and end come from the first and last markers.
                    OQCOCDCODC wi0Cw = OQOOQQCDQD[0];
                    OODCOOQODD = wi0Cw.position;
                    startFloorDepth = wi0Cw.floorDepth;
                    wi0Cw = OQOOQQCDQD[OQOOQQCDQD.Count - 1];
                    OQDDCCCCOQ = wi0Cw.position;
                    endFloorDepth = wi0Cw.floorDepth;
                }
                totalPoints = 0;
                if (!camMode)
                {
                    if (debugFlag) { UnityEngine.Debug.Log(" Debug: step 1 5"); }
                    // Outside cam mode, a fresh OCDQDCQDQQ gets this instance, geo and objectType
                    // through its l method, and the object is then dropped.
                    OCDQDCQDQQ c = new OCDQDCQDQQ();
                    c.l(true, 0, new ArrayList(), -1, geo, this, objectType);
                    c = null;
                }
                return true;
            } catch { Debug.Log("init road error: this seems to happen after recompile and when a marker is selected"); return false; }
        }
        public static void OCQQOOQQOO(GameObject go) { }
        public static void OQQDQDCQCC() { }
        /// <summary>
        /// Receives the path points (Point) in arr, stores them in points and rebuilds the road
        /// geometry from index 0. arr needs at least two items when innerPoint equals the first
        /// point's position, and at least one otherwise.
        /// </summary>
        public void OQQCODCQOQ(ArrayList arr, Vector3 innerPoint)
        {
            if (debugFlag) { UnityEngine.Debug.Log("Debug step 2: " + arr.Count); }
            if (!Application.isEditor) { return; }
            // When innerPoint sits on the first point, it is pushed 0.3 units away from the second
            // point along the second-to-first direction. Example: first (0,0,0), second (10,0,0)
            // gives innerPoint (-0.3,0,0).
            Point point1 = (Point)arr[0];
            if (innerPoint == point1.position)
            {
                Point point01 = (Point)arr[1];
                Vector3 vec = innerPoint - point01.position;
                vec.Normalize();
                innerPoint += (vec * 0.3f);
            }
            if (arr.Count > 2)
            {
                // With two points or fewer, OODOODDOCC keeps its earlier value.
                OODOODDOCC = GetCheckValue1(arr.Count);
            }
            if (debugFlag) { UnityEngine.Debug.Log("Debug: Step 3 " + arr.Count); }
            // points is cleared right before the count test, so startIdx is always 0 and the geometry
            // is always rebuilt from the start.
            points.Clear();
            int startIdx;
            if (points.Count > 0)
            {
                startIdx = points.Count;
            }
            else { startIdx = 0; }
            int lID = -1;
            foreach (Point p in arr)
            {
                points.Add(p);
                // p.Time holds the marker index of the point. The first time a new marker is seen,
                // that marker's previous point count is taken off totalPoints; each point then adds one, so
                // totalPoints ends up as the change in total point count.
                if (OQOOQQCDQD.Count > p.Time && lID != p.Time)
                {
                    // Example: marker 2 held 5 points and arr brings 7 for it, so totalPoints
                    // drops by 5 and then rises by 7, a net 2. A marker index at or beyond
                    // OQOOQQCDQD.Count subtracts nothing.
                    OQCOCDCODC node = OQOOQQCDQD[(int)p.Time];
                    totalPoints -= node.ptsArray.Count;
                }
                lID = (int)p.Time;
                // After the loop, ca holds the marker index of the last point in arr.
                ca = lID;
                totalPoints++;
            }
            // For a road flagged in OQQDCDDODC, a point at the first point's position is appended,
            // with the last point's marker index, unless the last point is already there; it also
            // counts toward totalPoints.
            if (OOQDOOQQ)
            {
                Point pp0 = points[points.Count - 1];
                if (pp0.position != point1.position)
                {
                    Point pp1 = new Point(); pp1.position = point1.position; pp1.Time = pp0.Time;
                    points.Add(pp1);
                    totalPoints++;
                }
            }
            // While k is set, the points are stored but no geometry is built.
            if (k) { return; }
            BuildRoadGeometry(startIdx, innerPoint);
        }
        /// <summary>
        /// Builds the road geometry from the points in points. With start 0 every per-road list is
        /// cleared first; the dead-end lists are always cleared.
        /// </summary>
        private void BuildRoadGeometry(int start, Vector3 innerPoint)
        {
            if (debugFlag) { UnityEngine.Debug.Log("Debug: Step 4 " + start); }
            if (!Application.isEditor) { return; }
            // With start 0, every per-road index list and roadObjectScript's OOCQQDCQDQ, riArray,
            // liArray, rsArray and lsArray are emptied and au restarts at 0; otherwise au starts
            // at start.
            if (start == 0)
            {
                au = 0; n.Clear(); ai.Clear(); o.Clear(); BAAAA.Clear(); CAAA1.Clear(); u.Clear(); ab.Clear();
                ac.Clear(); ad.Clear(); ae.Clear(); af.Clear(); ag.Clear(); ah.Clear();
                roadObjectScript.OOCQQDCQDQ.Clear(); roadObjectScript.riArray.Clear(); roadObjectScript.liArray.Clear(); roadObjectScript.rsArray.Clear(); roadObjectScript.lsArray.Clear(); au = 0;
            }
            else { au = start; }
            roadObjectScript.startDeadVecs.Clear();
            roadObjectScript.startDeadUVs.Clear();
            roadObjectScript.startDeadTriangles.Clear();
            roadObjectScript.surfacesStartDeadVecs.Clear();
            roadObjectScript.surfacesEndDeadVecs.Clear();
            roadObjectScript.surfacesStartDeadTriangles.Clear();
            roadObjectScript.surfacesEndDeadTriangles.Clear();
            roadObjectScript.endDeadVecs.Clear();
            roadObjectScript.endDeadUVs.Clear();
            roadObjectScript.endDeadTriangles.Clear();
            roadObjectScript.ODQODQODQD.Clear();
            // start is zeroed here, so the loop below processes every point; only au keeps the
            // value passed in.
            av = 0; start = 0; int idx = 0; int cnt = 0; int mP = 4; int mPn = 3; int lID = -1; bool curveFlag = false;
            aw = 0;
            bool abrupt = false;
            Vector3 pos = Vector3.zero; ax = 0; int c00i = 0; cb = 7;
            foreach (Point p in points)
            {
                if (idx >= start)
                {
                    // On the first point of each marker, that marker's lists and ptsArray are
                    // emptied and OQDCQQQCDD is called before AddCrossSection refills them, so an
                    // earlier build does not add to them. A marker index at or past the marker
                    // count is skipped.
                    if (lID != p.Time)
                    {
                        aw = 0;
                        if (OQOOQQCDQD.Count > p.Time)
                        {
                            OQCOCDCODC node = OQOOQQCDQD[(int)p.Time];
                            node.ODCDQODOQO.Clear(); node.OQOOCQOCQQ.Clear(); node.OQCOODCCCQ.Clear(); node.ODCOOCCQQD.Clear(); node.OQCCODCCOC.Clear(); node.ODDDOOQQQC.Clear(); node.ODOODOCCOQ.Clear(); node.OQCOQQOCCO.Clear(); node.rsArray.Clear(); node.lsArray.Clear();
                            node.OCCOQDQDOO.Clear(); node.ODCQOOODOQ.Clear(); node.ODDOQDCQDD.Clear(); node.lsNodeArray.Clear(); node.rsNodeArray.Clear(); node.rsFloatArray.Clear(); node.lsFloatArray.Clear();
                            node.OOCQDCOCOD.Clear(); node.ODOOCOOOCO.Clear(); node.OOCCOOOOOO.Clear(); node.OQQDCDDQOO.Clear(); node.OOCDOCQQCQ.Clear(); node.OCQOOQCCOQ.Clear(); node.ptsArray.Clear();
                            node.OQDCQQQCDD();
                        }
                    }
                    // pos is the next point's position, or the current point's own position for
                    // the last point; AddCrossSection receives it alongside the current point.
                    if (points.Count > cnt + 1)
                    {
                        Point p1 = points[cnt + 1];
                        pos = p1.position;
                    }
                    else { pos = p.position; }
                    // The innerPoint returned by each call is fed to the next one. c00i is 0 only
                    // for the first point and 1 afterwards.
                    innerPoint = AddCrossSection(p.position, (int)p.Time, innerPoint, p.curveFlag, c00i, curveFlag, abrupt, pos, cnt);
                    if (c00i == 0) { c00i++; }
                    lID = (int)p.Time;
                    bf = lID + 1; cnt++;
                }
                idx++;
            }
            // With mP 4 and mPn 3 this is 3 * 4 + 2 = 14.
            ODQCDDCQCD = mPn * mP + 2;
            if (debugFlag) { UnityEngine.Debug.Log("Passed step 5"); }
            // When ay is set and there are more than two markers, the last two markers are
            // smoothed again on target 2, right side, if any of the last three markers has rs
            // different from startHeightAdjustAt. ay is cleared at the end, so this runs once per
            // setting.
            if (OQOOQQCDQD.Count > 2 && ay)
            {
                List<int> array = new List<int>();
                array.Add(OQOOQQCDQD.Count - 2);
                array.Add(OQOOQQCDQD.Count - 1);
                OQCOCDCODC node0 = OQOOQQCDQD[OQOOQQCDQD.Count - 1];
                OQCOCDCODC node1 = OQOOQQCDQD[OQOOQQCDQD.Count - 2];
                OQCOCDCODC node2 = OQOOQQCDQD[OQOOQQCDQD.Count - 3];
                if (node0.rs != startHeightAdjustAt || node1.rs != startHeightAdjustAt || node2.rs != startHeightAdjustAt)
                {
                    OQDDQDOOCO(node1, array, 2, 1);
                }
            }
            // 4 * 4 - 2 = 14, which is copied to OCCDCDCODQ.OOODCOCOCD below.
            OOODCOCOCD = mP * mP - 2;
            // The smoothing passes run after all cross sections exist. The terrain pass follows
            // only when render mode is off, then bx is set before OOODODODOO runs.
            ODQDCOCQOD();
            if (!bz) { OCDQQCCQCO(); }
            if (debugFlag) { UnityEngine.Debug.Log("Debug: Step 6 "); }
            bx = true;
            OOODODODOO();
            OCCDCDCODQ.OOODCOCOCD = OOODCOCOCD;
            ay = false;
        }
        /// <summary>
        /// Intersects two circles in the XZ plane, with the cy arguments mapped to z. It returns 0
        /// with both outputs zeroed when the circles are apart, one lies inside the other, or they
        /// coincide. It returns 1 when d equals the sum of the radii exactly; then h is 0 and both
        /// outputs are the same point. Otherwise it returns 2.
        /// </summary>
        public int FindCircleCircleIntersections(float cx0, float cy0, float radius0, float cx1, float cy1, float radius1, ref Vector3 intersection1, ref Vector3 intersection2)
        {
            float dx = cx0 - cx1;
            float dy = cy0 - cy1;
            double d = Math.Sqrt(dx * dx + dy * dy);
            if (d > radius0 + radius1) { intersection1 = Vector3.zero; intersection2 = Vector3.zero; return 0; }
            if (d < Math.Abs(radius0 - radius1)) { intersection1 = Vector3.zero; intersection2 = Vector3.zero; return 0; }
            if ((d == 0) && (radius0 == radius1)) { intersection1 = Vector3.zero; intersection2 = Vector3.zero; return 0; }
            else
            {
                // a is the distance from centre 0 to the chord midpoint (x2, y2), and h is half
                // the chord length. This local h hides the field h, which stays unchanged.
                // Example: centres (0,0) and (8,0), both radius 5: d 8, a 4, h 3, giving (4,0,-3)
                // and (4,0,3).
                double a = ((radius0 * radius0) - (radius1 * radius1) + (d * d)) / (2 * d);
                double h = Math.Sqrt((radius0 * radius0) - (a * a));
                double x2 = cx0 + (a * (cx1 - cx0)) / d;
                double y2 = cy0 + (a * (cy1 - cy0)) / d;
                intersection1 = new Vector3((float)(x2 + (h * (cy1 - cy0)) / d), 0, (float)(y2 - (h * (cx1 - cx0)) / d));
                intersection2 = new Vector3((float)(x2 - (h * (cy1 - cy0)) / d), 0, (float)(y2 + (h * (cx1 - cx0)) / d));
                if (d == (radius0 + radius1))
                    return 1;
                return 2;
            }
        }
        /// <summary>
        /// Adjusts heights for markers 2 up to the one before last, against Terrain.activeTerrain.
        /// A marker with renderFlag and OCOOQOCDDC blends its ODOODOCCOQ points between a marker
        /// height and the terrain height, and copies each new y into OQCOQQOCCO. A marker with only
        /// renderFlag has both lists' points placed on the terrain height under each point.
        /// </summary>
        private void OCDQQCCQCO()
        {
            for (int i = 2; i < OQOOQQCDQD.Count - 1; i++)
            {
                OQCOCDCODC node = OQOOQQCDQD[i]; OQCOCDCODC node0 = OQOOQQCDQD[i - 1]; OQCOCDCODC node1 = OQOOQQCDQD[i + 1];
                if (node.renderFlag && node.OCOOQOCDDC)
                {
                    C4AA1 = true;
                    float distance = 0;
                    ArrayList distArray = new ArrayList();
                    // distArray holds a running distance for each point: previous marker to point
                    // 0, then forward segments, with the last entry ending at this marker. The
                    // final value equals distance, so distArray[j] / distance rises towards 1.
                    for (int j = 0; j < node.ptsArray.Count; j++)
                    {
                        if (j == 0)
                        {
                            distance = Vector3.Distance(node0.position, (Vector3)node.ptsArray[j]);
                        }
                        else if (j < node.ptsArray.Count - 1)
                        {
                            distance += Vector3.Distance((Vector3)node.ptsArray[j], (Vector3)node.ptsArray[j + 1]);
                        }
                        else
                        {
                            distance += Vector3.Distance((Vector3)node.ptsArray[j], node.position);
                        }
                        distArray.Add(distance);
                    }
                    if (OQOOQQCDQD.Count == 0) { return; }
                    for (int j = 0; j < node.ptsArray.Count; j++)
                    {
                        // When the previous marker is not rendered, heights run from the previous
                        // marker's y down to the terrain height at this marker. Example: previous
                        // y 10, terrain 4, so the offset is 6 and a point halfway gets y 7.
                        if (!node0.renderFlag)
                        {
                            float terrainOffset = node0.position.y - (Terrain.activeTerrain.SampleHeight(node.position) + (Terrain.activeTerrain.gameObject.transform.position.y));
                            Vector3 pos = node0.position;
                            Vector3 pos1 = (Vector3)node.ODOODOCCOQ[j];
                            pos1.y = (pos.y - (terrainOffset * ((float)distArray[j] / distance)));
                            node.ODOODOCCOQ[j] = pos1;
                            Vector3 vv = (Vector3)node.OQCOQQOCCO[j];
                            vv.y = pos1.y;
                            node.OQCOQQOCCO[j] = vv;
                        }
                        else if (!node1.renderFlag)
                        {
                            Vector3 pos = node.position;
                            float terrainOffset = Terrain.activeTerrain.SampleHeight(node0.position) - pos.y + Terrain.activeTerrain.gameObject.transform.position.y;
                            Vector3 pos1 = (Vector3)node.ODOODOCCOQ[j];
                            pos1.y = pos.y + terrainOffset - (terrainOffset * ((float)distArray[j] / distance));
                            node.ODOODOCCOQ[j] = pos1;
                            Vector3 vv = (Vector3)node.OQCOQQOCCO[j];
                            vv.y = pos1.y;
                            node.OQCOQQOCCO[j] = vv;
                        }
                    }
                }
                else if (node.renderFlag)
                {
                    C4AA1 = true;
                    for (int j = 0; j < node.ptsArray.Count; j++)
                    {
                        Vector3 pos1 = (Vector3)node.OQCOQQOCCO[j];
                        pos1.y = (Terrain.activeTerrain.SampleHeight(pos1) + Terrain.activeTerrain.gameObject.transform.position.y);
                        node.OQCOQQOCCO[j] = pos1;
                        pos1 = (Vector3)node.ODOODOCCOQ[j];
                        pos1.y = (Terrain.activeTerrain.SampleHeight(pos1) + Terrain.activeTerrain.gameObject.transform.position.y);
                        node.ODOODOCCOQ[j] = pos1;
                    }
                }
            }
        }
        /// <summary>
        /// Works out which marker properties differ from their defaults, then smooths the range
        /// from index 1 to the last marker, keyed on marker 2 (or marker 1 with two markers). rt/lt
        /// map to target 0, ri/li to target 1 and rs/ls to target 2. Side 1 is right and side 0 is
        /// left. A change in one property also triggers related passes. Example: one nonzero rt
        /// alone runs (0,1), (1,1), (1,0) and (2,1), but not (0,0) or (2,0).
        /// </summary>
        public void ODQDCOCQOD()
        {
            if (OQOOQQCDQD.Count > 1)
            {
                bool rri = false; bool lri = false; bool rrai = false; bool lrai = false; bool rsai = false; bool lsai = false;
                for (int i = 0; i <= OQOOQQCDQD.Count - 1; i++)
                {
                    OQCOCDCODC node = OQOOQQCDQD[i];
                    if (node.rt != 0) { rri = true; }
                    if (node.lt != 0) { lri = true; }
                    if (node.ri != ODODDQQODO) { rrai = true; }
                    if (node.li != ODODDQQODO) { lrai = true; }
                    if (node.rs != startHeightAdjustAt) { rsai = true; }
                    if (node.ls != startHeightAdjustAt) { lsai = true; }
                }
                List<int> array = new List<int>(); array.Add(1); array.Add(OQOOQQCDQD.Count - 1);
                OQCOCDCODC node2;
                if (OQOOQQCDQD.Count > 2) { node2 = OQOOQQCDQD[2]; }
                else { node2 = OQOOQQCDQD[1]; }
                if (rri) { OQDDQDOOCO(node2, array, 0, 1); }
                if (lri) { OQDDQDOOCO(node2, array, 0, 0); }
                if (rrai || rri || lri) { OQDDQDOOCO(node2, array, 1, 1); }
                if (lrai || lri || rri) { OQDDQDOOCO(node2, array, 1, 0); }
                if (rsai || rrai || rri) { OQDDQDOOCO(node2, array, 2, 1); }
                if (lsai || lri || lrai) { OQDDQDOOCO(node2, array, 2, 0); }
            }
        }
        /// <summary>
        /// Takes the lowest and highest index in softSelArray, widened to include keyNode.num, and
        /// smooths that range; an empty list gives keyNode.num for both. Example: [1,5] with num 7
        /// gives 1 to 7. Side -1 stops after the range is found. Target 0 calls the edge-height
        /// methods, and target 1 calls OCCQCODCOD or OQQQDDDDQO followed by the width method. Any
        /// other target calls only the width method for that side.
        /// </summary>
        public void OQDDQDOOCO(OQCOCDCODC keyNode, List<int> softSelArray, int target, int side)
        {
            int maxVal; int minVal;
            if (softSelArray.Count > 0)
            {
                maxVal = 0; minVal = 10000000;
                foreach (int i in softSelArray)
                {
                    if (i > maxVal) maxVal = i;
                    if (i < minVal) minVal = i;
                }
                if (keyNode.num > maxVal) { maxVal = keyNode.num; }
                else if (keyNode.num < minVal) { minVal = keyNode.num; }
            }
            else { minVal = keyNode.num; maxVal = keyNode.num; }
            if (side == -1) { return; }
            if (target == 0)
            {
                if (side == 0) { SmoothLeftEdgeHeights(minVal, maxVal); }
                else { SmoothRightEdgeHeights(minVal, maxVal); }
            }
            else if (target == 1)
            {
                if (side == 0) { OCCQCODCOD(minVal, maxVal); SmoothLeftWidths(minVal, maxVal); }
                else { OQQQDDDDQO(minVal, maxVal); SmoothRightWidths(minVal, maxVal); }
            }
            else
            {
                if (side == 0) { SmoothLeftWidths(minVal, maxVal); }
                else { SmoothRightWidths(minVal, maxVal); }
            }
        }
    }
}
