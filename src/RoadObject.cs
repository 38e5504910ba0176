/*
 * Projects a road's shape into Unity terrain heights and takes it back out again.
 * ApplyRoadToTerrain works through each terrain in turn. It saves that terrain's heights and
 * alphamaps in a RenderedObjects entry appended to OODDCDCOQO-independent list OODCCQQDCO. It then
 * raycasts down onto layer 31 over a grid of height cells around the markers and writes each hit
 * height into ch and back to the terrain. The changed cells are kept in ci. UndoRoad restores the
 * saved entry, replays ci of every road applied after it, and drops the entry. The sampling code
 * relies on bw, ch, ce, cf, cc and C3AA1, which GetTerrainInfo fills.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using Int32 = System.Int32;
using System;

namespace EasyRoads3D{	
	public partial class RoadObject{
		
		/// <summary>
		/// Walks along dir from pos, with pos.y replaced by waterY, in 0.5 steps until the active
		/// terrain's height there (plus the terrain's own y) rises above waterY or the distance
		/// passes 50. x is increased once more after the test succeeds, so the result lies one step
		/// past the sample that ended the loop. A hit at x = 3.0 returns pos + dir * 3.5; with no
		/// hit the loop stops at x = 50.5 and returns pos + dir * 51.
		/// </summary>
		public Vector3 Project(Vector3 pos, Vector3 dir, float waterLevel, float waterY){
			bool found = false;
			Vector3 tpos;
			float x = 0;
			float sampleY = 0;
			pos.y = waterY;
			while(!found){
				tpos = pos + dir * x;
				sampleY = Terrain.activeTerrain.SampleHeight(tpos) + Terrain.activeTerrain.gameObject.transform.position.y;
				if(sampleY > pos.y || x > 50) found = true;
				x += 0.5f;
			}
			tpos = pos + dir * x;
			return tpos;
		}
		
		public void CreateRoad(int num, ArrayList arr)
		{	
		}
		
		/// <summary>
		/// Copies the current heights into ch through GetHeightMap, then reads the size, resolution
		/// and world x/z position of the terrain into fields. cc and C3AA1 are the world spacing
		/// between neighbouring height samples: a 1000 m wide terrain with 513 samples gives cc =
		/// 1000 / 512 ≈ 1.95. cd is the diagonal of one cell. When cc is the larger spacing,
		/// OCQCCCDCDQ becomes sqrt(2) * cc.
		/// </summary>
		public void GetTerrainInfo(){
			bv = OODDCDCOQO.terrain;
			bw = bv.terrainData;			
			GetHeightMap();
			if(bw != null){
				bx = bw.size.x;
				ca = bw.size.z;
				cb = bw.heightmapWidth;
				B3AAA = bw.heightmapHeight;
				cc = (float)bx/(cb-1);
				C3AA1  = (float)ca/(B3AAA-1);
				cd = Mathf.Sqrt(cc*cc+C3AA1*C3AA1);
				if(cc > C3AA1){
					OCQCCCDCDQ = Mathf.Sqrt(2*(cc*cc));
				}else if(OCQCCCDCDQ < C3AA1){
					OCQCCCDCDQ = Mathf.Sqrt(2*(C3AA1*C3AA1));
				}		
				ce = Terrain.activeTerrain.gameObject.transform.position.x;
				cf = Terrain.activeTerrain.gameObject.transform.position.z;
			}				
		}
		
		/// <summary>
		/// For each Transform in objs, sets the layer on the grandchildren of any child named
		/// "Markers" and on any child named "road". Every entry in objs must be a Transform, or the
		/// cast throws.
		/// </summary>
		void SetMarkersLayer(ArrayList objs, int layer){
			for(int i=0; i<objs.Count; i++){
				Transform roadObj = (Transform) objs[i];
				foreach(Transform r in roadObj){
					if(r.name == "Markers"){
						foreach(Transform rr in r){
							foreach(Transform rrr in rr){
								rrr.gameObject.layer = layer;
							}
						}
					}
					if(r.name == "road"){
						r.gameObject.layer = layer;
					}
				}
			}
		}
		
		/// <summary>
		/// Repeats the whole projection for each entry in OODDCDCOQO.terrains. It switches
		/// OODDCDCOQO.terrain only when there are several terrains and selectedTerrain is 0.
		/// Returns false when a helper check fails or anything throws, and true otherwise.
		/// </summary>
		public bool ApplyRoadToTerrain(Vector3 pos, float r, Transform thisObj, bool ct, ArrayList objs, bool nHandleVegetation){
			try{
				dq = objs;
				ODOCDODCOD = nHandleVegetation;
				ArrayList changedPoints = new ArrayList();
				specialRoadMaterial = false;
				B4AAA = r;
				// Markers and road children move off layer 31 so the raycasts below, masked to 1
				// << 31, cannot hit them. The matching call after the loop moves them back to 31.
				SetMarkersLayer(objs, 30);
				if(debugFlag){Debug.Log("pass 121 true");}
				for(int t=0; t<OODDCDCOQO.terrains.Length; t++){
					if(OODDCDCOQO.terrains.Length > 1 && OODDCDCOQO.selectedTerrain == 0){
						OODDCDCOQO.terrain = OODDCDCOQO.terrains[t];
					}
					OODDCDCOQO.GetTerrainInfo(out ce, out cf, out cc, out C3AA1);
					GetTerrainInfo();
					OQQCCCQDQD();
					if(!ODQQQDQODO()){
						return false;
					}
					// Segment 0 is skipped, as are the first point of segment 1 and the last point
					// of the final segment. Every other left/right edge point is dropped onto
					// layer 31 from 20 units above.
					for(int i=1; i<OCCOCCODDO.Count; i++){
						OCQCQDOQOQ segment = (OCQCQDOQOQ) OCCOCCODDO[i];
						for(int j=0; j<segment.ODDCCDCOOC.Count; j++){
							if(i > 1 || j > 0){
								if(i < OCCOCCODDO.Count-1 || j < segment.ODDCCDCOOC.Count-1){
									int layerMask = 1 << 31;
									Vector3 left = (Vector3) segment.ODDCCDCOOC[j];
									left.y += 20;
									if(Physics.Raycast(left, -Vector3.up, out cj, 30, layerMask)){
										left.y = cj.point.y;
									}
									Vector3 right = (Vector3) segment.OCCDQOCCOQ[j];
									right.y += 20;
									if(Physics.Raycast(right, -Vector3.up, out cj, 410, layerMask)){
										right.y = cj.point.y;
									}
									float diff = Mathf.Abs(left.y - right.y);
									if(diff != 0){
										// Both edges are raised by the same amount, scaled by the
										// height gap between them. For example, a 0.5 gap with
										// OCOCQCCDCC = 1 lifts each edge by 0.5 / 25 = 0.02.
										float offset = diff / (OCOCQCCDCC * 25);
										left.y += offset;
										right.y += offset;
									}
									segment.ODDCCDCOOC[j] = left;
									segment.OCCDQOCCOQ[j] = right;
								}
							}
						}
					}
					if(debugFlag){Debug.Log("pass 122 true");}
					RoadOOCQCDDQCO(1, 12, "", true);
					if(db){
						db = false;
						dc = false;
						OOODDCQOCC();
						ODQOQQODQC();
					}
					if(debugFlag){Debug.Log("pass 123 true");}
					// The snapshot of alphamaps and heights is taken before any height is written,
					// so UndoRoad can bring back this exact terrain state. Each apply appends one
					// entry to OODCCQQDCO in apply order.
					if(da == null){
						da = new RenderedObjects();
					}
					da.OOOODDDQOD = cx;
					da.ODQOCCCQDC = this;
					da.obj = obj.gameObject;
					if(OODCCQQDCO == null){OODCCQQDCO = new ArrayList();}
					OODCCQQDCO.Add(da);
					da.map = bw.GetAlphamaps(0, 0, bw.alphamapHeight, bw.alphamapWidth);
					da.heightMap = bw.GetHeights(0, 0, bw.heightmapHeight, bw.heightmapWidth);
					if(debugFlag){Debug.Log("pass 124 true");}
					if(road != null){
						road.active = false;
					}
					float minX = 100000;
					float maxX = -100000;
					float minZ = 100000;
					float maxZ = -100000;
					// This return comes after the snapshot is stored and the road is hidden, but
					// before any height changes.
					if(OQDODOQOQD.OCCCOOOQDC == -1){
						return true;
					}
					Bounds bounds = new Bounds();
					int markerIndex = 0;
					float halfWidth = 0;
					float markerCount = 0;
					foreach(Transform m in obj){
						if(m.name == "Markers"){
							foreach(Transform mm in m){
								foreach(Transform marker in mm){
									OCQCQDOQOQ markerInfo = (OCQCQDOQOQ) OCCOCCODDO[markerIndex];
									// Each marker's mesh bounds are widened on all four sides by
									// half of the larger of its two side sums (rs + ri versus ls +
									// li).
									if(markerInfo.rs + markerInfo.ri > markerInfo.ls + markerInfo.li){
										halfWidth = (markerInfo.rs + markerInfo.ri) / 2;
									}else{
										halfWidth = (markerInfo.ls + markerInfo.li) / 2;
									}
									MeshFilter mf = (MeshFilter) marker.GetComponent(typeof(MeshFilter));
									Mesh mesh = mf.sharedMesh;
									Bounds markerBounds = mesh.bounds;
									if(markerBounds.min.x + marker.position.x - halfWidth < minX || minX == -10000){
										minX = markerBounds.min.x + marker.position.x - halfWidth;
									}
									if(markerBounds.max.x + marker.position.x + halfWidth > maxX || maxX == -10000){
										maxX = markerBounds.max.x + marker.position.x + halfWidth;
									}
									if(markerBounds.min.z + marker.position.z - halfWidth < minZ || minZ == -10000){
										minZ = markerBounds.min.z + marker.position.z - halfWidth;
									}
									if(markerBounds.max.z + marker.position.z + halfWidth > maxZ || maxZ == -10000){
										maxZ = markerBounds.max.z + marker.position.z + halfWidth;
									}
									bounds.center += marker.position;
									markerCount++;
									markerIndex++;
								}
							}
						}
					}
					// The sampling rectangle is clamped to the terrain's world extent, from (ce,
					// cf) to (ce + size.x, cf + size.z).
					if(minX < ce) minX = ce;
					if(maxX > ce + bw.size.x) maxX = ce + bw.size.x;
					if(minZ < cf) minZ = cf;
					if(maxZ > cf + bw.size.z) maxZ = cf + bw.size.z;
					Vector3 center = Vector3.zero;
					center.x = minX + (maxX - minX) / 2;
					center.z = minZ + (maxZ - minZ) / 2;
					center.y = 0;
					B6AAA = center;
					bounds.center = bounds.center / markerCount;
					// xt/zt is the height cell at the rectangle's centre. The lengths add a margin
					// of 2 * OCQCCCDCDQ + bn. For example, a 40 m span with OCQCCCDCDQ = 2.76, bn
					// = 0 and cc = 1.95 gives (40 + 5.52) / 1.95 ≈ 23 cells.
					int xt = (int) ((center.x - ce) / cc);
					int zt = (int) ((center.z - cf) / C3AA1);
					int x_length = (int) ((maxX - minX + (2 * OCQCCCDCDQ + bn)) / cc);
					int z_length = (int) ((maxZ - minZ + (2 * OCQCCCDCDQ + bn)) / C3AA1);
					ArrayList pA = new ArrayList();
					if(!OQCDDQDQDC()){
						return false;
					}
					for(int y=0; y < z_length; y++){	
						for(int x=0; x < x_length; x++){
							tPoint p = new tPoint();					
							// The grid is centred on xt. With xt = 100 and x_length = 23, p.x runs
							// from (int)88.5 = 88 to (int)110.5 = 110.
							p.x = (int)(xt-x_length*0.5 + x);
							p.z = (int)(zt-z_length*0.5 + y);						
							pA.Add(p);	
						}
					}
					if(debugFlag){Debug.Log("pass 125 true");}
					int hitCount = 0;
					foreach(tPoint p in pA){
						// Cells outside the heightmap are skipped. The ray starts 100 units above
						// the cell's current terrain height.
						if(p.x >= 0 && p.x < bw.heightmapWidth && p.z >= 0 && p.z < bw.heightmapHeight){
							float terrainy = ch[p.z * bw.heightmapWidth + p.x];
							Vector3 pos2 = Vector3.zero;
							pos2.x = bv.gameObject.transform.position.x + p.x * cc;
							pos2.y = bv.gameObject.transform.position.y + terrainy * bw.size.y;
							pos2.z = bv.gameObject.transform.position.z + p.z * C3AA1;
							int layerMask = 1 << 31;
							pos2.y += 100;
							if(Physics.Raycast(pos2, -Vector3.up, out cj, 410, layerMask)){
								// The hit height, less ck, is turned into the terrain's normalised
								// 0..1 height. For example, a hit at 30 with ck = 0, terrain y = 0
								// and size.y = 600 stores 0.05.
								float height = cj.point.y - ck;
								if(OQDODOQOQD.OODDQCQCDC == OQOQQDDOOO){
									height = (height - bv.gameObject.transform.position.y) / bw.size.y;
								}else{
									height = (height * 2 - bv.gameObject.transform.position.y) / bw.size.y;
								}
								ch[p.z * bw.heightmapWidth + p.x] = height;
								// The record is packed as (column, row, new height) in x, y, z.
								// UndoRoad reads it back in that layout.
								Vector3 changed = Vector3.zero;
								changed.x = p.x;
								changed.y = p.z;
								changed.z = height;
								changedPoints.Add(changed);
								hitCount++;
							}
						}
					}
					if(debugFlag){Debug.Log("pass 121 " + hitCount);}
					if(!OCDDCCDQOQ()){
						return false;
					}
					// ch is row-major (z * width + x), while the 2D array is indexed [z, x]. The
					// loop copies every cell, not only the changed ones, before SetHeights.
					float[,] heights = bw.GetHeights(0, 0, bw.heightmapWidth, bw.heightmapHeight);
					for(int z=0; z<bw.heightmapHeight; z++){
						for(int x=0; x < bw.heightmapWidth; x++){
							heights[z,x] = ch[z * bw.heightmapWidth + x];
						}
					}
					bw.SetHeights(0, 0, heights);
				}
				// ci collects the changed cells from every terrain processed in this call.
				ci = new Vector3[changedPoints.Count];
				for(int i=0; i<changedPoints.Count; i++){
					ci[i] = (Vector3) changedPoints[i];
				}
				// Hides the marker objects and shows the road. Markers then return to layer 31,
				// and dy marks the road as applied.
				ToggleRoadEditor(false);
				if(road != null){
					road.active = true;
				}
				C4AA1 = false;
				SetMarkersLayer(objs, 31);
				dy = true;
				if(ODOCDODCOD){
					OQCCODQOCO();
				}
				return true;
			}catch{
				return false;
			}
		}
		
		/// <summary>
		/// Flattens the terrain's heights into ch in row-major order. For example, with a width of
		/// 513, cell (x = 10, z = 2) lands at index 2 * 513 + 10 = 1036.
		/// </summary>
		public void GetHeightMap(){
			int xl = OODDCDCOQO.terrain.terrainData.heightmapWidth;
			int zl = OODDCDCOQO.terrain.terrainData.heightmapHeight;
			float[,] tmp_heightMap = bw.GetHeights(0,0,xl,zl);
			ch = new float[OODDCDCOQO.terrain.terrainData.heightmapWidth*OODDCDCOQO.terrain.terrainData.heightmapHeight];
			for(int z=0; z<OODDCDCOQO.terrain.terrainData.heightmapHeight; z++){
				for(int x=0; x < OODDCDCOQO.terrain.terrainData.heightmapWidth; x++){						
					ch[z*OODDCDCOQO.terrain.terrainData.heightmapWidth+x] = tmp_heightMap[z,x];
				}
			}
		}
		
		/// <summary>
		/// Same flattening as GetHeightMap, but it returns a new array and leaves ch alone.
		/// </summary>
		public float[] GetHeightMapF(){
			int xl = OODDCDCOQO.terrain.terrainData.heightmapWidth;
			int zl = OODDCDCOQO.terrain.terrainData.heightmapHeight;
			float[,] tmp_heightMap = bw.GetHeights(0,0,xl,zl);
			float[] hm = new float[OODDCDCOQO.terrain.terrainData.heightmapWidth*OODDCDCOQO.terrain.terrainData.heightmapHeight];
			for(int z=0; z<OODDCDCOQO.terrain.terrainData.heightmapHeight; z++){
				for(int x=0; x < OODDCDCOQO.terrain.terrainData.heightmapWidth; x++){						
					hm[z*OODDCDCOQO.terrain.terrainData.heightmapWidth+x] = tmp_heightMap[z,x];
				}
			}
			return hm;
		}
		
		/// <summary>
		/// bt ends up as the last child of obj named "Markers". If there is none, bt keeps its
		/// earlier value. Each child and grandchild touched must have a Renderer, or the
		/// GetComponent result is null and the call throws.
		/// </summary>
		public void ToggleRoadEditor(bool flag){
			foreach(Transform r in obj){
				if(r.name == "Markers"){
					bt = r;
				}
			}
			foreach(Transform r in bt){
				r.GetComponent<Renderer>().enabled = flag;
				r.gameObject.active = flag;
			}
			foreach(Transform r in obj){
				if(r.name == "Markers"){
					foreach(Transform rr in r){
						foreach(Transform rrr in rr){
							rrr.GetComponent<Renderer>().enabled = flag;
							rrr.gameObject.active = flag;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Undoes the road whose snapshot is da. If da is missing, it logs an error and stops
		/// without touching the terrain.
		/// </summary>
		public void UndoRoad(){
			int width = 0;
			int height = 0;
			ds = false;
			if(C2AA1 == null){
				OQQCCCQDQD();
			}
			if(bw != null){
				if(debugFlag){Debug.Log("pass 123 true");}
				if(ch == null || ch.Length == 0){
					GetHeightMap();
				}
				if(da == null){
					Debug.LogError("Terrain data has been lost! Be careful playing the ODCCQQQCCQ in Edit Mode. You may restore the terrain data through the EasyRoads3D Menu");
					return;
				}
				// Heights are read back right after the snapshot is restored, so the replay below
				// starts from the pre-road terrain.
				bw.SetHeights(0, 0, da.heightMap);
				float[,] heights = bw.GetHeights(0, 0, bw.heightmapWidth, bw.heightmapHeight);
				if(debugFlag){Debug.Log("pass 124 true");}
				bw.SetAlphamaps(0, 0, da.map);
				// Finds da in apply order. For every road applied after it, its changed cells are
				// rewritten over the restored heights and its splat texture is reapplied on top of
				// da's alphamaps.
				for(int i=0; i<OODCCQQDCO.Count;i++){
					if(((RenderedObjects) OODCCQQDCO[i]) == da){
						if(i < OODCCQQDCO.Count-1){
							for(int j=i+1; j<OODCCQQDCO.Count;j++){
								RenderedObjects ri = (RenderedObjects) OODCCQQDCO[j];
								for(int k=0; k<ri.ODQOCCCQDC.ci.Length; k++){
									Vector3 p = ri.ODQOCCCQDC.ci[k];
									heights[Convert.ToInt32(p.y), Convert.ToInt32(p.x)] = p.z;
								}
								// The next road's saved heights become a copy of da's snapshot.
								// Undoing that road later then restores the terrain as it was
								// before both roads.
								if(j == i+1){
									ri.heightMap = (float[,]) da.heightMap.Clone();
								}
								// Each later road's splat texture is read from a per-road folder
								// under the current directory, named by OOOODDDQOD. A missing file
								// means that road's splat is not reapplied.
								string texturePath = Directory.GetCurrentDirectory() + "/EasyRoads3D/" + ri.OOOODDDQOD + "/roadSplatMap_tmp.png";
								if(File.Exists(texturePath)){
									texturePath = texturePath.Replace("\\", "/");
									Texture2D tex = new Texture2D(bw.alphamapWidth, bw.alphamapHeight, TextureFormat.ARGB32, false);
									tex = OCCDCCOCOQ.OCDDQOODCC(texturePath, bw.alphamapWidth, bw.alphamapHeight);
									OODDCDCOQO.OQQCDCCDDD(false, Terrain.activeTerrain, "", tex, ri.ODQOCCCQDC.co, ri.ODQOCCCQDC.cw, null, da.map);
								}
							}
						}
						// da is removed from the list, and the loop stops at the first match.
						OODCCQQDCO.RemoveAt(i);
						break;
					}
				}
				if(debugFlag){Debug.Log("pass 125 true");}
				bw.SetHeights(0, 0, heights);
				if(File.Exists(bu + "/roadSplatMap_tmp.png")){
					try{
						File.Delete(bu + "/roadSplatMap_tmp.png");
					}catch(Exception e){
						Debug.LogError("Could not remove file: " + bu + "/roadSplatMap_tmp.png - " + e);
					}
				}
				// Clears the stored changes, restores vegetation when ODOCDODCOD was set during
				// apply, shows the markers again and destroys the road object.
				ci = new Vector3[0];
				if(ODOCDODCOD){
					OOQQDOCOCC();
				}
				ToggleRoadEditor(true);
				if(road != null){
					road.GetComponent<Renderer>().enabled = false;
					road.active = false;
					UnityEngine.Object.DestroyImmediate(road);
				}
				dy = false;
			}
		}	
		
		/// <summary>
		/// Hands the current alphamaps to every road applied after da and reapplies each of their
		/// stored splat textures. It does nothing when da is last or absent.
		/// </summary>
		public void SetRoadSplatMap(){
			float[,,] map = bv.terrainData.GetAlphamaps(0, 0, bv.terrainData.alphamapHeight, bv.terrainData.alphamapWidth);
				for(int i=0; i<OODCCQQDCO.Count;i++){				
					if(((RenderedObjects) OODCCQQDCO[i]) == da){
						if(i < OODCCQQDCO.Count-1){						
							for(int j=i+1; j<OODCCQQDCO.Count;j++){
								RenderedObjects ri = (RenderedObjects) OODCCQQDCO[j];
								ri.map = map;
								string texturePath = Directory.GetCurrentDirectory() + "/EasyRoads3D/" + ri.OOOODDDQOD + "/roadSplatMap_tmp.png";
								if(File.Exists(texturePath)){
									texturePath = texturePath.Replace("\\", "/");
									Texture2D tex = new Texture2D(bv.terrainData.alphamapWidth, bv.terrainData.alphamapHeight, TextureFormat.ARGB32, false);
									tex = OCCDCCOCOQ.OCDDQOODCC(texturePath, bv.terrainData.alphamapWidth, bv.terrainData.alphamapHeight);
									OODDCDCOQO.OQQCDCCDDD(false, Terrain.activeTerrain, "", tex, ri.ODQOCCCQDC.co, ri.ODQOCCCQDC.cw, null, ri.map);
								}
							}
						}
					}
				}
		}
		
		/// <summary>
		/// Temporarily rebuilds the road with C6AA1 = 1 and collects into dh every height cell
		/// under the road mesh's bounds where a downward ray hits layer 31. It then rebuilds with
		/// C6AA1 = 0. The layer reset and rebuild at the end also run when road is null.
		/// </summary>
		public void CollectRoadPoints(){
			if(road != null){
				SetMarkersLayer(dq, 30);
				C6AA1 = 1;
				RoadOOCQCDDQCO(1, 12, "", true);
				MeshFilter mf = (MeshFilter) road.GetComponent(typeof(MeshFilter));
				Mesh mesh = mf.sharedMesh;
				Bounds bounds = mesh.bounds;
				// Here the cell size is size divided by the sample count, and the grid is centred
				// on the mesh bounds rather than on the markers.
				float sizex = bw.size.x/bw.heightmapWidth;
				float sizez = bw.size.z/bw.heightmapHeight;
				float[] terrainPoints = new float[bw.heightmapWidth*bw.heightmapHeight];
				for(int i=0; i<terrainPoints.Length; i++){
					terrainPoints[i] = 0;
				}
				int xt = (int) ((bounds.center.x - ce) / sizex);
				int zt = (int) ((bounds.center.z - cf) / sizez);
				int x_length = (int) (bounds.size.x / sizex);
				int z_length = (int) (bounds.size.z / sizez);
				ArrayList pA = new ArrayList();
				for(int y=0; y < z_length; y++){	
					for(int x=0; x < x_length; x++){
						tPoint p = new tPoint();					
						p.x = (int)(xt-x_length*0.5 + x);
						p.z = (int)(zt-z_length*0.5 + y);						
						pA.Add(p);	
					}
				}
				Debug.Log("length " + pA.Count);
				dh.Clear();
				foreach (tPoint p in pA) {
					if(p.z * bw.heightmapWidth + p.x < terrainPoints.Length && p.x >= 0 && p.z >= 0){
						float terrainy = ch[p.z * bw.heightmapWidth + p.x];
						Vector3 pos2 = Vector3.zero;
						pos2.x = Terrain.activeTerrain.gameObject.transform.position.x + p.x * sizex;
						pos2.y = Terrain.activeTerrain.gameObject.transform.position.y + terrainy*bw.size.y;
						pos2.z = Terrain.activeTerrain.gameObject.transform.position.z + p.z * sizez;
						int layerMask = 1 << 31;
						pos2.y += 100;
						if(Physics.Raycast(pos2, -Vector3.up, out cj, 410, layerMask)){
							tPoint roadPoint = new tPoint();
							roadPoint.x = p.x;
							roadPoint.z = p.z;
							dh.Add(roadPoint);
						}
					}
				}
			}
			// Markers go back to layer 31 and dh's count is logged, whether or not road existed.
			SetMarkersLayer(dq, 31);
			Debug.Log("length " + dh.Count);
			C6AA1 = 0;
			RoadOOCQCDDQCO(1, 12, "", true);
		}
		
		/// <summary>
		/// Builds a square alpha mask the width of the alphamap, where 1 marks alphamap texels
		/// whose downward ray hits layer 31. It saves the mask as roadSplatMap.png in bu and
		/// returns it. Returns null when road is null.
		/// </summary>
		public Texture2D RoadMask(Vector3 pos, int OffsetX, int OffsetZ){
			Texture2D cMask = null;
			if(road != null){
				OODDCDCOQO.OQODDOODDD();
				OODDCDCOQO.GetTerrainInfo(out ce, out cf, out cc, out C3AA1);	
				GetTerrainInfo();
				SetMarkersLayer(dq, 30);
				RoadOOCQCDDQCO(1, 12, "", false);
				Mesh mesh = null;
		    	// objectType 0 reads the mesh from a MeshFilter. Any other value reads it from a
		    	// SkinnedMeshRenderer.
		    	if(objectType == 0){
					 MeshFilter mf = (MeshFilter) road.GetComponent(typeof(MeshFilter));
	                 mesh = mf.sharedMesh;
				}else{
					 SkinnedMeshRenderer mf = (SkinnedMeshRenderer) road.GetComponent(typeof(SkinnedMeshRenderer));
	                 mesh = mf.sharedMesh;
				}
	           	 Bounds bounds = mesh.bounds;				
				float sizex = bw.size.x/bw.alphamapWidth;
				float sizez = bw.size.z/bw.alphamapWidth;
				float[] terrainSplats = new float[bw.alphamapWidth*bw.alphamapHeight];
				for(int i=0; i<terrainSplats.Length; i++){
					terrainSplats[i] = 0;
				}
				
				int xt = (int) ((bounds.center.x - ce) / sizex);
				int zt = (int) ((bounds.center.z - cf) / sizez);
				int x_length = (int) (bounds.size.x / sizex);
				int z_length = (int) (bounds.size.z / sizez);
				ArrayList pA = new ArrayList();
				for(int y=0; y < z_length; y++){	
					for(int x=0; x < x_length; x++){
						tPoint p = new tPoint();					
						p.x = (int)(xt-x_length*0.5 + x);
						p.z = (int)(zt-z_length*0.5 + y);						
						pA.Add(p);	
					}
				}
				int xl = 0;
				int yl = 0;				
				int splatCount = 0;				
				foreach (tPoint p in pA) {					
					if((p.z) * bw.alphamapWidth + (p.x) < terrainSplats.Length && p.x >= 0 && p.z >= 0){
						Vector3 pos2 = Vector3.zero;						
						pos2.x = OODDCDCOQO.terrain.gameObject.transform.position.x + p.x * sizex;						
						pos2.y = 0;						
						pos2.z = OODDCDCOQO.terrain.gameObject.transform.position.z + p.z * sizez;						
						int layerMask = 1 << 31;
						// Rays start at the terrain's height range, size.y, and reach 10 units
						// below y = 0.
						pos2.y += bw.size.y;
						float rayLength = pos2.y + 10;
						if(Physics.Raycast(pos2, -Vector3.up, out cj, rayLength, layerMask)){							
							terrainSplats[(p.z) * bw.alphamapWidth + (p.x)] = 1;
							splatCount++;
						}
						xl++;
						yl++;
					}
				}
				
					int tWidth = bw.alphamapWidth;
					yl = 0; xl = 0;	
					cMask = new Texture2D(tWidth, tWidth, TextureFormat.ARGB32, false);
					for(int z=0; z<tWidth; z++){
						for(int x=0; x < tWidth; x++){
							Color c;
							c.r = 0; c.g = 0; c.b = 0; c.a = terrainSplats[z*tWidth+x];						
							// Offsets shift where each value is drawn only when the shifted index
							// stays inside (0, tWidth). For example, with OffsetZ = 5 and tWidth =
							// 512, row 10 is drawn at 15, but row 510 stays at 510.
							if(z + OffsetZ > 0 && z + OffsetZ < tWidth) yl = z + OffsetZ ; else yl = z; 
							if(x + OffsetX > 0 && x + OffsetX < tWidth) xl = x + OffsetX ; else xl = x; 
							cMask.SetPixel(xl, yl, c);						
						}
					}
					// The PNG is written even when no texel was hit, giving a fully transparent
					// mask.
					byte[] bytes = cMask.EncodeToPNG();				
					string texturePath = bu + "/roadSplatMap.png";			
					File.WriteAllBytes(texturePath, bytes);
			}
			SetMarkersLayer(dq, 31);
			RoadOOCQCDDQCO(1, 12, "", true);
			return cMask;
		}
	}
}
