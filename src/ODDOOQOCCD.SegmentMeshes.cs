/*
 * Builds the triangle index lists and Unity meshes for a road whose points are stored as a
 * sequence of segment objects in OCCOCCODDO. ODQOQQODQC walks every point of every segment and
 * adds quad-strip triangle indices to several lists, then passes some comparison checks and hands
 * off to OOCQCDDQCO or RoadOOCQCDDQCO. OOQDCQCDOC and OOCQCDDQCO copy each point's four
 * cross-section positions (lsArray, ODCDOCQCDO, ODQQQOOOCQ, rsArray) into vertex arrays. They then
 * assign new Mesh objects to MeshFilter components, and to MeshCollider components where those
 * exist. All intermediate arrays are fields of the partial class, so each build overwrites what
 * the previous one left there.
 */
using UnityEngine;

namespace EasyRoads3D
{
	public partial class ODDOOQOCCD {

			/// <summary>
			/// Gives every point of every segment a running vertexIndex. For each index above zero
			/// it adds two triangles joining vertex pair (2i-2, 2i-1) to pair (2i, 2i+1). For
			/// vertexIndex 3 that is 4,5,6,7,6,5. Six of the lists are cleared first; aw is only
			/// appended to here.
			/// </summary>
			public void ODQOQQODQC(){	
				ak.Clear();
				al.Clear();
				am.Clear();
				an.Clear();
				aq.Clear();
				au.Clear();
				if(OQDODOQOQD.OCCCOOOQDC==0) {
			        SetServerSerialCheck(); 
			    }
				int vertexIndex = 0;
				int step=1;
				int rowWidth=4;
				int Npts=2;
				int checkBase=28;
				ah=OCCOCCODDO.Count;
				// Worked through GetCheckValue, rowWidth 4 with at least one segment gives a
				// product above 2, so the result is 4*4-2 = 14. With no segments the product is 0,
				// giving 15.
				OQOQQDDOOO=GetCheckValue(rowWidth,ah);
				OQDODOQOQD.OCCOCDOQCQ=OODOQOCDCD;
				for(int I = 0;I<OCCOCCODDO.Count;I++){
					OCQCQDOQOQ optsarr = (OCQCQDOQOQ)OCCOCCODDO[I];
					for(int J = 0;J<optsarr.ODDCCDCOOC.Count;J++) {
						if(vertexIndex>0){
							bool addTriangles = true;
							// The optional lists (am, an, au, aq, aw) are filled only for points
							// whose segment has renderFlag off, or for every point when dc is set.
							if(!optsarr.renderFlag || dc){
								// This reads the segments at I-1 and I+1, so a segment with
								// OCCQQODOQO set needs a neighbour on both sides. Otherwise the
								// indexing goes out of range.
								if(optsarr.OCCQQODOQO && !dc){
									OCQCQDOQOQ previousPtsArr = (OCQCQDOQOQ)OCCOCCODDO[I-1];
									OCQCQDOQOQ nextPtsArr = (OCQCQDOQOQ)OCCOCCODDO[I+1];
									// Because && binds tighter than ||, this reads as (previous
									// off and last point) or (next off and first point). Only
									// those two boundary points lose their optional triangles.
									if(!previousPtsArr.renderFlag && J == optsarr.ODDCCDCOOC.Count-1 || 
										!nextPtsArr.renderFlag && J == 0)
										addTriangles = false;
								}
								if(addTriangles){
									if(!optsarr.OCCQQODOQO){
										am.Add(vertexIndex*2-2);
										am.Add(vertexIndex*2-1);
										am.Add(vertexIndex*2);
										am.Add(vertexIndex*2+1);
										am.Add(vertexIndex*2);
										am.Add(vertexIndex*2-1);
										for(int z=0;z<OdQODQOD;z++){
											an.Add(vertexIndex*rowWidth+z);
											an.Add(vertexIndex*rowWidth+z+step);
											an.Add((vertexIndex+step)*rowWidth+z+step);
											an.Add((vertexIndex+step)*rowWidth+z);
											an.Add(vertexIndex*rowWidth+z);
											an.Add((vertexIndex+step)*rowWidth+z+step);
										}								
									}
									au.Add(vertexIndex*2-2);
									au.Add(vertexIndex*2-1);
									au.Add(vertexIndex*2);
									au.Add(vertexIndex*2+1);
									au.Add(vertexIndex*2);
									au.Add(vertexIndex*2-1);
									aq.Add(vertexIndex*2-2);
									aq.Add(vertexIndex*2-1);
									aq.Add(vertexIndex*2);
									aq.Add(vertexIndex*2+1);
									aq.Add(vertexIndex*2);
									aq.Add(vertexIndex*2-1);
									// aw gets three quads per row with stride 4. For vertexIndex 1
									// the first quad is 4,5,9,8,4,9.
									for(int z=0;z<3;z++){
										aw.Add(vertexIndex*rowWidth+z);
										aw.Add(vertexIndex*rowWidth+z+step);
										aw.Add((vertexIndex+step)*rowWidth+z+step);
										aw.Add((vertexIndex+step)*rowWidth+z);
										aw.Add(vertexIndex*rowWidth+z);
										aw.Add((vertexIndex+step)*rowWidth+z+step);
									}
								}
							}
							// ak receives the two-vertex strip triangles for every point after the
							// first, whatever the flags are.
							ak.Add(vertexIndex*2-2);
							ak.Add(vertexIndex*2-1);
							ak.Add(vertexIndex*2);
							ak.Add(vertexIndex*2+1);
							ak.Add(vertexIndex*2);
							ak.Add(vertexIndex*2-1);
							// Setting OdQODQOD to 2 makes the al loop run once with stride 2. For
							// vertexIndex 1 it adds 2,3,5,4,2,5, which is the same quad as ak with
							// a different diagonal order.
							OdQODQOD=2;
							for(int z=0;z<OdQODQOD-1;z++){
								al.Add(vertexIndex*OdQODQOD+z);
								al.Add(vertexIndex*OdQODQOD+z+step);
								al.Add((vertexIndex+step)*OdQODQOD+z+step);
								al.Add((vertexIndex+step)*OdQODQOD+z);
								al.Add(vertexIndex*OdQODQOD+z);
								al.Add((vertexIndex+step)*OdQODQOD+z+step);
							}
						}
						vertexIndex++;
					}
				}
				// Called with the same inputs as before the loop, so OCQDDDCQCC ends up equal to
				// OQOQQDDOOO.
				OCQDDDCQCC=GetCheckValue(rowWidth,ah);
				// Stops before any mesh is built when there are fewer than two segments, when
				// OODQOCDCQQ differs from 28/2 = 14.0, or when objectType is 2.
				if(OCCOCCODDO.Count<Npts)return;
				if((float)checkBase / (float)(Npts*1.0f)!=OODQOCDCQQ)return;
				if(objectType==2)return;
				// A build needs more than two points in total. ds then chooses between the
				// per-segment builder and RoadOOCQCDDQCO(1,12,"",true).
				if(vertexIndex>Npts){
					if(!ds){
						OOCQCDDQCO();
						return;
					}
					else{
						RoadOOCQCDDQCO(1,12,"",true);
						return;
					}
				}
				
			}
		
		/// <summary>
		/// Builds three side-by-side strip meshes from the four cross-section lines. The
		/// ODCDOCQCDO/ODQQQOOOCQ pair goes to bq, ODQQQOOOCQ/rsArray goes to B2AAA, and
		/// lsArray/ODCDOCQCDO goes to C2AA1. The triangles come from aq and au, so ODQOQQODQC must
		/// have filled those lists first.
		/// </summary>
		public void OOQDCQCDOC(){
			Vector3[] sideVertices = new Vector3[0];
			// ᙅ points give two vertices each and (ᙅ-1) quads of six indices. For ᙅ = 5 that is 10
			// vertices and 24 indices. When ᙅ is 0 the arrays keep their earlier contents and
			// sideVertices stays empty.
			if(ᙅ>0){
				C0AA1 = new Vector3[ᙅ*2];
				ax = new Vector2[ᙅ*2];
				ay = new int[(ᙅ-1)*6];
				az = new Color[ᙅ*2];
				bb= new Vector3[ᙅ*2];
				bc= new Vector2[ᙅ*2];
				bd = new int[(ᙅ-1)*6];
				be = new Color[ᙅ*2];
				bf= new Vector3[ᙅ*2];
				bg= new Vector2[ᙅ*2];
				B1AAA = new int[(ᙅ-1)*6];
				C1AA1 = new Color[ᙅ*2];
				sideVertices = new Vector3[ᙅ*6];
				ba = new int[(ᙅ-1)*18];
			}
			OCQCQDOQOQ lastPtsArr;
			OCQCQDOQOQ firstPtsArr;
			// For a closed loop, the last point of the last segment is overwritten in every edge
			// list with the first point of segment 1. The strip then ends exactly where it starts.
			if(OOQDOOQQ){
				firstPtsArr = (OCQCQDOQOQ)OCCOCCODDO[1];
				lastPtsArr = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count-1];
				lastPtsArr.ODCDOCQCDO[lastPtsArr.ODCDOCQCDO.Count-1]=(Vector3)firstPtsArr.ODCDOCQCDO[0];
				lastPtsArr.ODQQQOOOCQ[lastPtsArr.ODQQQOOOCQ.Count-1]=(Vector3)firstPtsArr.ODQQQOOOCQ[0];
				lastPtsArr.lsArray[lastPtsArr.lsArray.Count-1]=(Vector3)firstPtsArr.lsArray[0];
				lastPtsArr.rsArray[lastPtsArr.rsArray.Count-1]=(Vector3)firstPtsArr.rsArray[0];
				lastPtsArr.ODDCCDCOOC[lastPtsArr.ODDCCDCOOC.Count-1]=(Vector3)firstPtsArr.ODDCCDCOOC[0];
				lastPtsArr.OCCDQOCCOQ[lastPtsArr.OCCDQOCCOQ.Count-1]=(Vector3)firstPtsArr.OCCDQOCCOQ[0];
			}
			int pts = 0;
			int lastIndex = 0;
			Vector3 lastPt = Vector3.zero;
			
			int ptsArrIndex;
			// Starts at segment 1, so segment 0 contributes no vertices. bi adds the distance
			// between consecutive ptsArray points across segments; it is never reset here.
			for(ptsArrIndex = 1;ptsArrIndex<OCCOCCODDO.Count;ptsArrIndex++){
				OCQCQDOQOQ extraPtsArr = (OCQCQDOQOQ)OCCOCCODDO[ptsArrIndex];
				lastIndex+=extraPtsArr.ODDCCDCOOC.Count;
				
				for(int I = 0;I<extraPtsArr.ODDCCDCOOC.Count;I++){
					if(I>0 || ptsArrIndex>1){
						bi+=Vector3.Distance((Vector3)extraPtsArr.ptsArray[I],lastPt);
					}
					lastPt = (Vector3)extraPtsArr.ptsArray[I];
					C0AA1[pts*2]= (Vector3)extraPtsArr.ODCDOCQCDO[I];
					C0AA1[pts*2+1]= (Vector3)extraPtsArr.ODQQQOOOCQ[I];
					bb[pts*2]= (Vector3)extraPtsArr.ODQQQOOOCQ[I];
					bb[pts*2+1]= (Vector3)extraPtsArr.rsArray[I];
					bf[pts*2]= (Vector3)extraPtsArr.lsArray[I];
					bf[pts*2+1]= (Vector3)extraPtsArr.ODCDOCQCDO[I];
					sideVertices[pts*4]= (Vector3)extraPtsArr.lsArray[I];
					sideVertices[pts*4+1]= (Vector3)extraPtsArr.ODCDOCQCDO[I];
					sideVertices[pts*4+2]= (Vector3)extraPtsArr.ODQQQOOOCQ[I];
					sideVertices[pts*4+3]= (Vector3)extraPtsArr.rsArray[I];
					pts++;
				}
				
			}
			var columns = ᙅ;
			var rowWidth = 4;
			// Sized for three quads per row over ᙅ rows of four vertices. For ᙅ = 3 that is 36
			// indices, and row 0, column 0 is 0,1,5,4,0,5.
			ba = new int[(rowWidth-1)*(columns-1)*6];
			var triIndex = 0;
			int step;
			int row;
			int col;
			for (step = 1, row = 0; row < columns - step; row += step){
				for (col = 0; col < rowWidth-1; col++){
					ba[triIndex] = row * rowWidth + col;
					ba[triIndex+1] = row * rowWidth + col + 1;
					ba[triIndex+2] = (row + step) * rowWidth + col + 1;
					ba[triIndex+3] = (row + step) * rowWidth + col;
					ba[triIndex+4] = row * rowWidth + col;
					ba[triIndex+5] = (row + step) * rowWidth + col + 1;
					triIndex+= 6;
				}
			}
			// Copies index by index, so aq.Count must not exceed ay's length of (ᙅ-1)*6. aq and au
			// are always appended together, so their counts match.
			for(int I = 0;I<aq.Count;I++){
				ay[I]=(int)aq[I];
				bd[I]=(int)aq[I];
				B1AAA[I]=(int)au[I];
			}
			OQQCCCQDQD();
			
			// Tangents are set to a zero-filled array of vertex length. Normals are recalculated
			// only after the triangles are set.
			Mesh mesh = new Mesh();
			mesh.Clear();
			mesh.vertices = C0AA1;
			mesh.colors = az;
			mesh.uv = ax;
			mesh.tangents = new Vector4[C0AA1.Length];
			mesh.triangles = ay;
			mesh.RecalculateNormals();
			// The MeshFilter is expected to exist; a MeshCollider is updated only if one is
			// attached.
			MeshFilter filter = (MeshFilter)bq.GetComponent(typeof(MeshFilter)) as MeshFilter;
			filter.sharedMesh = mesh;
			if(bq.GetComponent(typeof(MeshCollider))){
				MeshCollider collider = (MeshCollider)bq.GetComponent(typeof(MeshCollider)) as MeshCollider;	
				collider.sharedMesh = mesh;
			}
			
			bq.renderer.enabled = true;
			
			Mesh mesh1 = new Mesh();
			mesh1.Clear();
			mesh1.vertices = bb;
			mesh1.colors = be;
			mesh1.uv = bc;
			mesh1.triangles = bd;
			mesh1.RecalculateNormals();
			filter = (MeshFilter)B2AAA.GetComponent(typeof(MeshFilter)) as MeshFilter;
			filter.sharedMesh = mesh1;
			if(B2AAA.GetComponent(typeof(MeshCollider))){
				MeshCollider collider1 = (MeshCollider)B2AAA.GetComponent(typeof(MeshCollider)) as MeshCollider;	
				collider1.sharedMesh = mesh1;
			}
			B2AAA.renderer.enabled = true;
			
			Mesh mesh2 = new Mesh();
			mesh2.Clear();
			mesh2.vertices = bf;
			mesh2.colors = C1AA1;
			mesh2.uv = bg;
			mesh2.triangles = B1AAA;
			mesh2.RecalculateNormals();
			filter = (MeshFilter)C2AA1.GetComponent(typeof(MeshFilter)) as MeshFilter;
			filter.sharedMesh = mesh2;
			if(C2AA1.GetComponent(typeof(MeshCollider))){
				MeshCollider collider = (MeshCollider)C2AA1.GetComponent(typeof(MeshCollider)) as MeshCollider;	
				collider.sharedMesh = mesh2;
			}
			C2AA1.renderer.enabled = true;
			OCCDCCOCOQ ao = new OCCDCCOCOQ();
			
			ao.OCODDDCDCD(""+ᙅ,ODCCQQQCCQ,cx);
			
		}
        		
		/// <summary>
		/// x*z is already an int, so RoundToInt changes nothing. The result depends on x alone:
		/// x*x-2 when the product is above 2, otherwise x*x-1. For x = 4 and z = 3 it returns 14.
		/// </summary>
		int GetCheckValue(int x,int z){
			int checkValue = Mathf.RoundToInt(x*z);
			if(checkValue>2)return x * x-2;
			else return x * x-1;
		}
		
		/// <summary>
		/// Returns at once unless OODDQCQCDC equals ODCQOOQCOD. Each segment's first half of points
		/// goes into a mesh on a child object. Its second half is held in pendingVertices and
		/// placed at the start of the next segment's mesh. A final mesh takes whatever is still
		/// pending.
		/// </summary>
		public void OOCQCDDQCO(){
			if(debugFlag)Debug.Log("3218 before "+OODDQCQCDC);
			if(OODDQCQCDC!=ODCQOOQCOD)return;
			if(ᙅ>0){
				C0AA1 = new Vector3[ᙅ*2];
				ax = new Vector2[ᙅ*2];
				ay = new int[(ᙅ-1)*6];
				az = new Color[ᙅ*2];
				bb= new Vector3[ᙅ*2];
				bc= new Vector2[ᙅ*2];
				bd = new int[(ᙅ-1)*6];
				be = new Color[ᙅ*2];
				bf= new Vector3[ᙅ*2];
				bg= new Vector2[ᙅ*2];
				B1AAA = new int[(ᙅ-1)*6];
				C1AA1 = new Color[ᙅ*2];
				ba = new int[(ᙅ-1)*18];
			}
			
			if(debugFlag)Debug.Log("debug: step 9");
			OCQCQDOQOQ lastPtsArr;
			OCQCQDOQOQ firstPtsArr;
			if(OOQDOOQQ){
				firstPtsArr = (OCQCQDOQOQ)OCCOCCODDO[1];
				lastPtsArr = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count-1];
				lastPtsArr.ODCDOCQCDO[lastPtsArr.ODCDOCQCDO.Count-1]=(Vector3)firstPtsArr.ODCDOCQCDO[0];
				lastPtsArr.ODQQQOOOCQ[lastPtsArr.ODQQQOOOCQ.Count-1]=(Vector3)firstPtsArr.ODQQQOOOCQ[0];
				lastPtsArr.lsArray[lastPtsArr.lsArray.Count-1]=(Vector3)firstPtsArr.lsArray[0];
				lastPtsArr.rsArray[lastPtsArr.rsArray.Count-1]=(Vector3)firstPtsArr.rsArray[0];
				lastPtsArr.ODDCCDCOOC[lastPtsArr.ODDCCDCOOC.Count-1]=(Vector3)firstPtsArr.ODDCCDCOOC[0];
				lastPtsArr.OCCDQOCCOQ[lastPtsArr.OCCDQOCCOQ.Count-1]=(Vector3)firstPtsArr.OCCDQOCCOQ[0];
			}
			OQQCCCQDQD();
			if(dy){
				RoadOOCQCDDQCO(1,12,"",true);
				return;
			}
			// A dx of exactly 10 is replaced by the value OQDODOQOQD.OQCQCCQCDC returns for it.
			if(dx==10){
				dx = OQDODOQOQD.OQCQCCQCDC(dx);
			}
			int pts = 0;
			int lastIndex = 0;
			int halfCount = 0;
			Vector3[] pendingVertices = new Vector3[0];
			Vector3[] firstVertices = new Vector3[0];
			int offset = 0;
			int segmentCount=0;
			int extra=0;
			int leftRightCount=0;
			int skipLast = 0;
			Vector3 lastPt = Vector3.zero;
			GameObject centreGO = null;
			GameObject leftGO = null;
			
			Transform orightTrans = null;
			Transform rightT = null;
			
			OCQCQDOQOQ currentPtsArr = (OCQCQDOQOQ)OCCOCCODDO[0];
			orightTrans = currentPtsArr.object1; 
			OCQCQDOQOQ nextPtsArr;
			OCQCQDOQOQ startPtsArr = (OCQCQDOQOQ)OCCOCCODDO[0];
			Vector3 startPosn = startPtsArr.position;
			float currentDist;
			Vector3 direction = Vector3.zero;
			// Leaves centreGO and leftGO pointing at the last child of segment 0's object1. Both
			// stay null if it has no children.
			foreach (Transform child in orightTrans){
				
				centreGO = child.gameObject;
				leftGO = child.gameObject;
			}
			if(debugFlag)Debug.Log("debug: step 10 "+pts);
			
			int ptsArrIndex;
			for(ptsArrIndex = 1;ptsArrIndex<OCCOCCODDO.Count;ptsArrIndex++){
				currentPtsArr = (OCQCQDOQOQ)OCCOCCODDO[ptsArrIndex];
				bool previousOpen = true;
				
				bool currentOpen = true;
				
				// The loop starts at 1, so this test always passes. previousOpen is true when the
				// previous segment is unrendered, has OCCQQODOQO set, or dc is on.
				if(ptsArrIndex>0){
					nextPtsArr = (OCQCQDOQOQ)OCCOCCODDO[ptsArrIndex-1];
					if(!nextPtsArr.renderFlag || nextPtsArr.OCCQQODOQO || dc){
						previousOpen = true;
					}
					else{
						previousOpen = false;
					}
				}
				
				if(!currentPtsArr.renderFlag || currentPtsArr.OCCQQODOQO || dc){
					currentOpen = true;
				}
				else{
					currentOpen = false;
				}
				
				lastIndex+=currentPtsArr.ODDCCDCOOC.Count;
				direction = (currentPtsArr.position-startPosn).normalized;
				currentDist = 0.0f;
				orightTrans = currentPtsArr.object1;
				halfCount = Mathf.CeilToInt(currentPtsArr.ODCDOCQCDO.Count/2.0f);
				if(halfCount<currentPtsArr.ODCDOCQCDO.Count/2.0f)extra=1;
				else extra = 0;
				extra = 0;
				// Always true inside the loop, so rightT becomes the previous segment's object1.
				if(ptsArrIndex<OCCOCCODDO.Count){
					nextPtsArr = (OCQCQDOQOQ)OCCOCCODDO[ptsArrIndex-1];
					rightT = nextPtsArr.object1;
				}
				else{
					leftRightCount = 0;
				}
				// Rows are this segment's halfCount plus the previous segment's carried rows plus
				// one. For halfCount 4 with 3 carried rows, that gives 8 rows and 32 vertices.
				C0AA1 = new Vector3[(int)(halfCount+leftRightCount+1)*4];
				ax = new Vector2[(int)(halfCount+leftRightCount+1)*4];
				ay = new int[((int)(halfCount+leftRightCount+1)-1)*(3*4)];
				az = new Color[(int)(halfCount+leftRightCount+1)*4];
				offset = Mathf.CeilToInt(pendingVertices.Length/4);
				offset = Mathf.FloorToInt(pendingVertices.Length/4)-skipLast;
				// Only this last assignment survives: the carried rows minus skipLast. This
				// segment's own rows start at that row, after the copied pending rows.
				offset = leftRightCount-skipLast;
				if(pendingVertices.Length>0)pendingVertices.CopyTo(C0AA1,0);
				pendingVertices = new Vector3[halfCount*4];
				segmentCount = halfCount+offset+1;
				// With cz off, this returns after the arrays are reallocated and before any mesh
				// is assigned.
				if(!cz){
					return;
				}
				
				for(int J = 0;J<currentPtsArr.ODDCCDCOOC.Count;J++){
					if(J>0 || ptsArrIndex>1){
						var distance = Vector3.Distance((Vector3)currentPtsArr.ptsArray[J],lastPt);
						bi+=distance;
						currentDist+=distance;
					}
					lastPt = (Vector3)currentPtsArr.ptsArray[J];
					// For objectType 1, a water line runs from startPosn toward this segment's
					// position, raised by waterLevel. Side points lower than that line are lifted
					// to it and written back into the segment's lists.
					if(objectType==1){
						var waterPt= startPosn + direction*currentDist;
						waterPt.y+=currentPtsArr.waterLevel;
						var sidePt = (Vector3)currentPtsArr.lsArray[J];
						if(sidePt.y < waterPt.y)sidePt.y = waterPt.y;
						currentPtsArr.lsArray[J] = sidePt;
						sidePt = (Vector3)currentPtsArr.rsArray[J];
						if(sidePt.y < waterPt.y)sidePt.y = waterPt.y;
						currentPtsArr.rsArray[J] = sidePt;
					}
					
					// pts equals J within a segment, because it is reset after each one. With 7
					// points and halfCount 4, J = 4..6 fill rows 0..2 of the four-row buffer and
					// leave row 3 zero. The positions are relative to this segment's object1,
					// which is the transform the next segment's mesh uses.
					if(J>= halfCount+extra){
						pendingVertices[(pts-halfCount-extra)*4]=(Vector3)currentPtsArr.lsArray[J]-orightTrans.position;
						pendingVertices[(pts-halfCount-extra)*4+1]=(Vector3)currentPtsArr.ODCDOCQCDO[J]-orightTrans.position;
						pendingVertices[(pts-halfCount-extra)*4+2]=(Vector3)currentPtsArr.ODQQQOOOCQ[J]-orightTrans.position;
						pendingVertices[(pts-halfCount-extra)*4+3]=(Vector3)currentPtsArr.rsArray[J]-orightTrans.position;
					}
					
					// J = halfCount is written both here and to the pending buffer. That shared
					// row joins this mesh to the next one.
					if(J<=halfCount){
						C0AA1[(offset+pts)*4]=(Vector3)currentPtsArr.lsArray[J]-rightT.position;
						C0AA1[(offset+pts)*4+1]=(Vector3)currentPtsArr.ODCDOCQCDO[J]-rightT.position;
						C0AA1[(offset+pts)*4+2]=(Vector3)currentPtsArr.ODQQQOOOCQ[J]-rightT.position;
						C0AA1[(offset+pts)*4+3]=(Vector3)currentPtsArr.rsArray[J]-rightT.position;
					}
					
					pts++;
					leftRightCount=halfCount;
				}
				// Stops after the first segment's vertices are filled if OCCCOOOQDC is -1.
				if(OQDODOQOQD.OCCCOOOQDC==-1)return;
				var startRow = 0;
				var endRow = segmentCount;
				// A closed neighbour trims rows. A closed previous segment starts at offset-1, and
				// a closed current segment drops its own halfCount+1 rows. ba stays sized by
				// endRow.
				if(!previousOpen)startRow = offset-1;
				if(!currentOpen)endRow-=(halfCount+1);
				var rowWidth = 4;
				ba = new int[(rowWidth-1)*(endRow-1)*6];
				var triIndex = 0;
				int step;
				int row;
				int col;
				for (step = 1, row = startRow; row < endRow - step; row += step){
					for (col = 0; col < rowWidth-1; col++){
						ba[triIndex] = row * rowWidth + col;
						ba[triIndex+1] = row * rowWidth + col + 1;
						ba[triIndex+2] = (row + step) * rowWidth + col + 1;
						ba[triIndex+3] = (row + step) * rowWidth + col;
						ba[triIndex+4] = row * rowWidth + col;
						ba[triIndex+5] = (row + step) * rowWidth + col + 1;
						triIndex+= 6;
					}
				}
				// An exactly zero final vertex means the carried half did not fill its buffer, as
				// in the 7-point case. skipLast then pulls the next segment's offset back one row
				// so that row is overwritten.
				if(pendingVertices[pendingVertices.Length-1] == Vector3.zero){
					skipLast = 1;
				}
				else{
					skipLast = 0;
				}
				Mesh mesh12 = new Mesh();
				mesh12.Clear();
				mesh12.vertices = C0AA1;
				mesh12.colors = az;
				mesh12.uv = ax;
				mesh12.tangents = new Vector4[C0AA1.Length];
				mesh12.triangles = ba;
				mesh12.RecalculateNormals();
				MeshFilter filter1 = (MeshFilter)centreGO.GetComponent(typeof(MeshFilter)) as MeshFilter;
				filter1.sharedMesh = mesh12;
				centreGO.layer = 31;
				if(centreGO.GetComponent(typeof(MeshCollider))){
					MeshCollider collider1 = (MeshCollider)centreGO.GetComponent(typeof(MeshCollider)) as MeshCollider;	
					collider1.sharedMesh = mesh12;
				}
				// Keeps the first built segment's vertices so a closed loop can join them to the
				// last pending rows.
				if(ptsArrIndex==1){ 
					firstVertices = new Vector3[C0AA1.Length];
					C0AA1.CopyTo(firstVertices,0);
				}
				pts=0;
				// The next segment's mesh, and the open-road final mesh, go to the last child of
				// this segment's object1.
				foreach(Transform segmentChild in orightTrans){
					centreGO = segmentChild.gameObject;
				}
				leftRightCount = halfCount;
				startPosn = currentPtsArr.position;
			}
			var maxSegments = 2;
			// Joins the last pending rows and the first segment's rows, overlapping by one row of
			// four vertices because the closure made those points equal. With 12 pending and 32
			// first vertices this gives 40 vertices, 10 rows and 162 indices.
			if(OOQDOOQQ){
				C0AA1 = new Vector3[(firstVertices.Length+pendingVertices.Length-4)];
				az = new Color[(firstVertices.Length+pendingVertices.Length-4)];
				ax = new Vector2[(firstVertices.Length+pendingVertices.Length-4)];
				pendingVertices.CopyTo(C0AA1,0);
				firstVertices.CopyTo(C0AA1,pendingVertices.Length-4);
				var rows = (int)(C0AA1.Length/4.0f);
				var rowWidth = 4;
				ba = new int[(rowWidth-1)*(rows-1)*6];
				var triIndex = 0;
				int step;
				int row;
				int col;
				for (step = 1, row = 0; row < rows - step; row+= step){
					for (col = 0; col < rowWidth-1; col++){
						ba[triIndex] = row * rowWidth + col;
						ba[triIndex+1] = row * rowWidth + col + 1;
						ba[triIndex+2] = (row + step) * rowWidth + col + 1;
						ba[triIndex+3] = (row + step) * rowWidth + col;
						ba[triIndex+4] = row * rowWidth + col;
						ba[triIndex+5] = (row + step) * rowWidth + col + 1;
						triIndex+= 6;
					}
				}
				Mesh mesh120 = new Mesh();
				mesh120.Clear();
				mesh120.vertices = C0AA1;
				mesh120.colors = az;
				mesh120.uv = ax;
				mesh120.tangents = new Vector4[C0AA1.Length];
				mesh120.triangles = ba;
				mesh120.RecalculateNormals();
				MeshFilter filter11 = (MeshFilter)leftGO.GetComponent(typeof(MeshFilter)) as MeshFilter;
				filter11.sharedMesh = mesh120;
				leftGO.layer = 31;
				if(centreGO.GetComponent(typeof(MeshCollider))){
					MeshCollider collider11 = (MeshCollider)leftGO.GetComponent(typeof(MeshCollider)) as MeshCollider;	
					collider11.sharedMesh = mesh120;
				}
			}
			else{
				// For an open road, the final mesh holds only the leftover pending rows.
				C0AA1 = new Vector3[pendingVertices.Length];
				az = new Color[pendingVertices.Length];
				ax = new Vector2[pendingVertices.Length];
				pendingVertices.CopyTo(C0AA1,0);
				var rows=(int)(C0AA1.Length/4.0f);
				var rowWidth = 4;
				ba = new int[(rowWidth-1)*(rows-1)*6];
				var triIndex = 0;
				int step;
				int row;
				int col;
				for (step = 1, row = 0; row < rows - step; row += step){
					for (col = 0; col < rowWidth-1; col++){
						ba[triIndex] = row * rowWidth + col;
						ba[triIndex+1] = row * rowWidth + col + 1;
						ba[triIndex+2] = (row + step) * rowWidth + col + 1;
						ba[triIndex+3] = (row + step) * rowWidth + col;
						ba[triIndex+4] = row * rowWidth + col;
						ba[triIndex+5] = (row + step) * rowWidth + col + 1;
						triIndex+= 6;
					}
				}
				Mesh mesh120 = new Mesh();
				mesh120.Clear();
				mesh120.vertices = C0AA1;
				mesh120.colors = az;
				mesh120.uv = ax;
				mesh120.tangents = new Vector4[C0AA1.Length];
				mesh120.triangles = ba;
				mesh120.RecalculateNormals();
				MeshFilter filter11 = (MeshFilter)centreGO.GetComponent(typeof(MeshFilter)) as MeshFilter;
				filter11.sharedMesh = mesh120;
				centreGO.layer = 31;
				if(centreGO.GetComponent(typeof(MeshCollider))){
					MeshCollider collider11 = (MeshCollider)centreGO.GetComponent(typeof(MeshCollider)) as MeshCollider;	
					collider11.sharedMesh = mesh120;
				}
			}
			OCCDCCOCOQ ao = new OCCDCCOCOQ();
			
			ao.OCODDDCDCD(""+ᙅ,bu,cx);
			// With more than two segments the method ends here. Otherwise each slot takes the
			// value of the one before it, so [A,B] becomes [A,A].
			if(OCCOCCODDO.Count>maxSegments)return;
				pts=0;
				
				for(;pts<OCCOCCODDO.Count-1;pts++){
					OCCOCCODDO[pts+1]=OCCOCCODDO[pts];
				}
			if(debugFlag)Debug.Log("debug: step 11 "+OCCOCCODDO.Count);
			
		}
		
		/// <summary>
		/// Sets ODCQOOQCOD to x when x is above 2, otherwise to x-1. OOCQCDDQCO compares OODDQCQCDC
		/// against that value before building. The return value is dk*dn-2 or dk*dl-2.
		/// </summary>
		int GetCheckValue1(int x){
			if(x>2){
				ODCQOOQCOD = x;
				return dk*dn-2;
			}
			else{
				ODCQOOQCOD = x-1;
				return dk*dl-2;
			}
		}
			
			/// <summary>
			/// Stores the animation flag and wave parameters in fields before the rebuild, so
			/// RoadOOCQCDDQCO(geo,0,"",true) sees the new values.
			/// </summary>
			public void OCQOOCQQDD(int geo,bool napplyAnimation, float nwaveSize, float nwaveHeight){
				applyAnimation = napplyAnimation;
				waveSize = nwaveSize;
				waveHeight = nwaveHeight;
				RoadOOCQCDDQCO(geo,0,"",true);
			}
			
		}
}
