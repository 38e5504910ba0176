/*
 * Turns the key nodes in ka and the sampled path points into road geometry on a Unity terrain,
 * stamps that road into the terrain, and can remove it again. j starts generation through csQ, a
 * receives the sampled points, and BuildRoad fills each KQK's per-sample edge, indent and shoulder
 * lists through AddRoadPoint before b and c run spline smoothing over tilt, indent and shoulder. m
 * builds the triangle index lists and o the per-node section meshes, while Roado builds the single
 * road mesh from the vertex lists that meshMode selects. f1 casts rays against layer 31 to reshape
 * the heightmap, d1 and g1 paint a splatmap mask, and rt1 and rd1 strip trees and details. v4
 * undoes all of this from the snapshots taken by w1 and the static renderedObjectsArray registry.
 */
using UnityEngine;
using System.Collections;

namespace EasyRoads3D
{
    public class CKC
    {
        private Color[] roadColors;
        /// <summary>
        /// Running arc length along the right road edge, written into each node's ra list by
        /// AddRoadPoint; BuildRoad resets it to 0 whenever the points move on to a new node.
        /// </summary>
        private float rightDistance;
        /// <summary>
        /// b1 assigns the "Markers" child here and FindRoadObject assigns the "Objects" child, so
        /// the value depends on which of the two ran last.
        /// </summary>
        private Transform markersParent;
        /// <summary>
        /// Diagonal of one heightmap cell, computed in t1. AddRoadPoint places the smooth edges 0.8
        /// of this length beyond each road edge.
        /// </summary>
        private float cellDiagonal;
        /// <summary>
        /// Smoothing level applied by the last d1 call. Together with splatmapApplied,
        /// splatmapOffsetX/Y, splatmapOpacity, splatmapExpand and splatmapLayer it is compared with
        /// d1's arguments, so the splatmap is rebuilt only when one of them changes.
        /// </summary>
        private int splatmapSmoothLevel;
        /// <summary>
        /// Index buffer for the section meshes built in o. Each row holds four vertices, so two
        /// neighboring rows are joined by three quads, which is six indices per quad.
        /// </summary>
        private int[] sideTriangles;
        private float leftDistance;
        /// <summary>
        /// Per-road folder set by o1. The temporary splatmap PNG that d1 writes and v4 deletes
        /// lives in this folder.
        /// </summary>
        private string dataPath;
        private float terrainPosX;
        /// <summary>
        /// Copied from cil by BuildRoad just before the final call to m. When it is false, o
        /// returns before it assigns any section mesh.
        /// </summary>
        private bool buildEnabled;
        private Vector3[] leftVertices;
        /// <summary>
        /// When true, BuildRoad re-smooths the right shoulder of the last nodes and runs m one
        /// extra time. The flag is cleared at the end of every editor build.
        /// </summary>
        private bool updateEndShoulders;
        /// <summary>
        /// Set from ct in j. When true the road is a loop, and o and Roado tie the last node's
        /// final sample to the first sample of ka[1].
        /// </summary>
        private bool closedTrack;
        private float terrainPosZ;
        /// <summary>
        /// This road's registry entry, created in f1. It holds the alphamaps and heightmap as they
        /// were before this road changed the terrain; d1 and v4 write its map back.
        /// </summary>
        private RenderedObjects renderedObject;
        private Vector2[] leftUvs;
        private Terrain terrain;
        /// <summary>
        /// Flat copy of the heightmap taken by w1, indexed z * heightmapWidth + x. v4 writes it
        /// back to remove the road.
        /// </summary>
        private float[] originalHeights;
        private int splatmapExpand;
        private bool hasBridges;
        /// <summary>
        /// Road roots whose marker parts and "road" child SetLayer moves between layer 30 and layer
        /// 31. f1 stores the list and g1 reuses it.
        /// </summary>
        private ArrayList layerObjects;
        private int[] leftTriangles;
        private TerrainData terrainData;
        /// <summary>
        /// Working copy of the heightmap in the same flat layout as originalHeights. f1 edits it
        /// and writes it to the terrain.
        /// </summary>
        private float[] workHeights;
        private int pointStep;
        /// <summary>
        /// Set from renderMode in j. When true, m and o treat every section as rendered, and
        /// BuildRoad skips AdjustBridgeHeights.
        /// </summary>
        private bool renderAllSections;
        /// <summary>
        /// kernel3, kernel5 and kernel7 are filled by FindRoadObject as square weight tables stored
        /// row by row. BlendKernel uses their weights as alpha values, while StampKernel uses only
        /// their size.
        /// </summary>
        private float[] kernel3;
        private int kernelSize;
        private Color[] leftColors;
        private float terrainSizeX;
        /// <summary>
        /// One entry for each heightmap cell that f1 changed: x is the column, y is the row and z
        /// is the new normalized height. v4 replays these entries for roads that were applied after
        /// a removed one.
        /// </summary>
        private Vector3[] changedHeights;
        private int splatmapOffsetX;
        private int lastNodeIndex;
        private float[] kernel5;
        private int nodeCount;
        private Vector3[] rightVertices;
        private int nextNodeIndex;
        private int nextTime;
        /// <summary>
        /// Shared by every raycast in this class, so it holds only the result of the most recent
        /// cast.
        /// </summary>
        private RaycastHit hit;
        private int splatmapOffsetY;
        private int buildStep;
        private float[] kernel7;
        /// <summary>
        /// When true, a stores the points and updates pointCount without calling BuildRoad.
        /// </summary>
        private bool suspendBuild;
        private Vector2[] rightUvs;
        private float terrainSizeZ;
        /// <summary>
        /// Subtracted from every ray hit height in f1 before the height is written into the
        /// heightmap, so the terrain ends this far below the surface that was hit.
        /// </summary>
        private float heightOffset;
        private bool beveledRoad;
        /// <summary>
        /// Pose of the main camera, saved when j starts in camera mode.
        /// </summary>
        private Vector3 cameraPosition;
        private int[] rightTriangles;
        private float heightmapResolutionX;
        private int splatmapLayer;
        private Quaternion cameraRotation;
        /// <summary>
        /// Scratch vertex buffer that both Roado (two vertices per sample) and o (four vertices per
        /// sample) reallocate and overwrite.
        /// </summary>
        private Vector3[] roadVertices;
        private Color[] rightColors;
        private GameObject roadParent;
        private float heightmapResolutionZ;
        /// <summary>
        /// Road raise in hundredths of a unit. Roado adds roadRaise / 100 to the road's y, and u1
        /// subtracts the old value before it applies a new one. Example: 5 lifts the road by 0.05.
        /// </summary>
        private float roadRaise;
        private int addedNodes;
        /// <summary>
        /// Center of the marker bounds, computed in f1. m2 writes the OBJ vertices relative to this
        /// point and saves it to position.txt.
        /// </summary>
        private Vector3 roadCenter;
        private Vector2[] roadUvs;
        private int startIndex;
        private float cellSizeZ;
        private bool splatmapApplied;
        /// <summary>
        /// Set to 1 once j has appended a closing copy of node 0 for a loop.
        /// </summary>
        private int closingNodes;
        /// <summary>
        /// Selects the vertex lists Roado reads. 0 uses the road edges lra/rra, 1 the smooth lists,
        /// 2 the tree lists, and any other value the detail lists. rt1 and rd1 switch it, and only
        /// mode 0 also fills the terrain-wide uv2.
        /// </summary>
        private int meshMode;
        private int[] roadTriangles;
        /// <summary>
        /// Center-line length summed over ptsArray in o; BuildRoad resets it to 0.
        /// </summary>
        private float totalLength;
        private float cellSizeX;
        /// <summary>
        /// Name of the road's GameObject. It is used as the folder name and file name for
        /// everything this class writes.
        /// </summary>
        private string objectName;
        private Vector3 lastRoadPoint;
        /// <summary>
        /// Total number of samples over all nodes. Roado sizes its buffers from it: two vertices
        /// per sample and pointCount - 1 quads. a adjusts it, j resets it, and Roado asks FH().TG
        /// for a value when it is 0.
        /// </summary>
        private int pointCount;

        public static GameObject activeObject;
        /// <summary>
        /// When set, d1 exports the road mesh as OBJ after applying it, and SaveObj adds "_final"
        /// to the file name.
        /// </summary>
        public static bool bOs;
        /// <summary>
        /// csQ instance that j uses in camera mode.
        /// </summary>
        public csQ camScript;
        public int cid;
        /// <summary>
        /// Set from the registry value by h1, which o1 calls. It gates the build in a and becomes
        /// buildEnabled in BuildRoad.
        /// </summary>
        public static bool cil;
        /// <summary>
        /// cilCheck lets a proceed with a build; cilInit records that the check in a has already
        /// succeeded once. Both are static, so they are shared by every road.
        /// </summary>
        public static bool cilCheck;
        public static bool cilInit;
        /// <summary>
        /// Turns on the progress log lines written throughout this class.
        /// </summary>
        public static bool debugFlag;
        /// <summary>
        /// Default indent width, derived from the heightmap cell size in t1. b counts a node's ri
        /// or li as changed when it differs from this value.
        /// </summary>
        public float iP;
        public Transform obj;
        public Vector3 pce;
        /// <summary>
        /// Static registry of applied roads, in the order f1 applied them. When an earlier road's
        /// splatmap changes or the road is removed, every road after it is applied again on top.
        /// </summary>
        public static ArrayList renderedObjectsArray;
        public GameObject road;
        /// <summary>
        /// Passed to FH().TG by Roado when pointCount is 0.
        /// </summary>
        public static string sce;
        /// <summary>
        /// Start position set in j, with pce as the matching end position.
        /// </summary>
        public Vector3 scp;
        public string sT;

        /// <summary>
        /// TreeInstances that rt1 removed from the road area; rt2 adds them back.
        /// </summary>
        private ArrayList removedTrees = new ArrayList();
        private float splatmapOpacity = 1f;
        /// <summary>
        /// One list per detail layer, in layer order. Each list holds the tPoint cells that rd1
        /// cleared, with the cell's earlier count stored in v.
        /// </summary>
        private ArrayList removedDetails = new ArrayList();
        /// <summary>
        /// m fills the triangle lists with two triangles per pair of consecutive samples.
        /// allTriangles gets every pair, renderedTriangles and allRenderedTriangles get rendered
        /// sections including dhf ones, and roadOnlyTriangles gets rendered sections without dhf.
        /// Roado reads either allTriangles or roadOnlyTriangles.
        /// </summary>
        private ArrayList renderedTriangles = new ArrayList();
        private float markerOpacity = 1f;
        private float shoulderWidth = 5f;
        private ArrayList allRenderedTriangles = new ArrayList();
        /// <summary>
        /// Shoulder strip indices, four vertices per sample. m appends to this list, and only
        /// BuildRoad with start 0 empties it.
        /// </summary>
        private ArrayList shoulderTriangles = new ArrayList();
        /// <summary>
        /// World length covered by one unit of the UV v coordinate in Roado.
        /// </summary>
        private float roadUv = 15f;
        private ArrayList allTriangles = new ArrayList();
        /// <summary>
        /// Decimation level that u1 last passed to Roado.
        /// </summary>
        private int roadResolution = 1;
        private ArrayList roadOnlyTriangles = new ArrayList();
        /// <summary>
        /// Distance beyond each road edge for the detail lists that rd1 builds its road mesh from.
        /// </summary>
        public float dd1 = 1f;
        public bool flyByStatus = true;
        /// <summary>
        /// When true, f1 removes trees and details under the road through rt1, and v4 restores them
        /// through rt2.
        /// </summary>
        public bool hd1 = true;
        /// <summary>
        /// Key nodes in road order. A Point's Time is the index of the node whose per-sample lists
        /// that point feeds.
        /// </summary>
        public ArrayList ka = new ArrayList();
        /// <summary>
        /// Road width. Each road edge lies qW / 2 from the center line, and the tilt passes extend
        /// their control points by this distance.
        /// </summary>
        public float qW = 5f;
        /// <summary>
        /// Distance beyond each road edge for the tree lists that rt1 builds its road mesh from.
        /// </summary>
        public float td1 = 2f;
        /// <summary>
        /// Points received by the last call to a, including the closing point that is appended for
        /// a loop.
        /// </summary>
        private ArrayList roadPoints = new ArrayList();

        /// <summary>
        /// When this is "mac" or "win", a uses erInit instead of reading the registry.
        /// </summary>
        public static string ed = "";
        public static bool er3 = true;
        public static string erInit = "";
        public static string fullSceneName = "";
        /// <summary>
        /// Static list of Terrains entries registered through q2, with no terrain listed twice. o1
        /// prepares a data folder for each entry.
        /// </summary>
        public static ArrayList terrainList = new ArrayList();

        /// <summary>
        /// Receives the sampled path points and rebuilds the road from them, in the editor only.
        /// innerPoint stands in for the point before the first one and sets the direction of the
        /// first cross-section in AddRoadPoint. The method returns without building while cilCheck
        /// is false and the branch that sets it does not run.
        /// </summary>
        public void a(ArrayList arr, Vector3 innerPoint)
        {
            if (debugFlag) {
                Debug.Log("Passed step 2: " + arr.Count);
            }
            if (Application.isEditor) {
                // If innerPoint sits on the first point, AddRoadPoint would normalize a zero
                // vector. Moving innerPoint 0.3 units away from the second point gives it a
                // direction. Example: first (0,0,0) and second (0,0,2) give dir (0,0,-1) and
                // innerPoint (0,0,-0.3). arr needs at least two points for this step.
                Point first = (Point)arr[0];
                if (innerPoint == first.position) {
                    Point second = (Point)arr[1];
                    Vector3 dir = innerPoint - second.position;
                    dir.Normalize();
                    innerPoint += dir * 0.3f;
                }
                // Runs only while cil is true and the static cilInit is still false. It performs a
                // DNS lookup of a fixed host name and then reads the registry value "key"; the
                // value read into key is not used further in this method. On success cilCheck and
                // cilInit both become true; if anything throws, only cilCheck becomes true.
                if (cil && !cilInit) {
                    try {
                        if (debugFlag) {
                            Debug.Log("Passed step 2 sub 1");
                        }
                        System.Net.Dns.GetHostEntry("www.google.com");
                        string keyPath = "SOFTWARE\\EasyRoads3D";
                        string key = "";
                        string valueName = "key";
                        // The registry is skipped when ed is "mac" or "win"; erInit is used in
                        // that case, and also when the registry read throws.
                        if (ed != "mac" && ed != "win") {
                            try {
                                if (debugFlag) {
                                    Debug.Log("Passed step 2 sub 2");
                                }
                                key = (string)Microsoft.Win32.Registry.LocalMachine.CreateSubKey(keyPath).GetValue(valueName);
                            } catch {
                                key = erInit;
                            }
                        } else {
                            key = erInit;
                        }
                        if (debugFlag) {
                            Debug.Log("Passed step 2 sub 3");
                        }
                        cilCheck = true;
                        cilInit = true;
                        if (debugFlag) {
                            Debug.Log("Passed step 2 sub 4");
                        }
                    } catch {
                        if (debugFlag) {
                            Debug.Log("Passed step 2 sub 5: " + cil + " " + cilInit);
                        }
                        cilCheck = true;
                    }
                } else if (!cilCheck) {
                    if (debugFlag) {
                        Debug.Log("Passed step 2 sub 5");
                    }
                    // Reached when cil is false or cilInit is already set and cilCheck was never
                    // set; nothing is built.
                    return;
                }
                // roadPoints was just cleared, so start is always 0 here and BuildRoad always
                // takes its full-reset path.
                roadPoints.Clear();
                int start;
                if (roadPoints.Count > 0) {
                    start = roadPoints.Count;
                } else {
                    start = 0;
                }
                // pointCount stays a running total over all nodes. On the first point of each node
                // that already exists in ka, that node's old sample count is subtracted, because
                // BuildRoad is about to clear and refill its lists. Example: node 3 had 8 samples
                // and now gets 10 points, so pointCount drops by 8 and rises by 10.
                int lastTime = -1;
                foreach (Point point in arr) {
                    roadPoints.Add(point);
                    if (ka.Count > point.Time && lastTime != point.Time) {
                        KQK node = (KQK)ka[(int)point.Time];
                        pointCount -= node.ptsArray.Count;
                    }
                    lastTime = (int)point.Time;
                    lastNodeIndex = lastTime;
                    pointCount++;
                }
                // For a loop, a copy of the first position, tagged with the last point's Time,
                // closes the path. It is skipped when the last point already sits on the first
                // one.
                if (closedTrack) {
                    Point last = (Point)roadPoints[roadPoints.Count - 1];
                    if (last.position != first.position) {
                        Point closing = new Point();
                        closing.position = first.position;
                        closing.Time = last.Time;
                        roadPoints.Add(closing);
                        pointCount++;
                    }
                }
                // With suspendBuild set, roadPoints and pointCount are updated but the geometry is
                // not rebuilt.
                if (!suspendBuild) {
                    BuildRoad(start, innerPoint);
                }
            }
        }

        /// <summary>
        /// Re-smooths the whole road after a rebuild, but only for properties that some node
        /// changes from its default: tilt (rt/lt not 0), indent (ri/li not iP) and shoulder (rs/ls
        /// not shoulderWidth). The order matters: tilt rewrites road-edge heights, indent edges are
        /// derived from road edges, and shoulders from indent edges, so a change early in that
        /// chain also forces the later steps. Example: if only one node has lt = 1, the left tilt,
        /// left indent and left shoulder are smoothed and the right side is untouched.
        /// </summary>
        public void b()
        {
            if (ka.Count > 1) {
                bool rightTilt = false;
                bool leftTilt = false;
                bool rightIndent = false;
                bool leftIndent = false;
                bool rightShoulder = false;
                bool leftShoulder = false;
                for (int n = 0; n <= ka.Count - 1; n++) {
                    KQK node = (KQK)ka[n];
                    if (node.rt != 0f) {
                        rightTilt = true;
                    }
                    if (node.lt != 0f) {
                        leftTilt = true;
                    }
                    if (node.ri != iP) {
                        rightIndent = true;
                    }
                    if (node.li != iP) {
                        leftIndent = true;
                    }
                    if (node.rs != shoulderWidth) {
                        rightShoulder = true;
                    }
                    if (node.ls != shoulderWidth) {
                        leftShoulder = true;
                    }
                }
                // c widens this selection to include keyNode.num, so with {1, ka.Count - 1} the
                // smoothed range always covers at least nodes 1 to ka.Count - 1.
                ArrayList selection = new ArrayList();
                selection.Add(1);
                selection.Add(ka.Count - 1);
                KQK keyNode;
                if (ka.Count > 2) {
                    keyNode = (KQK)ka[2];
                } else {
                    keyNode = (KQK)ka[1];
                }
                // The tilt passes run before the indent and shoulder passes, because those later
                // passes read the road-edge points that the tilt passes move.
                if (rightTilt) {
                    c(keyNode, selection, 0, 1);
                }
                if (leftTilt) {
                    c(keyNode, selection, 0, 0);
                }
                if (rightIndent || rightTilt) {
                    c(keyNode, selection, 1, 1);
                }
                if (leftIndent || leftTilt) {
                    c(keyNode, selection, 1, 0);
                }
                if (rightShoulder || rightIndent || rightTilt) {
                    c(keyNode, selection, 2, 1);
                }
                if (leftShoulder || leftTilt || leftIndent) {
                    c(keyNode, selection, 2, 0);
                }
            }
        }

        /// <summary>
        /// Shows or hides the marker objects, that is every child of obj's "Markers" child and
        /// every child of those. f1 hides them after stamping the terrain and v4 shows them again.
        /// If obj has no "Markers" child, the first loop uses whatever markersParent an earlier b1
        /// or FindRoadObject call stored.
        /// </summary>
        public void b1(bool flag)
        {
            foreach (Transform child in obj) {
                if (child.name == "Markers") {
                    markersParent = child;
                }
            }
            foreach (Transform marker in markersParent) {
                marker.renderer.enabled = flag;
                marker.gameObject.active = flag;
            }
            foreach (Transform child in obj) {
                if (child.name == "Markers") {
                    foreach (Transform marker in child) {
                        foreach (Transform part in marker) {
                            part.renderer.enabled = flag;
                            part.gameObject.active = flag;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns a selection into an inclusive node range and runs one smoothing pass on it. min
        /// and max come from softSelArray, widened on one side by keyNode.num; an empty selection
        /// gives just keyNode.num. target 0 smooths tilt, 1 smooths indent and then the shoulder
        /// built on it, and any other value only the shoulder. side 0 is left and 1 is right.
        /// Example: selection {1,5}, keyNode.num 7, target 1, side 0 runs y(1,7) and then
        /// SmoothLeftShoulder(1,7).
        /// </summary>
        public void c(KQK keyNode, ArrayList softSelArray, int target, int side)
        {
            int max, min;
            if (softSelArray.Count > 0) {
                max = 0;
                min = 10000000;
                foreach (int index in softSelArray) {
                    if (index > max) {
                        max = index;
                    }
                    if (index < min) {
                        min = index;
                    }
                }
                // An else-if is enough here, because keyNode.num cannot be both above max and
                // below min.
                if (keyNode.num > max) {
                    max = keyNode.num;
                } else if (keyNode.num < min) {
                    min = keyNode.num;
                }
            } else {
                min = keyNode.num;
                max = keyNode.num;
            }
            if (target == 0) {
                if (side == 0) {
                    SmoothLeftTilting(min, max);
                } else {
                    SmoothRightTilting(min, max);
                }
            } else if (target == 1) {
                // The shoulder pass follows the indent pass because UpdateShoulderPoints places
                // the shoulders from the indent edges (lsr/rsr) that y and d have just moved.
                if (side == 0) {
                    y(min, max);
                    SmoothLeftShoulder(min, max);
                } else {
                    d(min, max);
                    SmoothRightShoulder(min, max);
                }
            } else if (side == 0) {
                SmoothLeftShoulder(min, max);
            } else {
                SmoothRightShoulder(min, max);
            }
        }

        public void CheckShader()
        {
        }

        /// <summary>
        /// Reports whether a world point lies off this road. A ray is cast from 20 units above the
        /// point straight down for 30 units against layer 31, and the result is false only when the
        /// first thing hit is the road object. So the road surface must lie between 10 units below
        /// and 20 units above the point to be found, and any other layer-31 collider hit first also
        /// counts as outside.
        /// </summary>
        public bool ctp1(Vector3 vect)
        {
            bool outsideRoad = true;
            LayerMask mask = 1 << 31;
            vect.y = vect.y + 20f;
            if (Physics.Raycast(vect, -Vector3.up, out hit, 30f, mask) && hit.transform.gameObject == road) {
                outsideRoad = false;
            }
            return outsideRoad;
        }

        /// <summary>
        /// Smooths the right indent edge (rsr) of nodes start..end with the spline from csQ().i in
        /// mode 1. The control points are each node's last right road point pushed outward by its
        /// ri against GetNodeDirection, plus two lead-in points before start and two trailing
        /// points after end. distances holds each node's right arc lengths normalized to 0..1 so
        /// the spline can place every sample. start must be at least 1, because ka[start - 1] is
        /// read first.
        /// </summary>
        public void d(int start, int end)
        {
            Vector3 point, dir;
            int last;
            ArrayList points = new ArrayList();
            KQK previous = (KQK)ka[start - 1];
            KQK firstNode = (KQK)ka[0];
            KQK secondNode = (KQK)ka[1];
            // Lead-in points. When there are two nodes before start, their stored indent ends are
            // used as they are. Otherwise the points are rebuilt from the first road point of
            // ka[1], or, for a loop, taken from the node just before the closing copy.
            if (start > 2) {
                KQK previous2 = (KQK)ka[start - 2];
                points.Add((Vector3)previous2.rsr[previous2.rsr.Count - 1]);
                points.Add((Vector3)previous.rsr[previous.rsr.Count - 1]);
            } else {
                if (closedTrack) {
                    KQK closing = (KQK)ka[ka.Count - 2];
                    point = (Vector3)closing.rsr[closing.rsr.Count - 1];
                    points.Add(point);
                } else {
                    dir = GetNodeDirection(secondNode);
                    point = (Vector3)secondNode.rra[0] + secondNode.ri * -dir;
                    points.Add(point);
                }
                if (start < 2) {
                    dir = GetNodeDirection(secondNode);
                    point = (Vector3)secondNode.rra[0] + firstNode.ri * -dir;
                    points.Add(point);
                } else {
                    dir = GetNodeDirection(previous);
                    point = (Vector3)previous.rra[previous.rra.Count - 1] + previous.ri * -dir;
                    points.Add(point);
                }
            }
            // distances gets one entry for each sample of every node from start to last + 1, but
            // control points are added only up to last; the node after that supplies its point in
            // the trailing block. Example: with ka.Count 6 and end 5, last is 4, so nodes start..5
            // give distances and nodes start..4 give points.
            ArrayList distances = new ArrayList();
            if (start == 0) {
                start = 1;
            }
            if (!(end + 1 < ka.Count)) {
                last = ka.Count - 2;
            } else {
                last = end;
            }
            for (int n = start; n <= last + 1; n++) {
                KQK node = (KQK)ka[n];
                float length = (float)node.ra[node.ra.Count - 1];
                for (int k = 0; k < node.ra.Count; k++) {
                    distances.Add((float)node.ra[k] / length);
                }
                if (n <= last) {
                    dir = GetNodeDirection(node);
                    point = (Vector3)node.rra[node.rra.Count - 1] + node.ri * -dir;
                    points.Add(point);
                }
            }
            // The first trailing point comes from ka[end + 1] when it exists and from the last
            // node otherwise. The second comes from ka[end + 2] or ka[end + 1]; when end is the
            // last index it is the last node again for an open road, which repeats the end point,
            // or a point from ka[1] for a loop, which wraps around.
            KQK lastNode = (KQK)ka[ka.Count - 1];
            if (ka.Count > end + 1) {
                KQK next = (KQK)ka[end + 1];
                dir = GetNodeDirection(next);
                point = (Vector3)next.rra[next.rra.Count - 1] + next.ri * -dir;
                points.Add(point);
            } else if (ka.Count > end) {
                dir = GetNodeDirection(lastNode);
                point = (Vector3)lastNode.rra[lastNode.rra.Count - 1] + lastNode.ri * -dir;
                points.Add(point);
            } else {
                dir = GetNodeDirection(lastNode);
                point = (Vector3)lastNode.rra[lastNode.rra.Count - 1] + lastNode.ri * -dir;
                points.Add(point);
            }
            if (ka.Count > end + 2) {
                KQK next2 = (KQK)ka[end + 2];
                points.Add((Vector3)next2.rra[next2.rsr.Count - 1]);
            } else if (ka.Count > end + 1) {
                KQK next = (KQK)ka[end + 1];
                points.Add((Vector3)next.rra[next.rra.Count - 1]);
            } else if (ka.Count > end) {
                if (closedTrack) {
                    dir = GetNodeDirection(secondNode);
                    point = (Vector3)secondNode.rra[secondNode.rra.Count - 1] + secondNode.ri * -dir;
                    points.Add(point);
                } else {
                    dir = GetNodeDirection(lastNode);
                    point = (Vector3)lastNode.rra[lastNode.rra.Count - 1] + lastNode.ri * -dir;
                    points.Add(point);
                }
            }
            // The results are used in node order: nodePoint runs through one node's samples,
            // resets to 0 after rsr.Count - 1 and advances nodeOffset. rria records the new indent
            // width at each sample, and UpdateShoulderPoints moves both shoulders to follow the
            // new edge.
            ArrayList result = new csQ().i(points, distances, 1, this);
            for (int nodePoint = 0, nodeOffset = 0, k = 0; k < result.Count; k++) {
                KQK node = (KQK)ka[start + nodeOffset];
                node.rria[nodePoint] = Vector3.Distance((Vector3)node.rra[nodePoint], (Vector3)result[k]);
                node.rsr[nodePoint] = (Vector3)result[k];
                UpdateShoulderPoints(node, nodePoint);
                if (nodePoint == node.rsr.Count - 1) {
                    nodeOffset++;
                    nodePoint = 0;
                } else {
                    nodePoint++;
                }
            }
        }

        /// <summary>
        /// Applies display and splatmap settings and reports success; any exception makes it return
        /// false. u1 first rebuilds the road mesh if resolution, UV length or raise changed. The
        /// splatmap is reworked only when one of the seven splatmap settings differs from its
        /// cached value. Turning it on builds a mask with g1, optionally dilates and blurs it,
        /// saves a temporary PNG and passes it to TH.SS with the alphamaps saved in
        /// renderedObject.map. Turning it off writes those saved alphamaps back and deletes the
        /// PNG.
        /// </summary>
        public bool d1(bool nApplySplatmap, int nSplatmapSmoothLevel, bool nRenderRoad, float nRoadUV, int nRoadResolution, float nRaise, float nOpacity, int nExpand, int nOffsetX, int nOffsetY, bool nBeveledRoad, int nSplatmapLayer)
        {
            try {
                u1(nRenderRoad, nRoadUV, nRoadResolution, nRaise, nBeveledRoad);
                if (road != null) {
                    if (splatmapApplied != nApplySplatmap || splatmapOffsetX != nOffsetX || splatmapOffsetY != nOffsetY || splatmapOpacity != nOpacity || splatmapExpand != nExpand || splatmapSmoothLevel != nSplatmapSmoothLevel || splatmapLayer != nSplatmapLayer) {
                        if (nApplySplatmap) {
                            road.renderer.enabled = true;
                            road.active = true;
                            Texture2D splatmap = g1(Vector3.zero, nOffsetX, nOffsetY);
                            if (nExpand > 0) {
                                // ExpandSplatmap and SmoothSplatmap read from a copy and write
                                // into splatmap, so pixels written during a pass do not cause
                                // further growth within the same pass.
                                Texture2D source = (Texture2D)Object.Instantiate(splatmap);
                                ExpandSplatmap(nExpand, splatmap, source);
                            }
                            if (nSplatmapSmoothLevel > 0) {
                                Texture2D source = (Texture2D)Object.Instantiate(splatmap);
                                SmoothSplatmap(nSplatmapSmoothLevel, splatmap, source);
                            }
                            // UpdateRenderedObjectsSplatmaps and v4 reload roadSplatMap_tmp.png
                            // when they apply this road again after another road has changed.
                            FH.SaveTexture2D(dataPath + "/roadSplatMap_tmp.png", splatmap);
                            TH.SS(false, Terrain.activeTerrain, "", splatmap, nOpacity, nSplatmapLayer, null, renderedObject.map);
                        } else {
                            terrain.terrainData.SetAlphamaps(0, 0, renderedObject.map);
                            if (System.IO.File.Exists(dataPath + "/roadSplatMap_tmp.png")) {
                                try {
                                    System.IO.File.Delete(dataPath + "/roadSplatMap_tmp.png");
                                } catch (System.Exception ex) {
                                    Debug.LogError("Could not remove file: " + dataPath + "/roadSplatMap_tmp.png - " + ex);
                                }
                            }
                        }
                        // The new settings are cached, and the roads registered after this one are
                        // painted again on top of the changed alphamaps.
                        splatmapApplied = nApplySplatmap;
                        splatmapOffsetX = nOffsetX;
                        splatmapOffsetY = nOffsetY;
                        splatmapOpacity = nOpacity;
                        splatmapExpand = nExpand;
                        splatmapSmoothLevel = nSplatmapSmoothLevel;
                        splatmapLayer = nSplatmapLayer;
                        UpdateRenderedObjectsSplatmaps();
                    }
                    road.renderer.enabled = nRenderRoad;
                    road.active = nRenderRoad;
                }
                // With bOs set and the road visible, m2 exports the mesh. The 12 matches the
                // corner vertices that Roado adds, whose triangles m2 writes without flipping
                // them.
                if (bOs && road.active) {
                    m2(12);
                }
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Returns a horizontal unit vector across the road at the node's last sample, pointing
        /// from the right road edge (rra) to the left one (lra). The indent and shoulder code adds
        /// it for the left side and subtracts it for the right. Example: lra last (4,3,0) and rra
        /// last (0,1,0) give (4,2,0), which is flattened to (4,0,0) and normalized to (1,0,0). The
        /// rra index uses lra.Count - 1, so both lists must have the same length.
        /// </summary>
        private Vector3 GetNodeDirection(KQK keyNode)
        {
            Vector3 dir = (Vector3)keyNode.lra[keyNode.lra.Count - 1] - (Vector3)keyNode.rra[keyNode.lra.Count - 1];
            dir.y = 0f;
            dir.Normalize();
            return dir;
        }

        /// <summary>
        /// Grows the road mask. Level 1, 2 or 3 picks a 3x3, 5x5 or 7x7 block, and any other level
        /// falls back to 3x3. Every pixel of sourceTex with alpha above 0.5 stamps an opaque block
        /// centered on it into tex through StampKernel. Example: level 2 widens the mask by 2
        /// pixels on every side. A negative level leaves tex untouched and skips Apply.
        /// </summary>
        private void ExpandSplatmap(int expandInt, Texture2D tex, Texture2D sourceTex)
        {
            int offset = 1;
            float[] kernel = kernel3;
            int size = 3;
            if (expandInt == 1) {
                offset = 1;
                kernel = kernel3;
                size = 3;
            } else if (expandInt == 2) {
                offset = 2;
                kernel = kernel5;
                size = 5;
            } else if (expandInt == 3) {
                offset = 3;
                kernel = kernel7;
                size = 7;
            }
            if (expandInt >= 0) {
                for (int col = 0; col < sourceTex.width; col++) {
                    for (int row = 0; row < sourceTex.height; row++) {
                        if (sourceTex.GetPixel(col, row).a > 0.5) {
                            StampKernel(col, row, offset, kernel, size, tex, sourceTex);
                        }
                    }
                }
                tex.Apply();
            }
        }

        /// <summary>
        /// Smooths the outer edge of the left shoulder over nodes start..end. The control points
        /// are each node's left indent edge (lsr) pushed out by its shoulder width ls along
        /// GetNodeDirection, with lead-in and trailing points chosen as in d. Only the spline
        /// point's distance from lsr is kept, as lsNodeArray, and UpdateShoulderPoints then
        /// recomputes both shoulder points on the terrain from it. start must be at least 1.
        /// </summary>
        private void SmoothLeftShoulder(int start, int end)
        {
            Vector3 point, dir;
            int last;
            ArrayList points = new ArrayList();
            KQK previous = (KQK)ka[start - 1];
            KQK firstNode = (KQK)ka[0];
            KQK secondNode = (KQK)ka[1];
            if (start > 2) {
                KQK previous2 = (KQK)ka[start - 2];
                dir = GetNodeDirection(previous2);
                point = (Vector3)previous2.lsr[previous2.lra.Count - 1] + previous2.ls * dir;
                points.Add(point);
                dir = GetNodeDirection(previous);
                point = (Vector3)previous.lsr[previous.lra.Count - 1] + previous.ls * dir;
                points.Add(point);
            } else {
                if (closedTrack) {
                    KQK closing = (KQK)ka[ka.Count - 2];
                    dir = GetNodeDirection(closing);
                    point = (Vector3)closing.lsr[closing.lsr.Count - 1] + closing.ls * dir;
                    points.Add(point);
                } else {
                    dir = GetNodeDirection(secondNode);
                    point = (Vector3)secondNode.lsr[0] + firstNode.ls * dir;
                    points.Add(point);
                }
                if (start < 2) {
                    dir = GetNodeDirection(secondNode);
                    point = (Vector3)secondNode.lsr[0] + firstNode.ls * dir;
                    points.Add(point);
                } else {
                    dir = GetNodeDirection(previous);
                    point = (Vector3)previous.lsr[previous.lsr.Count - 1] + previous.ls * dir;
                    points.Add(point);
                }
            }
            ArrayList distances = new ArrayList();
            if (start == 0) {
                start = 1;
            }
            if (!(end + 1 < ka.Count)) {
                last = ka.Count - 2;
            } else {
                last = end;
            }
            for (int n = start; n <= last + 1; n++) {
                KQK node = (KQK)ka[n];
                float length = (float)node.la[node.la.Count - 1];
                for (int k = 0; k < node.la.Count; k++) {
                    distances.Add((float)node.la[k] / length);
                }
                if (n <= last) {
                    dir = GetNodeDirection(node);
                    point = (Vector3)node.lsr[node.lra.Count - 1] + node.ls * dir;
                    points.Add(point);
                }
            }
            KQK lastNode = (KQK)ka[ka.Count - 1];
            if (ka.Count > end + 1) {
                KQK next = (KQK)ka[end + 1];
                dir = GetNodeDirection(next);
                point = (Vector3)next.lsr[next.lra.Count - 1] + next.ls * dir;
                points.Add(point);
            } else if (ka.Count > end) {
                dir = GetNodeDirection(lastNode);
                point = (Vector3)lastNode.lsr[lastNode.lra.Count - 1] + lastNode.ls * dir;
                points.Add(point);
            } else {
                dir = GetNodeDirection(lastNode);
                point = (Vector3)lastNode.lsr[lastNode.lra.Count - 1] + lastNode.ls * dir;
                points.Add(point);
            }
            // When ka[end + 2] or ka[end + 1] exists, the last trailing point is that node's last
            // lsArray point as it is already placed, not a point rebuilt from lsr.
            if (ka.Count > end + 2) {
                KQK next2 = (KQK)ka[end + 2];
                points.Add((Vector3)next2.lsArray[next2.lsArray.Count - 1]);
            } else if (ka.Count > end + 1) {
                KQK next = (KQK)ka[end + 1];
                points.Add((Vector3)next.lsArray[next.lsArray.Count - 1]);
            } else if (ka.Count > end) {
                if (closedTrack) {
                    dir = GetNodeDirection(secondNode);
                    point = (Vector3)secondNode.lsr[secondNode.lra.Count - 1] + secondNode.ls * dir;
                    points.Add(point);
                } else {
                    dir = GetNodeDirection(lastNode);
                    point = (Vector3)lastNode.lsr[lastNode.lra.Count - 1] + lastNode.ls * dir;
                    points.Add(point);
                }
            }
            ArrayList result = new csQ().i(points, distances, 1, this);
            int nodePoint = 0;
            int nodeOffset = 0;
            Vector3 previousShoulder = Vector3.zero;
            Vector3 previousDir = Vector3.zero;
            for (int k = 0; k < result.Count; k++) {
                Vector3 smoothed = (Vector3)result[k];
                KQK node = (KQK)ka[start + nodeOffset];
                point = (Vector3)node.lsr[nodePoint];
                // Giving the spline point the indent edge's height keeps the stored width close to
                // horizontal, so terrain relief between lsr and the spline point does not add to
                // lsNodeArray.
                smoothed.y = point.y;
                result[k] = smoothed;
                node.lsNodeArray[nodePoint] = Vector3.Distance((Vector3)node.lsr[nodePoint], (Vector3)result[k]);
                UpdateShoulderPoints(node, nodePoint);
                // Fold guard on the right shoulder points (rsArray), which UpdateShoulderPoints
                // has just rewritten. If the step from the previous point to this one turns more
                // than 90 degrees from the previous step, this point is set back onto the previous
                // one so the edge does not double back. k = 0 is skipped because there is no
                // previous point yet.
                Vector3 shoulder = (Vector3)node.rsArray[nodePoint];
                dir = (shoulder - previousShoulder).normalized;
                if (k > 0 && Vector3.Angle(dir, previousDir) > 90f) {
                    node.rsArray[nodePoint] = previousShoulder;
                }
                previousDir = dir;
                previousShoulder = (Vector3)node.rsArray[nodePoint];
                if (nodePoint == node.lsArray.Count - 1) {
                    nodeOffset++;
                    nodePoint = 0;
                } else {
                    nodePoint++;
                }
            }
        }

        /// <summary>
        /// Stamps the road into the terrain and returns true, or false on any exception. The roads
        /// in objs move to layer 30, t1 retakes the terrain snapshot, the road edges snap onto
        /// layer-31 geometry, and Roado builds the mesh. This road is then registered with its
        /// alphamaps and heights as they are before the change. Every heightmap cell under the
        /// marker bounds whose downward ray hits is set to the hit height, and the whole heightmap
        /// is written back. Finally markers are hidden, layers return to 31 and vegetation is
        /// optionally cleared.
        /// </summary>
        public bool f1(Vector3 pos, float r, Transform thisObj, bool ct, ArrayList objs, bool nHandleVegetation)
        {
            try {
                layerObjects = objs;
                hd1 = nHandleVegetation;
                roadRaise = r;
                SetLayer(objs, 30);
                if (debugFlag) {
                    Debug.Log("pass 121 true");
                }
                t1();
                FindRoadObject();
                // Snap pass. Each left and right road point casts a ray from 20 units above
                // itself; the left ray is 30 units long and the right one 410. Both points are
                // then lifted by the same amount, difference / (qW * 25). Example: heights 10 and
                // 11 with qW 5 give a lift of 1 / 125 = 0.008.
                for (int n = 1; n < ka.Count; n++) {
                    KQK node = (KQK)ka[n];
                    for (int k = 0; k < node.lra.Count; k++) {
                        LayerMask mask = 1 << 31;
                        Vector3 left = (Vector3)node.lra[k];
                        left.y = left.y + 20f;
                        if (Physics.Raycast(left, -Vector3.up, out hit, 30f, mask)) {
                            left.y = hit.point.y;
                        }
                        Vector3 right = (Vector3)node.rra[k];
                        right.y = right.y + 20f;
                        if (Physics.Raycast(right, -Vector3.up, out hit, 410f, mask)) {
                            right.y = hit.point.y;
                        }
                        float difference = Mathf.Abs(left.y - right.y);
                        if (difference != 0f) {
                            float raise = difference / (qW * 25f);
                            left.y = left.y + raise;
                            right.y = right.y + raise;
                        }
                        node.lra[k] = left;
                        node.rra[k] = right;
                    }
                }
                if (debugFlag) {
                    Debug.Log("pass 122 true");
                }
                Roado(1, 12, "", true);
                // If AdjustBridgeHeights found dhf sections during the build, they are recomputed
                // here with renderAllSections off, and m rebuilds the triangles and section
                // meshes.
                if (hasBridges) {
                    hasBridges = false;
                    renderAllSections = false;
                    AdjustBridgeHeights();
                    m();
                }
                if (debugFlag) {
                    Debug.Log("pass 123 true");
                }
                // renderedObject keeps the alphamaps and heights from before this road's changes;
                // d1 and v4 later write them back. Its position in renderedObjectsArray decides
                // which roads are applied again after it.
                if (renderedObject == null) {
                    renderedObject = new RenderedObjects();
                }
                renderedObject.objn = objectName;
                renderedObject.cs = this;
                renderedObject.obj = obj.gameObject;
                if (renderedObjectsArray == null) {
                    renderedObjectsArray = new ArrayList();
                }
                renderedObjectsArray.Add(renderedObject);
                renderedObject.map = terrain.terrainData.GetAlphamaps(0, 0, terrain.terrainData.alphamapHeight, terrain.terrainData.alphamapWidth);
                renderedObject.heightMap = v1();
                if (debugFlag) {
                    Debug.Log("pass 124 true");
                }
                // The road object stays inactive while the heights are sampled, so any collider it
                // has takes no part in the rays below.
                if (road != null) {
                    road.active = false;
                }
                // Computes the bounding rectangle of all marker meshes in world XZ, each widened
                // by half the larger of (rs + ri) and (ls + li) for its node; -10000 marks a bound
                // that is not set yet. nodeIndex counts marker parts in hierarchy order and
                // indexes ka with that count, so there must be one part per node, in node order.
                float minX = -10000f;
                float maxX = -10000f;
                float minZ = -10000f;
                float maxZ = -10000f;
                int nodeIndex = 0;
                float margin = 0f;
                foreach (Transform child in obj) {
                    if (child.name == "Markers") {
                        foreach (Transform marker in child) {
                            foreach (Transform part in marker) {
                                KQK node = (KQK)ka[nodeIndex];
                                if (node.rs + node.ri > node.ls + node.li) {
                                    margin = (node.rs + node.ri) / 2f;
                                } else {
                                    margin = (node.ls + node.li) / 2f;
                                }
                                MeshFilter filter = (MeshFilter)part.GetComponent(typeof(MeshFilter));
                                Bounds bounds = filter.sharedMesh.bounds;
                                if (bounds.min.x + part.position.x - margin < minX || minX == -10000f) {
                                    minX = bounds.min.x + part.position.x - margin;
                                }
                                if (bounds.max.x + part.position.x + margin > maxX || maxX == -10000f) {
                                    maxX = bounds.max.x + part.position.x + margin;
                                }
                                if (bounds.min.z + part.position.z - margin < minZ || minZ == -10000f) {
                                    minZ = bounds.min.z + part.position.z - margin;
                                }
                                if (bounds.max.z + part.position.z + margin > maxZ || maxZ == -10000f) {
                                    maxZ = bounds.max.z + part.position.z + margin;
                                }
                                nodeIndex++;
                            }
                        }
                    }
                }
                // Builds a grid of heightmap cells centered on the rectangle and padded by 2 * iP
                // + shoulderWidth. Example: a width of 40 units with iP 2.8, shoulderWidth 5 and
                // cellSizeX 2 gives (40 + 10.6) / 2, or 25 columns.
                Vector3 center = new Vector3(minX + (maxX - minX) / 2f, 0f, minZ + (maxZ - minZ) / 2f);
                roadCenter = center;
                int centerX = (int)((center.x - terrainPosX) / cellSizeX);
                int centerZ = (int)((center.z - terrainPosZ) / cellSizeZ);
                int width = (int)((maxX - minX + (2f * iP + shoulderWidth)) / cellSizeX);
                int depth = (int)((maxZ - minZ + (2f * iP + shoulderWidth)) / cellSizeZ);
                ArrayList cells = new ArrayList();
                for (int row = 0; row < depth; row++) {
                    for (int col = 0; col < width; col++) {
                        tPoint cell = new tPoint();
                        cell.x = centerX - (int)(width * 0.5) + col;
                        cell.z = centerZ - (int)(depth * 0.5) + row;
                        cells.Add(cell);
                    }
                }
                if (debugFlag) {
                    Debug.Log("pass 125 true");
                }
                int hitCount = 0;
                ArrayList changed = new ArrayList();
                Vector3 change = Vector3.zero;
                // Each cell's ray starts 100 units above its current height and reaches 410 units
                // down. A hit is converted to normalized heightmap units as (hit - heightOffset -
                // terrain y) / size.y. Example: terrain at y 0, size.y 600, a hit at 120 and an
                // offset of 0 give 0.2. Cells whose flat index falls outside workHeights are
                // skipped.
                foreach (tPoint cell in cells) {
                    int index = cell.z * terrainData.heightmapWidth + cell.x;
                    if (index < workHeights.Length && index >= 0) {
                        float height = workHeights[index];
                        Vector3 terrainPosition = Terrain.activeTerrain.gameObject.transform.position;
                        Vector3 position = new Vector3(terrainPosition.x + cell.x * cellSizeX, terrainPosition.y + height * terrainData.size.y, terrainPosition.z + cell.z * cellSizeZ);
                        LayerMask mask = 1 << 31;
                        position.y = position.y + 100f;
                        if (Physics.Raycast(position, -Vector3.up, out hit, 410f, mask)) {
                            float newHeight = hit.point.y - heightOffset;
                            newHeight = (newHeight - Terrain.activeTerrain.gameObject.transform.position.y) / terrainData.size.y;
                            workHeights[index] = newHeight;
                            change.x = cell.x;
                            change.y = cell.z;
                            change.z = newHeight;
                            changed.Add(change);
                            hitCount++;
                        }
                    }
                }
                if (debugFlag) {
                    Debug.Log("pass 121 " + hitCount);
                }
                // The flat array stores row = z and column = x, and GetHeights/SetHeights index
                // [z, x], so heights[row, col] takes workHeights[row * width + col].
                float[,] heights = terrainData.GetHeights(0, 0, terrainData.heightmapWidth, terrainData.heightmapHeight);
                for (int row = 0; row < terrainData.heightmapHeight; row++) {
                    for (int col = 0; col < terrainData.heightmapWidth; col++) {
                        heights[row, col] = workHeights[row * terrainData.heightmapWidth + col];
                    }
                }
                terrainData.SetHeights(0, 0, heights);
                // changedHeights keeps exactly the cells changed in this call, so v4 can apply
                // them again when an earlier road is removed.
                changedHeights = new Vector3[changed.Count];
                for (int k = 0; k < changed.Count; k++) {
                    changedHeights[k] = (Vector3)changed[k];
                }
                b1(false);
                if (road != null) {
                    road.active = true;
                }
                splatmapApplied = false;
                SetLayer(objs, 31);
                if (hd1) {
                    rt1();
                }
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds both shoulder points of one sample from the indent edges and the stored
        /// shoulder widths. The left point is lsr + d * lsNodeArray and the right is rsr - d *
        /// rsNodeArray, where d is the unit vector from rra to lra at that sample (not flattened),
        /// and each point gets the terrain height at its position. Example: lsr (5,0,0), d (1,0,0)
        /// and a width of 3 put the left shoulder at x 8 on the terrain. Nothing happens when the
        /// node has no shoulder samples.
        /// </summary>
        private void UpdateShoulderPoints(KQK keyNode, int nodeNum)
        {
            if (keyNode.lsArray.Count > 0) {
                Vector3 dir = (Vector3)keyNode.lra[nodeNum] - (Vector3)keyNode.rra[nodeNum];
                dir.Normalize();
                Vector3 offset = dir * (float)keyNode.lsNodeArray[nodeNum];
                Vector3 shoulder = (Vector3)keyNode.lsr[nodeNum] + offset;
                shoulder.y = Terrain.activeTerrain.SampleHeight(shoulder);
                keyNode.lsArray[nodeNum] = shoulder;
                offset = -dir * (float)keyNode.rsNodeArray[nodeNum];
                shoulder = (Vector3)keyNode.rsr[nodeNum] + offset;
                shoulder.y = Terrain.activeTerrain.SampleHeight(shoulder);
                keyNode.rsArray[nodeNum] = shoulder;
            }
        }

        /// <summary>
        /// Builds a road mask texture the size of the alphamap. With the other roads on layer 30
        /// and the dhf sections left out (Roado with renderBridges false), a ray is cast down from
        /// 100 units above each alphamap cell inside the road mesh bounds, and every cell that hits
        /// layer 31 gets alpha 1. The mask is shifted by nOffsetX and nOffsetY and saved as
        /// roadSplatMap.png, and the road mesh is rebuilt with those sections before returning.
        /// With no road object the result is null.
        /// </summary>
        public Texture2D g1(Vector3 pos, int nOffsetX, int nOffsetY)
        {
            Texture2D splatmap = null;
            if (road != null) {
                SetLayer(layerObjects, 30);
                Roado(1, 12, "", false);
                MeshFilter filter = (MeshFilter)road.GetComponent(typeof(MeshFilter));
                Bounds bounds = filter.sharedMesh.bounds;
                // Both cell sizes and the alpha array use alphamapWidth, so the alphamap is
                // treated as square.
                float cellX = terrainData.size.x / terrainData.alphamapWidth;
                float cellZ = terrainData.size.z / terrainData.alphamapWidth;
                float[] alpha = new float[terrainData.alphamapWidth * terrainData.alphamapWidth];
                for (int k = 0; k < alpha.Length; k++) {
                    alpha[k] = 0f;
                }
                int centerX = (int)((bounds.center.x - terrainPosX) / cellX);
                int centerZ = (int)((bounds.center.z - terrainPosZ) / cellZ);
                int width = (int)(bounds.size.x / cellX);
                int depth = (int)(bounds.size.z / cellZ);
                ArrayList cells = new ArrayList();
                for (int row = 0; row < depth; row++) {
                    for (int col = 0; col < width; col++) {
                        tPoint cell = new tPoint();
                        cell.x = centerX - (int)(width * 0.5) + col;
                        cell.z = centerZ - (int)(depth * 0.5) + row;
                        cells.Add(cell);
                    }
                }
                // Roado has just added vertices at the terrain corners, so the bounds used above
                // span the whole terrain and this grid covers every alphamap cell.
                foreach (tPoint cell in cells) {
                    if (cell.z * terrainData.alphamapWidth + cell.x < alpha.Length) {
                        float height = workHeights[cell.z * terrainData.alphamapWidth + cell.x];
                        Vector3 terrainPosition = Terrain.activeTerrain.gameObject.transform.position;
                        Vector3 position = new Vector3(terrainPosition.x + cell.x * cellX, terrainPosition.y + height * terrainData.size.y, terrainPosition.z + cell.z * cellZ);
                        LayerMask mask = 1 << 31;
                        position.y = position.y + 100f;
                        if (Physics.Raycast(position, -Vector3.up, out hit, 410f, mask)) {
                            alpha[cell.z * terrainData.alphamapWidth + cell.x] = 1f;
                        }
                    }
                }
                int size = terrainData.alphamapWidth;
                splatmap = new Texture2D(size, size, TextureFormat.ARGB32, false);
                for (int row = 0; row < size; row++) {
                    for (int col = 0; col < size; col++) {
                        Color color = new Color(0f, 0f, 0f, alpha[row * size + col]);
                        int targetRow, targetCol;
                        // A pixel moves by the offset only when its target stays strictly inside
                        // 0..size; otherwise it stays where it is. Example: with size 512 and
                        // nOffsetX 3, column 100 goes to 103 and column 510 stays at 510.
                        if (row + nOffsetY > 0 && row + nOffsetY < size) {
                            targetRow = row + nOffsetY;
                        } else {
                            targetRow = row;
                        }
                        if (col + nOffsetX > 0 && col + nOffsetX < size) {
                            targetCol = col + nOffsetX;
                        } else {
                            targetCol = col;
                        }
                        splatmap.SetPixel(targetCol, targetRow, color);
                    }
                }
                FH.SaveTexture2D(dataPath + "/roadSplatMap.png", splatmap);
            }
            SetLayer(layerObjects, 31);
            Roado(1, 12, "", true);
            return splatmap;
        }

        /// <summary>
        /// Lists the detail-map cells that lie on the road. Over a grid at detailResolution
        /// covering the road mesh bounds, each cell's terrain height is sampled and a ray is cast
        /// from 20 units above it down for 30 units on layer 31. A cell is kept when the first
        /// thing hit is the road object. Cells at or beyond detailResolution are dropped. rd1
        /// clears the detail counts in the returned cells.
        /// </summary>
        public ArrayList gdp1()
        {
            MeshFilter filter = (MeshFilter)road.GetComponent(typeof(MeshFilter));
            Bounds bounds = filter.sharedMesh.bounds;
            float cellX = terrainData.size.x / terrainData.detailResolution;
            float cellZ = terrainData.size.z / terrainData.detailResolution;
            int centerX = (int)((bounds.center.x - terrainPosX) / cellX);
            int centerZ = (int)((bounds.center.z - terrainPosZ) / cellZ);
            int width = (int)(bounds.size.x / cellX);
            int depth = (int)(bounds.size.z / cellZ);
            ArrayList cells = new ArrayList();
            for (int row = 0; row < depth; row++) {
                for (int col = 0; col < width; col++) {
                    tPoint cell = new tPoint();
                    cell.x = centerX - (int)(width * 0.5) + col;
                    cell.z = centerZ - (int)(depth * 0.5) + row;
                    cells.Add(cell);
                }
            }
            ArrayList roadCells = new ArrayList();
            foreach (tPoint cell in cells) {
                if (cell.z < terrainData.detailResolution && cell.x < terrainData.detailResolution) {
                    Vector3 position = Vector3.zero;
                    position.x = Terrain.activeTerrain.gameObject.transform.position.x + cell.x * cellX;
                    position.z = Terrain.activeTerrain.gameObject.transform.position.z + cell.z * cellZ;
                    position.y = Terrain.activeTerrain.SampleHeight(position);
                    LayerMask mask = 1 << 31;
                    position.y = position.y + 20f;
                    if (Physics.Raycast(position, -Vector3.up, out hit, 30f, mask) && hit.transform.gameObject == road) {
                        roadCells.Add(cell);
                    }
                }
            }
            return roadCells;
        }

        /// <summary>
        /// Extends the line from outerPos through centerPos by dist beyond centerPos. Example:
        /// outerPos (0,0,0), centerPos (3,4,0) and dist 5 give (6,8,0). The tilt passes use this to
        /// place their control points one road width past the raised edge, along the same slope.
        /// </summary>
        private Vector3 GetTiltingDir(Vector3 outerPos, Vector3 centerPos, float dist)
        {
            Vector3 dir = centerPos - outerPos;
            dir.Normalize();
            return centerPos + dir * dist;
        }

        /// <summary>
        /// Adds one cross-section to node keyNodeElement for the path point pos and returns pos,
        /// which the caller passes back as lastPos for the next point. dir points back toward
        /// lastPos in the horizontal plane, and left and right are its perpendiculars. Example: for
        /// travel along +z, dir is (0,0,-1), right is (-1,0,0) and left is (1,0,0).
        /// </summary>
        private Vector3 AddRoadPoint(Vector3 pos, int keyNodeElement, Vector3 lastPos, int curveFlag, int count, bool tiltingLeftFlag, bool tiltingRightFlag)
        {
            Vector3 right, left;
            KQK node = (KQK)ka[keyNodeElement];
            Vector3 dir = lastPos - pos;
            dir.y = 0f;
            dir.Normalize();
            // The perpendiculars swap for the first point of a build whose startIndex is not 0.
            if (startIndex != count && count == 0) {
                right = new Vector3(-dir.z, dir.y, dir.x);
                left = new Vector3(dir.z, dir.y, -dir.x);
            } else {
                right = new Vector3(dir.z, dir.y, -dir.x);
                left = new Vector3(-dir.z, dir.y, dir.x);
            }
            // Across the road the section runs: left shoulder, left indent edge, left road edge,
            // then the same on the right. The road edges lie qW / 2 either side of pos, the indent
            // edges a further li or ri, and the shoulders a further ls or rs. Example: qW 5, li 2
            // and ls 5 put the left indent edge 4.5 from pos and the shoulder 9.5 from pos. Indent
            // edges take pos.y and shoulders take the terrain height.
            Vector3 leftEdge = pos + left * (node.li + qW * 0.5f);
            Vector3 leftShoulder = pos + left * (node.li + qW * 0.5f + node.ls);
            leftShoulder.y = Terrain.activeTerrain.SampleHeight(leftShoulder);
            Vector3 rightEdge = pos + right * (node.ri + qW * 0.5f);
            Vector3 rightShoulder = pos + right * (node.ri + qW * 0.5f + node.rs);
            rightShoulder.y = Terrain.activeTerrain.SampleHeight(rightShoulder);
            nextNodeIndex = keyNodeElement + 1;
            leftEdge.y = pos.y;
            rightEdge.y = pos.y;
            dir = rightEdge - leftEdge;
            dir.Normalize();
            // The road edges are measured from the left indent edge along the cross direction.
            // leftEdge + li lands qW / 2 left of pos, and leftEdge + li + qW lands qW / 2 right of
            // it, so both road edges stay centered on pos whatever ri is.
            Vector3 leftRoad = leftEdge + dir * node.li;
            Vector3 rightRoad = leftEdge + dir * (node.li + qW);
            // The smooth, tree and detail edges lie beyond the road edges by 0.8 cell diagonals,
            // td1 and dd1. The left-side point goes into the right*Array list and the right-side
            // point into the left*Array list, so Roado, which emits right*Array first, keeps the
            // same vertex order as it does with lra and rra.
            Vector3 leftSmooth = leftRoad + -dir * cellDiagonal * 0.8f;
            Vector3 rightSmooth = rightRoad + dir * cellDiagonal * 0.8f;
            Vector3 leftTrees = leftRoad + -dir * td1;
            Vector3 rightTrees = rightRoad + dir * td1;
            Vector3 leftDetail = leftRoad + -dir * dd1;
            Vector3 rightDetail = rightRoad + dir * dd1;
            // ra and la accumulate edge length within the node. For a node's first sample they
            // restart at the gap to the previous node's last sample. Example: 1.5 from node 2's
            // last right point, then 2.0 more, gives ra 1.5 and 3.5, which the smoothing passes
            // normalize to about 0.43 and 1.
            if (node.rra.Count != 0) {
                rightDistance += Vector3.Distance(rightRoad, (Vector3)node.rra[node.rra.Count - 1]);
                leftDistance += Vector3.Distance(leftRoad, (Vector3)node.lra[node.lra.Count - 1]);
            } else if (keyNodeElement > 0 && ka.Count > 1) {
                KQK previous = (KQK)ka[keyNodeElement - 1];
                if (previous.rra.Count > 0) {
                    rightDistance = Vector3.Distance(rightRoad, (Vector3)previous.rra[previous.rra.Count - 1]);
                    leftDistance = Vector3.Distance(leftRoad, (Vector3)previous.lra[previous.lra.Count - 1]);
                }
            }
            node.ra.Add(rightDistance);
            node.la.Add(leftDistance);
            // Every per-sample list gets exactly one entry here, so index k refers to the same
            // sample in all of them; the smoothing and mesh code relies on this.
            if (roadPoints.Count > 0) {
                node.rra.Add(rightRoad);
                node.rrta.Add(rightRoad);
                node.lra.Add(leftRoad);
                node.lrta.Add(leftRoad);
                node.rsr.Add(rightEdge);
                node.lsr.Add(leftEdge);
                node.rsArray.Add(rightShoulder);
                node.lsArray.Add(leftShoulder);
                node.verticeDirArray.Add(left);
                node.rria.Add(node.ri);
                node.lria.Add(node.li);
                node.lsNodeArray.Add(node.ls);
                node.rsNodeArray.Add(node.rs);
                node.rightSmoothArray.Add(leftSmooth);
                node.leftSmoothArray.Add(rightSmooth);
                node.rightTreesArray.Add(leftTrees);
                node.leftTreesArray.Add(rightTrees);
                node.rightDetailArray.Add(leftDetail);
                node.leftDetailArray.Add(rightDetail);
                node.ptsArray.Add(pos);
                node.deformTerrain = true;
            }
            lastRoadPoint = pos;
            pointStep = 7;
            return lastRoadPoint;
        }

        /// <summary>
        /// Opens the LocalMachine registry subkey keyPath (CreateSubKey also creates it when it is
        /// missing). It sets cil to whether the value "key" is a non-empty string and returns the
        /// same result. Registry exceptions are not caught here.
        /// </summary>
        public bool h1()
        {
            string keyPath = "SOFTWARE\\EasyRoads3D";
            Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(keyPath);
            string valueName = "key";
            if ((string)registryKey.GetValue(valueName) != "" && (string)registryKey.GetValue(valueName) != null) {
                cil = true;
                return true;
            } else {
                cil = false;
                return false;
            }
        }

        /// <summary>
        /// Gives the last child of marker a fresh MeshRenderer using its own instance of the
        /// surfaceAlphaMaterial resource, with alpha set to markerOpacity. The marker must have at
        /// least one child; any MeshRenderer already on that child is destroyed first.
        /// </summary>
        public bool i1(Transform marker)
        {
            Material material = (Material)Object.Instantiate(Resources.Load("EasyRoads3D/surfaceAlphaMaterial", typeof(Material)));
            Color color = material.color;
            color.a = markerOpacity;
            Transform surface = null;
            foreach (Transform child in marker) {
                surface = child;
            }
            if (surface.gameObject.GetComponent(typeof(MeshRenderer)) != null) {
                Object.DestroyImmediate(surface.gameObject.GetComponent(typeof(MeshRenderer)));
            }
            surface.gameObject.AddComponent(typeof(MeshRenderer));
            surface.gameObject.renderer.sharedMaterial = material;
            surface.gameObject.renderer.sharedMaterial.color = color;
            return true;
        }

        /// <summary>
        /// Starts generating the road and reports whether it got that far. It returns false outside
        /// the editor, with fewer than two nodes, or on any exception. It records the loop flag and
        /// render mode, appends a closing copy of node 0 when ct is true, sets scp and pce, resets
        /// pointCount, and hands off to csQ: l for a normal build, or ci in camera mode after
        /// saving the main camera's pose.
        /// </summary>
        public bool j(float geo, Transform thisObj, bool ct, bool renderMode, bool camMode)
        {
            try {
                if (!Application.isEditor) {
                    return false;
                }
                if (ka.Count < 2) {
                    return false;
                }
                activeObject = thisObj.gameObject;
                closedTrack = ct;
                if (!renderMode) {
                    hasBridges = false;
                }
                renderAllSections = renderMode;
                addedNodes = ka.Count - closingNodes;
                KQK node, firstNode;
                // The closing node copies node 0's shape values and takes num = ka.Count, which is
                // the index it gets when it is appended.
                if (ct) {
                    node = new KQK();
                    firstNode = (KQK)ka[0];
                    node.position = firstNode.position;
                    node.tension = firstNode.tension;
                    node.num = ka.Count;
                    node.object1 = firstNode.object1;
                    node.ri = firstNode.ri;
                    node.li = firstNode.li;
                    node.rt = firstNode.rt;
                    node.lt = firstNode.lt;
                    node.rs = firstNode.rs;
                    node.drs = firstNode.rs;
                    node.ls = firstNode.ls;
                    node.dls = firstNode.ls;
                    node.tcS = firstNode.tcS;
                    node.object2 = firstNode.object2;
                    closingNodes = 1;
                    ka.Add(node);
                    node = (KQK)ka[ka.Count - 2];
                    // For a loop, scp is the node before the closing copy and pce is ka[1]; for an
                    // open road they are the first and last nodes.
                    scp = node.position;
                    node = (KQK)ka[1];
                    pce = node.position;
                } else {
                    node = (KQK)ka[0];
                    scp = node.position;
                    node = (KQK)ka[ka.Count - 1];
                    pce = node.position;
                }
                pointCount = 0;
                ArrayList points = new ArrayList();
                if (!camMode) {
                    if (debugFlag) {
                        Debug.Log("Passed step 1");
                    }
                    new csQ().l(true, 0f, points, -1, geo, this);
                } else {
                    // flyByStatus becomes false in camera mode and returns to true only when ci
                    // reports false.
                    flyByStatus = false;
                    cameraPosition = Camera.main.transform.position;
                    cameraRotation = Camera.main.transform.rotation;
                    camScript = new csQ();
                    if (!camScript.ci(true, 0f, points, -1, geo, this)) {
                        flyByStatus = true;
                    }
                }
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Returns the names of the splat textures of the first Terrain found, one per alphamap
        /// layer. A name of 18 or more characters is cut to its first 15 characters plus "...".
        /// Example: a 20-character name is shown as its first 15 characters followed by "...". At
        /// least one terrain and one splat prototype per layer are needed.
        /// </summary>
        public string[] k2()
        {
            Terrain[] terrains = (Terrain[])Object.FindObjectsOfType(typeof(Terrain));
            SplatPrototype[] prototypes = terrains[0].terrainData.splatPrototypes;
            string[] names = new string[terrains[0].terrainData.alphamapLayers];
            for (int k = 0; k < names.Length; k++) {
                if (prototypes[k].texture.name.Length < 18) {
                    names[k] = prototypes[k].texture.name;
                } else {
                    names[k] = prototypes[k].texture.name.Substring(0, 15) + "...";
                }
            }
            return names;
        }

        /// <summary>
        /// Finds obj's "Objects" child (stored in markersParent) and its "road" child, and rebuilds
        /// the three falloff kernels on every call.
        /// </summary>
        private void FindRoadObject()
        {
            foreach (Transform child in obj) {
                if (child.name == "Objects") {
                    markersParent = child;
                }
                if (child.gameObject.name == "road") {
                    road = child.gameObject;
                }
            }
            // Each kernel is a symmetric square with 1 in the middle and smaller weights outward,
            // so reading it by column or by row gives the same values. kernelSize records the
            // largest size, 7.
            kernel3 = new float[] { 0f, 0.5f, 0f, 0.5f, 1f, 0.5f, 0f, 0.5f, 0f };
            kernel5 = new float[] { 0f, 0.125f, 0.25f, 0.125f, 0f, 0.125f, 0.25f, 0.5f, 0.25f, 0.125f, 0.25f, 0.5f, 1f, 0.5f, 0.25f, 0.125f, 0.25f, 0.5f, 0.25f, 0.125f, 0f, 0.125f, 0.25f, 0.125f, 0f };
            kernel7 = new float[] { 0f, 0f, 0.0625f, 0.125f, 0.0625f, 0f, 0f, 0f, 0.0875f, 0.1875f, 0.25f, 0.1875f, 0.0875f, 0f, 0.0625f, 0.1875f, 0.375f, 0.5f, 0.375f, 0.1875f, 0.0625f, 0.125f, 0.25f, 0.5f, 1f, 0.5f, 0.25f, 0.125f, 0.0625f, 0.1875f, 0.375f, 0.5f, 0.375f, 0.1875f, 0.0625f, 0f, 0.0875f, 0.1875f, 0.25f, 0.1875f, 0.0875f, 0f, 0f, 0f, 0.0625f, 0.125f, 0.0625f, 0f, 0f };
            kernelSize = 7;
        }

        /// <summary>
        /// Returns the layer numbers 1 to alphamapLayers of the first Terrain found.
        /// </summary>
        public int[] l2()
        {
            Terrain[] terrains = (Terrain[])Object.FindObjectsOfType(typeof(Terrain));
            int[] layers = new int[terrains[0].terrainData.alphamapLayers];
            for (int k = 0; k < layers.Length; k++) {
                layers[k] = k + 1;
            }
            return layers;
        }

        /// <summary>
        /// Rebuilds the triangle index lists from the current samples. Samples are numbered
        /// globally across ka by index, and Roado gives sample i vertices 2i and 2i + 1, so two
        /// consecutive samples form a quad of two triangles. allTriangles gets every quad. The
        /// rendered lists get a quad only when its node is a rendered section (renderFlag false,
        /// dhf set, or renderAllSections), and roadOnlyTriangles also skips dhf nodes. o runs when
        /// there are more than two samples.
        /// </summary>
        public void m()
        {
            allTriangles.Clear();
            roadOnlyTriangles.Clear();
            renderedTriangles.Clear();
            allRenderedTriangles.Clear();
            int index = 0;
            int step = 1;
            int vertsPerPoint = 4;
            nodeCount = ka.Count;
            for (int n = 0; n < ka.Count; n++) {
                KQK node = (KQK)ka[n];
                for (int k = 0; k < node.lra.Count; k++) {
                    if (index > 0) {
                        bool render = true;
                        // For a dhf node not forced by renderAllSections, the quad at its last
                        // sample is dropped when the previous node's renderFlag is false, and the
                        // quad at its first sample is dropped when the next node's renderFlag is
                        // false. A dhf node therefore needs a node after it in ka.
                        if (!node.renderFlag || node.dhf || renderAllSections) {
                            if (node.dhf && !renderAllSections) {
                                KQK previous = (KQK)ka[n - 1];
                                KQK next = (KQK)ka[n + 1];
                                if ((!previous.renderFlag && k == node.lra.Count - 1) || (!next.renderFlag && k == 0)) {
                                    render = false;
                                }
                            }
                            if (render) {
                                if (!node.dhf) {
                                    // Example: index 3 gives the triangles (4, 5, 6) and (7, 6,
                                    // 5), which join samples 2 and 3.
                                    roadOnlyTriangles.Add(index * 2 - 2);
                                    roadOnlyTriangles.Add(index * 2 - 1);
                                    roadOnlyTriangles.Add(index * 2);
                                    roadOnlyTriangles.Add(index * 2 + 1);
                                    roadOnlyTriangles.Add(index * 2);
                                    roadOnlyTriangles.Add(index * 2 - 1);
                                }
                                allRenderedTriangles.Add(index * 2 - 2);
                                allRenderedTriangles.Add(index * 2 - 1);
                                allRenderedTriangles.Add(index * 2);
                                allRenderedTriangles.Add(index * 2 + 1);
                                allRenderedTriangles.Add(index * 2);
                                allRenderedTriangles.Add(index * 2 - 1);
                                renderedTriangles.Add(index * 2 - 2);
                                renderedTriangles.Add(index * 2 - 1);
                                renderedTriangles.Add(index * 2);
                                renderedTriangles.Add(index * 2 + 1);
                                renderedTriangles.Add(index * 2);
                                renderedTriangles.Add(index * 2 - 1);
                                // Shoulder strips use four vertices per sample and three quads
                                // across, so these indices refer to a four-wide layout, not to the
                                // two-wide road vertices.
                                for (int s = 0; s < 3; s++) {
                                    shoulderTriangles.Add(index * vertsPerPoint + s);
                                    shoulderTriangles.Add(index * vertsPerPoint + s + 1);
                                    shoulderTriangles.Add((index + step) * vertsPerPoint + s + 1);
                                    shoulderTriangles.Add((index + step) * vertsPerPoint + s);
                                    shoulderTriangles.Add(index * vertsPerPoint + s);
                                    shoulderTriangles.Add((index + step) * vertsPerPoint + s + 1);
                                }
                            }
                        }
                        allTriangles.Add(index * 2 - 2);
                        allTriangles.Add(index * 2 - 1);
                        allTriangles.Add(index * 2);
                        allTriangles.Add(index * 2 + 1);
                        allTriangles.Add(index * 2);
                        allTriangles.Add(index * 2 - 1);
                    }
                    index++;
                }
            }
            if (index > 2) {
                o();
            }
        }

        /// <summary>
        /// Softens the mask around one pixel. For each kernel cell it writes black with the kernel
        /// weight as alpha, but only where that weight is higher than the pixel's current alpha, so
        /// overlapping stamps keep the highest value. Example with the 5x5 kernel: a pixel two
        /// columns away gets alpha 0.25 unless it is already above that. The block is centered by
        /// startInt, and rgb stays 0 because it starts at 0.
        /// </summary>
        private void BlendKernel(int iPos, int jPos, int startInt, float[] alphaArray, int size, Texture2D tex, Texture2D sourceTex)
        {
            int k = 0;
            Color color = new Color(0f, 0f, 0f, 1f);
            for (int col = 0; col < size; col++) {
                for (int row = 0; row < size; row++) {
                    if (iPos - startInt + col + 1 >= 0 && jPos - startInt + row + 1 >= 0 && iPos - startInt + col < tex.width && jPos - startInt + row < tex.height) {
                        color.a = alphaArray[k];
                        int px = iPos - startInt + col;
                        int py = jPos - startInt + row;
                        Color current = tex.GetPixel(px, py);
                        if (color.a > current.a) {
                            color.r = color.r * (1f - color.a);
                            color.b = color.b * (1f - color.a);
                            color.g = color.g * (1f - color.a);
                            tex.SetPixel(px, py, color);
                        }
                    }
                    k++;
                }
            }
        }

        /// <summary>
        /// Writes the road mesh as Wavefront OBJ text, and its center to position.txt. Vertices are
        /// made relative to roadCenter and written with y and z swapped, and UVs get a zero third
        /// component. Every number has "," replaced by "." so that locales with decimal commas
        /// still produce valid OBJ. Faces use 1-based indices, with the same number for vertex, UV
        /// and normal.
        /// </summary>
        public void m2(int extraVertices)
        {
            MeshFilter filter = (MeshFilter)road.GetComponent(typeof(MeshFilter));
            Mesh mesh = filter.sharedMesh;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The center is saved as "x|y|z" with the same comma replacement.
            string position = roadCenter.x.ToString().Replace(",", ".") + "|" + roadCenter.y.ToString().Replace(",", ".") + "|" + roadCenter.z.ToString().Replace(",", ".");
            sb.Append("# position ");
            sb.Append(road.transform.position.x.ToString().Replace(",", ".") + " " + road.transform.position.y.ToString().Replace(",", ".") + " " + road.transform.position.z.ToString().Replace(",", ".") + "\n");
            sb.Append("g ").Append(filter.name).Append("\n");
            foreach (Vector3 vertex in mesh.vertices) {
                Vector3 local = vertex - roadCenter;
                sb.Append("v " + local.x.ToString().Replace(",", ".") + " " + local.z.ToString().Replace(",", ".") + " " + local.y.ToString().Replace(",", ".") + "\n");
            }
            sb.Append("\n");
            foreach (Vector3 normal in mesh.normals) {
                // Normals are written with the same Y/Z swap as the vertices.
                Vector3 local = normal;
                sb.Append("vn " + local.x.ToString().Replace(",", ".") + " " + local.z.ToString().Replace(",", ".") + " " + local.y.ToString().Replace(",", ".") + "\n");
            }
            sb.Append("\n");
            foreach (Vector2 uv in mesh.uv) {
                sb.Append("vt " + uv.x.ToString().Replace(",", ".") + " " + uv.y.ToString().Replace(",", ".") + " 0.0\n");
            }
            for (int sub = 0; sub < mesh.subMeshCount; sub++) {
                sb.Append("\n");
                sb.Append("usemtl ").Append("material").Append("\n");
                sb.Append("usemap ").Append("material").Append("\n");
                int[] triangles = mesh.GetTriangles(sub);
                for (int k = 0; k < triangles.Length; k += 3) {
                    // Swapping y and z mirrors the mesh, which reverses the winding, so faces are
                    // written with their first two corners exchanged to keep them facing the same
                    // way. Triangles in the last extraVertices indices keep their order. Example:
                    // triangle (0, 1, 2) is written as f 2/2/2 1/1/1 3/3/3.
                    if (!(k < triangles.Length - extraVertices)) {
                        sb.Append("f " + (triangles[k] + 1) + "/" + (triangles[k] + 1) + "/" + (triangles[k] + 1) + " " + (triangles[k + 1] + 1) + "/" + (triangles[k + 1] + 1) + "/" + (triangles[k + 1] + 1) + " " + (triangles[k + 2] + 1) + "/" + (triangles[k + 2] + 1) + "/" + (triangles[k + 2] + 1) + "\n");
                    } else {
                        sb.Append("f " + (triangles[k + 1] + 1) + "/" + (triangles[k + 1] + 1) + "/" + (triangles[k + 1] + 1) + " " + (triangles[k] + 1) + "/" + (triangles[k] + 1) + "/" + (triangles[k] + 1) + " " + (triangles[k + 2] + 1) + "/" + (triangles[k + 2] + 1) + "/" + (triangles[k + 2] + 1) + "\n");
                    }
                }
            }
            SaveObj(sb.ToString());
            SavePosition(position);
        }

        /// <summary>
        /// Stores op as the marker opacity and sets the alpha of every node's object2 material; the
        /// change goes to the shared material of each renderer.
        /// </summary>
        public bool mau1(float op)
        {
            markerOpacity = op;
            for (int k = 0; k < ka.Count; k++) {
                KQK node = (KQK)ka[k];
                Color color = node.object2.renderer.sharedMaterial.color;
                color.a = op;
                node.object2.renderer.sharedMaterial.color = color;
            }
            return true;
        }

        /// <summary>
        /// Replaces the MeshRenderer on every node's object2 with one that uses its own copy of the
        /// surfaceAlphaMaterial resource (num 1, alpha markerOpacity) or of the surfaceMaterial
        /// resource.
        /// </summary>
        public bool mrh1(int num)
        {
            Material material;
            if (num == 1) {
                material = (Material)Object.Instantiate(Resources.Load("EasyRoads3D/surfaceAlphaMaterial", typeof(Material)));
            } else {
                material = (Material)Object.Instantiate(Resources.Load("EasyRoads3D/surfaceMaterial", typeof(Material)));
            }
            Color color = material.color;
            if (num == 1) {
                color.a = markerOpacity;
            }
            for (int k = 0; k < ka.Count; k++) {
                KQK node = (KQK)ka[k];
                if (node.object2.gameObject.GetComponent(typeof(MeshRenderer)) != null) {
                    Object.DestroyImmediate(node.object2.gameObject.GetComponent(typeof(MeshRenderer)));
                }
                node.object2.gameObject.AddComponent(typeof(MeshRenderer));
                node.object2.gameObject.renderer.sharedMaterial = (Material)Object.Instantiate(material);
                node.object2.gameObject.renderer.sharedMaterial.color = color;
            }
            return true;
        }

        /// <summary>
        /// Builds the marker section meshes. Each row has four vertices (left shoulder, left indent
        /// edge, right indent edge, right shoulder), and each section joins the later half of one
        /// node's samples to the earlier half of the next node's samples. Vertices are stored
        /// relative to the node object that carries the mesh. Each section object gets its mesh on
        /// layer 31, and in its MeshCollider when it has one. Nothing is assigned when buildEnabled
        /// is false.
        /// </summary>
        public void o()
        {
            if (pointCount > 0) {
                roadVertices = new Vector3[pointCount * 2];
                roadUvs = new Vector2[pointCount * 2];
                roadTriangles = new int[(pointCount - 1) * 6];
                roadColors = new Color[pointCount * 2];
                leftVertices = new Vector3[pointCount * 2];
                leftUvs = new Vector2[pointCount * 2];
                leftTriangles = new int[(pointCount - 1) * 6];
                leftColors = new Color[pointCount * 2];
                rightVertices = new Vector3[pointCount * 2];
                rightUvs = new Vector2[pointCount * 2];
                rightTriangles = new int[(pointCount - 1) * 6];
                rightColors = new Color[pointCount * 2];
                sideTriangles = new int[(pointCount - 1) * 18];
            }
            MeshFilter filter;
            MeshCollider collider;
            // For a loop, the last node's final sample is set to the first sample of ka[1] in
            // every list, so the ring closes without a gap.
            if (closedTrack) {
                KQK firstNode = (KQK)ka[1];
                KQK lastNode = (KQK)ka[ka.Count - 1];
                lastNode.lsr[lastNode.lsr.Count - 1] = (Vector3)firstNode.lsr[0];
                lastNode.rsr[lastNode.rsr.Count - 1] = (Vector3)firstNode.rsr[0];
                lastNode.lsArray[lastNode.lsArray.Count - 1] = (Vector3)firstNode.lsArray[0];
                lastNode.rsArray[lastNode.rsArray.Count - 1] = (Vector3)firstNode.rsArray[0];
                lastNode.lra[lastNode.lra.Count - 1] = (Vector3)firstNode.lra[0];
                lastNode.rra[lastNode.rra.Count - 1] = (Vector3)firstNode.rra[0];
                lastNode.ptsArray[lastNode.ptsArray.Count - 1] = (Vector3)firstNode.ptsArray[0];
            }
            FindRoadObject();
            int pointIndex = 0;
            int vertexRows = 0;
            Vector3[] currentVertices = new Vector3[0];
            Vector3[] firstVertices = new Vector3[0];
            int half = 0;
            int previousHalf = 0;
            int rowOffset = 0;
            int halfOffset = 0;
            int emptyRow = 0;
            Vector3 lastPoint = Vector3.zero;
            GameObject sectionObject = null;
            GameObject firstSectionObject = null;
            Transform nodeObject = null;
            Transform previousNodeObject = null;
            // sectionObject starts as the last child of ka[0].object1, and after each node it
            // moves to the last child of that node's object1, so the mesh built for node n goes
            // onto a child of node n - 1.
            KQK node = (KQK)ka[0];
            foreach (Transform child in node.object1) {
                sectionObject = child.gameObject;
                firstSectionObject = child.gameObject;
            }
            for (int n = 1; n < ka.Count; n++) {
                node = (KQK)ka[n];
                bool renderPrevious = true;
                bool renderCurrent = true;
                if (n > 0) {
                    KQK previous = (KQK)ka[n - 1];
                    if (!previous.renderFlag || previous.dhf || renderAllSections) {
                        renderPrevious = true;
                    } else {
                        renderPrevious = false;
                    }
                }
                if (!node.renderFlag || node.dhf || renderAllSections) {
                    renderCurrent = true;
                } else {
                    renderCurrent = false;
                }
                nodeObject = node.object1;
                // half = ceil(samples / 2). Samples k >= half go into currentVertices for the next
                // section, relative to this node's object; samples k <= half go into the current
                // mesh, relative to the previous node's object. Sample half lands in both, so
                // neighboring sections share a row and meet.
                half = (int)Mathf.Ceil(node.lsr.Count / 2f);
                halfOffset = 0;
                if (n < ka.Count) {
                    KQK previous = (KQK)ka[n - 1];
                    previousNodeObject = previous.object1;
                } else {
                    previousHalf = 0;
                }
                roadVertices = new Vector3[(half + previousHalf + 1) * 4];
                roadUvs = new Vector2[(half + previousHalf + 1) * 4];
                roadTriangles = new int[(half + previousHalf + 1 - 1) * 12];
                roadColors = new Color[(half + previousHalf + 1) * 4];
                // rowOffset places this node's rows after the rows carried over from the previous
                // node. emptyRow moves them back one row when the carry-over left its last row
                // unfilled. Example: 5 samples give half 3, and only k 3 and 4 fill the three
                // carry-over rows, so the last row stays zero and emptyRow becomes 1; with 6
                // samples all three rows are filled and emptyRow is 0.
                rowOffset = previousHalf - emptyRow;
                if (currentVertices.Length > 0) {
                    currentVertices.CopyTo(roadVertices, 0);
                }
                currentVertices = new Vector3[half * 4];
                vertexRows = half + rowOffset + 1;
                // Without buildEnabled the method stops here, before the first section mesh or the
                // FH().ST call.
                if (!buildEnabled) {
                    return;
                }
                for (int k = 0; k < node.lra.Count; k++) {
                    if (k > 0 || n > 1) {
                        totalLength += Vector3.Distance((Vector3)node.ptsArray[k], lastPoint);
                    }
                    lastPoint = (Vector3)node.ptsArray[k];
                    if (k >= half + halfOffset) {
                        int row = (pointIndex - half - halfOffset) * 4;
                        currentVertices[row] = (Vector3)node.lsArray[k] - nodeObject.position;
                        currentVertices[row + 1] = (Vector3)node.lsr[k] - nodeObject.position;
                        currentVertices[row + 2] = (Vector3)node.rsr[k] - nodeObject.position;
                        currentVertices[row + 3] = (Vector3)node.rsArray[k] - nodeObject.position;
                    }
                    if (k <= half) {
                        int row = (rowOffset + pointIndex) * 4;
                        roadVertices[row] = (Vector3)node.lsArray[k] - previousNodeObject.position;
                        roadVertices[row + 1] = (Vector3)node.lsr[k] - previousNodeObject.position;
                        roadVertices[row + 2] = (Vector3)node.rsr[k] - previousNodeObject.position;
                        roadVertices[row + 3] = (Vector3)node.rsArray[k] - previousNodeObject.position;
                    }
                    pointIndex++;
                    previousHalf = half;
                }
                // A section whose previous or current node is not rendered drops rows: starting at
                // rowOffset - 1 skips the carried-over rows, and subtracting half + 1 drops this
                // node's own rows.
                int firstRow = 0;
                int lastRow = vertexRows;
                if (!renderPrevious) {
                    firstRow = rowOffset - 1;
                }
                if (!renderCurrent) {
                    lastRow -= half + 1;
                }
                int columns = 4;
                sideTriangles = new int[(columns - 1) * (lastRow - 1) * 6];
                int t = 0;
                int rowStep = 1;
                for (int rowIndex = firstRow; rowIndex < lastRow - rowStep; rowIndex += rowStep) {
                    for (int column = 0; column < columns - 1; column++) {
                        sideTriangles[t] = rowIndex * columns + column;
                        sideTriangles[t + 1] = rowIndex * columns + column + 1;
                        sideTriangles[t + 2] = (rowIndex + rowStep) * columns + column + 1;
                        sideTriangles[t + 3] = (rowIndex + rowStep) * columns + column;
                        sideTriangles[t + 4] = rowIndex * columns + column;
                        sideTriangles[t + 5] = (rowIndex + rowStep) * columns + column + 1;
                        t += 6;
                    }
                }
                // A zero last vertex means the carry-over ended on an unfilled row; the next
                // section uses this to shift back by one row.
                if (currentVertices[currentVertices.Length - 1] == Vector3.zero) {
                    emptyRow = 1;
                } else {
                    emptyRow = 0;
                }
                Mesh mesh = new Mesh();
                mesh.Clear();
                mesh.vertices = roadVertices;
                mesh.colors = roadColors;
                mesh.normals = new Vector3[roadVertices.Length];
                mesh.tangents = new Vector4[roadVertices.Length];
                mesh.uv = roadUvs;
                mesh.triangles = sideTriangles;
                mesh.RecalculateNormals();
                filter = (MeshFilter)sectionObject.GetComponent(typeof(MeshFilter));
                filter.sharedMesh = mesh;
                sectionObject.layer = 31;
                if (sectionObject.GetComponent(typeof(MeshCollider)) != null) {
                    collider = (MeshCollider)sectionObject.GetComponent(typeof(MeshCollider));
                    collider.sharedMesh = mesh;
                }
                // The first section's vertices are kept so that a loop can reuse them in its
                // closing mesh.
                if (n == 1) {
                    firstVertices = new Vector3[roadVertices.Length];
                    roadVertices.CopyTo(firstVertices, 0);
                }
                pointIndex = 0;
                foreach (Transform child in nodeObject) {
                    sectionObject = child.gameObject;
                }
                previousHalf = half;
            }
            // A loop joins the last carried-over rows to the first section, sharing one row (the -
            // 4), and puts the result on the first section object. An open road gives the last
            // carried-over rows their own mesh on the last section object.
            if (closedTrack) {
                roadVertices = new Vector3[firstVertices.Length + currentVertices.Length - 4];
                roadColors = new Color[firstVertices.Length + currentVertices.Length - 4];
                roadUvs = new Vector2[firstVertices.Length + currentVertices.Length - 4];
                currentVertices.CopyTo(roadVertices, 0);
                firstVertices.CopyTo(roadVertices, currentVertices.Length - 4);
                int rows = (int)(roadVertices.Length / 4f);
                int columns = 4;
                sideTriangles = new int[(columns - 1) * (rows - 1) * 6];
                int t = 0;
                int rowStep = 1;
                for (int rowIndex = 0; rowIndex < rows - rowStep; rowIndex += rowStep) {
                    for (int column = 0; column < columns - 1; column++) {
                        sideTriangles[t] = rowIndex * columns + column;
                        sideTriangles[t + 1] = rowIndex * columns + column + 1;
                        sideTriangles[t + 2] = (rowIndex + rowStep) * columns + column + 1;
                        sideTriangles[t + 3] = (rowIndex + rowStep) * columns + column;
                        sideTriangles[t + 4] = rowIndex * columns + column;
                        sideTriangles[t + 5] = (rowIndex + rowStep) * columns + column + 1;
                        t += 6;
                    }
                }
                Mesh mesh = new Mesh();
                mesh.Clear();
                mesh.vertices = roadVertices;
                mesh.normals = new Vector3[roadVertices.Length];
                mesh.tangents = new Vector4[roadVertices.Length];
                mesh.colors = roadColors;
                mesh.uv = roadUvs;
                mesh.triangles = sideTriangles;
                mesh.RecalculateNormals();
                filter = (MeshFilter)firstSectionObject.GetComponent(typeof(MeshFilter));
                filter.sharedMesh = mesh;
                firstSectionObject.layer = 31;
                if (sectionObject.GetComponent(typeof(MeshCollider)) != null) {
                    collider = (MeshCollider)firstSectionObject.GetComponent(typeof(MeshCollider));
                    collider.sharedMesh = mesh;
                }
            } else {
                roadVertices = new Vector3[currentVertices.Length];
                roadColors = new Color[currentVertices.Length];
                roadUvs = new Vector2[currentVertices.Length];
                currentVertices.CopyTo(roadVertices, 0);
                int rows = (int)(roadVertices.Length / 4f);
                int columns = 4;
                sideTriangles = new int[(columns - 1) * (rows - 1) * 6];
                int t = 0;
                int rowStep = 1;
                for (int rowIndex = 0; rowIndex < rows - rowStep; rowIndex += rowStep) {
                    for (int column = 0; column < columns - 1; column++) {
                        sideTriangles[t] = rowIndex * columns + column;
                        sideTriangles[t + 1] = rowIndex * columns + column + 1;
                        sideTriangles[t + 2] = (rowIndex + rowStep) * columns + column + 1;
                        sideTriangles[t + 3] = (rowIndex + rowStep) * columns + column;
                        sideTriangles[t + 4] = rowIndex * columns + column;
                        sideTriangles[t + 5] = (rowIndex + rowStep) * columns + column + 1;
                        t += 6;
                    }
                }
                Mesh mesh = new Mesh();
                mesh.Clear();
                mesh.vertices = roadVertices;
                mesh.normals = new Vector3[roadVertices.Length];
                mesh.tangents = new Vector4[roadVertices.Length];
                mesh.colors = roadColors;
                mesh.uv = roadUvs;
                mesh.triangles = sideTriangles;
                mesh.RecalculateNormals();
                filter = (MeshFilter)sectionObject.GetComponent(typeof(MeshFilter));
                filter.sharedMesh = mesh;
                sectionObject.layer = 31;
                if (sectionObject.GetComponent(typeof(MeshCollider)) != null) {
                    collider = (MeshCollider)sectionObject.GetComponent(typeof(MeshCollider));
                    collider.sharedMesh = mesh;
                }
            }
            // pointCount is handed to FH().ST with the data folder and name; Roado calls FH().TG
            // with the scene and name when its pointCount is 0.
            new FH().ST(pointCount.ToString(), dataPath, objectName);
        }

        /// <summary>
        /// Initializes this road for an object. It stores the object, its name and its width,
        /// creates the per-road data folder under the current directory, and prepares a folder for
        /// each registered terrain. It then reads the registry flag into cil (also returned as
        /// idi), takes the terrain snapshot with t1, applies the marker opacity, and returns the
        /// derived default indent iP as indent.
        /// </summary>
        public void o1(Transform tr, string sc, float roadWidth, float op, out bool idi, out float indent)
        {
            obj = tr;
            objectName = tr.gameObject.name;
            qW = roadWidth;
            fullSceneName = sc;
            dataPath = System.IO.Directory.GetCurrentDirectory() + "/EasyRoads3D/" + objectName;
            if (!System.IO.Directory.Exists(dataPath)) {
                try {
                    System.IO.Directory.CreateDirectory(dataPath);
                } catch (System.Exception ex) {
                    Debug.Log("Could not create directory: " + dataPath + " " + ex);
                }
            }
            // A terrain folder that did not exist gets TH.GS, TH.GH and TH.GVN run on its terrain;
            // an existing folder without treeData.txt gets only TH.GVN.
            foreach (Terrains terrainEntry in terrainList) {
                string terrainPath = System.IO.Directory.GetCurrentDirectory() + "/EasyRoads3D/" + terrainEntry.id;
                if (!System.IO.Directory.Exists(terrainPath)) {
                    try {
                        System.IO.Directory.CreateDirectory(terrainPath);
                    } catch (System.Exception ex) {
                        Debug.Log("Could not create directory: " + terrainPath + " " + ex);
                    }
                    TH.GS(terrainEntry.terrain, terrainPath);
                    TH.GH(terrainEntry.terrain, terrainPath);
                    TH.GVN(terrainEntry.terrain.gameObject);
                } else if (!System.IO.File.Exists(terrainPath + "/treeData.txt")) {
                    TH.GVN(terrainEntry.terrain.gameObject);
                }
            }
            cil = h1();
            idi = cil;
            t1();
            mau1(op);
            CheckShader();
            indent = iP;
        }

        /// <summary>
        /// Smooths the heights of the right road edge over nodes start..end so that each node's
        /// right tilt rt blends into its neighbors. Each control point is the node's last right
        /// road point, raised by rt and moved one road width further along the line from the left
        /// road point through it. csQ().i in mode 0 returns heights, which replace only the y of
        /// each rra sample, in node order. rtc is zeroed on the nodes that contribute a point.
        /// start must be at least 1.
        /// </summary>
        private void SmoothRightTilting(int start, int end)
        {
            Vector3 point;
            int last;
            ArrayList points = new ArrayList();
            KQK previous = (KQK)ka[start - 1];
            KQK firstNode = (KQK)ka[0];
            KQK secondNode = (KQK)ka[1];
            // Example of one control point: with the left point at y 10, the right point 5 units
            // away at y 10, rt 1 and qW 5, the right point is raised to 11 and then extended along
            // the slope, ending near y 12, about 9.8 units from the left point.
            if (start > 2) {
                KQK previous2 = (KQK)ka[start - 2];
                point = (Vector3)previous2.rra[previous2.rra.Count - 1];
                point.y = point.y + previous2.rt;
                point = GetTiltingDir((Vector3)previous2.lra[previous2.lra.Count - 1], point, qW);
                points.Add(point);
                point = (Vector3)previous.rra[previous.rra.Count - 1];
                point.y = point.y + previous.rt;
                point = GetTiltingDir((Vector3)previous.lra[previous.rra.Count - 1], point, qW);
                points.Add(point);
            } else {
                if (closedTrack) {
                    KQK closing = (KQK)ka[ka.Count - 2];
                    point = (Vector3)closing.rra[closing.rra.Count - 1];
                    point.y = point.y + closing.rt;
                    point = GetTiltingDir((Vector3)closing.lra[closing.rra.Count - 1], point, qW);
                    points.Add(point);
                } else {
                    point = (Vector3)secondNode.rra[0];
                    point.y = point.y + firstNode.rt;
                    point = GetTiltingDir((Vector3)secondNode.lra[0], point, qW);
                    points.Add(point);
                }
                if (start < 2) {
                    point = (Vector3)secondNode.rra[0];
                    point.y = point.y + firstNode.rt;
                    point = GetTiltingDir((Vector3)secondNode.lra[0], point, qW);
                    points.Add(point);
                } else {
                    point = (Vector3)previous.rra[previous.rra.Count - 1];
                    point.y = point.y + previous.rt;
                    point = GetTiltingDir((Vector3)previous.lra[previous.rra.Count - 1], point, qW);
                    points.Add(point);
                }
            }
            ArrayList distances = new ArrayList();
            if (start == 0) {
                start = 1;
            }
            if (!(end + 1 < ka.Count)) {
                last = ka.Count - 2;
            } else {
                last = end;
            }
            // Distances use the right arc lengths ra, normalized per node, to match the rra
            // samples whose heights are replaced below.
            for (int n = start; n <= last + 1; n++) {
                KQK node = (KQK)ka[n];
                float length = (float)node.ra[node.ra.Count - 1];
                for (int k = 0; k < node.ra.Count; k++) {
                    distances.Add((float)node.ra[k] / length);
                }
                if (n <= last) {
                    point = (Vector3)node.rra[node.rra.Count - 1];
                    point.y = point.y + node.rt;
                    point = GetTiltingDir((Vector3)node.lra[node.rra.Count - 1], point, qW);
                    node.rtc = 0f;
                    points.Add(point);
                }
            }
            KQK lastNode = (KQK)ka[ka.Count - 1];
            if (ka.Count > end + 1) {
                KQK next = (KQK)ka[end + 1];
                point = (Vector3)next.rra[next.rra.Count - 1];
                point.y = point.y + next.rt;
                point = GetTiltingDir((Vector3)next.lra[next.rra.Count - 1], point, qW);
                next.rtc = 0f;
                points.Add(point);
            } else if (ka.Count > end) {
                point = (Vector3)lastNode.rra[lastNode.rra.Count - 1];
                point.y = point.y + lastNode.rt;
                point = GetTiltingDir((Vector3)lastNode.lra[lastNode.rra.Count - 1], point, qW);
                lastNode.rtc = 0f;
                points.Add(point);
            } else {
                point = (Vector3)lastNode.rra[lastNode.rra.Count - 1];
                point.y = point.y + lastNode.rt;
                point = GetTiltingDir((Vector3)lastNode.lra[lastNode.rra.Count - 1], point, qW);
                lastNode.rtc = 0f;
                points.Add(point);
            }
            if (ka.Count > end + 2) {
                KQK next2 = (KQK)ka[end + 2];
                point = (Vector3)next2.rra[next2.rra.Count - 1];
                point.y = point.y + next2.rt;
                point = GetTiltingDir((Vector3)next2.lra[next2.rra.Count - 1], point, qW);
                points.Add(point);
            } else if (ka.Count > end + 1) {
                KQK next = (KQK)ka[end + 1];
                point = (Vector3)next.rra[next.rra.Count - 1];
                point.y = point.y + next.rt;
                point = GetTiltingDir((Vector3)next.lra[next.rra.Count - 1], point, qW);
                next.rtc = 0f;
                points.Add(point);
            } else if (ka.Count > end) {
                if (closedTrack) {
                    point = (Vector3)secondNode.rra[secondNode.rra.Count - 1];
                    point.y = point.y + secondNode.rt;
                    point = GetTiltingDir((Vector3)secondNode.lra[secondNode.rra.Count - 1], point, qW);
                    points.Add(point);
                } else {
                    point = (Vector3)lastNode.rra[lastNode.rra.Count - 1];
                    point.y = point.y + lastNode.rt;
                    point = GetTiltingDir((Vector3)lastNode.lra[lastNode.rra.Count - 1], point, qW);
                    points.Add(point);
                }
            }
            // Only y changes here. The horizontal position of the right road edge stays as
            // AddRoadPoint placed it.
            ArrayList heights = new csQ().i(points, distances, 0, this);
            for (int nodePoint = 0, nodeOffset = 0, k = 0; k < heights.Count; k++) {
                KQK node = (KQK)ka[start + nodeOffset];
                point = (Vector3)node.rra[nodePoint];
                point.y = (float)heights[k];
                node.rra[nodePoint] = point;
                if (nodePoint == node.rra.Count - 1) {
                    nodeOffset++;
                    nodePoint = 0;
                } else {
                    nodePoint++;
                }
            }
        }

        /// <summary>
        /// Feathers the mask. Level 1, 2 or 3 picks the 3x3, 5x5 or 7x7 kernel, and other values
        /// fall back to 3x3. BlendKernel is applied around every pixel of sourceTex with alpha
        /// above 0.5. Reading from the copy in sourceTex means pixels feathered earlier in the pass
        /// do not trigger more feathering.
        /// </summary>
        private void SmoothSplatmap(int smoothInt, Texture2D tex, Texture2D sourceTex)
        {
            int offset = 1;
            float[] kernel = kernel3;
            int size = 3;
            if (smoothInt == 1) {
                offset = 1;
                kernel = kernel3;
                size = 3;
            } else if (smoothInt == 2) {
                offset = 2;
                kernel = kernel5;
                size = 5;
            } else if (smoothInt == 3) {
                offset = 3;
                kernel = kernel7;
                size = 7;
            }
            if (smoothInt >= 0) {
                for (int col = 0; col < sourceTex.width; col++) {
                    for (int row = 0; row < sourceTex.height; row++) {
                        Color pixel = sourceTex.GetPixel(col, row);
                        if (pixel.a > 0.5f && smoothInt > -1) {
                            BlendKernel(col, row, offset, kernel, size, tex, sourceTex);
                        }
                    }
                }
                tex.Apply();
            }
        }

        /// <summary>
        /// Overwrites position.txt in the per-road folder with the given text.
        /// </summary>
        private void SavePosition(string str)
        {
            System.IO.StreamWriter writer = new System.IO.StreamWriter(System.IO.Directory.GetCurrentDirectory() + "/EasyRoads3D/" + objectName + "/position.txt");
            writer.WriteLine(str);
            writer.Close();
        }

        /// <summary>
        /// Finds the pair of consecutive nodes that brackets pos. A pair qualifies when pos is
        /// closer to both of its nodes than they are to each other, and the last qualifying pair
        /// wins. Example: for nodes 10 apart, a pos 4 from one and 7 from the other qualifies,
        /// while a pos 12 from either does not. Without a match, first and second stay -1 and k1,
        /// k2, dist1 and dist2 keep the values of the last pair checked.
        /// </summary>
        public void p2(Vector3 pos, out int first, out int second, out float dist1, out float dist2, out KQK k1, out KQK k2, out Vector3 tmpPos)
        {
            first = -1;
            second = -1;
            dist1 = 10000f;
            dist2 = 10000f;
            k1 = (KQK)ka[0];
            k2 = (KQK)ka[1];
            // On the way, the marker color of every node except the last is reset to white.
            for (int n = 0; n < ka.Count - 1; n++) {
                KQK node = (KQK)ka[n];
                node.object2.renderer.sharedMaterial.color = Color.white;
                if (n < ka.Count - 1) {
                    k1 = (KQK)ka[n];
                    k2 = (KQK)ka[n + 1];
                    dist1 = Vector3.Distance(k1.position, pos);
                    dist2 = Vector3.Distance(k2.position, pos);
                    float nodeDistance = Vector3.Distance(k1.position, k2.position);
                    if (dist1 < nodeDistance && dist2 < nodeDistance) {
                        first = n;
                        second = n + 1;
                    }
                }
            }
            // With a match, k1, k2 and both distances are recomputed for the chosen pair, because
            // the loop left them at the last pair it checked.
            if (first >= 0 && second >= 0) {
                k1 = (KQK)ka[first];
                k2 = (KQK)ka[second];
                dist1 = Vector3.Distance(k1.position, pos);
                dist2 = Vector3.Distance(k2.position, pos);
            }
            tmpPos = pos;
        }

        /// <summary>
        /// Mirror of SmoothRightTilting for the left road edge. It raises lra points by lt, extends
        /// them away from rra, uses the left arc lengths la as distances, zeroes ltc on the
        /// contributing nodes, and writes the returned heights into the y of lra.
        /// </summary>
        private void SmoothLeftTilting(int start, int end)
        {
            Vector3 point;
            int last;
            ArrayList points = new ArrayList();
            KQK previous = (KQK)ka[start - 1];
            KQK firstNode = (KQK)ka[0];
            KQK secondNode = (KQK)ka[1];
            if (start > 2) {
                KQK previous2 = (KQK)ka[start - 2];
                point = (Vector3)previous2.lra[previous2.lra.Count - 1];
                point.y = point.y + previous2.lt;
                point = GetTiltingDir((Vector3)previous2.rra[previous2.lra.Count - 1], point, qW);
                points.Add(point);
                point = (Vector3)previous.lra[previous.lra.Count - 1];
                point.y = point.y + previous.lt;
                point = GetTiltingDir((Vector3)previous.rra[previous.lra.Count - 1], point, qW);
                points.Add(point);
            } else {
                if (closedTrack) {
                    KQK closing = (KQK)ka[ka.Count - 2];
                    point = (Vector3)closing.lra[closing.lra.Count - 1];
                    point.y = point.y + closing.lt;
                    point = GetTiltingDir((Vector3)closing.rra[closing.lra.Count - 1], point, qW);
                    points.Add(point);
                } else {
                    point = (Vector3)secondNode.lra[0];
                    point.y = point.y + firstNode.lt;
                    point = GetTiltingDir((Vector3)secondNode.rra[0], point, qW);
                    points.Add(point);
                }
                if (start < 2) {
                    point = (Vector3)secondNode.lra[0];
                    point.y = point.y + firstNode.lt;
                    point = GetTiltingDir((Vector3)secondNode.rra[0], point, qW);
                    points.Add(point);
                } else {
                    point = (Vector3)previous.lra[previous.rra.Count - 1];
                    point.y = point.y + previous.lt;
                    point = GetTiltingDir((Vector3)previous.rra[previous.rra.Count - 1], point, qW);
                    points.Add(point);
                }
            }
            ArrayList distances = new ArrayList();
            if (start == 0) {
                start = 1;
            }
            if (!(end + 1 < ka.Count)) {
                last = ka.Count - 2;
            } else {
                last = end;
            }
            for (int n = start; n <= last + 1; n++) {
                KQK node = (KQK)ka[n];
                float length = (float)node.la[node.la.Count - 1];
                for (int k = 0; k < node.la.Count; k++) {
                    distances.Add((float)node.la[k] / length);
                }
                if (n <= last) {
                    point = (Vector3)node.lra[node.lra.Count - 1];
                    point.y = point.y + node.lt;
                    point = GetTiltingDir((Vector3)node.rra[node.lra.Count - 1], point, qW);
                    node.ltc = 0f;
                    points.Add(point);
                }
            }
            KQK lastNode = (KQK)ka[ka.Count - 1];
            if (ka.Count > end + 1) {
                KQK next = (KQK)ka[end + 1];
                point = (Vector3)next.lra[next.lra.Count - 1];
                point.y = point.y + next.lt;
                point = GetTiltingDir((Vector3)next.rra[next.lra.Count - 1], point, qW);
                next.ltc = 0f;
                points.Add(point);
            } else if (ka.Count > end) {
                point = (Vector3)lastNode.lra[lastNode.lra.Count - 1];
                point.y = point.y + lastNode.lt;
                point = GetTiltingDir((Vector3)lastNode.rra[lastNode.lra.Count - 1], point, qW);
                lastNode.ltc = 0f;
                points.Add(point);
            } else {
                point = (Vector3)lastNode.lra[lastNode.lra.Count - 1];
                point.y = point.y + lastNode.lt;
                point = GetTiltingDir((Vector3)lastNode.rra[lastNode.lra.Count - 1], point, qW);
                lastNode.ltc = 0f;
                points.Add(point);
            }
            if (ka.Count > end + 2) {
                KQK next2 = (KQK)ka[end + 2];
                point = (Vector3)next2.lra[next2.lra.Count - 1];
                point.y = point.y + next2.lt;
                point = GetTiltingDir((Vector3)next2.rra[next2.lra.Count - 1], point, qW);
                points.Add(point);
            } else if (ka.Count > end + 1) {
                KQK next = (KQK)ka[end + 1];
                point = (Vector3)next.lra[next.lra.Count - 1];
                point.y = point.y + next.lt;
                point = GetTiltingDir((Vector3)next.rra[next.lra.Count - 1], point, qW);
                next.ltc = 0f;
                points.Add(point);
            } else if (ka.Count > end) {
                if (closedTrack) {
                    point = (Vector3)secondNode.lra[secondNode.lra.Count - 1];
                    point.y = point.y + secondNode.lt;
                    point = GetTiltingDir((Vector3)secondNode.rra[secondNode.lra.Count - 1], point, qW);
                    points.Add(point);
                } else {
                    point = (Vector3)lastNode.lra[lastNode.lra.Count - 1];
                    point.y = point.y + lastNode.lt;
                    point = GetTiltingDir((Vector3)lastNode.rra[lastNode.lra.Count - 1], point, qW);
                    points.Add(point);
                }
            }
            // The heights are used in node order, with nodePoint resetting after lra.Count - 1 and
            // nodeOffset advancing to the next node.
            ArrayList heights = new csQ().i(points, distances, 0, this);
            for (int nodePoint = 0, nodeOffset = 0, k = 0; k < heights.Count; k++) {
                KQK node = (KQK)ka[start + nodeOffset];
                point = (Vector3)node.lra[nodePoint];
                point.y = (float)heights[k];
                node.lra[nodePoint] = point;
                if (nodePoint == node.lra.Count - 1) {
                    nodeOffset++;
                    nodePoint = 0;
                } else {
                    nodePoint++;
                }
            }
        }

        /// <summary>
        /// Writes opaque black over the whole size x size block centered on the pixel, startInt to
        /// each side, ignoring the kernel weights, so expansion is a hard square dilation.
        /// </summary>
        private void StampKernel(int iPos, int jPos, int startInt, float[] alphaArray, int size, Texture2D tex, Texture2D sourceTex)
        {
            Color color = new Color(0f, 0f, 0f, 1f);
            for (int col = 0; col < size; col++) {
                for (int row = 0; row < size; row++) {
                    if (iPos - startInt + col + 1 >= 0 && jPos - startInt + row + 1 >= 0 && iPos - startInt + col < tex.width && jPos - startInt + row < tex.height) {
                        int px = iPos - startInt + col;
                        int py = jPos - startInt + row;
                        tex.SetPixel(px, py, color);
                    }
                }
            }
        }

        /// <summary>
        /// Adds t to the static terrain list unless an entry for the same terrain is already there.
        /// </summary>
        public void q2(Terrains t)
        {
            bool exists = false;
            foreach (Terrains entry in terrainList) {
                if (entry.terrain == t.terrain) {
                    exists = true;
                }
            }
            if (!exists) {
                terrainList.Add(t);
            }
        }

        /// <summary>
        /// Rebuilds all per-sample geometry from roadPoints, in the editor only; start 0 also
        /// empties the triangle lists. Each point goes through AddRoadPoint, and the previous
        /// point's position sets the next point's direction. Afterwards b smooths tilt, indent and
        /// shoulders, AdjustBridgeHeights shapes the dhf sections unless renderAllSections is set,
        /// and m rebuilds the triangles and section meshes with buildEnabled taken from cil.
        /// </summary>
        private void BuildRoad(int start, Vector3 innerPoint)
        {
            if (debugFlag) {
                Debug.Log("Passed step 3");
            }
            if (Application.isEditor) {
                if (start == 0) {
                    startIndex = 0;
                    allTriangles.Clear();
                    shoulderTriangles.Clear();
                    roadOnlyTriangles.Clear();
                    renderedTriangles.Clear();
                    allRenderedTriangles.Clear();
                } else {
                    startIndex = start;
                }
                totalLength = 0f;
                int lastTime = -1;
                bool tiltLeft = false;
                rightDistance = 0f;
                bool tiltRight = false;
                leftDistance = 0f;
                int count = 0;
                buildStep = 7;
                foreach (Point point in roadPoints) {
                    // A node's lists are cleared and RTC is called each time Time moves to that
                    // node, so a node's points must come in one consecutive run; a second run for
                    // the same node would clear the first.
                    if (lastTime != (int)point.Time) {
                        rightDistance = 0f;
                        if (ka.Count > point.Time) {
                            KQK node = (KQK)ka[(int)point.Time];
                            node.ra.Clear();
                            node.la.Clear();
                            node.rra.Clear();
                            node.rrta.Clear();
                            node.lra.Clear();
                            node.lrta.Clear();
                            node.rsr.Clear();
                            node.lsr.Clear();
                            node.rsArray.Clear();
                            node.lsArray.Clear();
                            node.verticeDirArray.Clear();
                            node.rria.Clear();
                            node.lria.Clear();
                            node.lsNodeArray.Clear();
                            node.rsNodeArray.Clear();
                            node.rightSmoothArray.Clear();
                            node.leftSmoothArray.Clear();
                            node.rightTreesArray.Clear();
                            node.leftTreesArray.Clear();
                            node.rightDetailArray.Clear();
                            node.leftDetailArray.Clear();
                            node.ptsArray.Clear();
                            node.RTC();
                        }
                    }
                    innerPoint = AddRoadPoint(point.position, (int)point.Time, innerPoint, point.curveFlag, count, tiltLeft, tiltRight);
                    if (count == 0) {
                        count++;
                    }
                    lastTime = (int)point.Time;
                    nextTime = lastTime + 1;
                }
                if (debugFlag) {
                    Debug.Log("Passed step 4");
                }
                // When updateEndShoulders is set and any of the last three nodes has a right
                // shoulder other than shoulderWidth, the right shoulder of the last two nodes is
                // smoothed again. ka.Count > 2 is needed because the third-from-last node is read.
                if (ka.Count > 2 && updateEndShoulders) {
                    ArrayList selection = new ArrayList();
                    selection.Add(ka.Count - 2);
                    selection.Add(ka.Count - 1);
                    KQK lastNode = (KQK)ka[ka.Count - 1];
                    KQK secondLastNode = (KQK)ka[ka.Count - 2];
                    KQK thirdLastNode = (KQK)ka[ka.Count - 3];
                    if (lastNode.rs != shoulderWidth || secondLastNode.rs != shoulderWidth || thirdLastNode.rs != shoulderWidth) {
                        c(secondLastNode, selection, 2, 1);
                    }
                }
                // b runs after all cross-sections exist, because its smoothing passes read
                // neighboring nodes' samples.
                b();
                if (!renderAllSections) {
                    AdjustBridgeHeights();
                }
                if (debugFlag) {
                    Debug.Log("Passed step 5");
                }
                if (updateEndShoulders) {
                    m();
                }
                // buildEnabled is set just before the last m, so o only assigns section meshes
                // when cil is true.
                buildEnabled = cil;
                m();
                if (debugFlag) {
                    Debug.Log("Passed step 6");
                }
                updateEndShoulders = false;
            }
        }

        /// <summary>
        /// Clears details under the road. meshMode 3 builds the road mesh from the detail lists,
        /// whose edges are widened by dd1, and gdp1 lists the detail cells that hit it. For every
        /// detail layer, each non-zero count in those cells is saved into the cell's v and set to
        /// 0. removedDetails gets one list per layer, in layer order, for rd2. meshMode is left at
        /// 3.
        /// </summary>
        public void rd1()
        {
            meshMode = 3;
            Roado(1, 12, "", true);
            removedDetails.Clear();
            ArrayList cells = gdp1();
            for (int layer = 0; layer < terrainData.detailPrototypes.Length; layer++) {
                int[,] details = terrainData.GetDetailLayer(0, 0, terrainData.detailResolution, terrainData.detailResolution, layer);
                ArrayList removed = new ArrayList();
                foreach (tPoint cell in cells) {
                    if (details[cell.z, cell.x] != 0) {
                        cell.v = details[cell.z, cell.x];
                        removed.Add(cell);
                        details[cell.z, cell.x] = 0;
                    }
                }
                removedDetails.Add(removed);
                terrainData.SetDetailLayer(0, 0, layer, details);
            }
        }

        /// <summary>
        /// Puts back the detail counts recorded by rd1. The list index is the layer, and each
        /// listed cell gets its saved v.
        /// </summary>
        public void rd2()
        {
            for (int layer = 0; layer < removedDetails.Count; layer++) {
                ArrayList removed = (ArrayList)removedDetails[layer];
                int[,] details = terrainData.GetDetailLayer(0, 0, terrainData.detailResolution, terrainData.detailResolution, layer);
                for (int k = 0; k < removed.Count; k++) {
                    tPoint cell = (tPoint)removed[k];
                    details[cell.z, cell.x] = cell.v;
                }
                terrainData.SetDetailLayer(0, 0, layer, details);
            }
        }

        /// <summary>
        /// Builds the road mesh on the "road" object from the current samples, two vertices per
        /// sample, from the lists that meshMode selects. level keeps every level-th sample pair,
        /// extraVertices appends that many corner vertices (callers pass 12 or 0), and
        /// renderBridges chooses between allTriangles, which includes dhf sections, and
        /// roadOnlyTriangles. The buffers are sized from pointCount.
        /// </summary>
        public void Roado(int level, int extraVertices, string path, bool renderBridges)
        {
            // With pointCount at 0, for example before any build in this session, the count comes
            // from FH().TG.
            if (pointCount == 0) {
                pointCount = new FH().TG(sce, objectName);
            }
            roadVertices = new Vector3[pointCount * 2];
            roadUvs = new Vector2[pointCount * 2];
            roadTriangles = new int[(pointCount - 1) * 6];
            roadColors = new Color[pointCount * 2];
            // For a loop, the last sample of the final node takes ka[1]'s first lra/rra values for
            // lsr/rsr and ka[1]'s first smooth points, so the ring closes.
            if (closedTrack) {
                KQK firstNode = (KQK)ka[1];
                KQK lastNode = (KQK)ka[ka.Count - 1];
                lastNode.lsr[lastNode.lra.Count - 1] = (Vector3)firstNode.lra[0];
                lastNode.rsr[lastNode.rra.Count - 1] = (Vector3)firstNode.rra[0];
                lastNode.rightSmoothArray[lastNode.lra.Count - 1] = (Vector3)firstNode.rightSmoothArray[0];
                lastNode.leftSmoothArray[lastNode.rra.Count - 1] = (Vector3)firstNode.leftSmoothArray[0];
            }
            int index = 0;
            float length = 0f;
            Vector3 lastPoint = Vector3.zero;
            // uvY is the center-line length so far divided by roadUv, so the texture repeats every
            // roadUv units. Example: 30 units along with roadUv 15 gives v 2. u is 0 on the first
            // edge and 1 on the second.
            float uvY = 0f;
            KQK startNode = (KQK)ka[0];
            for (int n = 1; n < ka.Count; n++) {
                KQK node = (KQK)ka[n];
                for (int k = 0; k < node.lra.Count; k++) {
                    if (n > 1 || k > 0) {
                        length += Vector3.Distance(lastPoint, (Vector3)node.ptsArray[k]);
                        uvY = length / roadUv;
                    } else {
                        uvY = 0f;
                    }
                    lastPoint = (Vector3)node.ptsArray[k];
                    if (meshMode == 0) {
                        roadVertices[index * 2] = (Vector3)node.lra[k];
                        roadVertices[index * 2 + 1] = (Vector3)node.rra[k];
                    } else if (meshMode == 1) {
                        roadVertices[index * 2] = (Vector3)node.rightSmoothArray[k];
                        roadVertices[index * 2 + 1] = (Vector3)node.leftSmoothArray[k];
                    } else if (meshMode == 2) {
                        roadVertices[index * 2] = (Vector3)node.rightTreesArray[k];
                        roadVertices[index * 2 + 1] = (Vector3)node.leftTreesArray[k];
                    } else {
                        roadVertices[index * 2] = (Vector3)node.rightDetailArray[k];
                        roadVertices[index * 2 + 1] = (Vector3)node.leftDetailArray[k];
                    }
                    // On an open road, the first and last vertex pairs take the heights of ka[0]
                    // and the last node, so the road ends meet the node positions.
                    if (index == 0 && !closedTrack) {
                        roadVertices[index * 2].y = startNode.position.y;
                        roadVertices[index * 2 + 1].y = startNode.position.y;
                    }
                    if (n == ka.Count - 1 && k == node.lra.Count - 1 && !closedTrack) {
                        roadVertices[index * 2].y = node.position.y;
                        roadVertices[index * 2 + 1].y = node.position.y;
                    }
                    roadUvs[index * 2] = new Vector2(0f, uvY);
                    roadUvs[index * 2 + 1] = new Vector2(1f, uvY);
                    index++;
                }
            }
            // The triangle list decides whether dhf sections appear: g1 passes false so they leave
            // no mark in the splatmap.
            if (renderBridges) {
                for (int k = 0; k < allTriangles.Count; k++) {
                    roadTriangles[k] = (int)allTriangles[k];
                }
            } else {
                for (int k = 0; k < roadOnlyTriangles.Count; k++) {
                    roadTriangles[k] = (int)roadOnlyTriangles[k];
                }
            }
            // vertexCount is the vertex count divided by level and rounded up to an even number.
            // Example: 202 vertices at level 2 give 101, which becomes 102. The triangle count 3 *
            // vertexCount - 6 is two triangles for each of vertexCount / 2 - 1 quads, plus the
            // extra corner indices.
            int vertexCount = roadVertices.Length / level;
            if (!(vertexCount / 2d == (int)(vertexCount / 2d))) {
                vertexCount++;
            }
            Vector3[] vertices = new Vector3[vertexCount + extraVertices];
            Vector2[] uvs = new Vector2[vertexCount + extraVertices];
            int[] triangles = new int[3 * vertexCount - 6 + extraVertices];
            Color[] colors = new Color[vertexCount + extraVertices];
            int target = 0;
            // Copies every level-th pair and stops when the target is full.
            for (int source = 0; source < roadVertices.Length; source += level * 2) {
                vertices[target] = roadVertices[source];
                vertices[target + 1] = roadVertices[source + 1];
                uvs[target] = roadUvs[source];
                uvs[target + 1] = roadUvs[source + 1];
                colors[target] = roadColors[source];
                colors[target + 1] = roadColors[source + 1];
                target += 2;
                if (!(target < vertices.Length)) {
                    break;
                }
            }
            // The first and last road pairs are forced back to the original end vertices, so
            // decimation never shortens the road.
            if (roadVertices[0] != vertices[0]) {
                vertices[0] = roadVertices[0];
                vertices[1] = roadVertices[1];
            }
            if (roadVertices[roadVertices.Length - 1 - extraVertices] != vertices[vertices.Length - 1]) {
                vertices[vertices.Length - 2 - extraVertices] = roadVertices[roadVertices.Length - 2];
                vertices[vertices.Length - 1 - extraVertices] = roadVertices[roadVertices.Length - 1];
            }
            target = 0;
            for (int k = 0; k < triangles.Length - extraVertices; k++) {
                triangles[target] = roadTriangles[k];
                target++;
            }
            if (closedTrack) {
                vertices[vertices.Length - 2 - extraVertices] = vertices[0];
                vertices[vertices.Length - 1 - extraVertices] = vertices[1];
            }
            // The 12 extra vertices sit at the four terrain corners, three at each corner at the
            // terrain's base height, with 12 matching indices. They make the mesh bounds span the
            // whole terrain, so g1 and gdp1, which read these bounds after a Roado call with 12
            // extra vertices, sample the whole terrain.
            if (extraVertices > 0) {
                int cornerSize = 50;
                int first = vertices.Length - extraVertices;
                vertices[first] = terrain.transform.position + new Vector3(0f, 0f, terrainSizeZ);
                vertices[first + 1] = vertices[first] + new Vector3(cornerSize, 0f, 0f);
                vertices[first + 2] = vertices[first] + new Vector3(0f, 0f, -cornerSize);
                vertices[first + 3] = terrain.transform.position + new Vector3(terrainSizeX, 0f, terrainSizeZ);
                vertices[first + 4] = vertices[first + 3] + new Vector3(-cornerSize, 0f, 0f);
                vertices[first + 5] = vertices[first + 3] + new Vector3(0f, 0f, -cornerSize);
                vertices[first + 6] = terrain.transform.position;
                vertices[first + 7] = vertices[first + 6] + new Vector3(cornerSize, 0f, 0f);
                vertices[first + 8] = vertices[first + 6] + new Vector3(0f, 0f, cornerSize);
                vertices[first + 9] = terrain.transform.position + new Vector3(terrainSizeX, 0f, 0f);
                vertices[first + 10] = vertices[first + 9] + new Vector3(-cornerSize, 0f, 0f);
                vertices[first + 11] = vertices[first + 9] + new Vector3(0f, 0f, 0f);
                for (int k = 0; k < 12; k += 2) {
                    uvs[first + k] = new Vector2(0f, 0f);
                    uvs[first + k + 1] = new Vector2(1f, 1f);
                }
                int triangleStart = triangles.Length - extraVertices;
                triangles[triangleStart] = first + 1;
                triangles[triangleStart + 1] = first;
                triangles[triangleStart + 2] = first + 2;
                triangles[triangleStart + 3] = first + 3;
                triangles[triangleStart + 4] = first + 4;
                triangles[triangleStart + 5] = first + 5;
                triangles[triangleStart + 6] = first + 6;
                triangles[triangleStart + 7] = first + 7;
                triangles[triangleStart + 8] = first + 8;
                triangles[triangleStart + 9] = first + 11;
                triangles[triangleStart + 10] = first + 10;
                triangles[triangleStart + 11] = first + 9;
            }
            // In mode 0, uv2 maps each vertex's XZ onto the terrain as 0..1. Example: terrain at x
            // 0 with size 1000 and a vertex at x 250 gives 0.25. In other modes uv2 stays zero.
            Vector2[] terrainUvs = new Vector2[vertices.Length];
            if (meshMode == 0) {
                Vector3 terrainPosition = terrain.transform.position;
                float sizeZ = terrain.terrainData.size.z;
                float sizeX = terrain.terrainData.size.x;
                for (int k = 0; k < vertices.Length; k++) {
                    terrainUvs[k].x = (vertices[k].x - terrainPosition.x) / sizeX;
                    terrainUvs[k].y = (vertices[k].z - terrainPosition.z) / sizeZ;
                }
            }
            FindRoadObject();
            if (road != null) {
                // Vertices are in world space, so the road sits at the origin and is then lifted
                // by roadRaise / 100.
                road.transform.position = Vector3.zero;
                Mesh mesh = new Mesh();
                mesh.vertices = vertices;
                mesh.uv = uvs;
                mesh.uv2 = terrainUvs;
                mesh.triangles = triangles;
                mesh.RecalculateNormals();
                MeshFilter filter = (MeshFilter)road.GetComponent(typeof(MeshFilter));
                filter.sharedMesh = mesh;
                if (road.GetComponent(typeof(MeshCollider)) != null) {
                    MeshCollider collider = (MeshCollider)road.GetComponent(typeof(MeshCollider));
                    collider.sharedMesh = mesh;
                }
                Vector3 roadPosition = road.transform.position;
                roadPosition.y = roadPosition.y + roadRaise / 100f;
                road.transform.position = roadPosition;
                road.renderer.enabled = true;
            }
        }

        /// <summary>
        /// Removes trees from the road area. It builds the road mesh from the tree lists, whose
        /// edges are widened by td1, converts each tree's normalized position to world space, and
        /// keeps the tree only when ctp1 reports it outside the road; the others go to removedTrees
        /// for rt2. rd1 then clears details, and the normal road mesh is rebuilt with meshMode 0.
        /// </summary>
        public void rt1()
        {
            meshMode = 2;
            Roado(1, 12, "", true);
            ArrayList keptTrees = new ArrayList();
            removedTrees.Clear();
            for (int k = 0; k < terrainData.treeInstances.Length; k++) {
                TreeInstance tree = terrainData.treeInstances[k];
                // Tree positions are stored as 0..1 fractions of the terrain. Example: terrain at
                // x 100, size 1000 and a tree x of 0.25 give a world x of 350.
                Vector3 position = tree.position;
                position.x = terrain.transform.position.x + position.x * terrainData.size.x;
                position.y = terrain.transform.position.y + position.y * terrainData.size.y;
                position.z = terrain.transform.position.z + position.z * terrainData.size.z;
                if (ctp1(position)) {
                    keptTrees.Add(tree);
                } else {
                    removedTrees.Add(tree);
                }
            }
            terrainData.treeInstances = new TreeInstance[keptTrees.Count];
            terrainData.treeInstances = (TreeInstance[])keptTrees.ToArray(typeof(TreeInstance));
            rd1();
            meshMode = 0;
            Roado(1, 12, "", true);
        }

        /// <summary>
        /// Restores vegetation: all current trees plus removedTrees are written back, then rd2
        /// restores the details.
        /// </summary>
        public void rt2()
        {
            ArrayList trees = new ArrayList();
            for (int k = 0; k < terrainData.treeInstances.Length; k++) {
                TreeInstance tree = terrainData.treeInstances[k];
                trees.Add(tree);
            }
            for (int k = 0; k < removedTrees.Count; k++) {
                trees.Add((TreeInstance)removedTrees[k]);
            }
            terrainData.treeInstances = new TreeInstance[trees.Count];
            terrainData.treeInstances = (TreeInstance[])trees.ToArray(typeof(TreeInstance));
            rd2();
        }

        /// <summary>
        /// For each root in objs, moves the grandchildren under its "Markers" child, and its "road"
        /// child, to layer lr. The raycasts in this class test layer 31 only, so f1 and g1 move
        /// roads to 30 while they sample and back to 31 afterwards.
        /// </summary>
        private void SetLayer(ArrayList objs, int lr)
        {
            for (int k = 0; k < objs.Count; k++) {
                Transform item = (Transform)objs[k];
                foreach (Transform child in item) {
                    if (child.name == "Markers") {
                        foreach (Transform marker in child) {
                            foreach (Transform part in marker) {
                                part.gameObject.layer = lr;
                            }
                        }
                    }
                    if (child.name == "road") {
                        child.gameObject.layer = lr;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the active terrain, snapshots its heights through w1, and derives the cell sizes
        /// as size / (resolution - 1), since heightmap samples sit on the cell corners. Example:
        /// 1000 units over 513 samples give about 1.953 per cell and a diagonal of about 2.762.
        /// </summary>
        public void t1()
        {
            terrain = Terrain.activeTerrain;
            terrainData = terrain.terrainData;
            w1();
            if (terrainData != null) {
                terrainSizeX = terrainData.size.x;
                terrainSizeZ = terrainData.size.z;
                heightmapResolutionX = terrainData.heightmapWidth;
                heightmapResolutionZ = terrainData.heightmapHeight;
                cellSizeX = terrainSizeX / (heightmapResolutionX - 1f);
                cellSizeZ = terrainSizeZ / (heightmapResolutionZ - 1f);
                cellDiagonal = Mathf.Sqrt(cellSizeX * cellSizeX + cellSizeZ * cellSizeZ);
                // iP becomes √2 times cellSizeX when X cells are wider. Otherwise it becomes √2
                // times cellSizeZ, but only while it is still below cellSizeZ, so a larger earlier
                // value is kept.
                if (cellSizeX > cellSizeZ) {
                    iP = Mathf.Sqrt(2f * (cellSizeX * cellSizeX));
                } else if (iP < cellSizeZ) {
                    iP = Mathf.Sqrt(2f * (cellSizeZ * cellSizeZ));
                }
                terrainPosX = Terrain.activeTerrain.gameObject.transform.position.x;
                terrainPosZ = Terrain.activeTerrain.gameObject.transform.position.z;
            }
            w1();
        }

        /// <summary>
        /// Rebuilds the road mesh when the resolution, UV length or raise has changed, then shows
        /// or hides the road; it returns false on any exception. The rebuild passes extraVertices
        /// 0, so this mesh has no corner vertices.
        /// </summary>
        public bool u1(bool nRenderRoad, float nRoadUV, int nRoadResolution, float nRaise, bool nBeveledRoad)
        {
            try {
                beveledRoad = nBeveledRoad;
                if (road != null) {
                    if (roadResolution != nRoadResolution || roadUv != nRoadUV || nRaise != roadRaise) {
                        Vector3 roadPosition = road.transform.position;
                        // The old raise is taken off before Roado adds the new roadRaise / 100, so
                        // raises do not stack.
                        roadPosition.y = roadPosition.y - roadRaise / 100f;
                        road.transform.position = roadPosition;
                        roadRaise = nRaise;
                        Roado(nRoadResolution, 0, "", true);
                        roadResolution = nRoadResolution;
                        roadUv = nRoadUV;
                    }
                    road.renderer.enabled = nRenderRoad;
                    road.active = nRenderRoad;
                }
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Applies the roads registered after this one again, on top of the current alphamaps.
        /// Every later entry's map becomes the current alphamaps, and if its roadSplatMap_tmp.png
        /// exists it is loaded and passed to TH.SS with that road's opacity and layer. Entries
        /// before this one are left alone. renderedObjectsArray must not be null.
        /// </summary>
        public void UpdateRenderedObjectsSplatmaps()
        {
            float[,,] alphamaps = terrain.terrainData.GetAlphamaps(0, 0, terrain.terrainData.alphamapHeight, terrain.terrainData.alphamapWidth);
            for (int k = 0; k < renderedObjectsArray.Count; k++) {
                if (renderedObjectsArray[k] == (object)renderedObject && k < renderedObjectsArray.Count - 1) {
                    for (int next = k + 1; next < renderedObjectsArray.Count; next++) {
                        RenderedObjects other = (RenderedObjects)renderedObjectsArray[next];
                        other.map = alphamaps;
                        string splatmapPath = System.IO.Directory.GetCurrentDirectory() + "/EasyRoads3D/" + other.objn + "/roadSplatMap_tmp.png";
                        if (System.IO.File.Exists(splatmapPath)) {
                            splatmapPath = splatmapPath.Replace("\\", "/");
                            Texture2D splatmap = FH.LoadTexture2D(splatmapPath, terrain.terrainData.alphamapWidth, terrain.terrainData.alphamapHeight);
                            TH.SS(false, Terrain.activeTerrain, "", splatmap, other.cs.splatmapOpacity, other.cs.splatmapLayer, null, other.map);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the heightmap as a flat array in the same row-by-row layout as workHeights.
        /// </summary>
        public float[] v1()
        {
            int width = terrainData.heightmapWidth;
            int height = terrainData.heightmapHeight;
            float[,] heights = terrainData.GetHeights(0, 0, width, height);
            float[] result = new float[terrainData.heightmapWidth * terrainData.heightmapHeight];
            for (int row = 0; row < terrainData.heightmapHeight; row++) {
                for (int col = 0; col < terrainData.heightmapWidth; col++) {
                    result[row * terrainData.heightmapWidth + col] = heights[row, col];
                }
            }
            return result;
        }

        /// <summary>
        /// Removes this road from the terrain. It writes originalHeights back, restores the
        /// alphamaps saved in renderedObject.map, applies the height changes and saved splatmaps of
        /// every road registered after this one again, and removes this road's entry. It then
        /// writes the heights, deletes the temporary splatmap, empties changedHeights, brings back
        /// vegetation if hd1 is set, shows the markers and hides the road object.
        /// </summary>
        public void v4()
        {
            int width = 0;
            int height = 0;
            if (roadParent == null) {
                FindRoadObject();
            }
            if (terrainData != null) {
                if (debugFlag) {
                    Debug.Log("pass 123 true");
                }
                if (workHeights.Length == 0 || workHeights == null) {
                    w1();
                }
                float[,] heights = terrainData.GetHeights(0, 0, terrainData.heightmapWidth, terrainData.heightmapHeight);
                for (int row = 0; row < terrainData.heightmapHeight; row++) {
                    for (int col = 0; col < terrainData.heightmapWidth; col++) {
                        heights[row, col] = originalHeights[row * terrainData.heightmapWidth + col];
                    }
                }
                terrainData.SetHeights(0, 0, heights);
                if (debugFlag) {
                    Debug.Log("pass 124 true");
                }
                // The alphamaps go back to the state before this road was applied, so the later
                // roads' splatmaps are painted on top again below.
                terrainData.SetAlphamaps(0, 0, renderedObject.map);
                for (int k = 0; k < renderedObjectsArray.Count; k++) {
                    if (renderedObjectsArray[k] == (object)renderedObject) {
                        if (k < renderedObjectsArray.Count - 1) {
                            for (int next = k + 1; next < renderedObjectsArray.Count; next++) {
                                RenderedObjects other = (RenderedObjects)renderedObjectsArray[next];
                                // changedHeights stores x as the column and y as the row, so the
                                // row index comes from y.
                                for (int index = 0; index < other.cs.changedHeights.Length; index++) {
                                    Vector3 change = other.cs.changedHeights[index];
                                    heights[System.Convert.ToInt32(change.y), System.Convert.ToInt32(change.x)] = change.z;
                                }
                                // The road right after this one becomes its direct successor, so
                                // it takes a copy of originalHeights; its own removal then returns
                                // the terrain to the state this road started from.
                                if (next == k + 1) {
                                    other.cs.originalHeights = (float[])originalHeights.Clone();
                                }
                                other.map = terrain.terrainData.GetAlphamaps(0, 0, terrain.terrainData.alphamapHeight, terrain.terrainData.alphamapWidth);
                                string splatmapPath = System.IO.Directory.GetCurrentDirectory() + "/EasyRoads3D/" + other.objn + "/roadSplatMap_tmp.png";
                                if (System.IO.File.Exists(splatmapPath)) {
                                    splatmapPath = splatmapPath.Replace("\\", "/");
                                    Texture2D splatmap = FH.LoadTexture2D(splatmapPath, width, height);
                                    TH.SS(false, Terrain.activeTerrain, "", splatmap, other.cs.splatmapOpacity, other.cs.splatmapLayer, null, other.map);
                                }
                            }
                        }
                        renderedObjectsArray.RemoveAt(k);
                        break;
                    }
                }
                if (debugFlag) {
                    Debug.Log("pass 125 true");
                }
                // The heights now combine this road's baseline with the changes of every road
                // applied after it.
                terrainData.SetHeights(0, 0, heights);
                if (System.IO.File.Exists(dataPath + "/roadSplatMap_tmp.png")) {
                    try {
                        System.IO.File.Delete(dataPath + "/roadSplatMap_tmp.png");
                    } catch (System.Exception ex) {
                        Debug.LogError("Could not remove file: " + dataPath + "/roadSplatMap_tmp.png - " + ex);
                    }
                }
                changedHeights = new Vector3[0];
                if (hd1) {
                    rt2();
                }
                b1(true);
                if (road != null) {
                    road.renderer.enabled = false;
                    road.active = false;
                }
            }
        }

        /// <summary>
        /// Copies the heightmap into originalHeights and workHeights, flattened row by row with
        /// index z * width + x. f1 edits only workHeights, so originalHeights stays the baseline
        /// for removing the road.
        /// </summary>
        public void w1()
        {
            int width = terrainData.heightmapWidth;
            int height = terrainData.heightmapHeight;
            float[,] heights = terrainData.GetHeights(0, 0, width, height);
            originalHeights = new float[terrainData.heightmapWidth * terrainData.heightmapHeight];
            workHeights = new float[terrainData.heightmapWidth * terrainData.heightmapHeight];
            for (int row = 0; row < terrainData.heightmapHeight; row++) {
                for (int col = 0; col < terrainData.heightmapWidth; col++) {
                    originalHeights[row * terrainData.heightmapWidth + col] = heights[row, col];
                    workHeights[row * terrainData.heightmapWidth + col] = heights[row, col];
                }
            }
        }

        /// <summary>
        /// Writes the OBJ text to &lt;name&gt;.obj in the per-road folder, or to
        /// &lt;name&gt;_final.obj when bOs is set.
        /// </summary>
        private void SaveObj(string str)
        {
            string fileName = objectName;
            if (bOs) {
                fileName += "_final";
            }
            System.IO.StreamWriter writer = new System.IO.StreamWriter(System.IO.Directory.GetCurrentDirectory() + "/EasyRoads3D/" + objectName + "/" + fileName + ".obj");
            writer.WriteLine(str);
            writer.Close();
        }

        /// <summary>
        /// Mirror of SmoothLeftShoulder for the right side. The control points are rsr pushed out
        /// by rs against GetNodeDirection, the distances come from the right arc lengths ra, and
        /// the spline point's distance from rsr becomes rsNodeArray before UpdateShoulderPoints
        /// places the shoulders. start must be at least 1.
        /// </summary>
        private void SmoothRightShoulder(int start, int end)
        {
            Vector3 point, dir;
            int last;
            ArrayList points = new ArrayList();
            KQK previous = (KQK)ka[start - 1];
            KQK firstNode = (KQK)ka[0];
            KQK secondNode = (KQK)ka[1];
            if (start > 2) {
                KQK previous2 = (KQK)ka[start - 2];
                dir = GetNodeDirection(previous2);
                point = (Vector3)previous2.rsr[previous2.rra.Count - 1] + previous2.rs * -dir;
                points.Add(point);
                dir = GetNodeDirection(previous);
                point = (Vector3)previous.rsr[previous.rra.Count - 1] + previous.rs * -dir;
                points.Add(point);
            } else {
                if (closedTrack) {
                    KQK closing = (KQK)ka[ka.Count - 2];
                    dir = GetNodeDirection(closing);
                    point = (Vector3)closing.rsr[closing.rsr.Count - 1] + closing.rs * -dir;
                    points.Add(point);
                } else {
                    dir = GetNodeDirection(secondNode);
                    point = (Vector3)secondNode.rsr[0] + firstNode.rs * -dir;
                    points.Add(point);
                }
                if (start < 2) {
                    dir = GetNodeDirection(secondNode);
                    point = (Vector3)secondNode.rsr[0] + firstNode.rs * -dir;
                    points.Add(point);
                } else {
                    dir = GetNodeDirection(previous);
                    point = (Vector3)previous.rsr[previous.rsr.Count - 1] + previous.rs * -dir;
                    points.Add(point);
                }
            }
            ArrayList distances = new ArrayList();
            if (start == 0) {
                start = 1;
            }
            if (!(end + 1 < ka.Count)) {
                last = ka.Count - 2;
            } else {
                last = end;
            }
            for (int n = start; n <= last + 1; n++) {
                KQK node = (KQK)ka[n];
                float length = (float)node.ra[node.ra.Count - 1];
                for (int k = 0; k < node.ra.Count; k++) {
                    distances.Add((float)node.ra[k] / length);
                }
                if (n <= last) {
                    dir = GetNodeDirection(node);
                    point = (Vector3)node.rsr[node.rra.Count - 1] + node.rs * -dir;
                    points.Add(point);
                }
            }
            KQK lastNode = (KQK)ka[ka.Count - 1];
            if (ka.Count > end + 1) {
                KQK next = (KQK)ka[end + 1];
                dir = GetNodeDirection(next);
                point = (Vector3)next.rsr[next.rra.Count - 1] + next.rs * -dir;
                points.Add(point);
            } else if (ka.Count > end) {
                dir = GetNodeDirection(lastNode);
                point = (Vector3)lastNode.rsr[lastNode.rra.Count - 1] + lastNode.rs * -dir;
                points.Add(point);
            } else {
                dir = GetNodeDirection(lastNode);
                point = (Vector3)lastNode.rsr[lastNode.rra.Count - 1] + lastNode.rs * -dir;
                points.Add(point);
            }
            // When ka[end + 2] or ka[end + 1] exists, the last trailing point is that node's last
            // rsArray point as it is already placed.
            if (ka.Count > end + 2) {
                KQK next2 = (KQK)ka[end + 2];
                points.Add((Vector3)next2.rsArray[next2.rsArray.Count - 1]);
            } else if (ka.Count > end + 1) {
                KQK next = (KQK)ka[end + 1];
                points.Add((Vector3)next.rsArray[next.rsArray.Count - 1]);
            } else if (ka.Count > end) {
                if (closedTrack) {
                    dir = GetNodeDirection(secondNode);
                    point = (Vector3)secondNode.rsr[secondNode.rra.Count - 1] + secondNode.rs * dir;
                    points.Add(point);
                } else {
                    dir = GetNodeDirection(lastNode);
                    point = (Vector3)lastNode.rsr[lastNode.rra.Count - 1] + lastNode.rs * -dir;
                    points.Add(point);
                }
            }
            ArrayList result = new csQ().i(points, distances, 1, this);
            int nodePoint = 0;
            int nodeOffset = 0;
            Vector3 previousShoulder = Vector3.zero;
            Vector3 previousDir = Vector3.zero;
            // Each spline point takes the indent edge's height before its distance is stored. The
            // fold guard then sets a right shoulder point back onto the previous one when the step
            // between them turns more than 90 degrees.
            for (int k = 0; k < result.Count; k++) {
                Vector3 smoothed = (Vector3)result[k];
                KQK node = (KQK)ka[start + nodeOffset];
                point = (Vector3)node.rsr[nodePoint];
                smoothed.y = point.y;
                result[k] = smoothed;
                node.rsNodeArray[nodePoint] = Vector3.Distance((Vector3)node.rsr[nodePoint], (Vector3)result[k]);
                UpdateShoulderPoints(node, nodePoint);
                Vector3 shoulder = (Vector3)node.rsArray[nodePoint];
                dir = (shoulder - previousShoulder).normalized;
                if (k > 0 && Vector3.Angle(dir, previousDir) > 90f) {
                    node.rsArray[nodePoint] = previousShoulder;
                }
                previousDir = dir;
                previousShoulder = (Vector3)node.rsArray[nodePoint];
                if (nodePoint == node.rsArray.Count - 1) {
                    nodeOffset++;
                    nodePoint = 0;
                } else {
                    nodePoint++;
                }
            }
        }

        /// <summary>
        /// Mirror of d for the left indent edge. The control points are lra pushed out by li along
        /// GetNodeDirection, the distances come from the left arc lengths la, and the results
        /// replace lsr, with lria recording the new indent width. start must be at least 1.
        /// </summary>
        public void y(int start, int end)
        {
            Vector3 point, dir;
            int last;
            ArrayList points = new ArrayList();
            KQK previous = (KQK)ka[start - 1];
            KQK firstNode = (KQK)ka[0];
            KQK secondNode = (KQK)ka[1];
            if (start > 2) {
                KQK previous2 = (KQK)ka[start - 2];
                points.Add((Vector3)previous2.lsr[previous2.lsr.Count - 1]);
                points.Add((Vector3)previous.lsr[previous.lsr.Count - 1]);
            } else {
                if (closedTrack) {
                    KQK closing = (KQK)ka[ka.Count - 2];
                    point = (Vector3)closing.lsr[closing.lsr.Count - 1];
                    points.Add(point);
                } else {
                    dir = GetNodeDirection(secondNode);
                    point = (Vector3)secondNode.lra[0] + secondNode.li * dir;
                    points.Add(point);
                }
                if (start < 2) {
                    dir = GetNodeDirection(secondNode);
                    point = (Vector3)secondNode.lra[0] + firstNode.li * dir;
                    points.Add(point);
                } else {
                    dir = GetNodeDirection(previous);
                    point = (Vector3)previous.lra[previous.lra.Count - 1] + previous.li * dir;
                    points.Add(point);
                }
            }
            ArrayList distances = new ArrayList();
            if (start == 0) {
                start = 1;
            }
            if (!(end + 1 < ka.Count)) {
                last = ka.Count - 2;
            } else {
                last = end;
            }
            for (int n = start; n <= last + 1; n++) {
                KQK node = (KQK)ka[n];
                float length = (float)node.la[node.la.Count - 1];
                for (int k = 0; k < node.la.Count; k++) {
                    distances.Add((float)node.la[k] / length);
                }
                if (n <= last) {
                    dir = GetNodeDirection(node);
                    point = (Vector3)node.lra[node.lra.Count - 1] + node.li * dir;
                    points.Add(point);
                }
            }
            KQK lastNode = (KQK)ka[ka.Count - 1];
            if (ka.Count > end + 1) {
                KQK next = (KQK)ka[end + 1];
                dir = GetNodeDirection(next);
                point = (Vector3)next.lra[next.lra.Count - 1] + next.li * dir;
                points.Add(point);
            } else if (ka.Count > end) {
                dir = GetNodeDirection(lastNode);
                point = (Vector3)lastNode.lra[lastNode.lra.Count - 1] + lastNode.li * dir;
                points.Add(point);
            } else {
                dir = GetNodeDirection(lastNode);
                point = (Vector3)lastNode.lra[lastNode.lra.Count - 1] + lastNode.li * dir;
                points.Add(point);
            }
            if (ka.Count > end + 2) {
                KQK next2 = (KQK)ka[end + 2];
                points.Add((Vector3)next2.lra[next2.lsr.Count - 1]);
            } else if (ka.Count > end + 1) {
                KQK next = (KQK)ka[end + 1];
                points.Add((Vector3)next.lra[next.lra.Count - 1]);
            } else if (ka.Count > end) {
                if (closedTrack) {
                    dir = GetNodeDirection(secondNode);
                    point = (Vector3)secondNode.lra[secondNode.lra.Count - 1] + secondNode.li * dir;
                    points.Add(point);
                } else {
                    dir = GetNodeDirection(lastNode);
                    point = (Vector3)lastNode.lra[lastNode.lra.Count - 1] + lastNode.li * dir;
                    points.Add(point);
                }
            }
            // The results are used in node order; after each sample UpdateShoulderPoints moves
            // both shoulders to follow the new left indent edge.
            ArrayList result = new csQ().i(points, distances, 1, this);
            for (int nodePoint = 0, nodeOffset = 0, k = 0; k < result.Count; k++) {
                KQK node = (KQK)ka[start + nodeOffset];
                node.lria[nodePoint] = Vector3.Distance((Vector3)node.lra[nodePoint], (Vector3)result[k]);
                node.lsr[nodePoint] = (Vector3)result[k];
                UpdateShoulderPoints(node, nodePoint);
                if (nodePoint == node.lsr.Count - 1) {
                    nodeOffset++;
                    nodePoint = 0;
                } else {
                    nodePoint++;
                }
            }
        }

        /// <summary>
        /// Shapes the indent edges of the nodes from 2 to ka.Count - 2. A node with both renderFlag
        /// and dhf set makes hasBridges true and gets a straight ramp when one neighbor has
        /// renderFlag false. A node with only renderFlag set has its indent edges dropped onto the
        /// terrain. Only lsr and rsr change, and both sides get the same height.
        /// </summary>
        private void AdjustBridgeHeights()
        {
            for (int n = 2; n < ka.Count - 1; n++) {
                KQK node = (KQK)ka[n];
                KQK previous = (KQK)ka[n - 1];
                KQK next = (KQK)ka[n + 1];
                if (node.renderFlag && node.dhf) {
                    hasBridges = true;
                    // length is a running total of distances starting from previous.position, and
                    // distances[k] divided by the final length gives each sample's fraction of the
                    // way.
                    float length = 0f;
                    ArrayList distances = new ArrayList();
                    for (int k = 0; k < node.ptsArray.Count; k++) {
                        if (k == 0) {
                            length = Vector3.Distance(previous.position, (Vector3)node.ptsArray[k]);
                        } else if (k < node.ptsArray.Count - 1) {
                            length += Vector3.Distance((Vector3)node.ptsArray[k], (Vector3)node.ptsArray[k + 1]);
                        } else {
                            length += Vector3.Distance((Vector3)node.ptsArray[k], node.position);
                        }
                        distances.Add(length);
                    }
                    // After a previous node without renderFlag, the ramp falls from
                    // previous.position.y by the drop to the terrain height under the node. Before
                    // a next node without renderFlag, it runs from the terrain height at the
                    // previous node to node.position.y. Example: previous at y 20 and terrain at
                    // 12 give a drop of 8, so a sample halfway along gets y 16.
                    for (int k = 0; k < node.ptsArray.Count; k++) {
                        if (!previous.renderFlag) {
                            float drop = previous.position.y - Terrain.activeTerrain.SampleHeight(node.position);
                            Vector3 startPosition = previous.position;
                            Vector3 right = (Vector3)node.rsr[k];
                            right.y = startPosition.y - drop * ((float)distances[k] / length);
                            node.rsr[k] = right;
                            Vector3 left = (Vector3)node.lsr[k];
                            left.y = right.y;
                            node.lsr[k] = left;
                        } else if (!next.renderFlag) {
                            Vector3 endPosition = node.position;
                            float rise = Terrain.activeTerrain.SampleHeight(previous.position) - endPosition.y;
                            Vector3 right = (Vector3)node.rsr[k];
                            right.y = endPosition.y + rise * (1f - (float)distances[k] / length);
                            node.rsr[k] = right;
                            Vector3 left = (Vector3)node.lsr[k];
                            left.y = right.y;
                            node.lsr[k] = left;
                        }
                    }
                } else if (node.renderFlag) {
                    // Nodes without dhf have the indent edges on both sides placed on the terrain
                    // surface.
                    for (int k = 0; k < node.ptsArray.Count; k++) {
                        Vector3 point = (Vector3)node.lsr[k];
                        point.y = Terrain.activeTerrain.SampleHeight(point);
                        node.lsr[k] = point;
                        point = (Vector3)node.rsr[k];
                        point.y = Terrain.activeTerrain.SampleHeight(point);
                        node.rsr[k] = point;
                    }
                }
            }
        }

        /// <summary>
        /// Soft-selects markers around sourceObject by distance along the marker chain. Markers
        /// before the source are walked backward from it and markers after it forward, adding up
        /// the gaps. Each marker closer than mssd is tinted from red (near) to white (at the
        /// radius) and returned in sMs with weight 1 - distance / mssd in trperc. Example: with
        /// mssd 20, a marker 5 units away gets weight 0.75. On a closed track the walk wraps around
        /// the ends. Objects in selection end up fully red.
        /// </summary>
        public void z2(Transform sourceObject, GameObject[] selectedObjects, bool ssn, float mssd, Transform markerobjects, out Transform[] sMs, out float[] trperc, GameObject[] selection)
        {
            float falloff = 0f;
            Color white = new Color(1f, 1f, 1f, markerOpacity);
            Color tint = new Color(1f, falloff, falloff, markerOpacity);
            int count = 0;
            ArrayList beforeDistances = new ArrayList();
            ArrayList beforeMarkers = new ArrayList();
            ArrayList afterDistances = new ArrayList();
            ArrayList afterMarkers = new ArrayList();
            ArrayList selectedMarkers = new ArrayList();
            ArrayList selectedFalloff = new ArrayList();
            bool passedSource = false;
            bool foundSource = false;
            Vector3 previousPosition = Vector3.zero;
            Vector3 firstPosition = Vector3.zero;
            Vector3 endPosition = Vector3.zero;
            float distance = 0f;
            foreach (Transform marker in markerobjects) {
                foreach (Transform part in marker) {
                    part.gameObject.renderer.sharedMaterial.color = white;
                }
            }
            // Example with markers A B C D E and source C: beforeMarkers becomes C, B, A with
            // beforeDistances |BC|, |AB|, and afterMarkers becomes D, E with |CD|, |DE|. The
            // source itself sits at beforeMarkers[0], so the backward loop reads markers from
            // index 1.
            foreach (Transform marker in markerobjects) {
                if (marker == sourceObject) {
                    foundSource = true;
                }
                if (count > 0) {
                    distance = Vector3.Distance(marker.position, previousPosition);
                    if (!passedSource) {
                        beforeDistances.Insert(0, distance);
                        beforeMarkers.Insert(0, marker);
                    } else {
                        afterDistances.Add(distance);
                        afterMarkers.Add(marker);
                    }
                    endPosition = marker.position;
                } else {
                    firstPosition = marker.position;
                    beforeMarkers.Insert(0, marker);
                }
                if (foundSource) {
                    passedSource = true;
                }
                previousPosition = marker.position;
                count++;
            }
            // The last beforeDistances entry is the gap from the last marker back to the first,
            // which only the wrap-around passes use.
            beforeDistances.Add(Vector3.Distance(firstPosition, endPosition));
            float beforeLength = 0f;
            float afterLength = 0f;
            bool beforeDone = false;
            bool afterDone = false;
            // The backward pass tints and selects within mssd whatever ssn is; the forward and
            // wrap-around passes also require ssn.
            for (int k = 0; k < beforeDistances.Count - 1; k++) {
                beforeLength += (float)beforeDistances[k];
                Transform marker = (Transform)beforeMarkers[k + 1];
                Transform surface = null;
                foreach (Transform child in marker) {
                    surface = child;
                }
                if (beforeLength < mssd) {
                    falloff = beforeLength / mssd;
                    tint.r = 1f;
                    tint.b = falloff;
                    tint.g = falloff;
                    tint.a = markerOpacity;
                    selectedMarkers.Add(marker);
                    selectedFalloff.Add(falloff);
                    if (ssn) {
                        surface.gameObject.renderer.sharedMaterial.color = tint;
                    }
                } else {
                    beforeDone = true;
                }
            }
            for (int k = 0; k < afterDistances.Count; k++) {
                afterLength += (float)afterDistances[k];
                Transform marker = (Transform)afterMarkers[k];
                Transform surface = null;
                foreach (Transform child in marker) {
                    surface = child;
                }
                if (afterLength < mssd && ssn) {
                    falloff = afterLength / mssd;
                    tint.r = 1f;
                    tint.b = falloff;
                    tint.g = falloff;
                    tint.a = markerOpacity;
                    selectedMarkers.Add(marker);
                    selectedFalloff.Add(falloff);
                    if (ssn) {
                        surface.gameObject.renderer.sharedMaterial.color = tint;
                    }
                } else {
                    afterDone = true;
                }
            }
            // Wrap-around: if the backward walk stayed within mssd all the way to the first
            // marker, it continues from the last marker across the gap |AE|. Likewise the forward
            // walk continues from the first marker, A in the example, onward.
            if (closedTrack && !beforeDone) {
                afterDistances.Add((float)beforeDistances[beforeDistances.Count - 1]);
                afterMarkers.Add((Transform)beforeMarkers[beforeMarkers.Count - 1]);
                for (int k = afterDistances.Count - 2; k >= 1; k--) {
                    beforeLength += (float)afterDistances[k + 1];
                    Transform marker = (Transform)afterMarkers[k];
                    Transform surface = null;
                    foreach (Transform child in marker) {
                        surface = child;
                    }
                    if (beforeLength < mssd && ssn) {
                        falloff = beforeLength / mssd;
                        tint.r = 1f;
                        tint.b = falloff;
                        tint.g = falloff;
                        tint.a = markerOpacity;
                        selectedMarkers.Add(marker);
                        selectedFalloff.Add(falloff);
                        if (ssn) {
                            surface.gameObject.renderer.sharedMaterial.color = tint;
                        }
                    } else {
                        beforeDone = true;
                        break;
                    }
                }
            }
            if (closedTrack && !afterDone) {
                for (int k = beforeDistances.Count - 1; k >= 1; k--) {
                    afterLength += (float)beforeDistances[k];
                    Transform marker = (Transform)beforeMarkers[k];
                    Transform surface = null;
                    foreach (Transform child in marker) {
                        surface = child;
                    }
                    if (afterLength < mssd && ssn) {
                        falloff = afterLength / mssd;
                        tint.r = 1f;
                        tint.b = falloff;
                        tint.g = falloff;
                        tint.a = markerOpacity;
                        selectedMarkers.Add(marker);
                        selectedFalloff.Add(falloff);
                        if (ssn) {
                            surface.gameObject.renderer.sharedMaterial.color = tint;
                        }
                    } else {
                        afterDone = true;
                        break;
                    }
                }
            }
            // trperc gives full weight at the source side and drops to 0 at the mssd radius.
            sMs = new Transform[selectedMarkers.Count];
            trperc = new float[selectedMarkers.Count];
            for (int k = 0; k < selectedMarkers.Count; k++) {
                sMs[k] = (Transform)selectedMarkers[k];
                trperc[k] = 1f - (float)selectedFalloff[k];
            }
            // With ssn false, no soft selection is returned, even though the backward pass may
            // have collected markers.
            if (!ssn) {
                sMs = new Transform[0];
                trperc = new float[0];
            }
            // The explicitly selected objects are painted red at the current marker opacity, on
            // top of any tint from the soft selection.
            Color selectedColor = Color.red;
            selectedColor.a = markerOpacity;
            foreach (GameObject selected in selection) {
                foreach (Transform child in selected.transform) {
                    child.gameObject.renderer.sharedMaterial.color = selectedColor;
                }
            }
        }
    }
}
