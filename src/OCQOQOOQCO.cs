/*
 * Builds road geometry in the Unity editor from the node list ODQDOCOCQQ. ODQDOCCOCQ fixes the
 * track's end positions, appends a copy of the first node for a closed track, and hands an empty
 * point list to an ODOQCCDODO generator. OQQDQDOCDD takes a list of Point values and passes a gate
 * that may query a remote server. It then copies the points into ᙃ and calls BuildRoad. BuildRoad
 * clears each node's per-point lists, feeds every point through OODODODDCQ, reapplies tilt, indent
 * and slope edits, optionally blends heights against the terrain, and finishes with OOQQQDCCQO.
 */
using System;
using System.Collections;
using System.Net;
using Microsoft.Win32;
using System.Threading;
using UnityEngine;
using EasyRoads3D;

namespace EasyRoads3D{

public partial class OCQOQOOQCO{

	private Vector3 offsetPoint;
	/// <summary>
	/// Net number of points taken in: each new batch adds one per point and subtracts the counts
	/// already stored on the nodes it replaces.
	/// </summary>
	private int pointCount;
	private int detailLevel;
	public int cid;
	private int segmentCounter;
	private bool buildBlocked;
	public float OOQQQDOD;
	public float OOQQQDODOffset;
	public float OOQQQDODLength;
	
	private	Vector3[] mainVerts;
	private	Vector2[] mainUvs;
	private	int[] mainTris;
	private	Color[] mainCols;

	private	int[] borderTris;
	private	Vector3[] borderVerts;
	private	Vector2[] borderUvs;
	private	int[] borderTris2;
	private	Color[] borderCols;
	
	private	Vector3[] sideVerts;
	private	Vector2[] sideUvs;
	private	int[] sideTris;
	private	Color[] sideCols;
	
	
	private int startIndex;
	private float travelledDistance;
	private float segmentDistance;
	private float totalDistance;
	private bool rebuildPending;
	public float OCQCQQOQQD;
	private float defaultWidth;
	private bool widthChanged;
	

	private int objectCount;
	public GameObject road;
	private GameObject mainObject;
	private GameObject borderObject;
	private GameObject sideObject;
	
	private	Material borderMat;
	private	Material roadMat;
	private Transform objectsParent;
	public Transform obj;
	
	private string statusText;
	public static bool OCDOOOCCCO = false;
	public string OQCQCCOOCC;
	private bool closedTrack;
	
	public Vector3 OQCCDDQDQO;
	public Vector3 ODCODCQCQD;
	private Terrain terrain;
	private TerrainData terrainData;
	private	float terrainScale;
	private int nextSegment;
	private float formerWidth;
	private float formerHeight;
	private float xres;
	private float zres;
	private float xOffset;
	private float zOffset;
	private float xScale;
	private float zScale;
	private	float[] heightMap;
	private float[] flatOut;
	private Vector3[] nodes;
	private RaycastHit hit;
	private	float adjustmentHeight;
	private	float prevMixedDiff;
	private bool heightsAdjusted;
	
	private	int roadStop;
	private int to;
	private	int toStop;
	private	int k;
	private	int base1;
	private	bool safeFlag;
	private int normalsLoc;
	private int activeNodeCount;
	/// <summary>
	/// Set to 1 when a closed track appends a copy of the first node to ODQDOCOCQQ; it is
	/// subtracted when activeNodeCount is computed.
	/// </summary>
	private int extraNodes;
	private string infoString;
	
	public static	string OCQQOODQCO;
	
	private bool updatePending;
	private bool licensedBuild;
	
	public static System.Collections.ArrayList OCCQOOCQCD;
	private RenderedObjects renderedObjects;
	private bool heightsBlended;
	private bool renderModeActive;
	private int lastSegment;
	private int smoothingSteps;
	public static bool OCDOOOCCCOCheck = false;
	public static bool OCDOOOCCCOInit = false;
	private Vector3 camPosition;
	private Quaternion	camRotation;
	private Vector3 camAngles;
	public ODOQCCDODO camScript;
	public static bool OCODCCQDOD = true;
	private int markerStart;
	private int markerEnd;
	private bool initialized = false;
	public static GameObject OCDODCQQDC;
	public	static bool debugFlag = false;
	private ArrayList pointList = new ArrayList();
	/// <summary>
	/// Square weight grids stored row by row, with 1.0 at the centre and weights falling off
	/// outward. The weights are not normalised: the 3x3 grid sums to 3.
	/// </summary>
	private	float[] smoothKernel3 = {0.0F, 0.5F, 0.0F,
			 					0.5F, 1.0F, 0.5F,
			 					0.0F, 0.5F, 0.0F};
			 					
	private	float[] smoothKernel5 = {0.0F, 0.125F, 0.25F, 0.125F, 0.0F,
								0.125F, 0.25F, 0.50F, 0.25F, 0.125F,
								0.25F, 0.50F, 1.0F, 0.5F, 0.25F,
								0.125F, 0.25F, 0.50F, 0.25F, 0.125F,
								0.0F, 0.125F, 0.25F, 0.125F, 0.0F};
							 
	private	float[] smoothKernel7 = {0.0F, 0.0F, 0.0625F, 0.125F, 0.0625F, 0.0F, 0.0F,								
								0.0F, 0.0875F, 0.1875F, 0.25F, 0.1875F, 0.0875F, 0.0F,
								0.0625F, 0.1875F, 0.375F, 0.50F, 0.375F, 0.1875F, 0.0625F,
								0.125F, 0.25F, 0.50F, 1.0F, 0.5F, 0.25F, 0.125F,
								0.0625F, 0.1875F, 0.375F, 0.50F, 0.375F, 0.1875F, 0.0625F,
								0.0F, 0.0875F, 0.1875F, 0.25F, 0.1875F, 0.0875F, 0.0F,
			 					0.0F, 0.0F, 0.0625F, 0.125F, 0.0625F, 0.0F, 0.0F};


	/// <summary>
	/// Finds the child named "Objects" and the child named "road" under obj, resets the three
	/// weight grids to their starting values, and sets detailLevel to 7.
	/// </summary>
	private void SetupObjects(){
		foreach(Transform child in obj){
			if(child.name == "Objects"){
				objectsParent = child;
				if(child.gameObject.name == "road") road = child.gameObject;
			}
			if(child.gameObject.name == "road") road = child.gameObject;
		}
		smoothKernel3 = new float[]{0.0F, 0.5F, 0.0F,
								0.5F, 1.0F, 0.5F,
								0.0F, 0.5F, 0.0F};
		smoothKernel5 = new float[]{0.0F, 0.125F, 0.25F, 0.125F, 0.0F,
								0.125F, 0.25F, 0.50F, 0.25F, 0.125F,
								0.25F, 0.50F, 1.0F, 0.5F, 0.25F,
								0.125F, 0.25F, 0.50F, 0.25F, 0.125F,
								0.0F, 0.125F, 0.25F, 0.125F, 0.0F};
		smoothKernel7 = new float[]{0.0F, 0.0F, 0.0625F, 0.125F, 0.0625F, 0.0F, 0.0F,
								0.0F, 0.0875F, 0.1875F, 0.25F, 0.1875F, 0.0875F, 0.0F,
								0.0625F, 0.1875F, 0.375F, 0.50F, 0.375F, 0.1875F, 0.0625F,
								0.125F, 0.25F, 0.50F, 1.0F, 0.5F, 0.25F, 0.125F,
								0.0625F, 0.1875F, 0.375F, 0.50F, 0.375F, 0.1875F, 0.0625F,
								0.0F, 0.0875F, 0.1875F, 0.25F, 0.1875F, 0.0875F, 0.0F,
								0.0F, 0.0F, 0.0625F, 0.125F, 0.0625F, 0.0F, 0.0F};
		detailLevel = 7;
	}
	
	/// <summary>
	/// Returns false outside the editor, with fewer than two nodes, or if any step throws.
	/// Otherwise it returns true once the generator call has been made.
	/// </summary>
	public bool ODQDOCCOCQ(float geo, Transform thisObj, bool ct, bool renderMode, bool camMode){
		try{
			if(!Application.isEditor) return false;
			if(ODQDOCOCQQ.Count < 2) return false;
			OCDODCQQDC = thisObj.gameObject;
			closedTrack = ct;
			if(!renderMode) heightsBlended = false;
			renderModeActive = renderMode;
			activeNodeCount = ODQDOCOCQQ.Count - extraNodes;
			OQQOQCDQQO node;
			// On a closed track, the appended node copies the first node's position and side
			// settings and takes num equal to the old count, so it sits at the new last index.
			// Both end markers then point at the real neighbours of the seam: the original last
			// node, now at Count-2, and node 1.
			if(ct){
				OQQOQCDQQO firstNode = (OQQOQCDQQO)ODQDOCOCQQ[0];
				node = new OQQOQCDQQO();
				node.position = firstNode.position;
				node.tension = firstNode.tension;
				node.num = ODQDOCOCQQ.Count;
				node.object1 = firstNode.object1;
				node.ri = firstNode.ri;
				node.li = firstNode.li;
				node.rt = firstNode.rt;
				node.lt = firstNode.lt;
				node.rs = firstNode.rs;
				node.OQOOCQQQQQ = firstNode.rs;
				node.ls = firstNode.ls;
				node.OCQDCQOCDQ = firstNode.ls;
				node.OOOODQOOOO = firstNode.OOOODQOOOO;
				node.object2 = firstNode.object2;
				extraNodes = 1;
				ODQDOCOCQQ.Add(node);
				node = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count-2];
				OQCCDDQDQO = node.position;
				node = (OQQOQCDQQO)ODQDOCOCQQ[1];
				ODCODCQCQD = node.position;
			}else{
				node = (OQQOQCDQQO)ODQDOCOCQQ[0];
				OQCCDDQDQO = node.position;
				node = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count-1];
				ODCODCQCQD = node.position;
			}
			pointCount = 0;
			ArrayList points = new ArrayList();
			// Both branches pass this instance and the same empty list to the generator. Camera
			// mode also records the main camera's pose and sets OCDQODQDDO when OCDQDDCCCC returns
			// false.
			if(!camMode){
				if(debugFlag) Debug.Log("Passed step 1");
				ODOQCCDODO generator = new ODOQCCDODO();
				generator.l(true, 0f, points, -1, geo, this);
			}else{
				OCDQODQDDO = false;
				camPosition = Camera.main.transform.position;
				camRotation = Camera.main.transform.rotation;
				camScript = new ODOQCCDODO();
				if(!camScript.OCDQDDCCCC(true, 0f, points, -1, geo, this)) OCDQODQDDO = true;
			}
			return true;
		}catch{
			return false;
		}
	}
	
	public void WriteY()
	{
	}
	
	public void OQQDQDOCDD(ArrayList arr, Vector3 innerPoint)
	{
		Thread writeThread = new Thread(new ThreadStart(WriteY));
		writeThread.Start();
		if(debugFlag) Debug.Log("Passed step 2: " + arr.Count);
		if(!Application.isEditor) return;
					
		Point firstPoint = (Point)arr[0];
	
		// When innerPoint coincides with the first point, it is moved 0.3 units along the line
		// from the second point through the first. This keeps it off the path's start.
		if(innerPoint == firstPoint.position){
			Point secondPoint = (Point)arr[1];
			Vector3 direction = innerPoint - secondPoint.position;
			direction.Normalize();
			innerPoint += direction * 0.3f;
		}
		
		// By operator precedence this reads (OCDOOOCCCO && !OCDOOOCCCOInit) || debugFlag. Once
		// OCDOOOCCCOCheck is set, later calls skip straight to the build. If neither flag holds,
		// the method returns without building.
		if(OCDOOOCCCO && !OCDOOOCCCOInit || debugFlag){
			string licenseKey = "";
			try{
				if(debugFlag) Debug.Log("Passed step 2 sub 1");
				// Any exception here, including a failed DNS lookup, lands in the outer catch,
				// which sets OCDOOOCCCOCheck to true.
				Dns.GetHostEntry("www.google.com");
				string registryPath;
				registryPath = @"SOFTWARE\EasyRoads3D";
				string keyName = "keyv2";
				// On a platform other than mac, the key is read from the local-machine registry.
				// If that throws, or on mac, the value from erInit is used instead.
				if(ed != "mac"){
				try{
					RegistryKey regKey = Registry.LocalMachine.CreateSubKey(registryPath);
					licenseKey = (string)regKey.GetValue(keyName);
					if(debugFlag) Debug.Log("Passed step 2 sub 2 Win");
					}catch{
					licenseKey = erInit;
				}
				}else{
					licenseKey = erInit;
					if(debugFlag) Debug.Log("Passed step 2 sub 2 Mac ");
				}
			
				string url = "http://www.license-host.example/temp/avsvdgsav2.php?s=" + licenseKey + 
				"&hid=" + System.Environment.MachineName;
				WWW request = new WWW(url);
				// Blocks the calling thread until the request completes.
				do{}while (!request.isDone);
				// A reply of exactly "ok", or one longer than 150 characters, passes. Any other
				// reply blanks the name, email and key registry values (outside mac) and returns
				// before anything is built.
				if(request.data == "ok" || request.data.Length > 150){ 
					if(debugFlag) Debug.Log("Passed step 2 sub 3");
					OCDOOOCCCOCheck = true;
				}else{
					if(debugFlag) Debug.Log("Passed step 2 sub 4 license issue " );
					er3 = false;
					if(ed != "mac"){
					try{
					RegistryKey resetKey = Registry.LocalMachine.CreateSubKey(registryPath);
				    resetKey.SetValue("name", "");
				    resetKey.SetValue("email", "");
					string resetKeyName = "keyv2";
					resetKey.SetValue(resetKeyName, "");
					}
					catch(Exception){}}
					else{ if(debugFlag) Debug.Log("Passed step 2 sub 3.1 ");}
					return;	
				}
				OCDOOOCCCOInit = true;
				if(debugFlag) Debug.Log("Passed step 2 sub 4 " );
			}
			catch{
				if(debugFlag) Debug.Log("Passed step 2 sub 5: ");
				OCDOOOCCCOCheck = true;
			}
		}else if(OCDOOOCCCOCheck){
		}else{
			if(debugFlag) Debug.Log("Passed step 2 sub 5");	
			return;
		}
		if(debugFlag) Debug.Log("Passed step 2 sub 5.1 ");	
		// ᙃ was just cleared, so start is always 0 here and BuildRoad takes its full-reset path.
		ᙃ.Clear();
		
		int start;
		if(ᙃ.Count > 0) start = ᙃ.Count;
		else start = 0;
		
		int lastTime = -1;
		
		// When the Time value changes, the point count already stored on that node is subtracted
		// once. Each incoming point then adds one. Example: a node holding 4 old points that
		// receives 6 new ones changes pointCount by +2.
		foreach(Point point in arr){
			ᙃ.Add(point);
			if(ODQDOCOCQQ.Count > point.Time && lastTime != point.Time) {
				OQQOQCDQQO node = (OQQOQCDQQO)ODQDOCOCQQ[(int) point.Time];
				pointCount -= node.ptsArray.Count;
			}
			lastTime = (int)point.Time;
			lastSegment = lastTime;
			pointCount++;
		}
		Point lastPoint;
			
		// Closes the loop by appending a point at the first position with the last point's Time,
		// unless the path already ends there.
		if(closedTrack){	
			lastPoint = (Point)ᙃ[ᙃ.Count-1];
			if(lastPoint.position !=  firstPoint.position){
				Point closingPoint = new Point();
				closingPoint.position = firstPoint.position;
				closingPoint.Time = lastPoint.Time;
				ᙃ.Add(closingPoint);
				pointCount++;
			}
		}	
		
		if(buildBlocked) return;
		BuildRoad(start, innerPoint);
	}
	
	
	/// <summary>
	/// With start 0, every shared collection is cleared. Otherwise only startIndex records the
	/// offset.
	/// </summary>
	private void BuildRoad(int start, Vector3 innerPoint){
	if(debugFlag) Debug.Log("Passed step 3");	
		if(!Application.isEditor)	return;
								

		if(start == 0){
			startIndex = 0;
			aj.Clear();
			ak.Clear();
			BAAAA.Clear();
			aw.Clear();
			CAAA0.Clear();	
			am.Clear();
			ao.Clear();
			ap.Clear();
			aq.Clear();
			ar.Clear();
			at.Clear();
			au.Clear();
			av.Clear();	
			startIndex = 0;
		}else{
			startIndex = start;
		}
		
		travelledDistance = 0f;
	
		// Resetting start to 0 makes the index test below true for every point, so the whole of ᙃ
		// is processed each time.
		start = 0;
		
		int index = 0;
		
		int lastTime = -1;
		
		bool forCage = false;
		
		segmentDistance = 0f;
		
		bool forAI = false;
		
		totalDistance = 0f;
					
		int pointCounter = 0;
		smoothingSteps = 7;
		
		foreach(Point point in ᙃ){ 
		
			if(index >= start ){
				// On the first point of each new Time value, that node's per-point lists are
				// emptied and OQCQQCDOCO is called. Points are then added back through OODODODDCQ.
				if(lastTime != (int)point.Time){
					segmentDistance = 0f;
					if(ODQDOCOCQQ.Count > point.Time) {
	
					OQQOQCDQQO node = (OQQOQCDQQO)ODQDOCOCQQ[(int) point.Time];
					node.OOOQQCDQQQ.Clear();
					node.OCODCODDDD.Clear();
					node.OCCCDCCOQC.Clear();
					node.OQCDQDOOCC.Clear();
					node.OCQQQQDQCC.Clear();
					node.OODDQQDQOO.Clear();
					node.ODDODOOODD.Clear();
					node.OCQCQQODDO.Clear();
					node.rsArray.Clear();
					node.lsArray.Clear();
					node.OCCCDQODDC.Clear();
					node.OOCOCQQQDQ.Clear();
					node.OCCODQODQD.Clear();
					node.lsNodeArray.Clear();
					node.rsNodeArray.Clear();
					node.OQCOQDCDCD.Clear();
					node.ODDDQQCCOQ.Clear();
					node.OCCCDCOOOO.Clear();
					node.OCCQDDDCDD.Clear();
					node.OCCQQOQOCO.Clear();
					node.OQOQCDQDOD.Clear();
					node.ptsArray.Clear();
					node.OQCQQCDOCO();
					}
				}
	
				// The innerPoint returned for one point becomes the input for the next, so the
				// points must be fed in path order. pointCounter only moves from 0 to 1, which
				// marks the first point.
				innerPoint = OODODODDCQ(point.position, (int)point.Time, innerPoint, point.curveFlag, pointCounter, forCage, forAI);
				if(pointCounter == 0) pointCounter++;
				lastTime = (int)point.Time;
				nextSegment = lastTime + 1;
				
				}
			index++;
		}
		if(debugFlag) Debug.Log("Passed step 4");	
			
		// After a pending rebuild, right-side slope (target 2, side 1) is reapplied over the last
		// two node indices when any of the last three nodes has a right slope other than bn. This
		// branch needs at least three nodes.
		if(ODQDOCOCQQ.Count > 2 && rebuildPending){
			ArrayList softSelection = new ArrayList();
			softSelection.Add(ODQDOCOCQQ.Count-2);
			softSelection.Add(ODQDOCOCQQ.Count-1);
			OQQOQCDQQO lastNode = ((OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count-1]);
			OQQOQCDQQO secondLastNode = ((OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count-2]);
			OQQOQCDQQO thirdLastNode = ((OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count-3]);
			if(lastNode.rs != bn || secondLastNode.rs != bn || thirdLastNode.rs != bn)
				ODCOCQODQO(secondLastNode, softSelection, 2, 1);
		}
	
	// Edits must follow point generation because they work on the per-node lists just refilled.
	// Height blending is skipped in render mode.
	ODQCDOOQOD();		

	if(!renderModeActive) BlendSegmentHeights();
	if(debugFlag) Debug.Log("Passed step 5");	
	// With a rebuild pending, OOQQQDCCQO runs twice. The second call comes after licensedBuild is
	// copied from OCDOOOCCCO.
	if(rebuildPending)	OOQQQDCCQO();
	
	licensedBuild = OCDOOOCCCO;
	OOQQQDCCQO();
	if(debugFlag) Debug.Log("Passed step 6");	
	rebuildPending = false;

}

	/// <summary>
	/// Visits nodes from index 2 to Count-2 and needs an active terrain. A node with renderFlag and
	/// OODCODDQOO gets its side points ramped in height when the node before or after lacks
	/// renderFlag. A node with only renderFlag has its side points dropped onto the terrain.
	/// </summary>
	private void BlendSegmentHeights(){
		
			for(int i=2 ; i<(ODQDOCOCQQ.Count-1) ;i++) {
				OQQOQCDQQO selR = (OQQOQCDQQO)ODQDOCOCQQ[i];
				OQQOQCDQQO beforeR = (OQQOQCDQQO)ODQDOCOCQQ[i-1];
				OQQOQCDQQO afterR = (OQQOQCDQQO)ODQDOCOCQQ[i+1];

				if(selR.renderFlag && selR.OODCODDQOO){
					heightsBlended = true;
					float totalLength = 0f;
					ArrayList distances = new ArrayList();
 					// Builds cumulative distances from the previous node through this node's
 					// points. The last entry adds the distance to this node's own position, and
 					// totalLength ends as the full run.
 					for(int e = 0 ; e<selR.ptsArray.Count ; e++){
						if(e == 0) totalLength = Vector3.Distance(beforeR.position, (Vector3)selR.ptsArray[e]);
						else if(e<selR.ptsArray.Count-1) totalLength += Vector3.Distance((Vector3)selR.ptsArray[e], (Vector3)selR.ptsArray[e+1]);
						else totalLength += Vector3.Distance((Vector3)selR.ptsArray[e], selR.position);
						distances.Add(totalLength);
					}
					
					for(int e = 0 ; e<selR.ptsArray.Count ; e++){
						// With the previous node unrendered, heights run from that node's y toward
						// the terrain height under this node. Example: before.y 10, terrain 4,
						// fraction 0.5 gives 10 - 6*0.5 = 7. The left point copies the right
						// point's y.
						if(!beforeR.renderFlag){
							float heightDiff = beforeR.position.y - Terrain.activeTerrain.SampleHeight(selR.position);
							Vector3 basePos = beforeR.position;
							Vector3 rightPoint = (Vector3)selR.ODDODOOODD[e]; 	
							rightPoint.y = basePos.y - heightDiff*((float)distances[e]/totalLength);
							selR.ODDODOOODD[e] = rightPoint;
							Vector3 leftPoint = (Vector3)selR.OCQCQQODDO[e];
							leftPoint.y = rightPoint.y;
							selR.OCQCQQODDO[e] = leftPoint;							
						}else if(!afterR.renderFlag){
							Vector3 basePos = selR.position;
							float heightDiff = (float)Terrain.activeTerrain.SampleHeight(beforeR.position) - basePos.y;
							Vector3 rightPoint = (Vector3)selR.ODDODOOODD[e];
							rightPoint.y = basePos.y + heightDiff * (1f - (float)distances[e]/totalLength);
							selR.ODDODOOODD[e] = rightPoint;
							Vector3 leftPoint = (Vector3)selR.OCQCQQODDO[e];
							leftPoint.y = rightPoint.y;
							selR.OCQCQQODDO[e] = leftPoint;
						}
					}	
					
					
				}else if(selR.renderFlag){
						for(int e =0 ; e<selR.ptsArray.Count ; e++){
							Vector3 sidePoint = (Vector3)selR.OCQCQQODDO[e];
							sidePoint.y = Terrain.activeTerrain.SampleHeight(sidePoint);
							selR.OCQCQQODDO[e] = sidePoint;
							sidePoint = (Vector3)selR.ODDODOOODD[e];
							sidePoint.y = Terrain.activeTerrain.SampleHeight(sidePoint);
							selR.ODDODOOODD[e] = sidePoint;							
						}
						
					
				}
			}
						
	}
	
	
	/// <summary>
	/// Any node whose tilt is non-zero, or whose indent differs from OCQCQQOQQD, or whose slope
	/// differs from bn, marks that side. Edits on each side run in the order tilt, indent, slope. A
	/// tilt also forces indent and slope, and an indent also forces slope.
	/// </summary>
	public void ODQCDOOQOD(){
	if(ODQDOCOCQQ.Count > 1){
		bool rightTilt = false;
		bool leftTilt = false;
		bool rightIndent = false;
		bool leftIndent = false;
		bool rightSlope = false;
		bool leftSlope = false;
		for(int i=0; i<=ODQDOCOCQQ.Count-1 ;i++) {
			OQQOQCDQQO node = (OQQOQCDQQO)ODQDOCOCQQ[i];
			if(node.rt != 0f) rightTilt = true;
			if(node.lt != 0f) leftTilt = true;
			if(node.ri != OCQCQQOQQD) rightIndent = true;
			if(node.li != OCQCQQOQQD) leftIndent = true;
			if(node.rs != bn) rightSlope = true;
			if(node.ls != bn) leftSlope = true;

		}
		
		ArrayList softSelection = new ArrayList();
		softSelection.Add(1);
		softSelection.Add(ODQDOCOCQQ.Count-1);
		OQQOQCDQQO keyNode;
		if(ODQDOCOCQQ.Count > 2) keyNode = (OQQOQCDQQO)ODQDOCOCQQ[2];
		else keyNode = (OQQOQCDQQO)ODQDOCOCQQ[1];
		if(rightTilt) ODCOCQODQO(keyNode, softSelection, 0, 1);
		if(leftTilt) ODCOCQODQO(keyNode, softSelection, 0, 0);		
		if(rightIndent || rightTilt) ODCOCQODQO(keyNode, softSelection, 1, 1);
		if(leftIndent || leftTilt) ODCOCQODQO(keyNode, softSelection, 1, 0);
		if(rightSlope || rightIndent || rightTilt) ODCOCQODQO(keyNode, softSelection, 2, 1);
		if(leftSlope || leftTilt || leftIndent) ODCOCQODQO(keyNode, softSelection, 2, 0);
	}
	
}

	/// <summary>
	/// afChunk becomes the smallest and befChunk the largest index in softSelArray, widened by
	/// keyNode.num when it lies outside. An empty array uses keyNode.num for both. Example: {1, 5}
	/// with num 2 gives 1..5. Target 0 is tilt and target 2 is slope, and side 0 is left. Target 1
	/// runs the indent call and then the same slope call as target 2.
	/// </summary>
	public void ODCOCQODQO(OQQOQCDQQO keyNode, ArrayList softSelArray, int target, int side){
		int befChunk;int afChunk;
		if(softSelArray.Count>0){
			befChunk = 0;afChunk = 10000000;
			foreach(int x in softSelArray){
				if(x>befChunk) befChunk = x;
				if(x<afChunk) afChunk = x;
			}
			if(keyNode.num > befChunk) befChunk = keyNode.num;
			else if(keyNode.num < afChunk) afChunk = keyNode.num;
		}else{
			afChunk = keyNode.num;befChunk = keyNode.num;
		}
		if(target == 0){
			if(side == 0){
				OQQOQDODDO(afChunk, befChunk);
			}else{
				ODOCDQOOCO(afChunk, befChunk);
			}
		}else if(target == 1){
			if(side == 0){
				OODDODCDCC(afChunk, befChunk);
				ODQCDDQOQQ(afChunk, befChunk);
			}else{
				ODCQQCOODD(afChunk, befChunk);
				ODOCQQOCCO(afChunk, befChunk);
			}
		}else{
			if(side == 0){
				ODQCDDQOQQ(afChunk, befChunk);
			}else{
				ODOCQQOCCO(afChunk, befChunk);
			}
		}
	}
}
}
