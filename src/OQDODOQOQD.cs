/*
 * Builds and manages the extra geometry placed along a spline-based road: side meshes extruded
 * from a 2D profile, and prefab objects (such as foliage) spawned at a fixed spacing. Entry
 * definitions are parsed from a pipe-separated text stream into the static list ODQOCCDCDO and
 * written back by OCOCOCDQOQ. Each editing helper reloads that list, changes one entry, saves
 * every entry, then clears the entry's built children so they can be rebuilt. OCQDODCODO is the
 * build entry point: it checks the spline list and hands off to OQODQOOQCQ, which walks each
 * spline point, emits vertex rows or spawns objects, adds start and end cap objects, and assembles
 * the result under a "Container" child of the matching side object. ODQCQQOCQO merges child meshes
 * per material, and MergeVegetation turns spawned objects into terrain trees.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace EasyRoads3D {
/// <summary>
/// All state lives in static fields (the entry list ODQOCCDCDO and the integer fields at the end),
/// so every caller shares one loaded set of entries.
/// </summary>
public static class OQDODOQOQD {
	/// <summary>
	/// OQODQOOQCQ declares a local named counter that hides this field, so its counting at the row
	/// step leaves this field unchanged.
	/// </summary>
	public static int counter = 0;
	/// <summary>
	/// Set by OOQQCDQQOQ to the matched side object's shared material, or left null when the entry
	/// has no texture GUID.
	/// </summary>
	public static Material mainMaterial = null;
	
  /// <summary>
  /// Looks under obj's "Side Objects" child for a child named objectname and returns it with a
  /// newly made "Container" child. The loop never breaks, so if several children match, the last
  /// one wins. If none matches, tr[0] is null and the container has no parent, leaving it at the
  /// scene root.
  /// </summary>
  public static Transform[] OOQQCDQQOQ( string objectname, Transform obj, ODODDQQO so, int index ){
    Transform sideObject = null;
    // Reset first so that a material found on an earlier call does not carry over to an entry
    // without a texture GUID.
    mainMaterial = null;
    
    foreach( Transform child in obj )
    if( child.name == "Side Objects" )
      foreach( Transform o in child )
        if( o.name == objectname ){
          sideObject = o;
          
          // The renderer is read only when a texture GUID is set; the matched object then needs a
          // MeshRenderer for its shared material to be read.
          if( so.textureGUID != "" ){
            MeshRenderer mr = (MeshRenderer)o.transform.GetComponent(typeof(MeshRenderer));
            mainMaterial = mr.sharedMaterial;
          }
        }

	    GameObject go = new GameObject("Container");
	    go.name = "Container";
	    go.transform.parent = sideObject;
	    Transform[] tr = new Transform[2];
	    tr[0] = sideObject;
	    tr[1] = go.transform;
	    return tr;
  }
	
  /// <summary>
  /// Reloads the entry list from storage and returns it. Clear() empties the list object held until
  /// now, so any caller still holding that reference sees it empty. The field then points at a
  /// freshly parsed list.
  /// </summary>
  public static ArrayList OCCCDOQCCD(){
    ODQOCCDCDO.Clear();
    // The stream comes from OCCDCCOCOQ.OCCDQOOQCD. A null stream yields an empty list, because
    // ParseObjects skips reading, and the Close call is guarded for the same case.
    StreamReader file = OCCDCCOCOQ.OCCDQOOQCD();
    ODQOCCDCDO = ParseObjects(file);
    if(file != null)
      file.Close();
    return ODQOCCDCDO;
  }
  
  /// <summary>
  /// Turns each text line into one ODODDQQO entry, in file order, so an entry's index in the result
  /// is its line position. The field order matches what OCOCOCDQOQ writes.
  /// </summary>
  public static ArrayList ParseObjects(StreamReader streamReader){
    ArrayList arr = new ArrayList();
    if( streamReader != null )
      for( string s = streamReader.ReadLine(); s != null && s != ""; s = streamReader.ReadLine() ){
        // Fields 0 to 14 are read unconditionally, so a line with fewer than 15 fields throws.
        // Numbers go through int.Parse or OODDCDCOQO.flParse.
        string[] arrStrs = s.Split(char.Parse("|"));
        ODODDQQO so = new ODODDQQO();
        so.name = arrStrs[0];
        so.id = arrStrs[1];
        so.objectType = int.Parse(arrStrs[2]);
        so.OCDOQDQDQO = arrStrs[3];
        so.textureGUID = arrStrs[4];
        so.m_distance = OODDCDCOQO.flParse(arrStrs[5]);
        so.uvx = OODDCDCOQO.flParse(arrStrs[6]);
        so.uvy = OODDCDCOQO.flParse(arrStrs[7]);
        so.position = int.Parse(arrStrs[8]);
        so.splinePosition = OODDCDCOQO.flParse(arrStrs[9]);
        so.selectedRotation = int.Parse(arrStrs[10]);
        // Field 11 holds the profile nodes as "x y/x y/", decoded by OCDCDDODCD.
        so.nodeList = OCDCDDODCD(arrStrs[11]);
        so.ODDQQCQQCQ = arrStrs[12];
        so.OCDCCDDDDC = arrStrs[13];
        so.align = arrStrs[14];
        // Fields 15 to 29 are optional. A shorter line leaves those members at whatever a new
        // ODODDQQO holds. Booleans are true only for the exact text "True", which is what
        // bool.ToString() writes on save. Example: a 16-field line sets weld and nothing after it.
        if( arrStrs.Length >= 16 )
          if( arrStrs[15] == "True")so.weld = true;
          else so.weld = false;
        if( arrStrs.Length >= 17 )
          if( arrStrs[16] == "True")so.combine = true;
          else so.combine = false;
        if( arrStrs.Length >= 18 )
          if( arrStrs[17] == "True")so.OOCCCQDOQC = true;
          else so.OOCCCQDOQC = false;
        if( arrStrs.Length >= 19 )
          so.uvType = int.Parse(arrStrs[18]);
        if( arrStrs.Length >= 20 )
          if( arrStrs[19] == "True")so.markerActive = true;
          else so.markerActive = false;
        if( arrStrs.Length >= 21 )
          if( arrStrs[20] == "True")so.randomObjects = true;
          else so.randomObjects = false;
        if( arrStrs.Length >= 22 )
          so.sidewaysOffset = OODDCDCOQO.flParse(arrStrs[21]);
        if( arrStrs.Length >= 23 )
          so.density = OODDCDCOQO.flParse(arrStrs[22]);
        if( arrStrs.Length >= 24 )
          so.goPath = arrStrs[23];
        if( arrStrs.Length >= 25 )
          so.startPath = arrStrs[24];
        if( arrStrs.Length >= 26 )
          so.endPath = arrStrs[25];
        if( arrStrs.Length >= 27 )
          so.texturePath = arrStrs[26];
        if( arrStrs.Length >= 28 )
          so.terrainTree = int.Parse(arrStrs[27]);
        if( arrStrs.Length >= 29 )
          so.minScale = OODDCDCOQO.flParse(arrStrs[28]);
        if( arrStrs.Length >= 30 )
          so.maxScale = OODDCDCOQO.flParse(arrStrs[29]);
        arr.Add( so );
      }
    return arr;
  }
  
  /// <summary>
  /// Returns the id of each entry; array index i matches list index i.
  /// </summary>
  public static string[] OOCQCQDODC( ArrayList arr ){
    string[] arrStrs = new string[arr.Count];
    for( var i = 0; i < arr.Count; i++ ){
      ODODDQQO so = (ODODDQQO)arr[i];
      arrStrs[i] = so.id;
    }
    return arrStrs;
  }
  
  /// <summary>
  /// Returns the name of each entry; array index i matches list index i.
  /// </summary>
  public static string[] OCCQQQOCDO( ArrayList arr ){
    string[] arrStrs = new string[arr.Count];
    for( var i = 0; i < arr.Count; i++ ){
      ODODDQQO so = (ODODDQQO)arr[i];
      arrStrs[i] = so.name;
    }
    return arrStrs;
  }
  
  public static void OOOODQQOOC( ODDOOQOCCD ODQOCCCQDC, Transform obj, ArrayList param, bool OOQDOOQQ, int[] activeODODDQQO, float raise ){
    ArrayList splines = ODQOCCCQDC.OCCOCCODDO;
		OCCCDOQCCD(); // load the side objects
		for( int i = 0; i < activeODODDQQO.Length; i++ ){
			ODODDQQO so = (ODODDQQO)ODQOCCDCDO[activeODODDQQO[i]];
		}
  }
  
	/// <summary>
	/// Builds entry num from the loaded list against the spline set ODQCCCQDC.OCCOCCODDO. It
	/// returns the built side object's GameObject, or null when there are fewer than two splines or
	/// nothing was built.
	/// </summary>
	public static GameObject OCQDODCODO( ODDOOQOCCD ODQOCCCQDC, Transform obj, ArrayList param, bool OOQDOOQQ, int num, float raise, GameObject goi, GameObject OQOODDOQDC, GameObject ODDODDQQCD ){
    Transform go = null;
		if( !OOQCOQCQDD( ODQOCCCQDC ) )return null;
		ArrayList splines = ODQOCCCQDC.OCCOCCODDO;
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[num];
		// An objectType 0 entry (spawned objects) is built only when OCDOQDQDQO is non-empty; with
		// an empty value it returns null without touching the scene. Every other type goes
		// straight to the builder.
		if( so.objectType == 0 ){ // creating objects
			if( so.OCDOQDQDQO != "" ){
				go = OQODQOOQCQ( so, splines, obj, ODQOCCCQDC, param, OOQDOOQQ, num, raise, goi, OQOODDOQDC, ODDODDQQCD);
			}
		}
		else // creating side meshes
			go = OQODQOOQCQ( so, splines, obj, ODQOCCCQDC, param, OOQDOOQQ, num, raise, goi, OQOODDOQDC, ODDODDQQCD);
    if( go == null )
      return null;
    else
		  return go.gameObject;
	}
	
	public static Transform OOOQQODCOO( ODODDQQO so, ArrayList OCCOCCODDO, Transform obj, ArrayList param, bool OOQDOOQQ, int sideObjectNum ){
		Transform go = null;
		GameObject foliage = null;
		
		if( foliage != null ){
			Transform[] tr = OOQQCDQQOQ( so.name, obj, so, sideObjectNum );
			go = tr[0];
			Transform container = tr[1];
			
			OCQCQDOQOQ ps = (OCQCQDOQOQ)OCCOCCODDO[1];
			Vector3 startPos = (Vector3)ps.ptsArray[0];
			float totalDist = 0f;
			bool side = true;

			Debug.Log("spline pos " + so.splinePosition);
			GameObject b = (GameObject) UnityEngine.Object.Instantiate(foliage);
			Vector3 dir2 = ((Vector3)ps.ptsArray[1] - startPos).normalized;
			dir2 = new Vector3(dir2.z, 0, -dir2.x).normalized;
			b.transform.position = startPos + dir2 * so.splinePosition;
			
			if( so.splinePosition >= 0 )
				b.transform.forward = dir2;
			else b.transform.forward = -dir2;
			b.transform.parent = container;
			
			for( int i = 1; i < OCCOCCODDO.Count; i++ ){
				ps = (OCQCQDOQOQ)OCCOCCODDO[i];
				bool[] arr = null;
				if( !OOQDOOQQ || i < OCCOCCODDO.Count-1 ) {
					arr = (bool[])param[i*3]; // these are the sub objects
				}
				else if( OOQDOOQQ && i == OCCOCCODDO.Count - 1 ){
					arr = (bool[])param[0]; // these are the sub objects
				}

				for( int j = 0; j < ps.ODDCCDCOOC.Count; j++ ){
					if( !arr[sideObjectNum] )side = false;
					else side = true;
					totalDist += Vector3.Distance( startPos, (Vector3)ps.ptsArray[j] );
					if( totalDist >= so.m_distance ){
						
						if( side ){
              Vector3 dir = ((Vector3)ps.ptsArray[j] - startPos).normalized;
              b = (GameObject) UnityEngine.Object.Instantiate(foliage);
              b.transform.position = (Vector3)ps.ptsArray[j] + dir * so.splinePosition;
              Debug.Log("spline pos " + dir * so.splinePosition);
              
              if( so.selectedRotation == 0 ) // snap to spline
                if( so.splinePosition >= 0 )
                  b.transform.forward = dir;
                else b.transform.forward = dir;
              else if( so.selectedRotation == 2 ){ // random Y
                Vector3 temp = b.transform.eulerAngles;
                temp.y = UnityEngine.Random.value * 360;
                b.transform.eulerAngles = temp;
              }
  
              b.transform.parent = container;
						  totalDist = 0f;
						}
					}
					startPos = (Vector3)ps.ptsArray[j];
				}
			}
		}
		return go;
	}
	
  /// <summary>
  /// Core builder. It walks every point of splines 1 onward, tracking distance and direction. It
  /// either emits one vertex row per point from the profile nodes, or places a row or object
  /// whenever the spacing m_distance is reached along the resampled points newPts. Sections where
  /// the per-spline flag is false are skipped, with optional start and end prefabs at section
  /// boundaries. At the end it assembles the mesh on the side object and may combine and weld it.
  /// It returns the side object Transform, or null.
  /// </summary>
  public static Transform OQODQOOQCQ( ODODDQQO so, ArrayList OCCOCCODDO, Transform obj, ODDOOQOCCD ODQOCCCQDC, ArrayList param, bool OOQDOOQQ, int sideObjectNum, float raise, GameObject goi, GameObject OQOODDOQDC, GameObject ODDODDQQCD ){
    // Splines at indexes 1 and 2 are read below, so fewer than three splines returns null before
    // anything is created.
    if (ODQOCCCQDC.OCCOCCODDO.Count <= 2) return null;
		Transform go = null;
    int counter = 0;
    int checkNum = 30;
		// A mesh entry needs at least one profile node. Otherwise go stays null and the method
		// falls through to the final return of null.
		if( so.nodeList.Count > 0 || so.objectType == 0 ){
      GameObject[] arrOb = null;
      if( goi != null )
        arrOb = new GameObject[goi.transform.childCount];
      int num = 0;
      // The random pick pool is the direct children of goi, so goi must be non-null for random
      // objects.
      if( so.objectType == 0 && so.randomObjects ){ // add meshes to array for random
        foreach( Transform child in goi.transform ){
          arrOb[num] = child.gameObject;
          num ++;
        }
      }

			Transform[] tr = OOQQCDQQOQ( so.name, obj, so, sideObjectNum );
			go = tr[0];
			Transform container = tr[1];
			ArrayList sourceList = new ArrayList();
			// Profile nodes: x is the offset across the spline (applied along targetDir) and y is
			// the height offset (see the row step below).
			sourceList.AddRange(so.nodeList);

			OCQCQDOQOQ ps = (OCQCQDOQOQ)OCCOCCODDO[1];
			OCQCQDOQOQ ps2 = (OCQCQDOQOQ)OCCOCCODDO[2];

			Vector3 startPos = Vector3.zero;
			float totalDist = 0;
      // distArr holds each profile node's cumulative distance as a fraction of the whole profile
      // length, used as the U coordinate.
      float[] distArr = new float[sourceList.Count];
      // OQCDDQDQDC(30) is true only when OOOODOODOC equals 14; otherwise the side object is
      // returned with nothing built under its container.
      if( !OQCDDQDQDC( checkNum ) )return go;
			if( so.objectType != 0 ){
        for( int i = 0; i < sourceList.Count -1; i ++ )
          totalDist += Vector2.Distance( (Vector2)sourceList[i], (Vector2)sourceList[i+1] );

        distArr[0] = 0;
        float tmpDist = 0;
  		  // Example: nodes (0,0), (1,0), (3,0) give totalDist 3, and distArr becomes 0, 1/3, 1.
  		  for( int i = 1; i < sourceList.Count; i ++ ){
        tmpDist += Vector2.Distance( (Vector2)sourceList[i-1], (Vector2)sourceList[i] );
        distArr[i] = tmpDist / totalDist;}
			}
			ArrayList newPts = new ArrayList();
			// A value of -1 in OCCCOOOQDC stops the build here, returning the side object and its
			// empty container.
			if( OCCCOOOQDC == -1 )return go;
      // Spaced placement (position 2, or any spawned objects) needs per-spline values for this
      // entry. Those are fl (read from param slot 3i+1) and bl (read from slot 3i+2), both taken
      // at sideObjectNum. They are passed to OQQDOQDODQ to get newPts.
      if( so.position == 2 || so.objectType == 0 ){
			float[] fl = new float[OCCOCCODDO.Count];
      bool[] bl = new bool[OCCOCCODDO.Count];
			// i steps by 3 because param holds three slots per spline; i/3 is the spline index.
			// Example: spline 2 reads param[7] and param[8].
			for( int i = 0; i < fl.Length*3; i+=3 ){
				float[] fl_param = null;
				bool[] arr = null;
				if( !OOQDOOQQ || i / 3 < fl.Length - 1 ){
					fl_param = (float[])param[i + 1]; // these are the uv.y per spline
					arr = (bool[])param[i + 2]; // these are the sub objects
					bl[i/3] = arr[sideObjectNum];
				}
				else if( OOQDOOQQ && ( i / 3) == fl.Length - 1 ){
					fl_param = (float[])param[1];
					arr = (bool[])param[2];
					bl[i/3] = arr[sideObjectNum];
				}
				fl[i/3] = fl_param[sideObjectNum];
			}
			newPts = ODQOCCCQDC.OQQDOQDODQ( fl, bl );
      }
			ArrayList vertices = new ArrayList();
			ArrayList uvs = new ArrayList();
			ArrayList indices = new ArrayList();
			int limit = so.nodeList.Count;
			int off = 1;

			Vector3 pos = Vector3.zero;
			totalDist = 0;
			Vector3 dir = Vector3.zero; Vector3 targetDir = Vector3.zero;
			bool draw = true;
			int varB = 0;
      int secondSegment = 0;
			float uStart = 0;
			bool first = true;
			bool anchorPoint = false;
      bool[] bl2 = null;
			// anchorPoint holds whether the previous step drew. A looped spline seeds it from the
			// first spline's flag, so a section that wraps around the start is not treated as a
			// fresh start.
			if( OOQDOOQQ == true ){ // looped spline
				bl2 = (bool[])param[0];
				anchorPoint = bl2[sideObjectNum];
			  }
      Vector3 dir2 = Vector3.zero;
      GameObject objSpawned = null;
      int varA = 0;
      GameObject startObject = null;
      Vector3 normal3 = Vector3.zero;
      // raise arrives in hundredths. Example: 50 becomes 0.5 units.
      raise /= 100f;
      int multiSegment = 0;
      int startCount = 0;
      int endCount = 0;
      int firstSegment = 0;
      bool last = false;
      bool atStart = false;
      bool keepSpawning = false;
      ArrayList objectVertices = new ArrayList();
      ArrayList objectUVs = new ArrayList();
      ArrayList objectTriangles = new ArrayList();
      int vertexOffset = 0;
      Vector3 lastPlaced = Vector3.zero;
      Vector3 lastPos = Vector3.zero;
      Vector3 nodePos = Vector3.zero;
      Vector3 curvePos = Vector3.zero;
      Vector3 tangent = Vector3.zero;
      Vector3 normal = Vector3.zero;
      int stepCount = 0;
      // lastPos and startPos start 0.1 units behind the first point along the reversed first
      // segment, so the first direction and distance are defined.
      if( newPts.Count > 1 ){
        Vector3 backDir = ((Vector3)newPts[0] - (Vector3)newPts[1]).normalized;
        lastPos = (Vector3)newPts[0] + backDir * 0.1f;
        startPos = lastPos;
      }
			// Spline 0 is never walked; points come from spline 1 onward. Each spline's draw flag
			// is read from param slot 3i.
			for( int i = 1; i < OCCOCCODDO.Count; i++ ){
				ps = (OCQCQDOQOQ)OCCOCCODDO[i];
				bool[] arr = null; // currentspline
				if( !OOQDOOQQ || i < OCCOCCODDO.Count - 1 ) // foliage sub objects
					arr = (bool[])param[i*3]; // every master spline has 3 stats, 0 is raise, 1 is uv.y, 2 is foliage bool
				else if( OOQDOOQQ && i == OCCOCCODDO.Count - 1 )
					arr = (bool[])param[0];
				bool[] arrN = null; // next spline
				if( i < OCCOCCODDO.Count - 2 )
					arrN = (bool[])param[(i + 1) * 3];
				else
				if( OOQDOOQQ && i == OCCOCCODDO.Count - 1 )
					arrN = (bool[])param[0];
				// draw decides whether this spline's points produce triangles and spawned objects.
				if( !arr[sideObjectNum] )draw = false;
				else draw = true;
				for( int j = 0; j < ps.ODDCCDCOOC.Count; j++ ){
					objSpawned = null;
          
          multiSegment ++;
					// dir runs from the previous position to the current point: the raw spline
					// point for positions 0 and 1, or the resampled point newPts[varB] for
					// position 2.
					if(so.position != 2) // follow node
            dir = ((Vector3)ps.ptsArray[j] - startPos).normalized;
					else // follow curve
	          dir = ((Vector3)newPts[varB] - startPos).normalized;

          // At the very first point, the node and curve points of index 1 are used, and dir is
          // taken from point 0 to point 1, because startPos is not yet a real previous point.
          if( i == 1 && j == 0 ){
            nodePos = (Vector3)ps.OCCDQOCCOQ[j+1];
            curvePos = (Vector3)ps.ODDCCDCOOC[j+1];
          }
          else {
            nodePos = (Vector3)ps.OCCDQOCCOQ[j];
            curvePos = (Vector3)ps.ODDCCDCOOC[j];
          }
          //find the direction between our points
          targetDir = (curvePos - nodePos).normalized;
					
          // At the last point of an open spline, the previous step's direction is reused.
          if( i == OCCOCCODDO.Count -1 && j == ps.ODDCCDCOOC.Count - 1 && !OOQDOOQQ )
          targetDir = tangent;
          
          tangent = targetDir;
          if( i == 1 && j == 0 ){
					dir = ((Vector3)ps.ptsArray[j+1] - (Vector3)ps.ptsArray[j]).normalized;
          }

					dir2 = dir;
					// Rotating (x,z) to (z,-x) turns the travel direction 90 degrees in the XZ
					// plane. Example: (1,0,0) becomes (0,0,-1).
					dir = new Vector3(dir.z, 0, -dir.x).normalized; // side of road direction
					
          // normal3 is perpendicular to both the across and travel directions. Its y is forced
          // non-negative so it points upward, and it serves as the surface up vector for aligned
          // rows and objects.
          normal3 = -Vector3.Cross(targetDir, dir2);
          if( normal3.y < 0 )
            normal3.y *= -1;
            
					// With align "0", the travel direction is flattened so objects stay level.
					if( so.align == "0" ){
					  dir2.y = 0;
					  dir2 = dir2.normalized;
					}
          // last marks a section end: this step does not draw but the previous one did, or this is
          // the final point of an open spline while drawing. The end prefab is placed on that
          // step.
          if( ( (!draw && anchorPoint != false) || (draw && i == OCCOCCODDO.Count - 1 && j == ps.ODDCCDCOOC.Count - 1 && !OOQDOOQQ ) ))
            last = true;

					// Positions 0 and 1 for meshes put a row at every spline point, at the node
					// point or the curve point respectively, lifted by raise.
					if(so.position == 0 && so.objectType != 0){ // follow node no objects
					  totalDist += Vector3.Distance( startPos, (Vector3)ps.ptsArray[j] );
            uStart += Vector3.Distance( startPos, (Vector3)ps.ptsArray[j] );
						pos = (Vector3)ps.OCCDQOCCOQ[j];
						pos.y = pos.y + raise;
						startPos = (Vector3)ps.ptsArray[j];
					}

					else if(so.position == 1 && so.objectType != 0){ // follow curve no objects
					  totalDist += Vector3.Distance( startPos, (Vector3)ps.ptsArray[j] );
            uStart += Vector3.Distance( startPos, (Vector3)ps.ptsArray[j] );
						pos = (Vector3)ps.ODDCCDCOOC[j];
						pos.y = pos.y + raise;
						startPos = (Vector3)ps.ptsArray[j];
					}
					else {
						// At the first point of a drawn spline that follows an undrawn one, the
						// spacing count restarts so a row or object is placed right at the section
						// start.
						if( draw && !anchorPoint && j == 0 ){
              uStart = 0;
              first = true;
            }
            float prevDist = uStart;
          	// uStart accumulates distance along newPts since the last placement.
          	if( varB > 0 )
							uStart += Vector3.Distance ( (Vector3)newPts[varB-1], (Vector3)newPts[varB] );
          	
          	stepCount ++;
						// A placement happens when the spacing is reached, at the very first
						// resampled point, while first is still set from the previous placement,
						// or at a restarted section start.
						if( uStart >= so.m_distance || varB == 0 || first || (draw && !anchorPoint && j == 0 )  ){
              firstSegment ++;
              // modDist is how far into the current segment the spacing mark falls. Example:
              // m_distance 5, prevDist 3, segment length 4 gives uStart 7, modDist 2, pos 2 units
              // past newPts[varB-1], and uStart reset to the remaining 2.
              float modDist = so.m_distance - prevDist;
              Vector3 dirLine = Vector3.zero;
              if( varB > 0 )
              dirLine = ((Vector3)newPts[varB] - (Vector3)newPts[varB-1]).normalized;
              
              // Three cases: a restarted section places at the point itself, the start of the
              // whole spline places at startPos, and any other case interpolates at modDist and
              // recomputes the side direction from lastPos.
              if (draw && !anchorPoint && j == 0 && i != 1 ) {
                uStart = 0;
                pos = (Vector3)newPts[varB];
              } else if( j == 0 && i == 1 ){ // start of road;
                pos = startPos;
                modDist = 0;
                uStart = 0;
              } else {
                pos = startPos + dirLine * modDist;
                pos = (Vector3)newPts[varB-1] + dirLine * modDist;
                dir = (pos - lastPos).normalized;
                dir = new Vector3(dir.z, 0, -dir.x).normalized;

                uStart -= so.m_distance;
                uStart = Vector3.Distance( pos, (Vector3)newPts[varB] );
              }
							
							totalDist += so.m_distance;
							// When snapping is on and the spline is not rendered, height comes
							// from the active terrain plus its y position. Otherwise RaycastRoad
							// looks for a road surface below.
							if( !ps.renderFlag && ODQOCCCQDC.snapY ){
							  pos.y =	Terrain.activeTerrain.SampleHeight(pos) + Terrain.activeTerrain.gameObject.transform.position.y;}
							else{
								pos.y = RaycastRoad( pos, nodePos, curvePos, targetDir );
                }
              first = true;
              // normal is the travel direction between placements, used as forward for objects
              // when the parent objectType is 2.
              if( varB == 0 && j == 0 )
                normal = dir2;
              else
              normal = (pos - lastPos).normalized;
							lastPos = pos;
              // keepSpawning lets one more object spawn after draw turns false. It is cleared at
              // that spawn, so a section gets one object past its last drawn point.
              if( draw ) // i, j
                keepSpawning = true;
              bool foliageExists = true;
              // Density thins foliage randomly. Example: density 0.25 skips a placement whenever
              // Random.value exceeds 0.25, so about three in four are skipped.
              if( so.objectType == 0 && so.density < 1.0f && UnityEngine.Random.value > so.density ) // so.density of foliage 1 is default
                foliageExists = false; // stop spawning foliage
              
							if(so.OCDOQDQDQO != ""){
                if( draw || keepSpawning ){
                  if( foliageExists ){
                    if( !draw )
                      keepSpawning = false;
                    // With random objects and more than one child, a random child is cloned;
                    // otherwise the whole goi is cloned.
                    if( so.objectType == 0 && so.randomObjects && arrOb.Length > 1 )
                      objSpawned = (GameObject) UnityEngine.Object.Instantiate(arrOb[UnityEngine.Random.Range( 0, arrOb.Length )]);
                    else objSpawned = (GameObject) UnityEngine.Object.Instantiate(goi);
                    
                    // Uniform random scale between minScale and maxScale. Example: min 0.8, max
                    // 1.2 and Random.value 0.5 give 1.0.
                    if( so.terrainTree > 0 ){
                      float scale = UnityEngine.Random.value * (so.maxScale - so.minScale) + so.minScale;
                      objSpawned.transform.localScale = new Vector3(scale, scale, scale);
                    }
                    Vector3 sidewaysOffset = pos;
                    // Foliage is pushed a random fraction of sidewaysOffset to a random side of
                    // the spline, then snapped back to terrain height when snapping applies.
                    if( so.sidewaysOffset != 0 && so.objectType == 0 ){ // foliage
                      if( UnityEngine.Random.Range( 0, 2 ) > 0 )
                        sidewaysOffset += UnityEngine.Random.value * so.sidewaysOffset * dir;
                      else sidewaysOffset += UnityEngine.Random.value * so.sidewaysOffset * -dir;
  
                      if( ODQOCCCQDC.snapY && !ps.renderFlag ){
  											sidewaysOffset.y = Terrain.activeTerrain.SampleHeight(sidewaysOffset) + Terrain.activeTerrain.gameObject.transform.position.y;
                      }
                    }
                    objSpawned.transform.position = sidewaysOffset;
                    
                    // Because dir is the side direction (z,0,-x), the vector (-dir.z,0,dir.x) is
                    // the flattened travel direction, so objects face along the spline by default.
                    objSpawned.transform.forward = new Vector3(-dir.z, 0, dir.x); // default
                    
                    if( so.objectType == 0 ){ // foliage
  										if( so.selectedRotation == 0 ) { // align
                        Vector3 preDir = Vector3.zero;
                        if( !(lastPlaced == Vector3.zero) )
  										  preDir = (pos - startPos).normalized; // rotation adjust
  										}
  										else if( so.selectedRotation == 1 ){
  											// Rotation 1 zeroes the yaw; rotation 2 sets a random
  											// yaw in [0,360).
  											Vector3 temp = objSpawned.transform.eulerAngles;
  											temp.y = 0;
  											objSpawned.transform.eulerAngles = temp;
  										}
  										else if( so.selectedRotation == 2 ){
  											Vector3 temp = objSpawned.transform.eulerAngles;
  											temp.y = UnityEngine.Random.value * 360;
  											objSpawned.transform.eulerAngles = temp;
  										}
  							      // With normal alignment, objects on an objectType 2 parent face
  							      // the travel direction. Otherwise they are tilted so their up
  							      // matches normal3 while keeping their yaw.
  							      if( so.align == "1" ){ // normal alignment
                          if (ODQOCCCQDC.objectType == 2)
                            objSpawned.transform.forward = normal;
                          else
                          {
                          Quaternion q1 = Quaternion.FromToRotation(Vector3.up, normal3);
                          objSpawned.transform.rotation = q1 * Quaternion.AngleAxis(objSpawned.transform.rotation.eulerAngles.y, Vector3.up); // add to SaveObject + Rotate Y
                          }
  							      }
                    }
  							    else { // normalize non-related objects
  							      // Non-foliage objects only get their up set to normal3, and only
  							      // when align is "1".
  							      if( so.align == "1" )
  							        objSpawned.transform.up = normal3;
  							    }
  								objSpawned.transform.parent = container;
                  }
                }
              }
              lastPlaced = pos;
            }
            else secondSegment --;
					  // In spaced mode the next step measures from the current resampled point.
					  startPos = (Vector3)newPts[varB];
          }
          // Reaching a non-drawn point right after a drawn one marks the section end.
          if( !draw ){
            if( anchorPoint) last = true;
          }
          // atStart triggers the start prefab when drawing resumes after a non-drawn step, or at
          // the very start.
          if( draw && !anchorPoint )
            atStart = true;
          
          // Rows are emitted at every point for positions 0 and 1, but only on placement steps in
          // spaced mode.
          if( first || so.position < 2 ){
  		      // The final point of an open spline is snapped to terrain when snapping is on.
  		      if( i == OCCOCCODDO.Count - 1 && j == ps.ODDCCDCOOC.Count - 1 && !OOQDOOQQ && ODQOCCCQDC.snapY ){
              pos.y =	Terrain.activeTerrain.SampleHeight(pos) + Terrain.activeTerrain.gameObject.transform.position.y;}

            counter ++;
            for( int k = 0; k < sourceList.Count; k++){
              Vector2 ll = (Vector2)sourceList[k]; // source nodes
              
              // Each profile node becomes one vertex: offset across by its x, then lifted by y
              // (and by raise when aligned) along normal3, or by y in world Y otherwise.
              Vector3 nPos = pos + ll.x * targetDir; // move out width
              
              if( so.align == "1" ){
                Vector3 v6 = nPos;
                v6 += normal3 * (ll.y + raise); // move up/down width
                nPos = v6;
                if( objSpawned != null ){ // fix rotations of some side objects
                  objSpawned.transform.forward = dir2;
                  Quaternion q1 = Quaternion.FromToRotation(Vector3.up, normal3);
                  objSpawned.transform.rotation = q1 * Quaternion.AngleAxis(objSpawned.transform.rotation.eulerAngles.y, Vector3.up); // add to SaveObject + Rotate Y
                }
              } else
              nPos.y += ll.y;
              vertices.Add(nPos); // new objects
            
              // uvType 0 gives U = distArr * uvx * 10 and V = totalDist * uvy * 0.5. Example: 0.5,
              // 1, 10, 1 gives (5, 5). Other uvTypes give U = distArr and V = the placement count.
              if( so.uvType == 0 )
                uvs.Add( new Vector2( distArr[k] * so.uvx * 10 , totalDist * so.uvy * .5f ) ); // current spline is added
              else
                uvs.Add( new Vector2( distArr[k] , firstSegment ) ); // current spline is added
            
						  // secondSegment counts rows emitted before this one, so quads join row
						  // secondSegment to the next row. Example: limit 3, secondSegment 0, k 0
						  // give triangles 0,1,4 and 3,0,4. They reference a row not yet added;
						  // indices past the end are dropped during assembly.
						  if( secondSegment >= 0 ){
							  if( j < ps.ODDCCDCOOC.Count - 1 || i < OCCOCCODDO.Count - 1 ){ // this is last spline, we won't draw it
								  if( k < sourceList.Count - 1 && draw ){ // this is for not drawing if it doesn't need to be

								    indices.Add( secondSegment * limit + k );
								    indices.Add( secondSegment * limit + k + 1 );
								    indices.Add( (secondSegment + off) * limit + k + 1 );
								    indices.Add( (secondSegment + off) * limit + k );
								    indices.Add( secondSegment * limit + k );
								    indices.Add( (secondSegment + off) * limit + k + 1 );
								  }
							  }
						  }
            }
            // Removes the raise added in the position 0/1 branches, so cap objects sit at unraised
            // height before being lifted along their own up.
            if( so.position != 2 )
	            pos.y -= raise;

				    // The end prefab is aligned to normal3, lifted by raise and parented to the
				    // container. Each vertex of the last row then snaps to the nearest world-space
				    // vertex of its mesh, so the side mesh meets the cap.
				    if( ODDODDQQCD != null ){
						  if( last ){
  						  endCount ++;
  						  last = false;
  						  objSpawned = (GameObject) UnityEngine.Object.Instantiate(ODDODDQQCD);
  						  objSpawned.transform.position = pos;
  						  objSpawned.name = ODDODDQQCD.name;
  						  objSpawned.transform.forward = dir2; // default
							
							  Quaternion q1 = Quaternion.FromToRotation(Vector3.up, normal3);
							  objSpawned.transform.rotation = q1 * Quaternion.AngleAxis(objSpawned.transform.rotation.eulerAngles.y, Vector3.up); // add to SaveObject + Rotate Y
						    objSpawned.transform.position += objSpawned.transform.up * raise;
              
                objSpawned.transform.parent = container;

                MeshFilter mf = null;
                GameObject goChild = null;
                // The mesh is taken from the object itself, or else from the first direct child
                // that has a MeshFilter.
                if( objSpawned.GetComponent(typeof( MeshFilter ) ) ){
                  mf = (MeshFilter)objSpawned.GetComponent(typeof( MeshFilter ) );
                  goChild = objSpawned;
                }
                else
                foreach( Transform child in objSpawned.transform )
                  if( mf = (MeshFilter)child.GetComponent(typeof( MeshFilter ) )){
					          goChild = child.gameObject;
					          break;
					        }
                if( mf == null )
                  Debug.LogError("This object does not have a meshfilter component!");
                else{
                Mesh meshx = mf.sharedMesh;

                // Each of the last row's vertices is replaced by the closest cap mesh vertex found
                // by a linear search.
                for( int k = 0; k < sourceList.Count; k++){
                
                  Vector3 vx = (Vector3)vertices[vertices.Count - sourceList.Count + k];
                  Vector3 tempVector = Vector3.zero;
                  float temp = 10000f;
                  float temp2 = 0;
                  Vector3 randVector = Vector3.zero;
                
                  for( int l = 0; l < meshx.vertices.Length; l ++ ){
                    randVector = goChild.transform.TransformPoint(meshx.vertices[l]);
                    objectVertices.Add( randVector );
                	  objectUVs.Add( meshx.uv[l] );
                    temp2 = Vector3.Distance( vx, randVector );
                    if( temp2 < temp ){
                      tempVector = randVector;
                      temp = temp2;
                    }
                  }
                
                  vertices[vertices.Count - sourceList.Count + k] = tempVector;
                }

                // Cap triangles are offset by vertexOffset so several caps' indices do not
                // overlap.
                for( int l = 0; l < meshx.triangles.Length; l++ ){
                  objectTriangles.Add( meshx.triangles[l] + vertexOffset );
                }
                vertexOffset += meshx.vertices.Length;
                }
              }
            }
            first = false;
            objSpawned = null;
          }
          // Building stops early, returning the side object, whenever OODDQCQCDC differs from the
          // spline set's ODCQOOQCOD.
          if( OODDQCQCDC != ODQOCCCQDC.ODCQOOQCOD )return go;
            
          // The start prefab gets the same placement and vertex snapping as the end prefab,
          // applied to the row just emitted.
          if( OQOODDOQDC != null ){
						if( atStart ){
  						startCount ++;
  						atStart = false;
              varA = -2;
  						startObject = (GameObject) UnityEngine.Object.Instantiate(OQOODDOQDC);
  						startObject.transform.position = pos;
  						startObject.name = OQOODDOQDC.name;
  						startObject.transform.forward = dir2; // default
						  startObject.transform.parent = container;
              
							Quaternion q1 = Quaternion.FromToRotation(Vector3.up, normal3);
							startObject.transform.rotation = q1 * Quaternion.AngleAxis(startObject.transform.rotation.eulerAngles.y, Vector3.up); // add to SaveObject + Rotate Y
						  startObject.transform.position += startObject.transform.up * raise;

              MeshFilter mf = null;
              GameObject goChild = null;
              if( startObject.GetComponent(typeof( MeshFilter ) ) ){
                mf = (MeshFilter)startObject.GetComponent(typeof( MeshFilter ) );
                goChild = startObject;
              }
              else
              foreach( Transform child in startObject.transform )
                if( mf = (MeshFilter)child.GetComponent(typeof( MeshFilter ) )){
					        goChild = child.gameObject;
					        break;
					      }
              if( mf == null )
                Debug.LogError("This object does not have a meshfilter component!");
              else{
              Mesh meshx = mf.sharedMesh;

              for( int k = 0; k < sourceList.Count; k++){
                
                Vector3 vx = (Vector3)vertices[vertices.Count - sourceList.Count + k];
                Vector3 tempVector = Vector3.zero;
                float temp = 10000f;
                float temp2 = 0;
                Vector3 randVector = Vector3.zero;
                
                for( int l = 0; l < meshx.vertices.Length; l ++ ){
                  randVector = goChild.transform.TransformPoint(meshx.vertices[l]);
                  objectVertices.Add( randVector );
                	objectUVs.Add( meshx.uv[l] );
                  temp2 = Vector3.Distance( vx, randVector );
                  if( temp2 < temp ){
                    tempVector = randVector;
                    temp = temp2;
                  }
                }
                
                vertices[vertices.Count - sourceList.Count + k] = tempVector;
              }

              for( int l = 0; l < meshx.triangles.Length; l++ ){
                objectTriangles.Add( meshx.triangles[l] + vertexOffset );
              }
              vertexOffset += meshx.vertices.Length;
              }
            }
          }

          varA ++;
          // Storing draw here is what lets later steps detect where a section starts and ends.
          anchorPoint = draw;
		      varB ++;
          // Incremented every step, but decremented on steps with no placement, so it stays equal
          // to the number of rows emitted.
          secondSegment ++;
				}
			}
			
			Vector3[] vertexArray = new Vector3[vertices.Count];
			Vector2[] textures = new Vector2[vertices.Count];
      int[] arrCounter = null;
			// Assembly applies only to mesh types: lists are copied into arrays for the Mesh API.
			if( so.objectType != 0 ){
			  arrCounter = new int[(vertices.Count - 1) * 6];
			  for( int i = 0; i < vertices.Count; i ++ ){
			    vertexArray[i] = (Vector3)vertices[i];
			    textures[i] = (Vector2)uvs[i];
			  }
			   
			  // On a looped spline the last row's positions are overwritten with the first row's,
			  // closing the seam.
			  if( OOQDOOQQ == true ){ // close spline vertices
			    int offreh = 0;
				  for( int s = vertexArray.Length - sourceList.Count; s < vertexArray.Length; s++ ){
				    vertexArray[s] = vertexArray[offreh];
					offreh ++;
				  }
				}
				// Drops indices that point past the last vertex, which are the quads built toward
				// a row that was never emitted.
				ArrayList newArray = new ArrayList();
				for(int i=0;i <  indices.Count; i++){
				 if( (int)indices[i] < vertexArray.Length)newArray.Add( (int)indices[i] );
				}
				arrCounter = (int[])newArray.ToArray(typeof(int));
			}
			Mesh mesh = new Mesh();

			// An existing mesh is cleared before rebuilding. ODODQDCCQD must then hold, or the
			// side object is returned with no mesh.
			if( (bool)go.GetComponent(typeof( MeshFilter ) ) ){
				MeshFilter mf = (MeshFilter)go.GetComponent(typeof( MeshFilter ) );
				mf.mesh = null;
        if( ODODQDCCQD() == false )return go;
			}
			if( so.objectType != 0){
  		  mesh.vertices = vertexArray;
  		  mesh.uv = textures;
  		  mesh.triangles = arrCounter;
			  MeshFilter mf = (MeshFilter)go.GetComponent(typeof( MeshFilter ) );
			  mf.sharedMesh = mesh;
			  mf.sharedMesh.RecalculateNormals();
			  mf.sharedMesh.RecalculateBounds();
      }
			// Combining is turned off for foliage, and whenever neither a start nor an end prefab
			// is given.
			if( so.objectType == 0 || ( OQOODDOQDC == null && ODDODDQQCD == null ) ) // foliage
        so.combine = false;
			// Merges child meshes when combining with cap prefabs, or when OOCCCQDOQC is set and
			// an object prefab path exists.
			if( so.combine && ( OQOODDOQDC != null || ODDODDQQCD != null ) || ( so.OOCCCQDOQC && so.OCDOQDQDQO != "" ) ){
        ODQCQQOCQO( go.gameObject, mesh, container, ODQOCCCQDC.objectType );
				if( so.weld && so.objectType != 0 && so.combine ){
        if( go.GetComponent(typeof(MeshFilter)) != null ){
        MeshFilter mf = (MeshFilter)go.GetComponent(typeof( MeshFilter ) );
        Mesh mesh2 = mf.sharedMesh;
        Vector3[] vertices2 = mesh2.vertices;
        int[] triangles2 = mesh2.triangles;

        // Welding remaps triangle indices of duplicate-position vertices to the earliest one.
        // Example: if vertices 2 and 7 coincide, every 7 becomes 2. The vertex array itself is
        // unchanged, and the nested loops scale with vertex count squared times index count.
        for (int ia = 0; ia < vertices2.Length; ia++) { // this is used to make duplicate vertices share triangles
          for (int j = ia + 1; j < vertices2.Length; j++) {
            if (vertices2[ia] == vertices2[j]) {
              for (int k = 0; k < triangles2.Length; k++) {
                if (triangles2[k] == j) {
                  triangles2[k] = ia;
                }
              }
            }
          }
        }
        mesh2.triangles = triangles2;
        mf.sharedMesh = mesh2;
        }
        }
			}
      if( startObject == null && ODDODDQQCD == null)
        if( go != null )return go;
        else return null;
      }
      if( go != null)return go;
      return null;
	}

	/// <summary>
	/// Combines every enabled MeshFilter under go, grouped by shared material, into one mesh per
	/// material using MeshCombineUtility. Source renderers are disabled. The group holding the
	/// given mesh, or the only group, goes on go itself; other groups go to new "Instantiated
	/// Objects" children.
	/// </summary>
	public static void ODQCQQOCQO (GameObject go, Mesh mesh, Transform container, int objtype ) { // combine
    Transform t = go.transform;   
    bool active = true;
    Component[] meshFilters = t.GetComponentsInChildren(typeof(MeshFilter));
    Matrix4x4 myTransform = t.transform.worldToLocalMatrix;
    Hashtable materialToMesh = new Hashtable();
    
    for (int i = 0; i < meshFilters.Length; i++) {
      MeshFilter meshFilter = (MeshFilter)meshFilters[i];
      Renderer curRenderer = meshFilters[i].renderer;
      MeshCombineUtility.MeshInstance instance = new MeshCombineUtility.MeshInstance ();
      instance.mesh = meshFilter.sharedMesh;
      if (curRenderer != null && curRenderer.enabled && instance.mesh != null) {
        // Each instance's matrix maps its mesh into go's local space, so the combined mesh lines
        // up under go.
        instance.transform = myTransform * meshFilter.transform.localToWorldMatrix;

        Material[] materials = curRenderer.sharedMaterials;
        for (int m = 0; m < materials.Length; m++) {
          // Material slots beyond the mesh's submeshes reuse the last submesh. Example: 3
          // materials on a 1-submesh mesh all use submesh 0.
          instance.subMeshIndex = System.Math.Min(m, instance.mesh.subMeshCount - 1);

          ArrayList objects = (ArrayList)materialToMesh[materials[m]];
          if (objects != null) {
            objects.Add(instance);
          } else {
            objects = new ArrayList ();
            objects.Add(instance);
            materialToMesh.Add(materials[m], objects);
          }
        }
        curRenderer.enabled = false;
      }
    }
    int strCounter = 0;
    // Hashtable order is unspecified, so the numbering of child objects depends on iteration
    // order.
    foreach (DictionaryEntry de in materialToMesh) {
      ArrayList elements = (ArrayList)de.Value;
      MeshCombineUtility.MeshInstance[] instances = (MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance));
      bool fl = false;
      for( int i = 0; i < instances.Length; i ++ )
        if( mesh == instances[i].mesh ){
          fl = true;
          break;
      }
      if( materialToMesh.Count == 1 || fl ){
        if( t.GetComponent(typeof (MeshFilter)) == null )
          t.gameObject.AddComponent(typeof(MeshFilter));
          
        if( !t.GetComponent("MeshRenderer") )
          t.gameObject.AddComponent("MeshRenderer");
				MeshFilter mf = (MeshFilter)t.GetComponent(typeof( MeshFilter ) );
        mf.mesh = MeshCombineUtility.Combine(instances,active);

        t.renderer.material = (Material)de.Key;
        t.renderer.enabled = true;
      }
      else 
      {
        strCounter ++;
        string name = "";
         // Child names are numbered only when there are more than two groups.
         if( materialToMesh.Count > 2 )
        name = "Instantiated Objects " + strCounter;
				else
				name = "Instantiated Objects";
        go = new GameObject( name );
        go.transform.parent = t.transform;
        go.AddComponent(typeof(MeshFilter));
        go.AddComponent("MeshRenderer");
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
				go.transform.localPosition = Vector3.zero;

        go.renderer.material = (Material)de.Key;
				MeshFilter mf = (MeshFilter)go.GetComponent(typeof( MeshFilter ) );
        mf.mesh = MeshCombineUtility.Combine(instances,active);
      }
    }
    // Only the first child is checked. If it is named "Container" it is destroyed, or deactivated
    // when objtype is 2 so the spawned objects can be restored by UnODQCQQOCQO.
    foreach( Transform tr in go.transform ){
      if( tr.name == "Container" ){
				if( objtype != 2 )
          UnityEngine.Object.DestroyImmediate(tr.gameObject); // remove child objects
				else tr.gameObject.SetActiveRecursively(false);
      }
      break; // only for 0 index
    }
  }
  
	/// <summary>
	/// Reverses a combine: clears go's mesh, reactivates the whole hierarchy and re-enables every
	/// MeshRenderer under it.
	/// </summary>
	public static void UnODQCQQOCQO ( GameObject go ) {
		if( go.GetComponent(typeof( MeshFilter ) ) ){
			MeshFilter mf = (MeshFilter)go.GetComponent(typeof( MeshFilter ) );
			mf.mesh = null;
		}

    go.SetActiveRecursively(true);
		MeshRenderer[] allObjs = go.GetComponentsInChildren<MeshRenderer>();
		foreach( MeshRenderer mr in allObjs ){
			mr.enabled = true;
		}
	}
	
	/// <summary>
	/// Casts straight down from 50 units above v3 over 75 units, so hits between 50 above and 25
	/// below count. Only the layer in the mask is tested.
	/// </summary>
	public static float RaycastRoad( Vector3 v3, Vector3 vl, Vector3 vr, Vector3 dirLR ){ // not just for road
		Vector3 origin = v3;
	    int layer_mask = unchecked((int)0x80000000); // road layer bit (31)
      origin.y += 50;

    RaycastHit hit;
    if( Physics.Raycast( origin, -Vector3.up, out hit, 75, layer_mask) ) {
        // A hit counts only if the object, or its direct parent, is named "road". The result sits
        // 0.05 below the hit. Otherwise, or with no hit, v3.y is returned.
        if( hit.transform.gameObject.name == "road" || (hit.transform.parent != null && hit.transform.parent.gameObject.name == "road")){
          return hit.point.y - .05f;}
        else {
          return v3.y;
        }
    }
    return v3.y;
	}

	/// <summary>
	/// Returns true only when OOOODOODOC equals num/2 - 1. Example: num 30 requires 14.
	/// </summary>
	public static bool OQCDDQDQDC( int num ){ // don't change this
		if( OOOODOODOC != num/2 -1 )return false;
		return true;
	}
	
	/// <summary>
	/// Decodes "x y/x y/" into Vector2 nodes. Empty segments, such as the one after the trailing
	/// slash, are skipped. Example: "0.5 1/2 0/" gives (0.5,1) and (2,0).
	/// </summary>
	public static ArrayList OCDCDDODCD( string nodes ){ // node info per object created
		ArrayList arr = new ArrayList();
		if( nodes != "" ){
		string[] arrStrs = nodes.Split( char.Parse("/") );
			for( int i = 0; i < arrStrs.Length; i++ )
				if( arrStrs[i] != "" ){
					string[] arr2 = arrStrs[i].Split( char.Parse(" ") );
					arr.Add( new Vector2( OODDCDCOQO.flParse( arr2[0] ), OODDCDCOQO.flParse( arr2[1] ) ) );
				}
		}
		return arr;
	}
  
  /// <summary>
  /// Keeps the first node, then stores each previous node minus the current one. Example: (0,0),
  /// (1,0), (3,1) gives (0,0), (-1,0), (-2,-1). An empty list throws at nodes[0].
  /// </summary>
  public static ArrayList OQCDOCODOD( ArrayList nodes ){
    ArrayList arr = new ArrayList();
    Vector2 first = (Vector2)nodes[0];
    arr.Add( first );
    for( int i = 1; i < nodes.Count; i ++ ){
      Vector2 Vector2First = (Vector2)nodes[i];
      arr.Add( first - Vector2First );
      first = (Vector2)nodes[i];
    }
    return arr;
  }

	/// <summary>
	/// Returns true only when OCQDQDQQOQ equals OODOQOCDCD.
	/// </summary>
	public static bool ODODQDCCQD(){
		if( OCQDQDQQOQ != OODOQOCDCD )return false;
		return true;
	}
	
	/// <summary>
	/// Destroys every child of obj named "Side Objects", with everything under it.
	/// </summary>
	public static void OCDDQCOCQC( Transform obj ){
		foreach( Transform child in obj ){
		  if( child.name == "Side Objects" ){
		    UnityEngine.Object.DestroyImmediate( child.gameObject ); // remove child objects
		  }
		}
	}
	
	/// <summary>
	/// Destroys the children of "Side Objects" whose name equals name.
	/// </summary>
	public static void OQDOQOCCQC( Transform obj, String name ){
    Debug.Log( "Destroy: " + name );
		foreach( Transform child in obj ){
		  if( child.name == "Side Objects" ){
  		  foreach( Transform child2 in child )
  		    if( child2.name == name )
  		    UnityEngine.Object.DestroyImmediate( child2.gameObject ); // remove child objects
		  }
		}
	}
	
	/// <summary>
	/// Clears the built contents of the named side object, keeping the object itself.
	/// </summary>
	public static void OOODDDCOCD( Transform obj, String name ){
	  int i = 0;
	  bool br = true;
		foreach( Transform child in obj )
		  if( child.name == "Side Objects" )
		  foreach( Transform child2 in child )
		    if( child2.name == name ){
		// Repeats destroy passes until a pass removes nothing, capped at 25 passes. break leaves
		// the child2 loop after the first matching side object.
		while( br && i < 25 ){
		  i ++;
		  br = false;
		    foreach( Transform child3 in child2 ){
		      UnityEngine.Object.DestroyImmediate( child3.gameObject ); // remove child objects
		      br = true;
		    }
      }
		      break;
		    }
	}

	/// <summary>
	/// Passes each active mesh entry's side object to OCCDCCOCOQ.OOCCQQOOOD with mode 0.
	/// Spawned-object entries are skipped.
	/// </summary>
	public static void OCOCOCDQOQ( Transform obj, int[] activeODODDQQO ){ // generating array
		for( int i = 0; i < activeODODDQQO.Length; i ++ ){			
			ODODDQQO so = (ODODDQQO)ODQOCCDCDO[activeODODDQQO[i]];
			if( so.objectType != 0 ){ // creating side meshes
			  Transform[] tr = OOQQCDQQOQ( so.name, obj, so, -1 );
			  Transform go = tr[0];
			  OCCDCCOCOQ.OOCCQQOOOD( 0, go.gameObject, obj.name, so );
			}
		}
	}
	
	/// <summary>
	/// Returns a new array with elName appended.
	/// </summary>
	public static string[] OOOOQDCCCC( string[] strs, string elName ){
		ArrayList arr = new ArrayList();
		for( int i = 0; i < strs.Length; i++ )arr.Add( strs[i] );
		arr.Add( elName );
		return (string[])arr.ToArray(typeof(string));
	}
	
	/// <summary>
	/// Returns a copy with true appended.
	/// </summary>
	public static bool[] OQDCODODDD( bool[] bls ){ // just a utility
		ArrayList arr = new ArrayList();
		for( int i = 0; i < bls.Length; i++ )arr.Add( bls[i] );
		arr.Add( true );
		return (bool[])arr.ToArray(typeof(bool));
	}
	/// <summary>
	/// Same result as OQDCODODDD: a copy with true appended.
	/// </summary>
	public static bool[] OCCOQOQDDQ( bool[] bls ){ // just a utility
		ArrayList arr = new ArrayList();
		for( int i = 0; i < bls.Length; i++ )arr.Add( bls[i] );
		arr.Add( true );
		return (bool[])arr.ToArray(typeof(bool));
	}
	/// <summary>
	/// Returns a copy with 0 appended.
	/// </summary>
	public static float[] OODQODOCQO( float[] bls ){
		ArrayList arr = new ArrayList();
		for( int i = 0; i < bls.Length; i++ )arr.Add( bls[i] );
		arr.Add( 0f );
		return (float[])arr.ToArray(typeof(float));
	}
	/// <summary>
	/// Returns a copy without index el. An out-of-range el gives an unchanged copy.
	/// </summary>
	public static bool[] OOQODCDQOQ( bool[] bls, int el ){ // just a utility
		ArrayList arr = new ArrayList();
		for( int i = 0; i < bls.Length; i++ )if( i != el )arr.Add( bls[i] );
		return (bool[])arr.ToArray(typeof(bool));
	}
	/// <summary>
	/// Float version: a copy without index el.
	/// </summary>
	public static float[] ODQODODOQO( float[] bls, int el ){
		ArrayList arr = new ArrayList();
		for( int i = 0; i < bls.Length; i++ )if( i != el )arr.Add( bls[i] );
		return (float[])arr.ToArray(typeof(float));
	}
	
	/// <summary>
	/// Reverses the entry's profile node order, saves all entries, and clears the built objects for
	/// a rebuild.
	/// </summary>
	public static void OQDOCODQCO( Transform obj, int index ){ // reverse
		OCCCDOQCCD();
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[index];
		so.nodeList.Reverse();
		ODQOCCDCDO[index] = so; // store
		OCOCOCDQOQ();
		OOODDDCOCD( obj, so.name );
	}
	
	/// <summary>
	/// Mirrors the profile by negating each x, saves, then reverses through OQDOCODQCO. Example:
	/// (0,0), (2,1) becomes (-2,1), (0,0).
	/// </summary>
	public static void OOCDDDQCDO( Transform obj, int index ){ // reverse x
		OCCCDOQCCD();
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[index];
		for( int i = 0; i < so.nodeList.Count; i ++ ){
      Vector2 fl = (Vector2)so.nodeList[i];
      so.nodeList[i] = new Vector2( -fl.x, fl.y );
    }
		// The mirror must be saved here, because OQDOCODQCO reloads from storage and would
		// otherwise lose it.
		OCOCOCDQOQ();
		OQDOCODQCO( obj, index );
	}
	
	/// <summary>
	/// At least two splines are needed to build.
	/// </summary>
	public static bool OOQCOQCQDD( ODDOOQOCCD ODQOCCCQDC ){
		if( ODQOCCCQDC.OCCOCCODDO.Count < 2 )return false;
		return true;
	}
	
	/// <summary>
	/// Writes every loaded entry back as one pipe-separated line each, in the field order
	/// ParseObjects reads, and hands the text to OCCDCCOCOQ.OODCODQCQQ. Field text must not contain
	/// "|" or line breaks, or the line will not parse back the same.
	/// </summary>
	public static void OCOCOCDQOQ(){ // store
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		for( int i = 0; i < ODQOCCDCDO.Count; i++ ){
			ODODDQQO so = (ODODDQQO)ODQOCCDCDO[i];
			sb.Append( so.name + "|" + so.id + "|" + so.objectType.ToString() + "|" + so.OCDOQDQDQO + "|" + so.textureGUID + "|" + so.m_distance + "|" + so.uvx + "|" + so.uvy + "|" + so.position.ToString() + "|" + so.splinePosition.ToString() + "|" + so.selectedRotation.ToString() + "|" + OCDQCQQDDO( so.nodeList ) + "|" + so.ODDQQCQQCQ + "|" + so.OCDCCDDDDC + "|" + so.align + "|" + so.weld + "|" + so.combine + "|" + so.OOCCCQDOQC + "|" + so.uvType + "|" + so.markerActive + "|" + so.randomObjects + "|" + so.sidewaysOffset + "|" + so.density + "|" + so.goPath + "|" + so.startPath + "|" + so.endPath + "|" + so.texturePath + "|" + so.terrainTree + "|" + so.minScale + "|" + so.maxScale + "\n" );
		}
		OCCDCCOCOQ.OODCODQCQQ( sb, false );
	}
	
	/// <summary>
	/// Each setter from here on follows one sequence: reload, change one entry, save every entry,
	/// clear that entry's built objects. This one sets align to "1" or "0".
	/// </summary>
	public static void OCODODOOOQ( Transform obj, int index, bool align ){ // Align Normal
		OCCCDOQCCD();
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[index];
		if( align )
			so.align = "1";
		else so.align = "0";
		ODQOCCDCDO[index] = so; // store
		OCOCOCDQOQ();
		OOODDDCOCD( obj, so.name );
	}
		
	/// <summary>
	/// Sets the U and V scales used by uvType 0.
	/// </summary>
	public static void OCDDCOCDQQ( Transform obj, int index, float uvx, float uvy ){ // uv
		OCCCDOQCCD();
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[index];
		so.uvx = uvx;
		so.uvy = uvy;
		ODQOCCDCDO[index] = so; // store
		OCOCOCDQOQ();
		OOODDDCOCD( obj, so.name );
	}
	
	/// <summary>
	/// Sets the spacing between spaced placements.
	/// </summary>
	public static void ODDOOQQCCC( Transform obj, int index, float distance ){ // Distance
		OCCCDOQCCD();
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[index];
		so.m_distance = distance;
		ODQOCCDCDO[index] = so; // store
		OCOCOCDQOQ();
		OOODDDCOCD( obj, so.name );
	}
	
	/// <summary>
	/// Sets the texture GUID and texture path.
	/// </summary>
	public static void ODDQOCDDCO( Transform obj, int index, string mat, string matPath ){ // Texture
		OCCCDOQCCD();
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[index];
		so.textureGUID = mat;
		so.texturePath = matPath;
		ODQOCCDCDO[index] = so; // store
		OCOCOCDQOQ();
		OOODDDCOCD( obj, so.name );
	}
	
	/// <summary>
	/// Sets combine; the builder may still force it off.
	/// </summary>
	public static void OODDOQCDDO( Transform obj, int index, bool combine ){ // Combine
		OCCCDOQCCD();
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[index];
		so.combine = combine;
		ODQOCCDCDO[index] = so; // store
		OCOCOCDQOQ();
		OOODDDCOCD( obj, so.name );
	}
	
	/// <summary>
	/// Sets weld, which only takes effect together with combine on mesh entries.
	/// </summary>
	public static void OCCCQCDQCQ( Transform obj, int index, bool weld ){ // Weld
		OCCCDOQCCD();
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[index];
		so.weld = weld;
		ODQOCCDCDO[index] = so; // store
		OCOCOCDQOQ();
		OOODDDCOCD( obj, so.name );
	}
	
	/// <summary>
	/// Sets rotation mode: 0 align, 1 zero yaw, 2 random yaw.
	/// </summary>
	public static void OQCCQOQOCQ( Transform obj, int index, int rot ){ // Rotation
		OCCCDOQCCD();
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[index];
		so.selectedRotation = rot;
		ODQOCCDCDO[index] = so; // store
		OCOCOCDQOQ();
		OOODDDCOCD( obj, so.name );
	}

	/// <summary>
	/// Built objects are cleared only when destroy is true.
	/// </summary>
	public static void OQCQDQOCQD( Transform obj, int index, bool OOCCCQDOQC, bool destroy ){
		OCCCDOQCCD();
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[index];
		so.OOCCCQDOQC = OOCCCQDOQC;
		ODQOCCDCDO[index] = so; // store
		OCOCOCDQOQ();
    if( destroy )
		OOODDDCOCD( obj, so.name );
	}
	
	/// <summary>
	/// Sets uvType: 0 gives scaled distance UVs, anything else gives fraction and placement count.
	/// </summary>
	public static void HandleUVType( Transform obj, int index, int uvType ){ // UV Type
		OCCCDOQCCD();
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[index];
		so.uvType = uvType;
		ODQOCCDCDO[index] = so; // store
		OCOCOCDQOQ();
		OOODDDCOCD( obj, so.name );
	}
	
	/// <summary>
	/// Sets whether a random child of the prefab is spawned.
	/// </summary>
	public static void OQDODOQDCQ( Transform obj, int index, bool randomObjects ){ // random objects
		OCCCDOQCCD();
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[index];
		so.randomObjects = randomObjects;
		ODQOCCDCDO[index] = so; // store
		OCOCOCDQOQ();
		OOODDDCOCD( obj, so.name );
	}
	
	/// <summary>
	/// Sets foliage density; values of 1 or more keep every placement.
	/// </summary>
	public static void ODQQDCDOQC( Transform obj, int index, float density ){ // density
		OCCCDOQCCD();
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[index];
		so.density = density;
		ODQOCCDCDO[index] = so; // store
		OCOCOCDQOQ();
		OOODDDCOCD( obj, so.name );
	}
	
	/// <summary>
	/// Sets the maximum random sideways shift for foliage.
	/// </summary>
	public static void OQCCCDOCOD( Transform obj, int index, float sidewaysOffset ){ // sidewaysOffset
		OCCCDOQCCD();
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[index];
		so.sidewaysOffset = sidewaysOffset;
		ODQOCCDCDO[index] = so; // store
		OCOCOCDQOQ();
		OOODDDCOCD( obj, so.name );
	}
	
	/// <summary>
	/// Reloads the entries and returns OCCCOOOQDC.
	/// </summary>
	public static int OQCQCCQCDC( int num ){ // storage
	OCCCDOQCCD();
	return OCCCOOOQDC;
}
	
	/// <summary>
	/// Writes "x y/" per node, the format OCDCDDODCD reads. Example: (0.5,1), (2,0) gives "0.5 1/2
	/// 0/".
	/// </summary>
	public static string OCDQCQQDDO( ArrayList nodesList ){ // these nodes.x is the distance to the first spline node, not the distance to the next node
		string str = "";
		for( int j = 0; j < nodesList.Count; j ++ ){
		  Vector2 v2 = (Vector2)nodesList[j];
  		str += v2.x + " " + v2.y + "/";
  	}
  	return str;
	}
	
	/// <summary>
	/// True if any loaded entry has a non-zero terrainTree.
	/// </summary>
	public static bool ODOCODDDDQ(){ // check if a SO uses a vegetation object
		bool bl = false;
		for( int i = 0; i < ODQOCCDCDO.Count; i ++ ){
			ODODDQQO so = (ODODDQQO)ODQOCCDCDO[i];
			if( so.terrainTree != 0 ){
				bl = true;
				break;
			}
		}
		return bl;
	}
	
	/// <summary>
	/// Copies the terrain's trees, adds one tree per grandchild of soObj using prototype
	/// terrainTree - 1, destroys each child, then replaces the tree array. Entry index must be
	/// valid in the loaded list.
	/// </summary>
	public static void MergeVegetation( int index, Transform soObj ){
		TerrainData terrainData = Terrain.activeTerrain.terrainData;
		ArrayList trees = new ArrayList();
		for( int i = 0; i < terrainData.treeInstances.Length; i ++ ){
			TreeInstance temp = new TreeInstance();
			temp = terrainData.treeInstances[i];
			trees.Add( temp );
		}
		ODODDQQO so = (ODODDQQO)ODQOCCDCDO[index];
		// terrainTree 1 maps to prototype 0.
		int tp = so.terrainTree - 1;
		foreach( Transform child in soObj ){
			foreach( Transform child2 in child ){
				TreeInstance temp = new TreeInstance();
				temp.prototypeIndex = tp;
				// Positions are made relative to the terrain and divided by its size into 0-1
				// space. Example: terrain at the origin sized (1000,600,1000) and a child at
				// (250,30,500) give (0.25,0.05,0.5).
				Vector3 treePos = child2.position - Terrain.activeTerrain.gameObject.transform.position;
				treePos = new Vector3( treePos.x / terrainData.size.x, treePos.y / terrainData.size.y, treePos.z / terrainData.size.z);
				temp.position = treePos;
				// Width comes from scale x and height from scale z; the builder sets all three
				// axes to one value.
				temp.widthScale = child2.localScale.x;
				temp.heightScale = child2.localScale.z;
				temp.color = new Color(.698f, .698f, .698f, 1f);
				temp.lightmapColor = new Color(1f, 1f, 1f, 1f);
				trees.Add( temp );
			}
			UnityEngine.Object.DestroyImmediate( child.gameObject ); // remove child objects
		}
		terrainData.treeInstances = new TreeInstance[trees.Count];
		terrainData.treeInstances = (TreeInstance[])trees.ToArray(typeof(TreeInstance));
		Debug.Log("Side Object '" + so.name + "' has been added to the terrain vegetation data...");
	}
 
	/// <summary>
	/// Entries loaded by OCCCDOQCCD; entry indexes used across this class are positions in this
	/// list.
	/// </summary>
	public static ArrayList ODQOCCDCDO = new ArrayList();
	/// <summary>
	/// Shared integers read by the checks: OODDQCQCDC in the early build exit, OOOODOODOC in
	/// OQCDDQDQDC, OCQDQDQQOQ and OODOQOCDCD in ODODQDCCQD, and OCCCOOOQDC in the -1 test. All
	/// start at zero, and nothing in this class assigns them.
	/// </summary>
	public static int OODQOCDCQQ = 0;
	public static int OODDQCQCDC = 0;
	public static int OOOODOODOC = 0;
	public static int OCQDQDQQOQ = 0;
	public static int OCCOCDOQCQ = 0;
	public static int OODOQOCDCD = 0;
	public static int OQOQQDDOOO = 0;
	public static int OCQDDDCQCC = 0;
	public static int ODCQOOQCOD = 0;
	public static int OCCCOOOQDC = 0;
}
}
