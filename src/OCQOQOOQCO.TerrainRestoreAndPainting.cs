/*
 * Restores and repaints a Unity terrain around a generated road mesh. Height snapshots are kept as
 * flat arrays (ci), and the saved heights and alphamaps in db are the restore point. The road's
 * footprint is found by raycasting down onto layer 31, drawn into a mask texture, grown and
 * softened, then painted into the splat maps. OCCQOQDOOO and ODCDDCQQOQ compare incoming settings
 * with cached fields and rebuild only when one differs. Roads are ordered in OCCQOQOCQD, so
 * removing or repainting one replays the later roads on top of it.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;

namespace EasyRoads3D
{
	public partial class OCQOQOOQCO
	{
		/// <summary>
		/// Copies the heights of bx into ci as a row-major array with index i * width + j, where i
		/// is the first index of the GetHeights result. For a 3 by 3 heightmap, h[1,2] lands at
		/// ci[5]. The sizes come from OOODCOOOOQ.terrain and the data from bx, so both must have
		/// the same heightmap size or the indexing goes out of range.
		/// </summary>
		public void ODCQQDQOQC()
		{
			
			int m = OOODCOOOOQ.terrain.terrainData.heightmapWidth;
			int n = OOODCOOOOQ.terrain.terrainData.heightmapHeight;
			float[,] h = bx.GetHeights(0, 0, m, n);
			ci = new float[OOODCOOOOQ.terrain.terrainData.heightmapWidth * OOODCOOOOQ.terrain.terrainData.heightmapHeight];
			
			for (int i = 0; i < OOODCOOOOQ.terrain.terrainData.heightmapHeight; i++)
			{
				for (int j = 0; j < OOODCOOOOQ.terrain.terrainData.heightmapWidth; j++)
				{
					ci[i * OOODCOOOOQ.terrain.terrainData.heightmapWidth + j] = h[i, j];
				}
			}
		}
		
		/// <summary>
		/// Uses the same flattening as ODCQQDQOQC but returns a new array and leaves the cached
		/// snapshot in ci unchanged.
		/// </summary>
		public float[] OQQQCQQOCQ()
		{
			
			int m = OOODCOOOOQ.terrain.terrainData.heightmapWidth;
			int n = OOODCOOOOQ.terrain.terrainData.heightmapHeight;
			float[,] h = bx.GetHeights(0, 0, m, n);
			float[] heights = new float[OOODCOOOOQ.terrain.terrainData.heightmapWidth * OOODCOOOOQ.terrain.terrainData.heightmapHeight];
			
			for (int i = 0; i < OOODCOOOOQ.terrain.terrainData.heightmapHeight; i++)
			{
				for (int j = 0; j < OOODCOOOOQ.terrain.terrainData.heightmapWidth; j++)
				{
					heights[i * OOODCOOOOQ.terrain.terrainData.heightmapWidth + j] = h[i, j];
				}
			}
			
			return heights;
		}
		
		/// <summary>
		/// The first loop stores the child of obj named Markers in bt; if several children share
		/// that name, the last one wins, and if none does, bt keeps its previous value. The second
		/// loop toggles that child's direct children. The third loop walks every Markers child
		/// again and toggles its grandchildren.
		/// </summary>
		public void ODDCCQDQQC(bool flag)
		{
           		foreach (Transform c in obj)
				{
               		if (((Transform)c).name == "Markers") bt = c;
				}
				
		   		foreach (Transform c in bt)
		   		{
		      		c.renderer.enabled = flag;
					c.gameObject.active=flag;
		   		}
            
        		foreach (var c in obj)
				{
               		if (((Transform)c).name == "Markers")
					{
						foreach (var d in (Transform)c)
						{
							foreach (Transform e in (Transform)d)
							{
								e.renderer.enabled = flag;
								e.gameObject.active=flag;
							}
						}
					}
				}
		}
		
		/// <summary>
		/// Removes this road's effect from the terrain. It restores db's heights and alphamaps,
		/// replays the height points of each road listed after db in OCCQOOCQCD, repaints their
		/// saved masks, then writes the combined heights back and destroys the road object.
		/// </summary>
		public void OQOCQQCOCD()
		{
			
			int m;
			int n;
			
			m = 0; n = 0;
			
			// Initializes on first use while C2AA0 is still unset.
			if (C2AA0 == null)
				OODCDQDQDC();
			
			if (bx != null)
			{
			
				if (debugFlag) Debug.Log("pass 123 true");
				
				// Takes a height snapshot before the heights are overwritten below, if none exists
				// yet.
				if (ci == null || ci.Length == 0)
				{
					ODCQQDQOQC();
				}
				
				bx.SetHeights(0, 0, db.heightMap);
				
				// Reads the restored heights back so later roads can be stamped into this array;
				// it is written to the terrain only after the loop.
				float[,] h = bx.GetHeights(0, 0, bx.heightmapWidth, bx.heightmapHeight);
				
				if (debugFlag) Debug.Log("pass 124 true");
				
				bx.SetAlphamaps(0, 0, db.map);
				
				for (int i = 0; i < OCCQOOCQCD.Count; i++)
				{
					if ((RenderedObjects)OCCQOOCQCD[i] == db)
					{
						if (i < OCCQOOCQCD.Count - 1)
						{
							for (int j = i + 1; j < OCCQOOCQCD.Count; j++)
							{
								RenderedObjects rob = (RenderedObjects)OCCQOOCQCD[j];
								for (int h2 = 0; h2 < rob.OQQQQQCCDQ.cj.Length; h2++)
								{
									Vector3 bkk = rob.OQQQQQCCDQ.cj[h2];
									// Each point stores the row in y, the column in x and the
									// height in z. Convert.ToInt32 rounds to the nearest integer
									// with ties to even, so x 10.6 gives column 11 and x 10.5
									// gives column 10.
									h[System.Convert.ToInt32(bkk.y), System.Convert.ToInt32(bkk.x)] = bkk.z;
								}
								
								// Only the road directly after the removed one takes db's heights
								// as its new restore point. Clone gives it a separate array of the
								// same values.
								if (j == i + 1)
								{
									rob.heightMap = (float[,])db.heightMap.Clone();
								}
								
								// Each road keeps its mask as a temporary PNG in its own folder
								// under the current directory; roads without that file are not
								// repainted.
								string path = Directory.GetCurrentDirectory() + "/EasyRoads3D/" + rob.OOQODOOCDD + "/roadSplatMap_tmp.png";
								if (File.Exists(path))
								{
									path = path.Replace("\\", "/");
									Texture2D tex = new Texture2D(m, n, TextureFormat.ARGB32, false);
									tex = ODDODDDCQQ.ODQODOQQCO(path, m, n);
									OOODCOOOOQ.ODCCOQODOC(false, Terrain.activeTerrain, "", tex, rob.OQQQQQCCDQ.cp, rob.OQQQQQCCDQ.B5AAA, null, db.map);
								}
							}
						}
						// Removing an entry inside the loop works only because the break follows
						// immediately.
						OCCQOOCQCD.RemoveAt(i);
						break;
					}
				}
				
				if (debugFlag) Debug.Log("pass 125 true");

				
				// RESET TERRAIN
				bx.SetHeights(0, 0, h);
				
				// A failure to delete this road's temporary mask is logged, not thrown.
				if (File.Exists(bu + "/roadSplatMap_tmp.png"))
				{
					try { File.Delete(bu + "/roadSplatMap_tmp.png"); }
					catch (System.Exception ex) { Debug.LogError("Could not remove file: " + bu + "/roadSplatMap_tmp.png - " + ex); }
				}
				
				cj = new Vector3[0];
				if (ODCQDDCCDD) OQODCQOOQO();
				
				
				// Shows the markers again, then destroys the road object immediately.
				ODDCCQDQQC(true);
				if (road != null)
				{
					road.renderer.enabled = false;
					road.active=false;
					GameObject.DestroyImmediate(road.gameObject);
				}

			}
		}
		
		/// <summary>
		/// Hands the current alphamaps to every road after db in OCCQOOCQCD and repaints each one's
		/// saved mask onto them. The same array instance is assigned to every such road.
		/// </summary>
		public void OQCCQQDCOD()
		{
	
			float[,,] m = bw.terrainData.GetAlphamaps(0, 0, bw.terrainData.alphamapHeight, bw.terrainData.alphamapWidth);
			
			for (int i = 0; i < OCCQOOCQCD.Count; i++)
			{
				if ((RenderedObjects)OCCQOOCQCD[i] == db)
				{
					if (i < OCCQOOCQCD.Count - 1)
					{
						for (int j = i + 1; j < OCCQOOCQCD.Count; j++)
						{
							RenderedObjects rob = (RenderedObjects)OCCQOOCQCD[j];
							
							rob.map = m;
							
							string path = Directory.GetCurrentDirectory() + "/EasyRoads3D/" + rob.OOQODOOCDD + "/roadSplatMap_tmp.png";
							if (File.Exists(path))
							{
								path = path.Replace("\\", "/");
								Texture2D tex = new Texture2D(bw.terrainData.alphamapWidth, bw.terrainData.alphamapHeight, TextureFormat.ARGB32, false);
								tex = ODDODDDCQQ.ODQODOQQCO(path, bw.terrainData.alphamapWidth, bw.terrainData.alphamapHeight);
								OOODCOOOOQ.ODCCOQODOC(false, Terrain.activeTerrain, "", tex, rob.OQQQQQCCDQ.cp, rob.OQQQQQCCDQ.B5AAA, null, rob.map);
							}
						}
					}
				}
			}
		}
		
		
		/// <summary>
		/// Collects in di the heightmap cells under the road mesh. It scans a rectangle of cells
		/// around the mesh bounds and casts a ray down from 100 units above each cell's snapshot
		/// height in ci. A cell is kept when the ray hits layer 31 within 410 units. ci must be
		/// filled first.
		/// </summary>
		public void OCDDCOOQOD()
		{
			
			if (road != null)
			{
				
				ODQCDOODOD(dn, 30);
				
				dh = 1;
				
				RoadOOCOQCCCDQ(1, 12, "", true);
				
				MeshFilter m = (MeshFilter)road.GetComponent(typeof(MeshFilter));
				Mesh n = m.sharedMesh;
				Bounds r = n.bounds;
				
		  
				// h and j are world units per heightmap sample; for example, a 1000-unit terrain
				// with 513 samples gives about 1.95 units per cell.
				float h = bx.size.x / bx.heightmapWidth;
				float j = bx.size.z / bx.heightmapHeight;
				
				float[] i = new float[bx.heightmapWidth * bx.heightmapHeight];
				for (int bkk = 0; bkk < i.Length; bkk++)
				{
					i[bkk] = 0;
				}
					
				// v and w are the cell under the bounds centre, measured from the terrain origin
				// (cf, cg). The rectangle is width by height cells centred there, so with v = 100
				// and width = 20 the columns run from 90 to 109.
				int v = (int)((r.center.x - cf) / h);
				int w = (int)((r.center.z - cg) / j);
	
				int width = (int)(r.size.x / h);
				int height = (int)(r.size.z / j);
				
				tPoint map = new tPoint();
				System.Collections.ArrayList points = new System.Collections.ArrayList();
				
				for (int h2 = 0; h2 < height; h2++)
				{
					for (int h3 = 0; h3 < width; h3++)
					{
						map = new tPoint();
						map.x = (int)(v - width * 0.5 + h3);
						map.z = (int)(w - height * 0.5 + h2);
						points.Add(map);
					}
				}
				
				
				
				Debug.Log("length " + points.Count);
				
				int c = 0;
				
				int count = 0;
				int b = 0;

				di.Clear();
				
				foreach (tPoint point in points)
				{
					// Only negative coordinates and flat indices past the end of the array are
					// filtered out here.
					if (point.x >= 0 && point.z >= 0 && point.z * bx.heightmapWidth + point.x < i.Length)
					{
						float height2 = ci[(int)(point.z * bx.heightmapWidth + point.x)];
						
						Vector3 origin;
						origin.x = Terrain.activeTerrain.gameObject.transform.position.x + (float)point.x * h;
						origin.y = Terrain.activeTerrain.gameObject.transform.position.y + (float)height2 * bx.size.y;
						origin.z = Terrain.activeTerrain.gameObject.transform.position.z + (float)point.z * j;
						
						LayerMask rayMask = 1 << 31;
					
						origin.y += 100;

						if (Physics.Raycast(origin, -Vector3.up, out ck, 410, rayMask))
						{
							tPoint test = new tPoint();
							test.x = point.x;test.z = point.z;
							di.Add(test);
							
							count++;
						}
						c++;
						b++;
					}
				}
				
			}
			
			// These two calls run even when road is null.
			ODQCDOODOD(dn, 31);
			Debug.Log("length " + di.Count);
			
			dh = 0;
			RoadOOCOQCCCDQ(1, 12, "", true);
		}
		
		/// <summary>
		/// Draws the road footprint as a mask of alphamap resolution, saves it as roadSplatMap.png
		/// in bu and returns it; returns null when road is null. Each alphamap cell inside the mesh
		/// bounds gets alpha 1 if a downward ray hits layer 31. The mask is then copied into the
		/// texture shifted by OCCDOQCQCD columns and OQCCCQCQCO rows.
		/// </summary>
		public Texture2D OOOQDOCCOD(Vector3 pos, int OCCDOQCQCD, int OQCCCQCQCO)
		{
			
			Texture2D tex = null;
			
			if (road != null)
			{
				
				// Refreshes the terrain data before cf and cg are used below as the world origin
				// for cell positions.
				OOODCOOOOQ.OQQQDDDDQQ();
				
				OOODCOOOOQ.GetTerrainInfo(out cf, out cg, out cd, out cc);
			
				ODCDQQOOCD();
				
				ODQCDOODOD(dn, 30);
				
				RoadOOCOQCCCDQ(1, 12, "", false);
				
				MeshFilter m = (MeshFilter)road.GetComponent(typeof(MeshFilter));
				Mesh n = m.sharedMesh;
				Bounds r = n.bounds;
				
		  
				float h = bx.size.x / bx.alphamapWidth;
				float j = bx.size.z / bx.alphamapWidth;
				
				float[] i = new float[bx.alphamapWidth * bx.alphamapHeight];
				for (int bkk = 0; bkk < i.Length; bkk++)
				{
					i[bkk] = 0;
				}
					
				int v = (int)((r.center.x - cf) / h);
				int w = (int)((r.center.z - cg) / j);
	
				int width = (int)(r.size.x / h);
				int height = (int)(r.size.z / j);
				
				tPoint map = new tPoint();
				System.Collections.ArrayList points = new System.Collections.ArrayList();
				
				for (int h2 = 0; h2 < height; h2++)
				{
					for (int h3 = 0; h3 < width; h3++)
					{
						map = new tPoint();
						map.x = (int)(v - width * 0.5 + h3);
						map.z = (int)(w - height * 0.5 + h2);
						points.Add(map);
					}
				}
				
				int c = 0;
				int b = 0;
				
				int count = 0;
				
				foreach (tPoint point in points)
				{
					if (point.x >= 0 && point.z >= 0 && point.z * bx.alphamapWidth + point.x < i.Length)
					{
						Vector3 origin;
						origin.x = OOODCOOOOQ.terrain.gameObject.transform.position.x + (float)point.x * h;
						origin.y = 0;
						origin.z = OOODCOOOOQ.terrain.gameObject.transform.position.z + (float)point.z * j;
						
						LayerMask rayMask = 1 << 31;
					
						// The ray starts at the terrain's height size above world y = 0 and
						// reaches 10 units below zero.
						origin.y += bx.size.y;

						float rayLength = origin.y + 10;
						
						if (Physics.Raycast(origin, -Vector3.up, out ck, rayLength, rayMask))
						{
							i[point.z * bx.alphamapWidth + point.x] = 1;
							
							count++;
						}
						c++;
						b++;
					}
				}
				

				// The texture is square with side alphamapWidth, and i is read with that stride.
				int mapSize = bx.alphamapWidth;
				b = 0; c = 0;
				tex = new Texture2D(mapSize, mapSize, TextureFormat.ARGB32, false);
				
				for (int h4 = 0; h4 < mapSize; h4++)
				{
					for (int h5 = 0; h5 < mapSize; h5++)
					{
						Color pixel;
						pixel.r = 0;
						pixel.g = 0;
						pixel.b = 0;
						pixel.a = i[h4 * mapSize + h5];
						
						// The offset is applied only if the shifted index stays between 1 and
						// mapSize - 1; otherwise the pixel keeps its own position. With mapSize
						// 512 and offset 5, row 100 moves to 105, but row 510 stays at 510.
						if (h4 + OQCCCQCQCO > 0 && h4 + OQCCCQCQCO < mapSize) b = h4 + OQCCCQCQCO;
						else b = h4;
						
						if (h5 + OCCDOQCQCD > 0 && h5 + OCCDOQCQCD < mapSize) c = h5 + OCCDOQCQCD;
						else c = h5;
						
						tex.SetPixel(c, b, pixel);
					}
				}
				
				byte[] pngData = tex.EncodeToPNG();
				
				string path = bu + "/roadSplatMap.png";
				
				File.WriteAllBytes(path, pngData);
			}
			ODQCDOODOD(dn, 31);
			RoadOOCOQCCCDQ(1, 12, "", true);
			
			return tex;
		}
		
		/// <summary>
		/// Grows the mask: for each source pixel with alpha above 0.5, it paints an opaque black
		/// square of side bigSize into tex. bigSize is 3, 5 or 7 for expandInt 1, 2 or 3; any other
		/// non-negative value uses the level-1 defaults. Reading from a separate sourceTex (callers
		/// pass a copy of tex) stops freshly painted pixels from growing again in the same pass.
		/// </summary>
		private void OCOQQOCCQQ(int expandInt, Texture2D tex, Texture2D sourceTex)
		{
			int size = 1;
			float[] alphaArray = dp;
			int bigSize = 3;
			if (expandInt == 1) { size = 1; alphaArray = dp; bigSize = 3; }
			else if (expandInt == 2) { size = 2; alphaArray = dq; bigSize = 5; }
			else if (expandInt == 3) { size = 3; alphaArray = dr; bigSize = 7; }
			
			if (expandInt >= 0)
			{
				for (int i = 0; i < sourceTex.width; i++)
				{
					for (int j = 0; j < sourceTex.height; j++)
					{
						if (sourceTex.GetPixel(i, j).a > 0.5f)
						{
							ODQODQCQCC(i, j, size, alphaArray, bigSize, tex, sourceTex);
						}
					}
				}
	
				tex.Apply();
			}
		}
		
		private void ODQODQCQCC(int iPos, int jPos, int startInt, float[] alphaArray, int size, Texture2D tex, Texture2D sourceTex)
		{
			int z = 0;
			Color c1 = new Color(0, 0, 0, 1);
			for (int i = 0; i < size; i++)
			{
				for (int j = 0; j < size; j++)
				{
					// The square spans iPos - startInt to iPos - startInt + size - 1; for pixel 10
					// with startInt 1 and size 3, that covers 9 to 11.
					if (iPos - startInt + i + 1 >= 0 && jPos - startInt + j + 1 >= 0 && iPos - startInt + i < tex.width && jPos - startInt + j < tex.height)
					{
						int di = iPos - startInt + i; int dj = jPos - startInt + j;
							tex.SetPixel(di, dj, c1);
					}
					z++;
				}
			}
		}
		
		/// <summary>
		/// Softens mask edges by stamping the kernel dp, dq or dr (3x3, 5x5 or 7x7) around each
		/// source pixel with alpha above 0.5. An existing pixel is kept wherever it is already more
		/// opaque than the kernel weight.
		/// </summary>
		private void OODDQDQDOO(int smoothInt, Texture2D tex, Texture2D sourceTex)
		{
			int size = 1;
			float[] alphaArray = dp;
			int bigSize = 3;
			if (smoothInt == 1) { size = 1; alphaArray = dp; bigSize = 3; }
			else if (smoothInt == 2) { size = 2; alphaArray = dq; bigSize = 5; }
			else if (smoothInt == 3) { size = 3; alphaArray = dr; bigSize = 7; }
			
			if (smoothInt >= 0)
			{
				for (int i = 0; i < sourceTex.width; i++)
				{
					for (int j = 0; j < sourceTex.height; j++)
					{
						Color checkColor = sourceTex.GetPixel(i, j);
						if (checkColor.a > 0.5f && smoothInt > -1)
						{
							OOODCQQOQO(i, j, size, alphaArray, bigSize, tex, sourceTex);
						}
						else if (bigSize > 512)
						{
							// grab surrounding color
							int surroundInt = 0;
							if (i > 1)
							{
								checkColor = sourceTex.GetPixel(i - 1, j);
								if (checkColor.a > 0.5f) surroundInt++;
							}
							if (j > 0)
							{
								checkColor = sourceTex.GetPixel(i, j - 1);
								if (checkColor.a > 0.5f) surroundInt++;
							}
							if (j < sourceTex.height - 1)
							{
								checkColor = sourceTex.GetPixel(i, j + 1);
								if (checkColor.a > 0.5f) surroundInt++;
							}
							if (i < sourceTex.width - 1)
							{
								checkColor = sourceTex.GetPixel(i + 1, j);
								if (checkColor.a > 0.5f) surroundInt++;
							}
							
							if (surroundInt > 1)
							{
								checkColor.r = checkColor.r * 0.5f;
								checkColor.b = checkColor.b * 0.5f;
								checkColor.g = checkColor.g * 0.5f;
								checkColor.a = 0.5f;
								tex.SetPixel(i, j, checkColor);
							}
						}
					}
				}
				
				tex.Apply();
			}
		}
		
		/// <summary>
		/// z walks the kernel in the same order as the loops, so alphaArray needs at least size *
		/// size entries. Colour channels are scaled by 1 - alpha; since c1 starts black, they stay
		/// zero.
		/// </summary>
		private void OOODCQQOQO(int iPos, int jPos, int startInt, float[] alphaArray, int size, Texture2D tex, Texture2D sourceTex)
		{
			int z = 0;
			Color c1 = new Color(0, 0, 0, 1);
			for (int i = 0; i < size; i++)
			{
				for (int j = 0; j < size; j++)
				{
					if (iPos - startInt + i + 1 >= 0 && jPos - startInt + j + 1 >= 0 && iPos - startInt + i < tex.width && jPos - startInt + j < tex.height)
					{
						c1.a = alphaArray[z];
						int di = iPos - startInt + i; int dj = jPos - startInt + j;
						Color c2 = tex.GetPixel(di, dj);
						if (c1.a > c2.a)
						{
							c1.r = c1.r * (1 - c1.a);
							c1.b = c1.b * (1 - c1.a);
							c1.g = c1.g * (1 - c1.a);
							tex.SetPixel(di, dj, c1);
						}
					}
					// z advances even for cells outside the texture, so each weight stays tied to
					// its position in the square.
					z++;
				}
			}
		}

		/// <summary>
		/// Applies geometry settings. If any of the seven cached values differs, it lowers the road
		/// by the old C4AA0 / 100, stores the new values, rebuilds through RoadOOCOQCCCDQ and
		/// updates cn and B4AAA. Then it sets the visibility of either the child segments or the
		/// road itself from OOQQDCOCOC. Any exception is caught and returned as false.
		/// </summary>
		public bool OCCQOQDOOO(bool OOQQDCOCOC, float ODCDODDCQQ, int ODQDDCCQCO, float OCOQQQDQCO, bool ODCQQOQQQO, int OQDODCCDCO, float OOOCDODDOO, float OOOCDODDOOOffset, float OOOCDODDOOLength)
		{
			
			bool result;
			try
			{
				cw = ODCQQOQQQO;
				if (road != null)
				{
					if (cn != ODQDDCCQCO || B4AAA != ODCDODDCQQ || OCOQQQDQCO != C4AA0 || OQDODCCDCO != this.OdQODQOD || OOQQQDOD != OOOCDODDOO || 
						OOQQQDODOffset != OOOCDODDOOOffset || OOQQQDODLength != OOOCDODDOOLength)
					{
						
						Vector3 position = road.transform.position;
						// Undoes the previous offset before the new one is stored; a C4AA0 of 50
						// lowers the road by 0.5 units.
						position.y -= C4AA0 / 100;
						road.transform.position = position;
						C4AA0 = OCOQQQDQCO;
						this.OdQODQOD = OQDODCCDCO;
						this.OOQQQDOD = OOOCDODDOO;
						this.OOQQQDODOffset = OOOCDODDOOOffset;
						this.OOQQQDODLength = OOOCDODDOOLength;
						
						RoadOOCOQCCCDQ(ODQDDCCQCO, 0, "", true);
						
						cn = ODQDDCCQCO;
						B4AAA = ODCDODDCQQ;
					
						OCOQQQDQCO = C4AA0;
						
					}
					
					// When OQOCODQCCC has entries, the parent renderer is hidden and each child
					// follows the flag.
					if (OQOCODQCCC.Count > 0)
					{
						foreach (Transform child in road.transform)
						{
			      				child.renderer.enabled = OOQQDCOCOC;
								child.active = OOQQDCOCOC;
						}
						road.renderer.enabled = false;
						road.active = false;
					}
					else
					{
						road.renderer.enabled = OOQQDCOCOC;
						road.active = OOQQDCOCOC;
					}
					
				}
				
				result = true;
			}
			catch
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Full update: applies geometry through OCCQOQDOOO and then checks the splat settings
		/// against their cache. If painting is on, it rebuilds the mask, grows and smooths it,
		/// saves it as roadSplatMap_tmp.png and paints it over db.map. If painting is off, it
		/// restores db.map and deletes the temporary file. After caching the settings, it passes
		/// the new alphamaps on to later roads through OQCCQQDCOD.
		/// </summary>
		public bool ODCDDCQQOQ(bool OQCCQDQOOC, int ODQOOCQDQD, bool OOQQDCOCOC, float ODCDODDCQQ, int ODQDDCCQCO, float OCOQQQDQCO, float ODQOOODCOQ, int OODCQCOQDD, int OCCDOQCQCD, int OQCCCQCQCO, bool ODCQQOQQQO, int ODCQQOCCOO, int OQDODCCDCO, float OOOCDODDOO, float OOOCDODDOOOffset, float OOOCDODDOOLength)
		{
			
			bool result;
			try
			{
				
				OCCQOQDOOO(OOQQDCOCOC, ODCDODDCQQ, ODQDDCCQCO, OCOQQQDQCO, ODCQQOQQQO, OQDODCCDCO, OOOCDODDOO, OOOCDODDOOOffset, OOOCDODDOOLength);
				
				if (road != null)
				{
						
					if (cm != OQCCQDQOOC || cu != OCCDOQCQCD || cv != OQCCCQCQCO || cp != ODQOOODCOQ || cr != OODCQCOQDD || co != ODQOOCQDQD || this.B5AAA != ODCQQOCCOO)
					{
						if (OQCCQDQOOC)
						{
							
							// The road is activated before its footprint is sampled, because
							// physics raycasts skip inactive objects.
							road.renderer.enabled = true;
							road.active=true;
							
							Texture2D tex = OOOQDOCCOD(Vector3.zero, OCCDOQCQCD, OQCCCQCQCO);
							
							if (OODCQCOQDD > 0)
							{
								// Each filter gets a fresh copy of the mask to read while it
								// writes into tex. Growing runs before smoothing, so smoothing
								// softens the grown edges.
								Texture2D sourceTex = (Texture2D)UnityEngine.Object.Instantiate(tex);
								OCOQQOCCQQ(OODCQCOQDD, tex, sourceTex);
							}
							
							if (ODQOOCQDQD > 0)
							{
								Texture2D sourceTex = (Texture2D)UnityEngine.Object.Instantiate(tex);
								OODDQDQDOO(ODQOOCQDQD, tex, sourceTex);
							}
							
							string path = bu + "/roadSplatMap_tmp.png";
							ODDODDDCQQ.ODCOCODQDC(path, tex);
							
							OOODCOOOOQ.ODCCOQODOC(false, Terrain.activeTerrain, "", tex, ODQOOODCOQ, ODCQQOCCOO, null, db.map);	
						}
						else
						{
							bw.terrainData.SetAlphamaps(0, 0, db.map);
							if (File.Exists(bu + "/roadSplatMap_tmp.png"))
							{
								try { File.Delete(bu + "/roadSplatMap_tmp.png"); }
								catch (System.Exception ex) { Debug.LogError("Could not remove file: " + bu + "/roadSplatMap_tmp.png - " + ex); }
							}
						}
					
						cm = OQCCQDQOOC; cu = OCCDOQCQCD; cv = OQCCCQCQCO; cp = ODQOOODCOQ; cr = OODCQCOQDD; co = ODQOOCQDQD; this.B5AAA = ODCQQOCCOO;
						
						OQCCQQDCOD();
						
					}
					
					if (co != ODQOOCQDQD)
					{
						co = ODQOOCQDQD;
					}
					
					if (OQOCODQCCC.Count > 0)
					{
						foreach (Transform child in road.transform)
						{
			      				child.renderer.enabled = OOQQDCOCOC;
								child.active = OOQQDCOCOC;
						}
						road.renderer.enabled = false;
						road.active = false;
					}
					else
					{
						road.renderer.enabled = OOQQDCOCOC;
						road.active = OOQQDCOCOC;
					}
						
				}
				
				// This check sits outside the road null check; with OCODCCQDOD set and no road, it
				// throws, and the catch turns that into false.
				if (OCODCCQDOD && road.active)
				{
					OQDQDQDQQO(12);
				}
				
				result = true;
			}
			catch
			{
				result = false;
			}

			return result;
		}
		
		public void OODOODQQDQ()
		{
		}
		
		/// <summary>
		/// When obj.name differs from the cached cy, ignoring case, it moves folder bu to a folder
		/// named after obj under the current directory and updates bu, OCQQOODQCO and cy. A rename
		/// that changes only case leaves the folder alone. Directory.Move throws if the target
		/// already exists, and that exception is not caught here.
		/// </summary>
		public bool OOCDOCQOQQ()
		{
			
			if (obj.name.ToUpper() != cy.ToUpper())
			{
				string newPath = Directory.GetCurrentDirectory() + "/EasyRoads3D/" + obj.name;
				OCQQOODQCO = Directory.GetCurrentDirectory() + "/EasyRoads3D/" + obj.name;
				
				Directory.Move(bu, newPath);
				bu = newPath;
			
				cy = obj.name;
			}
			OOODCOOOOQ.OQQQDDDDQQ();
			return true;
		}
		
		/// <summary>
		/// Cuts everything from the first dot onward, drops the first path segment and joins the
		/// rest with underscores, so "a/b/c.png" becomes "b_c".
		/// </summary>
		private string OQOCDOCCCO(string filePath)
		{
			string[] nameParts = filePath.Split('.');
			string[] pathParts = nameParts[0].Split('/');
			string separator = "_";
			filePath = String.Join(separator, pathParts, 1, pathParts.Length - 1);

      		return filePath;
		}

		/// <summary>
		/// Opens, or creates if absent, a subkey under HKEY_LOCAL_MACHINE. It sets OCDOOOCCCO and
		/// the result to whether the value named by key exists and is not empty. Each value read is
		/// cast to string, so a value of another type throws InvalidCastException.
		/// </summary>
		public bool OCDDQDOCCC()
		{
			string keyPath = @"SOFTWARE\EasyRoads3D";
			Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey (keyPath);
			string key = "keyv2";
			if (((String)registryKey.GetValue (key)) != "" && ((String)registryKey.GetValue (key)) != null)
			{
				OCDOOOCCCO = true;
				return true;
			}
			else
			{
				OCDOOOCCCO = false;
				return false;
			}
		}

		/// <summary>
		/// Gives the last child of marker a new MeshRenderer with its own copy of the alpha surface
		/// material, its alpha set from cq. A marker with no children leaves lastChild null, and
		/// the GetComponent call throws.
		/// </summary>
		public bool OODOOOQDOO(Transform marker)
		{
			Material mat = (Material)UnityEngine.Object.Instantiate((Material)Resources.Load("EasyRoads3D/surfaceAlphaMaterial", typeof(Material)));
			Color mat2 = mat.color;
			mat2.a = cq;
			Transform lastChild = null;
			
			foreach (Transform child in marker)
			{
				lastChild = child;
			}
			
			if((MeshRenderer)lastChild.gameObject.GetComponent(typeof(MeshRenderer)))
			{
				GameObject.DestroyImmediate(lastChild.gameObject.GetComponent(typeof(MeshRenderer)));
			}
			lastChild.gameObject.AddComponent(typeof(MeshRenderer));
			
			lastChild.gameObject.renderer.sharedMaterial = mat;
			lastChild.gameObject.renderer.sharedMaterial.color = mat2;
			
			return true;
		}

		/// <summary>
		/// Rebuilds the renderer of every marker in ODQDOCOCQQ. num 1 selects the alpha material
		/// with alpha cq; any other value selects the opaque material. Each marker gets its own
		/// copy of the material, so later colour changes apply to that marker only.
		/// </summary>
		public bool ODCDCQQQQQ(int num)
		{
			Material mat;
			
			if (num == 1) mat = (Material)UnityEngine.Object.Instantiate((Material)Resources.Load("EasyRoads3D/surfaceAlphaMaterial", typeof(Material)));
			else mat = (Material)UnityEngine.Object.Instantiate((Material)Resources.Load("EasyRoads3D/surfaceMaterial", typeof(Material)));
			
			Color mat2 = mat.color;
			
			if (num == 1) mat2.a = cq;
			
			for (int i = 0; i < ODQDOCOCQQ.Count; i++)
			{
				OQQOQCDQQO marker2 = (OQQOQCDQQO)ODQDOCOCQQ[i];
				
				if ((MeshRenderer)marker2.object2.gameObject.GetComponent(typeof(MeshRenderer)))
				{
					GameObject.DestroyImmediate(marker2.object2.gameObject.GetComponent(typeof(MeshRenderer)));
				}
				marker2.object2.gameObject.AddComponent(typeof(MeshRenderer));
				
				marker2.object2.gameObject.renderer.sharedMaterial = (Material)UnityEngine.Object.Instantiate(mat);
				marker2.object2.gameObject.renderer.sharedMaterial.color = mat2;
			}
			
			return true;
		}

		/// <summary>
		/// Stores op in cq, which OODOOOQDOO and ODCDCQQQQQ read when they build materials. Then it
		/// sets the alpha on every current marker's material.
		/// </summary>
		public bool OOOCCDQODO(float op)
		{
			cq = op;
			
			for (int i = 0; i < this.ODQDOCOCQQ.Count; i++)
			{
				OQQOQCDQQO marker2 = (OQQOQCDQQO)ODQDOCOCQQ[i];
				Color mat = marker2.object2.renderer.sharedMaterial.color;
				mat.a = op;
				marker2.object2.renderer.sharedMaterial.color = mat;
			}
			return true;
		}

		/// <summary>
		/// Sets every direct child of the given transform, and its whole subtree, active or
		/// inactive.
		/// </summary>
		public void OOQDCODDCQ(bool displayRoad, Transform OOCQDQODOQ)
		{
			foreach (Transform child in OOCQDQODOQ)
			{
				child.gameObject.SetActiveRecursively(displayRoad);
			}
		}
		
		/// <summary>
		/// Sets every marker in ODQDOCOCQQ except the last one to white with alpha cq, and returns
		/// false in every case.
		/// </summary>
		public bool ODDOOCQDOC()
		{
			Color color = Color.white;
			color.a = cq;
			for (int i = 0; i < this.ODQDOCOCQQ.Count - 1; i++)
			{
				OQQOQCDQQO temp = (OQQOQCDQQO)ODQDOCOCQQ[i];
				temp.object2.renderer.sharedMaterial.color = color;
			}
			return false;
		}
	}
}
