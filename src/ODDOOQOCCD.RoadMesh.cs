/*
 * Builds the mesh for a road or, when objectType is not 0, a river, in this part of ODDOOQOCCD.
 * RoadOOCQCDDQCO recreates the "road" GameObject and walks the OCQCQDOQOQ entries of OCCOCCODDO
 * from index 1 onward, sampling every `level`-th point. Each sample becomes one row of seg
 * vertices in C0AA1 and ax. The rows are triangulated as a grid strip and copied into arrays
 * padded with OCQODCQODQ spare slots, and the result can also be split into child meshes at rows
 * recorded in OODOODODOD. For an animated river, the mesh instead gets weights for two bones
 * driven by a looping clip and goes to a SkinnedMeshRenderer.
 */
using UnityEngine;

namespace EasyRoads3D {
	public partial class ODDOOQOCCD {
		/// <summary>
		/// `level` is the stride through each entry's point lists and must be positive, or the
		/// inner sampling loop never advances. OCQODCQODQ reserves extra vertex and index slots at
		/// the end of every output array. When renderBridges is false, seg is forced to 2 and the
		/// triangles are copied from am instead of being generated.
		/// </summary>
		public  void RoadOOCQCDDQCO( int level,  int OCQODCQODQ,  string path,  bool renderBridges){
			// Any previous road object is destroyed immediately, so a rebuild never leaves two
			// meshes in the scene.
			if(road != null)
				Object.DestroyImmediate(road.gameObject);
			road = new GameObject("road");
			// The object starts at the world origin with identity rotation and unit scale, so
			// vertex positions taken straight from the point lists land where they were computed,
			// apart from the roadY shift.
			road.transform.parent = null;
			road.transform.position = Vector3.zero;
			road.transform.rotation = Quaternion.identity;
			road.transform.localScale = Vector3.one;
			SkinnedMeshRenderer skinnedMeshRenderer = null;
			Transform[] bones = null;
			Matrix4x4[] bindPoses = null;
			// Both curves stay empty unless the animated river branch below fills them.
			AnimationCurve xCurve = new AnimationCurve();
			AnimationCurve xCurve2 = new AnimationCurve();
			AnimationClip waterAnim = (AnimationClip)Resources.Load("waterAnim",typeof(AnimationClip));
			float roadY = 0;
			// This return happens before any components are added, so the bare "road" object
			// created above is left in the scene.
			if(OQDODOQOQD.OCCCOOOQDC == -1){ return; }
			// Only a river with C6AA1 == 0 and applyAnimation set takes the skinned branch. Every
			// road, every non-zero C6AA1 and every unanimated river gets a plain MeshFilter and
			// MeshRenderer.
			if(objectType == 0 || C6AA1 != 0 || !applyAnimation){
				road.AddComponent < MeshFilter > ();
				road.AddComponent < MeshRenderer > ();
				if(objectType == 0){
					// A new material instance is made for each build, so swapping its shader does
					// not change the loaded resource itself.
					Material m = ( Material ) Object.Instantiate( Resources.Load( "roadMaterial", typeof( Material ) ) );
					if(specialRoadMaterial)
						m.shader = Shader.Find("EasyRoads3DOnTop");
					road.renderer.material = m;
				}else{
					road.renderer.material = ( Material ) Resources.Load("Materials/Daylight Water",typeof(Material));
					road.name = "river";
					// The river object is raised to the height of the first entry of OCCOCCODDO.
					// roadY is kept so that this height can later be subtracted from the vertices.
					OCQCQDOQOQ ocqcqdoqoq = (OCQCQDOQOQ)OCCOCCODDO[0];
					Vector3 ocqcqdoqoqPos = ocqcqdoqoq.position;
					Vector3 newPos = new Vector3(0,ocqcqdoqoqPos.y,0);
					road.transform.position = newPos;
					roadY = newPos.y;
				}
			}else{
				road.name = "river";
				road.AddComponent < Animation > ();
				road.AddComponent < SkinnedMeshRenderer > ();
				skinnedMeshRenderer = (SkinnedMeshRenderer)road.GetComponent(typeof(SkinnedMeshRenderer));
				road.renderer.material = ( Material ) Resources.Load("Materials/Daylight Water",typeof(Material));
				OCQCQDOQOQ ocqcqdoqoq = (OCQCQDOQOQ)OCCOCCODDO[0];
				Vector3 ocqcqdoqoqPos = ocqcqdoqoq.position;
				Vector3 newPos = new Vector3(0,ocqcqdoqoqPos.y,0);
				road.transform.position = newPos;
				roadY = newPos.y;
				// Both curves span 8 seconds in opposite phase. xCurve goes 0 → -waveHeight → 0,
				// and xCurve2 goes -waveHeight → 0 → -waveHeight, so the two bones take turns
				// dipping.
				xCurve = new AnimationCurve(new Keyframe[] {new Keyframe(0, 0, 0,0), new Keyframe(4, -waveHeight, 0, 0),new Keyframe(8, 0, 0, 0)});
				xCurve2 = new AnimationCurve(new Keyframe[] {new Keyframe(0, -waveHeight, 0, 0), new Keyframe(4, 0, 0, 0),new Keyframe(8, -waveHeight, 0, 0)});
				bones = new Transform[2];
				bindPoses = new Matrix4x4[2];
				int num = 0;
				// The two child bones, "Box0" and "Box1", sit exactly on the road transform with
				// identity rotation and unit scale, so each bind pose computed here works out to
				// the identity matrix.
				for(int i = 0;i < 2;i++){
					Vector3 roadPos = road.transform.position;
					bones[num] = new GameObject("Box"+i).transform;
					bones[num].position = roadPos;
					bones[num].parent = road.transform;
					bones[num].localRotation = Quaternion.identity;
					bones[num].localPosition = Vector3.zero;
					bindPoses[num] = bones[num].worldToLocalMatrix * road.transform.localToWorldMatrix; 
					// The curve path "Box"+i matches the bone's name under the road object, so the
					// clip drives that bone's local y position.
					if(i == 0)
						waterAnim.SetCurve("Box"+i,typeof(Transform),"m_LocalPosition.y",xCurve);
					else
						waterAnim.SetCurve("Box"+i,typeof(Transform),"m_LocalPosition.y",xCurve2);
					num++;
				}
			}
			road.AddComponent < MeshCollider > ();
			road.layer = 31;
			road.transform.parent = obj.transform;
			// seg is the number of vertices in each cross-section row.
			int seg = OdQODQOD;
			if(!renderBridges) seg = 2;
			if(ᙅ == 0){OCCDCCOCOQ ocp = new OCCDCCOCOQ();ᙅ = ocp.ODCOOCCDCQ(ODCCQQQCCQ, cx);}
			// This uses integer division: with OODDQCQCDC = 23, at least 4 entries are required.
			if(OCCOCCODDO.Count < OQDODOQOQD.OODDQCQCDC / 5){return;}
			BoneWeight[] boneWeights;
			// The vertex, UV and color arrays are sized for ᙅ rows of seg entries each.
			if(C6AA1 == 0){
				C0AA1 = new Vector3[ᙅ * seg];
				ax = new Vector2[ᙅ * seg];
				ay = new int[ᙅ * seg * 3];
				az = new Color[ᙅ * seg];
				boneWeights = new BoneWeight[ᙅ * seg];
			}else{
				// The other C6AA1 modes produce two vertices per row. Forcing seg to 2 keeps
				// `index * seg` equal to the `index * 2` used when those rows are written.
				C0AA1 = new Vector3[ᙅ * 2];
				ax = new Vector2[ᙅ * 2];
				ay = new int[(ᙅ - 1) * 6];
				az = new Color[ᙅ * 2];
				seg = 2;
			}
			pnts.Clear();
			// On a closed loop, the last entry's final edge points are copied from entry 1, not
			// entry 0, because sampling starts at entry 1. This makes the two ends meet.
			if(OOQDOOQQ){
				OCQCQDOQOQ ocqcqdoqoq = (OCQCQDOQOQ)OCCOCCODDO[1];
				OCQCQDOQOQ last = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count-1];
				last.ODCDOCQCDO[last.ODDCCDCOOC.Count - 1] = (Vector3) ocqcqdoqoq.ODDCCDCOOC[0];
				last.ODQQQOOOCQ[last.OCCDQOCCOQ.Count - 1] = (Vector3) ocqcqdoqoq.OCCDQOCCOQ[0];
				last.OCQOQQCQDO[last.ODDCCDCOOC.Count - 1] = (Vector3) ocqcqdoqoq.OCQOQQCQDO[0];
				last.ODQCQDCQDQ[last.OCCDQOCCOQ.Count - 1] = (Vector3) ocqcqdoqoq.ODQCQDCQDQ[0];
			}
			if(!OOQCOQCQDD()){
				return;
			}
			int index = 0;
			float totalLength = 0.0f;
			Vector3 oldPos = Vector3.zero;
			float oldTotLength = 0.0f;
			OCQCQDOQOQ oldOCQCQDOQO2 = (OCQCQDOQOQ)OCCOCCODDO[0];
			OODOODODOD.Clear();
			// bankAssigned is set by an entry flagged newSegment. The next entry's first row then
			// records its first vertex in OODOODODOD as a split point for the child meshes.
			bool bankAssigned = false;
			float firstDistance = 0;
			// waveList keeps the wave offset of each column in the very first row, so a closed
			// loop can blend its last rows back toward them.
			float[] waveList = new float[seg];
			OCQCQDOQOQ ocqcqdoqoq1 = (OCQCQDOQOQ)OCCOCCODDO[1];
			OCQCQDOQOQ ocqcqdoqoq2 = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count-1];
			Vector3 ppp = (Vector3)ocqcqdoqoq1.ptsArray[0];
			// oldPos seeds the distance and direction math. A closed loop starts from the last
			// point of the last entry; an open path starts from ptsArray[1] of entry 1.
			if(OOQDOOQQ)
				oldPos = (Vector3)ocqcqdoqoq2.ptsArray[ocqcqdoqoq2.ptsArray.Count - 1];
			else
				oldPos = (Vector3)ocqcqdoqoq1.ptsArray[1];
			Vector3 oldDir = Vector3.zero;
			float pppy = 0;
			// Entry 0 is skipped. With level 2 and 10 points, j takes the values 0, 2, 4, 6 and 8.
			for(int i = 1; i < OCCOCCODDO.Count; i ++){
				OCQCQDOQOQ ocqcqdoqoq = (OCQCQDOQOQ)OCCOCCODDO[i];
				for(int j = 0; j < ocqcqdoqoq.ODDCCDCOOC.Count; j += level){
					if(objectType == 1){
						//Calculate direction
						Vector3 diff = ((Vector3)ocqcqdoqoq.ptsArray[j] - oldPos);
						// (diff.z, 0, -diff.x) is diff turned a quarter turn in the XZ plane; for
						// example (1,0,0) becomes (0,0,-1). The very first open sample measures
						// from a point ahead of it, so its direction is negated.
						Vector3 dir = new Vector3(diff.z,0,-diff.x).normalized;
							if(index == 0 && !OOQDOOQQ)
								dir = -dir;
						Vector3 bpp = (Vector3)ocqcqdoqoq.ODDCCDCOOC[j];
						pppy = bpp.y;
						// River edges are rebuilt by OCDDQDQQQC from the centre point, the side
						// direction ±dir, 1f and the previous edge height pppy.
						ocqcqdoqoq.ODDCCDCOOC[j] = (Vector3)OCDDQDQQQC((Vector3)ocqcqdoqoq.ptsArray[j], dir, 1f ,pppy);
						ocqcqdoqoq.OCCDQOCCOQ[j] = (Vector3)OCDDQDQQQC((Vector3)ocqcqdoqoq.ptsArray[j], -dir, 1f ,pppy);
					}
					// The V coordinate is the accumulated centre-line length divided by cl; only
					// the very first sample gets 0. With points 5 apart and cl = 10, V rises by
					// 0.5 per row.
					if(i > 1 || j > 0){
						totalLength += Vector3.Distance(oldPos,(Vector3)ocqcqdoqoq.ptsArray[j]);
						firstDistance = Vector3.Distance(oldPos,ppp);
						oldTotLength = totalLength / cl;
					}else{
						oldTotLength = 0.0f;
					}
					oldPos = (Vector3)ocqcqdoqoq.ptsArray[j];
					pnts.Add((Vector3)ocqcqdoqoq.ptsArray[j]);
					if(C6AA1 == 0){
						// In two-column rows, a road uses U = 0 and 1. A river uses minus and plus
						// the edge-to-centre distance divided by 3, so an edge 6 units from the
						// centre gets U = -2 and 2.
						if(seg == 2){
							C0AA1[index*2] = (Vector3)ocqcqdoqoq.ODDCCDCOOC[j];
							C0AA1[index*2+1] = (Vector3)ocqcqdoqoq.OCCDQOCCOQ[j];
							Vector2 uvPoint = Vector2.zero; 
							uvPoint.x = 0.0f;
							if(objectType == 1){
								float txdist = Vector3.Distance((Vector3)ocqcqdoqoq.ODDCCDCOOC[j],(Vector3)ocqcqdoqoq.ptsArray[j]);	
								uvPoint.x = -txdist / 3f;
								// River heights are stored relative to roadY, because the river
								// object itself sits at that height.
								C0AA1[index * 2].y -= roadY;
								C0AA1[index * 2 + 1].y -= roadY;
							}
							uvPoint.y = oldTotLength;
							ax[index * seg] = uvPoint;
							uvPoint.x = 1.0f;
							if(objectType == 1){
								float txdist = Vector3.Distance((Vector3)ocqcqdoqoq.OCCDQOCCOQ[j],(Vector3)ocqcqdoqoq.ptsArray[j]);	
								uvPoint.x = txdist / 3f;
							}
							uvPoint.y = oldTotLength;
							ax[index * seg + 1] = uvPoint;
						}else{
							// The seg columns are spread evenly from the ODDCCDCOOC edge toward
							// the OCCDQOCCOQ edge. With seg 5 and width 8, the offsets are 0, 2,
							// 4, 6 and 8.
							float arrayMulWidth = OCOCQCCDCC;
							if(objectType == 1)
								arrayMulWidth = Vector3.Distance((Vector3)ocqcqdoqoq.OCCDQOCCOQ[j],(Vector3)ocqcqdoqoq.ODDCCDCOOC[j]);
							Vector3 diff = Vector3.zero;
							// At the open start, the direction comes from the next sample. At the
							// open end, the previous row's direction is reused.
							if(i == 1 && j == 0 && !OOQDOOQQ)
								diff = ((Vector3)ocqcqdoqoq.OCCDQOCCOQ[j + 1] - (Vector3)ocqcqdoqoq.ODDCCDCOOC[j + 1]).normalized;
							else
								diff = ((Vector3)ocqcqdoqoq.OCCDQOCCOQ[j] - (Vector3)ocqcqdoqoq.ODDCCDCOOC[j]).normalized;
							if(i == OCCOCCODDO.Count-1 && j == ocqcqdoqoq.ODDCCDCOOC.Count-1 && !OOQDOOQQ)
								diff = oldDir;
							oldDir = diff;
							float seggy = 1.0f / (seg - 1);
							float lalen = Vector3.Distance((Vector3)ocqcqdoqoq.ODDCCDCOOC[j],(Vector3)ocqcqdoqoq.ptsArray[j]);	
							Vector3 oldPoint = (Vector3)ocqcqdoqoq.ODDCCDCOOC[j];
							for(int k = 0; k < seg; k++){
								float dis = (float)k * seggy * arrayMulWidth;
								Vector3 newPoint = (Vector3)ocqcqdoqoq.ODDCCDCOOC[j] + diff * dis;
								// Only inner columns get a wave, and only when OOQQQDOD > 0. The
								// offset ranges over 0..2·waveF: OOQQQDOD 1 with width 8 gives
								// waveF 0.4 and offsets between 0 and 0.8. The phase grows with
								// distance and shifts per column.
								if(k > 0 && k < seg - 1 && OOQQQDOD > 0.0f){
									float waveF = OOQQQDOD * arrayMulWidth * 0.05f;
									float waveX = waveF + Mathf.Sin((totalLength * 100 * OOQQQDODLength + OOQQQDODOffset * k * 180) * Mathf.Deg2Rad) * waveF;
									if(i == 1 && j == 0)
										waveList[k] = waveX;
									// Near the start point of a closed loop, the last entry blends
									// its wave toward the first row's stored value, so the seam
									// has no height step.
									if(i == OCCOCCODDO.Count-1 && firstDistance < 15*(1.1f-OOQQQDODLength) && OOQDOOQQ){
										waveX = Mathf.Lerp(waveX, waveList[k], (15*(1.1f-OOQQQDODLength) - firstDistance)/(1.1f*(1.1f-OOQQQDODLength)));
									}
									newPoint.y += waveX;}
								newPoint.y -= roadY;
								C0AA1[index * seg + k] = newPoint;
								// Each column overwrites OCCDQOCCOQ[j], so after this loop that
								// list holds the last column, including its wave and the roadY
								// shift.
								ocqcqdoqoq.OCCDQOCCOQ[j] = newPoint;
								Vector2 uvPoint = Vector2.zero; 
								uvPoint.x = k * seggy;
								if(objectType == 1){
									// River U is lalen minus the distance from the first column,
									// divided by 3. It starts at lalen/3 and falls across the row.
									dis = lalen - Vector3.Distance(oldPoint,newPoint);
									uvPoint.x = dis / 3f;
								}
								uvPoint.y = oldTotLength;
								ax[index * seg + k] = uvPoint;
							}
						}
					}else if(C6AA1 == 1){
						C0AA1[index*2] = (Vector3)ocqcqdoqoq.OCQOQQCQDO[j];
						C0AA1[index*2+1] = (Vector3)ocqcqdoqoq.ODQCQDCQDQ[j];				
					}else if(C6AA1 == 2){
						C0AA1[index*2] = (Vector3)ocqcqdoqoq.OOQOQDCCDC[j];
						C0AA1[index*2+1] = (Vector3)ocqcqdoqoq.OOCCDDOOCC[j];			
					}else{
						C0AA1[index*2] = (Vector3)ocqcqdoqoq.OOCODQOQDQ[j];
						C0AA1[index*2+1] = (Vector3)ocqcqdoqoq.OOOCQDQDOQ[j];						
					}
					// On an open road, every column of the final row is flattened to the last
					// entry's position height.
					if(i == OCCOCCODDO.Count - 1 && j == ocqcqdoqoq.ODDCCDCOOC.Count - 1 && !OOQDOOQQ && objectType != 1){
						for(int k = 0;k < seg; k++){
							C0AA1[index * seg + k].y = ocqcqdoqoq.position.y;
						}
					}
					if(bankAssigned && j == 0){ 
						OODOODODOD.Add(C0AA1[index * seg]);   
						bankAssigned = false;
					}
					if(ocqcqdoqoq.newSegment){
						bankAssigned = true;
					}
					index++;
				}
			}
			int indexPoints = index;
			// Each quad between row i and row i+1, and between columns j and j+1, becomes two
			// triangles. For example, seg 3 with 4 rows gives 2 × 3 quads, which is 36 indices.
			if(renderBridges){
				int vertCount = indexPoints;
				int horizontalCount = seg;
				ay = new int[(horizontalCount - 1) * (vertCount - 1) * 6];
				ak.Clear();
				for (int i = 0; i < vertCount - 1; i++) {
					for (int j = 0; j < horizontalCount - 1; j++) {
						ak.Add(i * horizontalCount + j);
						ak.Add(i * horizontalCount + j + 1);
						ak.Add((i + 1) * horizontalCount + j + 1);
						ak.Add((i + 1) * horizontalCount + j);
						ak.Add(i * horizontalCount + j);
						ak.Add((i + 1) * horizontalCount + j + 1);
					}
				}		
				ak.CopyTo(ay,0);
			}else{
				am.CopyTo(ay,0);
			}
			// size is rows times seg, and every output array gets OCQODCQODQ extra slots after it.
			int size = (int)(indexPoints / 1) * seg;
			int vertCount2 = (int)(indexPoints / 1);
			if(size / (seg * 1.0f) != (int)(size / (seg * 1.0f))){
				size = size + 1;
				vertCount2 = vertCount2 + 1;
			}
			Vector3[] pPts = new Vector3[size + OCQODCQODQ];
			Vector2[] pUpts = new Vector2[size + OCQODCQODQ];
			int[] pIndices = new int[(seg - 1) * (vertCount2 - 1) * 6 + OCQODCQODQ];
			Color[] rength = new Color[size + OCQODCQODQ];
			
			boneWeights = new BoneWeight[size + OCQODCQODQ];
			int count = 0;
			bool lyr = false;
			int L1 = 0;
			int L2 = 1;
			int L3 = 1;
			int R1 = 0;
			float waveZ = 2+10*waveSize;
			int bwInd = 0;
			int index2 = 0;
			// Each pass copies one row. i then jumps by seg - 1 plus the loop increment, landing
			// on the next row's first vertex, and copying stops once the padded arrays are full.
			for(int i = 0;i < C0AA1.Length;i++){
				for(int j = 0;j < seg;j++){
					pPts[index2+j] = C0AA1[i+j];
					pUpts[index2+j] = ax[i+j];
					rength[index2+j] = az[i+j];
					if(objectType == 1){
						// sa is the row number. Bones change in bands of waveZ rows; for example,
						// waveSize 0.5 gives 7 rows per band. At each new band, the L1, L2, L3 and
						// R1 indices swap between bones 0 and 1, so neighbouring bands move in
						// opposite phase.
						float sa = i / (seg * 1.0f);
						int row = Mathf.RoundToInt(Mathf.Floor((sa / waveZ)));
						if(row != count){
							L1 = 0;						
							if(!lyr){ 
								L1 = 1;
								L2 = 0; L3 = 0; R1 = 1;lyr = true;
							}else{  
								L1 = 0; L2 = 1;L3 = 1; R1 = 0;lyr = false;
							}
							count = row;
						}
						// j / seg is below 1, so its floor is 0 and perc is 1 - j/seg; for seg 4
						// and j = 1, that is 0.75. The weight is split across three bone slots,
						// and weight0 takes whatever percc and percc3 leave.
						if(j < seg / 2){
							float perc =  1-(j / (seg * 1.0f) - Mathf.Floor((j / (seg * 1.0f))));
							float perc2 =  (sa/waveZ - Mathf.Floor((sa / waveZ)));
							float percc = perc2 * perc;
							float percc2 =  (j / (seg * 1.0f) - Mathf.Floor((j / (seg * 1.0f))));
							float percc3 = (1-perc2) * percc2;
							if(j < seg/waveZ){
								percc = Mathf.Sin(percc * 90 * Mathf.Deg2Rad);
							}

							boneWeights[bwInd].boneIndex0 = L1;
							boneWeights[bwInd].weight0 = 1.0f - percc - percc3;
							boneWeights[bwInd].boneIndex1 = L2;
							boneWeights[bwInd].weight1 = percc;
							boneWeights[bwInd].boneIndex2 = L3;
							boneWeights[bwInd].weight2 = percc3;
						}else{
							float perc =  (j / (seg * 1.0f) - Mathf.Floor((j / (seg * 1.0f))));
							float perc2_2 =  (sa/waveZ - Mathf.Floor((sa / waveZ)));
							float percc = perc2_2 * perc;
							float percc5 =  1-(j / (seg * 1.0f) - Mathf.Floor((j / (seg * 1.0f))));
							float percc3 = (1-perc2_2) * percc5;
						
							if(j > seg/waveZ){
								percc = Mathf.Sin(percc * 90 * Mathf.Deg2Rad);
							}
							boneWeights[bwInd].boneIndex0 = L3;
							boneWeights[bwInd].weight0 =  1.0f - percc - percc3;
							boneWeights[bwInd].boneIndex1 = R1;
							boneWeights[bwInd].weight1 = percc;
							boneWeights[bwInd].boneIndex2 = L1;
							boneWeights[bwInd].weight2 = percc3;
						}
						bwInd++;
					}
				}
				index2 = index2 + seg;
				if(index2 >= pPts.Length){break;}
				i = i + (seg  - 1);
			}
			if(C0AA1[0] != pPts[0]){
				pPts[0] = C0AA1[0];
				pPts[1] = C0AA1[1];
			}
			if(C0AA1[C0AA1.Length - 1 - OCQODCQODQ] != pPts[pPts.Length - 1]){
				pPts[pPts.Length - 2 - OCQODCQODQ] = C0AA1[C0AA1.Length - 2];
				pPts[pPts.Length - 1 - OCQODCQODQ] = C0AA1[C0AA1.Length - 1];
			}
			index2 = 0;
			// Triangle indices are copied from ay, leaving the last OCQODCQODQ slots free.
			for(int i = 0;i < pIndices.Length - OCQODCQODQ;i++){
				pIndices[index2] = ay[i];
				index2++;
			}
			// On a closed loop, the last row is overwritten with the first row, so the seam shares
			// exact positions.
			if(OOQDOOQQ){
				for(int i = 0;i < seg;i++){
					pPts[pPts.Length - OCQODCQODQ - seg + i] = pPts[i];
				}
			}
			// The reserved slots receive 12 vertices in four groups of three. They are anchored at
			// (0, ca), (bx, ca), the origin and (bx, 0) relative to bv.transform.position, with
			// legs of length incque. OCQODCQODQ must therefore be at least 12.
			if(OCQODCQODQ > 0){
				int incque = 50;
				int dd = pPts.Length - OCQODCQODQ;
				Vector3 ppl = Vector3.zero;
				ppl.x = 0;
				ppl.y = 0;
				ppl.z = ca;
				pPts[dd] = bv.transform.position + ppl; 
				ppl.x = incque;
				ppl.y = 0;
				ppl.z = 0;
				pPts[dd + 1] = pPts[dd] + ppl;
				ppl.x = 0;
				ppl.y = 0;
				ppl.z = -incque;
				pPts[dd + 2] = pPts[dd] + ppl;
				ppl.x = bx;
				ppl.y = 0;
				ppl.z = ca; 
				pPts[dd + 3] = bv.transform.position + ppl; 
				ppl.x = -incque;
				ppl.y = 0;
				ppl.z = 0;
				pPts[dd + 4] = pPts[dd + 3] + ppl;
				ppl.x = 0;
				ppl.y = 0;
				ppl.z = -incque;
				pPts[dd + 5] = pPts[dd + 3] + ppl;			
				
				pPts[dd + 6] = bv.transform.position; 
				ppl.x = incque;
				ppl.y = 0;
				ppl.z = 0;
				pPts[dd + 7] = pPts[dd + 6] + ppl;
				ppl.x = 0;
				ppl.y = 0;
				ppl.z = incque;
				pPts[dd + 8] = pPts[dd + 6] + ppl;
				ppl.x = bx;
				ppl.y = 0;
				ppl.z = 0; 	
				pPts[dd + 9] = bv.transform.position + ppl; 
				ppl.x = -incque;
				ppl.y = 0;
				ppl.z = 0;
				pPts[dd + 10] = pPts[dd + 9] + ppl;
				ppl.x = 0;
				ppl.y = 0;
				ppl.z = 0;
				pPts[dd + 11] = pPts[dd + 9] + ppl;
				int dd3 = 0;
				// The extra vertices alternate between UVs (0,0) and (1,1).
				for(int j = 0;j < 12;j = j + 2){
					Vector2 qq = Vector2.zero;
					qq.x = 0;
					qq.y = 0;
					pUpts[dd + j] = qq;
					qq.x = 1;
					qq.y = 1;
					pUpts[dd + j + 1] = qq;
					
				}
				dd3 = pIndices.Length - OCQODCQODQ;
				pIndices[dd3] = dd + 1;
				pIndices[dd3 + 1] = dd;
				pIndices[dd3 + 2] = dd + 2;
				pIndices[dd3 + 3] = dd + 3;
				pIndices[dd3 + 4] = dd + 4;
				pIndices[dd3 + 5] = dd + 5;
				pIndices[dd3 + 6] = dd + 6;
				pIndices[dd3 + 7] = dd + 7;
				pIndices[dd3 + 8] = dd + 8;
				pIndices[dd3 + 9] = dd + 11;
				pIndices[dd3 + 10] = dd + 10;
				pIndices[dd3 + 11] = dd + 9;
			}
			Vector2[] uvWholeRiver = new Vector2[pPts.Length];
			if(C6AA1 == 0){
				Vector3 p = bv.transform.position;
				float ww = bv.terrainData.size.z;
				float hh = bv.terrainData.size.x;
				for(int i = 0; i < pPts.Length; i++){
					uvWholeRiver[i].x = (pPts[i].x - p.x) / hh;
					uvWholeRiver[i].y = (pPts[i].z - p.z) / ww;
				}
			}
			

			OQQCCCQDQD();
			Vector3 end = Vector3.zero;
			Mesh mesh = new Mesh();
			MeshFilter meshFilter = null;
			if ( road != null){
				// Child meshes are cut wherever a vertex equals the next recorded split point, or
				// at the array's end. Each new chunk starts seg vertices before the previous end,
				// so neighbouring chunks share a row. fooii is clamped to the last marker.
				if(OODOODODOD.Count > 0 && C6AA1 == 0){
					int meshSize = 0;
					int oldSize = 0;
					int fooii = 0;
					int tot = 0;
					for(int i = 0;i < pPts.Length;i++){
						if((Vector3)OODOODODOD[fooii] == pPts[i] || i == pPts.Length-1){
							// meshSize gains one vertex when it is not a multiple of seg.
							if((meshSize * 1.0f / seg) != Mathf.Round((meshSize * 1.0f / seg))){
								meshSize++;
							}
							Vector3[] ppPts = new Vector3[meshSize];
							Vector2[] ppUpts = new Vector2[meshSize];
							int[] ppIndices = new int[meshSize*3];
							
							System.Array.Copy(pPts,oldSize,ppPts,0,meshSize);
							System.Array.Copy(pUpts,oldSize,ppUpts,0,meshSize);
							if(i == pPts.Length-1 && OOQDOOQQ){
								for(int j = 0;j < seg;j++){
									ppPts[ppPts.Length - seg + j] = pPts[j];
								}
							}
							// Each chunk uses the same grid triangulation as the full mesh, with
							// size1 rows.
							int size1 = meshSize / seg;
							int vertCount1 = seg;
							ppIndices = new int[(vertCount1 - 1) * (size1 - 1) * 6];		
							int index1 = 0;
							for (int j = 0; j < size1 - 1; j++) {
								for (int k = 0; k < vertCount1 - 1; k++) {
									ppIndices[index1] = j * vertCount1 + k;
									ppIndices[index1 + 1] = j * vertCount1 + k + 1;
									ppIndices[index1 + 2] = (j + 1) * vertCount1 + k + 1;
									ppIndices[index1 + 3] = (j + 1) * vertCount1 + k;
									
									ppIndices[index1 + 4] = j * vertCount1 + k;
									ppIndices[index1 + 5] = (j + 1) * vertCount1 + k + 1;		
									index1 = index1 + 6;
								}
							}
							GameObject go = new GameObject();
							go.name = "Mesh"+tot;
							go.AddComponent < MeshFilter > ();
							go.AddComponent < MeshRenderer > ();
							go.AddComponent < MeshCollider > ();
							Material m = ( Material ) Object.Instantiate( Resources.Load( "roadMaterial", typeof( Material ) ) );
							if(specialRoadMaterial)
								m.shader = Shader.Find("EasyRoads3DOnTop");
							go.renderer.material = m;
							go.transform.parent = road.transform;
							
							// end is only ever set to zero, so this returns the road object to the
							// origin.
							if(objectType == 0){
								road.transform.position = Vector3.zero;
								road.transform.position += end;
							}
							mesh = new Mesh();
							mesh.vertices = ppPts;
							mesh.uv = ppUpts;
							mesh.tangents = new Vector4[ppPts.Length];
							mesh.triangles = ppIndices;
							mesh.RecalculateNormals();
							meshFilter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
							meshFilter.sharedMesh = mesh;
							if(((MeshCollider)go.GetComponent(typeof(MeshCollider)))){
								MeshCollider ty = (MeshCollider)go.GetComponent(typeof(MeshCollider));
								ty.sharedMesh = mesh;
							}
							oldSize = oldSize + meshSize - seg;
							meshSize = seg;
							fooii++;
							tot++;
							if(fooii >= OODOODODOD.Count){
								fooii = OODOODODOD.Count - 1;
							}
						}
						meshSize++;
					}					
				}
				if(objectType == 0){
					road.transform.position = Vector3.zero;
					road.transform.position += end;
				}
				// The full mesh is always built from the padded arrays, whether or not chunks were
				// made.
				mesh = new Mesh();
				mesh.vertices = pPts;
				mesh.uv = pUpts;
				mesh.tangents = new Vector4[pPts.Length];
				mesh.triangles = pIndices;
				mesh.RecalculateNormals();
				if(OQDODOQOQD.OCCCOOOQDC == -1){return;}
				// On the static branch, the road lifts by B4AAA / 100 (5 gives 0.05). When chunks
				// exist, the road's own renderer is disabled so only the children draw, but its
				// collider keeps the full mesh.
				if(objectType == 0 || C6AA1 != 0 || !applyAnimation){
					meshFilter = (MeshFilter)road.GetComponent(typeof(MeshFilter));
					meshFilter.sharedMesh = mesh;
					if(((MeshCollider)road.GetComponent(typeof(MeshCollider)))){
						MeshCollider ty = (MeshCollider)road.GetComponent(typeof(MeshCollider));
						ty.sharedMesh = mesh;
					}
				Vector3 roadPosi = road.transform.position;
				if(objectType == 0){
					roadPosi.y = roadPosi.y + B4AAA / 100f;
					road.transform.position = roadPosi;
				}
					
					if(OODOODODOD.Count == 0)
						road.renderer.enabled = true;
					else
						road.renderer.enabled = false;
				}else{				
					// On the skinned branch, the mesh receives the bone weights and bind poses.
					// The clip loops and is added under "water animation".
					mesh.boneWeights = boneWeights;
					
					mesh.bindposes = bindPoses;
					
					skinnedMeshRenderer.bones = bones;
					skinnedMeshRenderer.sharedMesh = mesh;
					waterAnim.wrapMode = WrapMode.Loop;
					road.animation.clip = waterAnim;
					road.animation.AddClip(waterAnim,"water animation");
					
					if(((MeshCollider)road.GetComponent(typeof(MeshCollider)))){
						MeshCollider ty = (MeshCollider)road.GetComponent(typeof(MeshCollider));
						ty.sharedMesh = mesh;
					}
				}
			}
		}
	} 
}
