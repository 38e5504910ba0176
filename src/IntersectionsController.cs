#pragma warning disable 168

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
    
namespace EasyRoads3D{
[AddComponentMenu("EasyRoads3D/Intersection Controller")]
public class IntersectionsController:MonoBehaviour{
	
	// public fields
	public bool showIntersectionMarkers=true;
	public bool showRoadMarkers=true;
	
	public static bool OQDQCODQCQ=true;
	public static bool enableIntersections = true;
	public static double startup=0;
	public static double timer=0;
	
	public void OnDestroy(){
	}

	void Start(){
	}
	
	void Update(){
	}
	
	public void OQQOCCQCOD(){
	}
	
	// toggle visibility of intersection markers at runtime by script
	public void OOOODODCOD(){
		// delegate visibility to marker scripts
		RoadObjectScript[] roadObjectScripts=(RoadObjectScript[])FindObjectsOfType(typeof(RoadObjectScript));
		// Each road is shown or hidden from showRoadMarkers, even though this method is described
		// as the one for intersection markers.
		foreach(RoadObjectScript rs in roadObjectScripts){
			OCQDDQOCOO.OCQDOOODCO(rs.transform,showRoadMarkers);
		}
	}

	// toggle visibility of road markers at runtime by script
	public void OODCDODCDD(){
		// delegate visibility to marker scripts
		RoadObjectScript[] roadObjectScripts=(RoadObjectScript[])FindObjectsOfType(typeof(RoadObjectScript));
		foreach(RoadObjectScript rs in roadObjectScripts){
			// Uses the static OQDQCODQCQ, not showIntersectionMarkers, so setting that field alone
			// has no effect here.
			if(rs.OOCCCQDQCC!=null) rs.OOCCCQDQCC.gameObject.SetActive(OQDQCODQCQ);
		}
	}

	// recalculate each intersection and adding them to the roads
	public static void OQQDCCQQOQ(RoadObjectScript csscr,List<RoadObjectScript> csscrscrpts,bool doUpdate){
		// check for road objects
		List<Vector3> vecs1road1=new List<Vector3>();
		List<Vector3> vecs2road1=new List<Vector3>();
		List<Vector3> vecs1road2=new List<Vector3>();
		List<Vector3> vecs2road2=new List<Vector3>();
		RoadObjectScript road1=null;
		RoadObjectScript road2=null;
		
		// reset variables
		ODQCQQQDCQ.ODQCDQQCQD.Clear();
		ODQCQQQDCQ.ODCCDQOQCO.Clear();
		// local variables
		List<Vector3> tmpInners1=new List<Vector3>();
		List<Vector3> tmpOuters1=new List<Vector3>();
		List<Vector3> tmpInners2=new List<Vector3>();
		List<Vector3> tmpOuters2=new List<Vector3>();
		// find the road network controller
		ER3DControllerScript tmpERController=null;
		// set references
		GameObject go=GameObject.Find("EasyRoads3D Road Network");
		if(go!=null){
			tmpERController=go.GetComponent<ER3DControllerScript>();
			if(tmpERController==null){
				Debug.LogWarning("Could not find script: ER3DControllerScript");
				return;
			}
		}else{
			Debug.LogWarning("Could not find the main Game Object: EasyRoads3D Road Network");
			return;
		}

		//Remove old Intersections
		int i;
		OCDQDOODOC tmpInter;
		// Marks every stored intersection touching the current road as stale; the first pass sets
		// updated back to true on those it finds again, and the cleanup at the end removes the
		// rest.
		for(i=0;i<tmpERController.ODQDCOOCQC.Count;i++){
			tmpInter=tmpERController.ODQDCOOCQC[i];
			if(tmpInter.OOQCDQCODC[0]==csscr.OOOCOCOQDD.road||tmpInter.OOQCDQCODC[1]==csscr.OOOCOCOQDD.road){
				// flag as not updated
				tmpInter.updated=false;
			}
		}
		
		// 1. find all intersections in current active Road

		// build temporary collection of all intersections that exist on this road
		ArrayList tmpCheckedRoads=new ArrayList(); // prevents doubles
		for(int j=0;j<ODQCQQQDCQ.ODQCDDCDOC.Count;j++){
			OCDQDOODOC tmpInter2=ODQCQQQDCQ.ODQCDDCDOC[j];
			bool tmpIsNewRoad=false;
			int i2;
			for (i2=0;i2<tmpCheckedRoads.Count;i2++){
				// tmpIsNewRoad is true when the road is already in the list; the name reads the
				// other way round.
				if((GameObject)tmpCheckedRoads[i2]==tmpInter2.OOQCDQCODC[0]){ // road already checked
					tmpIsNewRoad=true;
					break;
				}
			}
			if(!tmpIsNewRoad){
				tmpCheckedRoads.Add(tmpInter2.OOQCDQCODC[0]);
			}
			// get profiles of road segment
			ODQCQQQDCQ.OQDCCQOOOQ(tmpInter2.OOQCDQCODC[0],ref vecs1road1,ref vecs2road1,ref ODQCQQQDCQ.ODCOCQOQCD1,ref ODQCQQQDCQ.OOOOOODDDO1,ref ODQCQQQDCQ.ODQCDQQCQD,csscrscrpts,ref road1);

			ODQCQQQDCQ.OQDCCQOOOQ(tmpInter2.OOQCDQCODC[1],ref vecs1road2,ref vecs2road2,ref ODQCQQQDCQ.ODCOCQOQCD2,ref ODQCQQQDCQ.OOOOOODDDO2,ref ODQCQQQDCQ.ODCCDQOQCO,csscrscrpts,ref road2);
			
			// build temporary collection of all vectors of roads that are in the complete collection
			tmpInners1.AddRange(vecs1road1);
			tmpOuters1.AddRange(vecs2road1);
			tmpInners2.AddRange(vecs1road2);
			tmpOuters2.AddRange(vecs2road2);
			InterSectionMarkerScript tmpCollisionManager=null;
			// find an existing collision manager
			tmpCollisionManager=ODQCQQQDCQ.OQQQQCODCQ(tmpInter2);
			if(tmpCollisionManager==null){
				continue; // no collision managers could be found
			}
			// check for initialization
			if(!tmpCollisionManager.init){					
				// initialize output variables
				tmpInter2.priorityLevel=tmpInter2.OQQQQDQDQD();
				tmpCollisionManager.intersectionPriority=tmpInter2.priorityLevel;
				tmpCollisionManager.intersectionPriorityStrings=tmpInter2.OCOCQDQDCQ();
				tmpCollisionManager.intersectionCrossWalkStrings=tmpInter2.ODCCCODOCQ();
				
				tmpCollisionManager.rounding=false;
				tmpCollisionManager.crosspointcenter=tmpInter2.OODQOCQQQQ;
				
				// update object references
				tmpCollisionManager.roadObjects[0]=road1.OOOCOCOQDD.road.transform.parent.gameObject;
				tmpCollisionManager.roadObjects[1]=road2.OOOCOCOQDD.road.transform.parent.gameObject;
				
				// get references from main controller
				if(tmpERController){
					tmpCollisionManager.rounding=tmpERController.roundings;
					tmpCollisionManager.roDiameter=tmpERController.roDiameter;
					tmpCollisionManager.roundingSegments=tmpERController.roundingSegments;
					tmpInter2.roundings = tmpERController.roundings;
					tmpInter2.roDiameter = tmpERController.roDiameter;
					tmpInter2.roundingSegments = tmpERController.roundingSegments;
					tmpInter2.roundingIndent = tmpERController.roundingIndent;
					tmpCollisionManager.crossWalkMaterial=tmpERController.cwMaterial;
					tmpInter2.crossWalkMaterial=tmpERController.cwMaterial;
				}
				// update intersectionpriority
				tmpInter2.OOOODDOCCQ(10,10);
				tmpInter2.ODDDQDOQQC(10,10);
				tmpInter2.OOQDDDOQCD(tmpInter2.priorityLevel);
				// onece
				tmpCollisionManager.init=true;
			}
			// calculate intersection coordinates
			tmpInter2.OCQCDCQCOO();
			// take indent and surrounding from the two roads
			if(road1.indent>road2.indent&&tmpInter2.priorityLevel!=2){
				tmpInter2.OCCQODCCOQ=road1.indent;
			}else{
				tmpInter2.OCCQODCCOQ=road2.indent;
			}
			if(road1.surrounding>road2.surrounding){
				tmpInter2.surrounding=road1.surrounding; // use the wider surrounding strip
			}else{
				tmpInter2.surrounding=road2.surrounding;
			}
			// what types of intersection roads does this road have
			tmpInter2.leftRightInts=new int[]{-1,-1};
			// intersection is update
			tmpInter2.updated=true;

			// add to main referenced collection
			if(!ODQCQQQDCQ.IntersectionExists(tmpInter2,ref tmpERController.ODQDCOOCQC)){
				tmpERController.ODQDCOOCQC.Add(tmpInter2);
			}

			// build intersection crossing surfaces on both roads!
			tmpInter2.OCDDDCQOOC(ref tmpInter2.roadObjectScript1.tmpOOOQOOOODO, ref tmpInter2.roadObjectScript1.tmpOCCDOQDDOD,
			tmpInter2.roadObjectScript2.tmpOOOQOOOODO,tmpInter2.roadObjectScript2.tmpOCCDOQDDOD,
			ODQCQQQDCQ.ODCOCQOQCD1, ODQCQQQDCQ.OOOOOODDDO1, // Segments and Segment profiles of Active Road
			tmpInter2.OOQCDQCODC[0],tmpInter2.roadObjectScript1); // road GameObject (parent)
		
			// build intersection crossing surfaces on both roads!
			tmpInter2.OCDDDCQOOC(ref tmpInter2.roadObjectScript2.tmpOOOQOOOODO, ref tmpInter2.roadObjectScript2.tmpOCCDOQDDOD,
			tmpInter2.roadObjectScript1.tmpOOOQOOOODO, tmpInter2.roadObjectScript1.tmpOCCDOQDDOD,
			ODQCQQQDCQ.ODCOCQOQCD2, ODQCQQQDCQ.OOOOOODDDO2, // Segments and Segment profiles of Active Road
			tmpInter2.OOQCDQCODC[1],tmpInter2.roadObjectScript2); // road GameObject (parent)
			// build sybObj
			if(tmpCollisionManager!=null){
				// store data in collision manager
				ODOCDCCQCD(tmpCollisionManager);
			}
		}
		
		// 2. Update all intersections that were already created
		
		ArrayList tmpUpdatedRoads=new ArrayList(); // prevents doubles
		if(doUpdate){
			for(int j=0;j<ODQCQQQDCQ.ODQCDDCDOC.Count;j++){
				OCDQDOODOC tmpInter2=ODQCQQQDCQ.ODQCDDCDOC[j];
				// make sure the same road is not used and only build missing roads
				if(tmpInter2.OOQCDQCODC[0]!=tmpInter2.OOQCDQCODC[1]&&!ODQCQQQDCQ.OQQQQDDCCO(ref tmpUpdatedRoads,tmpInter2.OOQCDQCODC[0])){
					// get profiles of road segment
					ODQCQQQDCQ.OQDCCQOOOQ(tmpInter2.OOQCDQCODC[0],ref vecs1road1,ref vecs2road1,ref ODQCQQQDCQ.ODCOCQOQCD1,ref ODQCQQQDCQ.OOOOOODDDO1,ref ODQCQQQDCQ.ODQCDQQCQD,csscrscrpts,ref road1);
					// build temporary collection of all vectors of roads that are in the complete collection
					tmpInners1.Clear();
					tmpOuters1.Clear();
					tmpInners1.AddRange(vecs1road1);
					tmpOuters1.AddRange(vecs2road1);
					// extend segment with vector3 stored in collision object script
					ODQCQQQDCQ.OQQODCDDCO(tmpInter2.OOQCDQCODC[0], tmpInter2.roadObjectScript1.tmpOOOQOOOODO,tmpInter2.roadObjectScript1.tmpOCCDOQDDOD,ODQCQQQDCQ.ODCOCQOQCD1,ODQCQQQDCQ.OOOOOODDDO1,ODQCQQQDCQ.ODQCDQQCQD);
					// get profiles of road segment
					ODQCQQQDCQ.OQDCCQOOOQ(tmpInter2.OOQCDQCODC[0],ref vecs1road1,ref vecs2road1,ref ODQCQQQDCQ.ODCOCQOQCD1,ref ODQCQQQDCQ.OOOOOODDDO1,ref ODQCQQQDCQ.ODQCDQQCQD,csscrscrpts,ref road2);
					// build temporary collection of all vectors of roads that are in the complete collection
					tmpInners1.Clear();
					tmpOuters1.Clear();
					tmpInners1.AddRange(vecs1road1);
					tmpOuters1.AddRange(vecs2road1);

					// update the profile array of all segments that are affected
					List<OCDQDOODOC> tmpFilteredInters=OCCOOCOCDC(ODQCQQQDCQ.ODQCDDCDOC,tmpERController.ODQDCOOCQC,tmpInter2.OOQCDQCODC[0],tmpInter2.OOQCDQCODC[1]);
					// send to function - build segments and pavements!
					ODQCQQQDCQ.OQCDCOCCDC(tmpInter2.OOQCDQCODC[0], tmpInter2.roadObjectScript1.tmpOOOQOOOODO,tmpInter2.roadObjectScript1.tmpOCCDOQDDOD, tmpFilteredInters.ToArray(),tmpInter2.roadObjectScript1,OQDQCODQCQ);
				}
				// There is no same-road check here, unlike the road 0 branch above.
				if(!ODQCQQQDCQ.OQQQQDDCCO(ref tmpUpdatedRoads,tmpInter2.OOQCDQCODC[1])){
					// adjust profile of current intersection
					ODQCQQQDCQ.OQDCCQOOOQ(tmpInter2.OOQCDQCODC[1],ref vecs1road2,ref vecs2road2,ref ODQCQQQDCQ.ODCOCQOQCD2,ref ODQCQQQDCQ.OOOOOODDDO2,ref ODQCQQQDCQ.ODCCDQOQCO,csscrscrpts,ref road1);
					// build temporary collection of all vectors of roads that are in the complete collection
					tmpInners2.Clear();
					tmpOuters2.Clear();
					tmpInners2.AddRange(vecs1road2);
					tmpOuters2.AddRange(vecs2road2);
					// extend segment with vector3 stored in collision object script
					ODQCQQQDCQ.OQQODCDDCO(tmpInter2.OOQCDQCODC[1], tmpInter2.roadObjectScript2.tmpOOOQOOOODO,tmpInter2.roadObjectScript2.tmpOCCDOQDDOD,ODQCQQQDCQ.ODCOCQOQCD2,ODQCQQQDCQ.OOOOOODDDO2,ODQCQQQDCQ.ODCCDQOQCO);
					// get profiles of road segment
					ODQCQQQDCQ.OQDCCQOOOQ(tmpInter2.OOQCDQCODC[1],ref vecs1road2,ref vecs2road2,ref ODQCQQQDCQ.ODCOCQOQCD2,ref ODQCQQQDCQ.OOOOOODDDO2,ref ODQCQQQDCQ.ODCCDQOQCO,csscrscrpts,ref road2);
					// build temporary collection of all vectors of roads that are in the complete collection
					tmpInners2.Clear();
					tmpOuters2.Clear();
					tmpInners2.AddRange(vecs1road2);
					tmpOuters2.AddRange(vecs2road2);
					// send to function - build segments and pavements!
					ODQCQQQDCQ.OQCDCOCCDC(tmpInter2.OOQCDQCODC[1],tmpInter2.roadObjectScript2.tmpOOOQOOOODO,tmpInter2.roadObjectScript2.tmpOCCDOQDDOD,ODQCQQQDCQ.ODQCDDCDOC.ToArray(),tmpInter2.roadObjectScript2,OQDQCODQCQ);
				}
			}
		}
		
		// remove intersections that have no manager or were not updated
		for(i=0;i<tmpERController.ODQDCOOCQC.Count;i++){
			InterSectionMarkerScript tmpMgr=ODQCQQQDCQ.OQQQQCODCQ(tmpERController.ODQDCOOCQC[i]);
			if(tmpMgr==null){ // no manager is attacheded to the intersection
				tmpERController.ODQDCOOCQC.RemoveAt(i);
				i--;
				continue;
			}
			OCDQDOODOC tmpElement=tmpERController.ODQDCOOCQC[i];
			// Intersections on the current road were marked not updated at the start of the
			// method; any left unmarked were not found again in the first pass, so they are
			// dropped here.
			if(!tmpElement.updated){
				// element should be removed without looking!
				tmpERController.ODQDCOOCQC.RemoveAt(i);
				i--;
			}			
		}	

		// final cleanup
		tmpInners1=null;
		tmpOuters1=null;
		tmpInners2=null;
		tmpOuters2=null;
		tmpUpdatedRoads=null;
	}

	
	/// <summary>
	/// Flattens the marker's intersection into typed arrays on the marker, plus storedController,
	/// which holds the element count of each part in the order written. An empty part still writes
	/// its count of 0, so positions stay aligned.
	/// </summary>
	public static void ODOCDCCQCD(InterSectionMarkerScript m_scr)
	{
	    List<Vector3> storedVecs=new List<Vector3>();
	    List<int> storedInts=new List<int>();
	    List<float> storedFloats=new List<float>();
	    List<Vector2> storedUVs=new List<Vector2>();
	    List<bool> storedBools=new List<bool>();
	    List<GameObject> storedObjs=new List<GameObject>();
	    List<int> storedController=new List<int>();
	    
	    OCDQDOODOC intersection=m_scr.scr;		
	    // IMPT: INSERT ANY NEW COLLISION HEREAFTER
		
        storedObjs.Add(intersection.marker);
        // Each array is written as its length in storedController followed by its elements in the
        // typed list, so a reader must consume the lists in exactly this order; adding, removing
        // or moving a step breaks every value read after it.
        storedController.Add(intersection.OOQCDQCODC.Length);
        storedObjs.AddRange(intersection.OOQCDQCODC);
        
        storedController.Add(intersection.roadPriorities.Length);
        storedInts.AddRange(intersection.roadPriorities);
        storedInts.Add(intersection.priorityLevel);
        
        storedController.Add(intersection.OCQDQOCDCQ.Length);
        storedInts.AddRange(intersection.OCQDQOCDCQ);
        
        storedController.Add(intersection.OCDCODCDQC.Length);
        storedInts.AddRange(intersection.OCDCODCDQC);
        
	    storedController.Add(intersection.ODCQQOQCCC.Length);
        storedInts.AddRange(intersection.ODCQQOQCCC);
	    storedController.Add(intersection.ODCOCDCQDO.Length);
        storedInts.AddRange(intersection.ODCOCDCQDO);
        
	    storedController.Add(intersection.startDistance.Length);
        storedInts.AddRange(intersection.startDistance);
	    storedController.Add(intersection.endDistance.Length);
        storedInts.AddRange(intersection.endDistance);

	    // Only the first array's length is tested; when it is empty a single 0 is written in place
	    // of all four counts, so a reader must take one zero as meaning the whole group is absent.
	    if(intersection.ODOQDQQOOQ1.Length>0)
	    {
	    	float[] points=intersection.ODOQDQQOOQ1;
	        storedController.Add(points.Length);
	        storedFloats.AddRange(points);
	    	points=intersection.ODOQDQQOOQ2;
	        storedController.Add(points.Length);
	        storedFloats.AddRange(points);
	    	points=intersection.ODODCDCQQQ1;
	        storedController.Add(points.Length);
	        storedFloats.AddRange(points);
	    	points=intersection.ODODCDCQQQ2;
	        storedController.Add(points.Length);
	        storedFloats.AddRange(points);
	    }
	    else
	    {
	        storedController.Add(0);
	    }
        storedController.Add(intersection.OCODDQDDOO.Length);
        storedInts.AddRange(intersection.OCODDQDDOO);
        storedController.Add(intersection.OOCCDDQCQO.Length);
        storedInts.AddRange(intersection.OOCCDDQCQO);
        storedController.Add(intersection.ODOOCOOQDD.Length);
        storedInts.AddRange(intersection.ODOOCOOQDD);
        storedController.Add(intersection.ODCQOOCQQO.Length);
        storedInts.AddRange(intersection.ODCQOOCQQO);
        storedController.Add(intersection.OQCOQDCCOO.Length);
        storedInts.AddRange(intersection.OQCOQDCCOO);
        storedController.Add(intersection.OCCCCCQDQD.Length);
        storedInts.AddRange(intersection.OCCCCCQDQD);
        storedController.Add(intersection.OCQCDDDOQC.Length);
        storedInts.AddRange(intersection.OCQCDDDOQC);
        storedController.Add(intersection.OCQCDOOQCD.Length);
        storedInts.AddRange(intersection.OCQCDOOQCD);
        storedController.Add(intersection.OQCDOCDOQQ.Length);
        storedVecs.AddRange(intersection.OQCDOCDOQQ);
        storedController.Add(intersection.OOCOOQQDCO.Length);
        storedVecs.AddRange(intersection.OOCOOQQDCO);
        storedController.Add(intersection.OCCQCDCOCD.Length);
        storedVecs.AddRange(intersection.OCCQCDCOCD);
        storedController.Add(intersection.OCQCCCOOCO.Length);
        storedVecs.AddRange(intersection.OCQCCCOOCO);
        storedController.Add(intersection.OODQDDCQQD.Length);
        storedFloats.AddRange(intersection.OODQDDCQQD);
        storedController.Add(intersection.uvY.Length);
        storedFloats.AddRange(intersection.uvY);

		
	    // Like the group above, an empty first array writes one 0 for the whole group. A null
	    // array inside the group writes no count at all, so the number of counts in
	    // storedController changes with it.
	    if(intersection.OODOOCCDQO1.Length>0)
	    {
			Vector3[] vecs=intersection.OODOOCCDQO1;
			if(vecs!=null)
			{
		            storedController.Add(vecs.Length);
		            storedVecs.AddRange(vecs);
				vecs=intersection.OODOOCCDQO2;
				if(vecs!=null)
				{
		            storedController.Add(vecs.Length);
		            storedVecs.AddRange(vecs);
				}
	    		}
	    	
		    	Vector2[] uvs=intersection.OQQOCCDCQO1;
		    	if(uvs!=null){
		            storedController.Add(uvs.Length);
		            storedUVs.AddRange(uvs);
			    	uvs=intersection.OQQOCCDCQO2;
				    	if(uvs!=null){
				            storedController.Add(uvs.Length);
				            storedUVs.AddRange(uvs);
						}
		        }
		        
	    		int[] tris=intersection.OOOOQOODCD1;
	    		if(tris!=null){
	            	storedController.Add(tris.Length);
	            	storedInts.AddRange(tris);
				tris=intersection.OOOOQOODCD2;
				if(tris!=null){
					storedController.Add(tris.Length);
					storedInts.AddRange(tris);
				}
			}
	        }
		else
		{
	        storedController.Add(0);
		}
	    storedVecs.Add(intersection.OODQOCQQQQ);
	    storedController.Add(intersection.leftRightInts.Length);
	    storedInts.AddRange(intersection.leftRightInts);
	
	    // The arrays on the marker are replaced outright, so anything read from them before this
	    // call is stale afterwards.
	    m_scr.storedVecs=storedVecs.ToArray();
	    m_scr.storedInts=storedInts.ToArray();
	    m_scr.storedFloats=storedFloats.ToArray();
	    m_scr.storedUVs=storedUVs.ToArray();
	    m_scr.storedBools=storedBools.ToArray();
	    m_scr.storedObjs=storedObjs.ToArray();
	    m_scr.storedController=storedController.ToArray();
	    
	    // cleanup
	    storedVecs.Clear();
	    storedInts.Clear();
	    storedFloats.Clear();
	    storedUVs.Clear();
	    storedBools.Clear();
	    storedObjs.Clear();
	    storedController.Clear();
    	}


	// Collects the intersections that start on road1 and the stored intersections
	// of road1 that do not involve road2
	public static List<OCDQDOODOC> OCCOOCOCDC(List<OCDQDOODOC> ODQCDDCDOC,List<OCDQDOODOC> oldIntersections,GameObject road1,GameObject road2){
		List<OCDQDOODOC> outTmpList=new List<OCDQDOODOC>();

		// first find all intersections that have the current road
		if(ODQCDDCDOC!=null){
			for(int i1=0;i1<ODQCDDCDOC.Count;i1++){
				OCDQDOODOC tmpInter=ODQCDDCDOC[i1];
				if(tmpInter.OOQCDQCODC[0]==road1){
					outTmpList.Add(tmpInter);
				}
			}
		}
		
		// add stored intersections that have road1 but not road2
		for(int i1=0;i1<oldIntersections.Count;i1++){
			OCDQDOODOC tmpInter=oldIntersections[i1];
			if(tmpInter.OOQCDQCODC[0]==road1||tmpInter.OOQCDQCODC[1]==road1){
				if(tmpInter.OOQCDQCODC[0]!=road2&&tmpInter.OOQCDQCODC[1]!=road2){
					outTmpList.Add(tmpInter);
				}
			}
		}
		return outTmpList;
	}
	
	public void OQQDQDCCQD(){
	}
	
	public void Save(){
		
	}
}}
