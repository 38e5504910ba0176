/*
 * Holds the road object's settings and working lists, and measures the fly-over path's length.
 * ODQOCDQCOQ passes flyOverPoints to OODOCQOCQD, stores the cumulative lengths in OODOCCOCOOs and
 * keeps the total in dw. UpdateObjectType switches the marker surfaces off for type 2 and on for
 * any other type before storing the type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object=UnityEngine.Object;
using System.Diagnostics;

namespace EasyRoads3D {
	public partial class ODCOCCDOQQ
	{
		ArrayList ᙃ = new ArrayList();
		public ArrayList OCCQCQDOQC = new ArrayList();
		ArrayList aj= new ArrayList();
		ArrayList ak= new ArrayList();
		ArrayList al= new ArrayList();
		ArrayList BAAAA= new ArrayList();
		public int OdQODQOD=4;
		ArrayList CAAA1 = new ArrayList();
		ArrayList am = new ArrayList();
		ArrayList an = new ArrayList();
		ArrayList ao= new ArrayList();
		ArrayList ap= new ArrayList();
		ArrayList aq= new ArrayList();
		ArrayList ar= new ArrayList();
		ArrayList at= new ArrayList();
		ArrayList au= new ArrayList();
		ArrayList av= new ArrayList();
		ArrayList aw = new ArrayList();
		ArrayList B0AAA= new ArrayList();
		public float OODDDDCDDC=5.0f;
		float bn = 5.0f;
		float cl = 15.0f;
		public int roadResolution = 1;
		float cm = 1.0f;
		float cn=1.0f;
		public bool OODDDOQOCQ=true;
		ArrayList dg = new ArrayList();
		ArrayList B6AAA = new ArrayList();
		ArrayList C6AA1 = new ArrayList();
		public float OOCQQQQCQO=2.0f;
		public float OQQDDCCOOQ=1.0f;
		int dh = 4;
		int di = 6;
		public bool handleVegetation=true;
		public ArrayList ODDDCDDODQ = new ArrayList();
		public float waveSize = 0.5f;
		public float waveHeight = 0.15f;
		public bool snapY = true;	
		int dk = 4;
		public ArrayList pnts = new ArrayList();
		Stopwatch B7AAA = new Stopwatch();
		int dt = 10;
		
		public bool renderRoad = true;
		public bool editRestore = true;
		public List<Vector3> leftVecs = new List<Vector3>();
		public List<Vector3> rightVecs = new List<Vector3>();
		/// <summary>
		/// Cumulative length at the end of each spline segment, with 0 first; filled by ODQOCDQCOQ.
		/// </summary>
		public List<float> OODOCCOCOOs = new List<float>();
		
		/// <summary>
		/// The list always has at least its leading 0, so reading the last entry cannot fail; with
		/// fewer than four points dw ends up 0.
		/// </summary>
		public void ODQOCDQCOQ() {
			OODOCCOCOOs = OODOCQOCQD(flyOverPoints);
			dw = 0.0f;
			dw = OODOCCOCOOs[OODOCCOCOOs.Count-1];
			
		} 
		
		/// <summary>
		/// Each segment p uses points p-1 to p+2 as controls, so segments run from 1 to Length-3.
		/// Five points give the entries [0, L1, L1+L2].
		/// </summary>
		public List<float> OODOCQOCQD(Vector3[] tr) {
			List<float> vals = new List<float>();
			vals.Add(0.0f);
			float splevelsSlength = 0;
			Vector3 lastPos = Vector3.zero;
			float startInc = 0.0f;
			for(int p=1;p<tr.Length-2;p++) {
				float interval = 0.0005f;
				// A step of 0.0005 gives about 2000 samples per segment. lastPos carries over
				// between segments, so the gap at each join is counted too.
				for(float ratio = startInc;ratio<1;ratio+=interval) {
					Vector3 curvePos = OOOQDDCDCQ(tr[p-1], tr[p], tr[p+1], tr[p+2], ratio);
					// A distance is added only when the previous sample is not the zero vector, so
					// the first sample only sets a start point.
					if(lastPos!=Vector3.zero) {
						float dist = Vector3.Distance(lastPos,curvePos);
						splevelsSlength+=dist;
					}
					lastPos = curvePos;
				}
				vals.Add(splevelsSlength);
			}
			return vals;
		}
		
		public void UpdateObjectType(int objType, Transform ot) {
			if(objType==2) {
				ShowSurfaces(ot, false);	
			}else{
				ShowSurfaces(ot, true);	
			}
			objectType=objType;
		}
		
		public void ShowSurfaces(Transform tr, bool flag) {	
			// The children are copied first because DestroyImmediate below would change the set
			// being enumerated.
			List<Transform> kids = new List<Transform>();
			foreach (Transform c in tr) kids.Add(c);
			foreach (Transform child in kids) {
				if(child.name=="Markers") {
					foreach (Transform children in child) {
						foreach (Transform a in children) {
							a.gameObject.active = flag;	
							a.gameObject.renderer.enabled = flag;
						}
					}
				}
				if(child.name=="Side Objects") {
					// Side Objects are destroyed only when surfaces are being shown.
					if(flag) Object.DestroyImmediate(child.gameObject);
				}
			}
		}
		
		public static void InstantiateCube(string name, Vector3 pos) {
			GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
			cube.transform.localScale*=0.1f;
			cube.name = "Cube "+name;
			cube.transform.position = pos;
			cube.tag = "cubeTest";
			// This needs a scene object named "cubes" and a defined "cubeTest" tag. Without
			// either, the tag assignment or the parent lookup fails.
			cube.transform.parent = GameObject.Find("cubes").transform;
		}
		
		public static int OQQCOQQCDD =0;
		public static int OOQQOOQDCO =0;
		public static int OCOCDCCCQC0 =0;
		public static string erInit = "";
		public static int ODCQDQQCDD = 0;
		public static int OODDDQDCCD=0;
		public static bool er3=true;
		public static int OOOQOCCOOC=0;
		public static int ODODODOOQO=0;
		public static string OOCQCQDCOD = "";
		public static int OQCCDDDQCQ=0;
		public static string sobj = "";
		public static int OCOCDCCCQC=0;
		public static int OOCCOCCCQQ = 0;
		public static string ed="";
		public static System.Collections.ArrayList terrainList = new System.Collections.ArrayList();
		public static string wwwtest = "";
	}
}
