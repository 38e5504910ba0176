#undef DEBUG
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace EasyRoads3D
{
	public partial class OCQDDQOCOO
	{
		public void OOCOCDDDCQ()//store the unmodified heightdata of the current terrains heightmap.
		{
			int xRes  =  OODDCDCOQO.terrain.terrainData.heightmapWidth;
			int yRes = OODDCDCOQO.terrain.terrainData.heightmapHeight;
			// Samples are read from ODQDCQQDOD, but the array size and loop bounds come from
			// OODDCDCOQO.terrain, so both must refer to terrain data of the same size.
			float[,] heights =  ODQDCQQDOD.GetHeights(0,0,xRes,yRes);
			OQCQOQQQOD = new float[OODDCDCOQO.terrain.terrainData.heightmapWidth * OODDCDCOQO.terrain.terrainData.heightmapHeight];
			for(int y = 0; y < OODDCDCOQO.terrain.terrainData.heightmapHeight; y++)
			{
				for(int x = 0; x < OODDCDCOQO.terrain.terrainData.heightmapWidth; x++)
				{
					// The heightmap is stored row by row: for a 513 wide map, sample (y 2, x 3)
					// goes to index 2*513+3 = 1029.
					OQCQOQQQOD[y * OODDCDCOQO.terrain.terrainData.heightmapWidth + x] = heights[y,x];
				}
			}
		}

		/// <summary>
		/// Returns a flattened copy of the current heights and leaves the stored backup array
		/// untouched.
		/// </summary>
		public float[] ODQQDCCCDD()
		{
			int xRes  =  OODDCDCOQO.terrain.terrainData.heightmapWidth;
			int yRes = OODDCDCOQO.terrain.terrainData.heightmapHeight;
			float[,] heights =  ODQDCQQDOD.GetHeights(0,0,xRes,yRes);
			float[] rheights = new float[OODDCDCOQO.terrain.terrainData.heightmapWidth * OODDCDCOQO.terrain.terrainData.heightmapHeight];
			for(int y = 0; y < OODDCDCOQO.terrain.terrainData.heightmapHeight; y++)
			{
				for(int x = 0; x < OODDCDCOQO.terrain.terrainData.heightmapWidth; x++)
				{
					rheights[y * OODDCDCOQO.terrain.terrainData.heightmapWidth + x] = heights[y,x];
				}
			}
			return rheights;
		}

		public void OCDQCQOQDQ(bool flag, List<Transform> objs)//switch all markers on or off
		{
			// The loops walk obj, not the objs parameter, so the argument has no effect; the last
			// child named "Markers" wins.
			foreach (Transform a1 in obj) //find Markers gameobject
			{
				if(a1.name == "Markers")
				{
					objparent = a1;
				}
			}
			// Each direct marker child must have a Renderer, otherwise the cast throws a
			// NullReferenceException.
			foreach (Transform b1 in objparent)
			{
				( (Renderer) b1.GetComponent( typeof (Renderer) ) ).enabled = flag;
				((Transform) b1).gameObject.SetActive(flag);
			}


			foreach (Transform c1 in obj)
			{
				if(c1.name == "Markers")
				{
					foreach (Transform d1 in c1)
					{
						foreach (Transform e1 in d1)
						{
							( (Renderer) e1.GetComponent( typeof (Renderer) ) ).enabled = flag;
							((Transform) e1).gameObject.SetActive(flag);
						}
					}
				}
			}
		}

		public void OOQOOQQQQO(List<Transform> objs)	 //resets the terrain texture back to original.
		{
			int x = 0;
			int y = 0;
			OOOOQDDDOC = false;
			if(bd == null) //check if Polybahn objct exisits - if not create one
			{
				OCOQQOQCQD(); //created Polybahn GameObject
			}
			if(ODQDCQQDOD != null)   //reset the roads back to the original height
			{
				if(debugFlag)
				{
					Debug.Log("pass 123 true");
				}
				// The backup array is filled only once; later calls keep the first snapshot even
				// if the terrain has changed since then.
				if(OQCQOQQQOD == null || OQCQOQQQOD.Length == 0)//current heightmap is empty calld iniitalize
				{
					OOCOCDDDCQ(); //store the unmodified heightdata of the current terrains heightmap.
				}
				float[,] heights = null;
				if(objectType == 0)//if object is a road mesh
				{
					// Road meshes read the backups their own rendering (OOOQCOQCDD) wrote under bv.
					if(File.Exists( Directory.GetCurrentDirectory() + "/EasyRoads3D/"+OODDCDCOQO.ODDQCQQCQD(terrain) + "/"+ bv + "_heightmap.backup"))//check if heightmap backup exisits
					{
						OODDCDCOQO.OQDDQODDOQ(terrain,  Directory.GetCurrentDirectory() + "/EasyRoads3D/"+OODDCDCOQO.ODDQCQQCQD(terrain) + "/"+ bv + "_heightmap.backup");//load heightmap from backup
					}
					else
					{
						Debug.LogWarning("The original terrain heightmap data file was not found. If necessary you may restore the terrain data by using Undo or, if the terrain backup is up to date, through the EasyRoads3D Menu");
					}
				}
				else
				{
					if(File.Exists( Directory.GetCurrentDirectory() + "/EasyRoads3D/"+OODDCDCOQO.ODDQCQQCQD(terrain) + "/"+ bv + "_heightmap.backup"))//check if heightmap backup exisits
					{
						OODDCDCOQO.OQDDQODDOQ(terrain,  Directory.GetCurrentDirectory() + "/EasyRoads3D/"+OODDCDCOQO.ODDQCQQCQD(terrain) + "/"+ bv + "_heightmap.backup");//load heightmap from backup
					}
					else
					{
						Debug.LogWarning("The original terrain heightmap data file was not found. If necessary you may restore the terrain data by using Undo or, if the terrain backup is up to date, through the EasyRoads3D Menu");
					}
				}
				// This reads the heights after the backup file was loaded, so any later road
				// changes are replayed on top of the restored state.
				heights = ODQDCQQDOD.GetHeights(0, 0, ODQDCQQDOD.heightmapWidth, ODQDCQQDOD.heightmapHeight); //gets the current heightmap heightdata

				if(debugFlag)
				{
					Debug.Log("pass 124 true");
				}
				if(objectType == 0)//if object is a road mesh
				{
					OODDCDCOQO.OQCCOOQDQC(false, terrain ,Directory.GetCurrentDirectory() + "/EasyRoads3D/"+OODDCDCOQO.ODDQCQQCQD(terrain) + "/" + bv + "_splatMap",null,0,0); //reset the texture using the backup
				}
				else
				{
					OODDCDCOQO.OQCCOOQDQC(false, terrain ,Directory.GetCurrentDirectory() + "/EasyRoads3D/"+OODDCDCOQO.ODDQCQQCQD(terrain) + "/" + bv + "_splatMap",null,0,0); //reset the texture using the backup
				}

				if(roadObjectScript.erController == null && roadObjectScript.transform.parent)
				{
					roadObjectScript.erController = roadObjectScript.transform.parent.GetComponent<ER3DControllerScript>();
				}

				// This dereferences erController directly, so it throws if the lookup above found
				// no controller or the road has no parent.
				if(roadObjectScript.erController.ODQQQCQCQO != null) //erase the effects of this Polybahn on heightmap if this isnt their list - and all those after it in the same.
				{
					for(int i = 0; i < roadObjectScript.erController.ODQQQCQCQO.Count; i++)
					{
						RenderedObjects ss = roadObjectScript.erController.ODQQQCQCQO[i];
						if(ss == B4AAA)
						{
							if(i < roadObjectScript.erController.ODQQQCQCQO.Count - 1)
							{
								for(int j = i +1; j < roadObjectScript.erController.ODQQQCQCQO.Count; j++)
								{
									RenderedObjects so = roadObjectScript.erController.ODQQQCQCQO[j];
									for(int k = 0; k < so.OOOCOCOQDD.heightChanges.Length; k++)
									{
										Vector3 hh = so.OOOCOCOQDD.heightChanges[k];
										// Each heightChanges entry packs a heightmap row in y, a
										// column in x and the new height in z; replaying them in
										// list order rewrites the effect of every road that came
										// after the removed one.
										heights[System.Convert.ToInt32(hh.y),System.Convert.ToInt32(hh.x)] = hh.z;
									}
									if(j == i + 1)
									{
										// Only the road directly after the removed one takes a
										// copy of the removed road's height map, so it now starts
										// from the state that existed before the removed road.
										so.heightMap = (float[,])B4AAA.heightMap.Clone();
									}
									string filePath = Directory.GetCurrentDirectory()+ "/EasyRoads3D/"+so.ODODQCOQOD+"/roadSplatMap_tmp.png";
									if(File.Exists(filePath))
									{
										filePath = filePath.Replace("\\","/");
										// x and y are both zero here; the loader takes the PNG's own size.
										Texture2D texture = ERFileManager.dFileToTex(filePath,x,y);

										OODDCDCOQO.OQQCDCCDDD(false, Terrain.activeTerrain, "", texture, so.OOOCOCOQDD.bn, so.OOOCOCOQDD.bs, null, B4AAA.map);
									}
								}
							}
							// The removed entry leaves the controller list only after the later
							// roads have been replayed; the loop stops at once because the list
							// indices have shifted.
							roadObjectScript.erController.ODQQQCQCQO.RemoveAt(i);
							break;
						}
					}
					if(debugFlag)
					{
						Debug.Log("pass 125 true");
					}
					// Writing the heights back happens only when the controller list exists;
					// otherwise the heights restored from the backup file stay on the terrain as
					// they are.
					ODQDCQQDOD.SetHeights(0,0, heights);
				}

				heights = null;//release memory

				if(File.Exists(C2AA1 + "/roadSplatMap_tmp.png"))
				{
					try
					{
						File.Delete(C2AA1 + "/roadSplatMap_tmp.png");//remove the texture in editor which overlays the splatmap
					}
					catch (Exception ex)
					{
						Debug.LogError("Could not remove file: "+ C2AA1 + "/roadSplatMap_tmp.png - " + ex);
					}

				}
				if(File.Exists( Directory.GetCurrentDirectory() + "/EasyRoads3D/"+OODDCDCOQO.ODDQCQQCQD(terrain) + "/OOQCDQCODC_heightmap.backup"))
				{
					try
					{
						File.Delete(Directory.GetCurrentDirectory() + "/EasyRoads3D/"+OODDCDCOQO.ODDQCQQCQD(terrain) + "/OOQCDQCODC_heightmap.backup"); //remove backup of heightdata texture map when done
					}
					catch (Exception ex)
					{
						Debug.LogError("Could not remove file: "+Directory.GetCurrentDirectory() + "/EasyRoads3D/"+OODDCDCOQO.ODDQCQQCQD(terrain) + "/OOQCDQCODC_heightmap.backup - " + ex);
					}
				}
				if(File.Exists( Directory.GetCurrentDirectory() + "/EasyRoads3D/"+OODDCDCOQO.ODDQCQQCQD(terrain) + "/"+ bv + "_splatMap0.png"))
				{
					try
					{
						File.Delete(Directory.GetCurrentDirectory() + "/EasyRoads3D/"+OODDCDCOQO.ODDQCQQCQD(terrain) + "/"+ bv + "_splatMap0.png"); //remove backup of heightdata texture map when done
					}
					catch (Exception ex)
					{
						Debug.LogError("Could not remove file: "+Directory.GetCurrentDirectory() + "/EasyRoads3D/"+OODDCDCOQO.ODDQCQQCQD(terrain) + "/"+ bv + "_splatMap0.png - " + ex);
					}
				}
				if(File.Exists( Directory.GetCurrentDirectory() + "/EasyRoads3D/"+OODDCDCOQO.ODDQCQQCQD(terrain) + "/"+ bv + "_splatMaOODQQODQDD.png"))
				{
					try
					{
						File.Delete(Directory.GetCurrentDirectory() + "/EasyRoads3D/"+OODDCDCOQO.ODDQCQQCQD(terrain) + "/"+ bv + "_splatMaOODQQODQDD.png"); //remove backup of heightdata texture map when done
					}
					catch (Exception ex)
					{
						Debug.LogError("Could not remove file: "+Directory.GetCurrentDirectory() + "/EasyRoads3D/"+OODDCDCOQO.ODDQCQQCQD(terrain) + "/"+ bv + "_splatMaOODQQODQDD.png - " + ex);
					}
				}
				if(B4AAA != null)
				{
					// Clearing the cached maps means this road must be rendered again before it
					// has any stored effect to replay or remove.
					heightChanges = new Vector3[0];
					B4AAA.heightMap = null;
					B4AAA.map = null;
					B4AAA.spatmaps = null;
					B4AAA.OOQCDQCODCplatmap = null;
				}
				if(ODODQQCCQC)
				{

					OOQOOQDOOC();
				}
				// Markers are shown again only after the terrain has been restored.
				OCDQCQOQDQ(true, objs);
				terrainRendered = false;
			}

			Resources.UnloadUnusedAssets();//clear the system of unused assets
		}

		public void ODCQDQCCQD() //show all markers and remove road objects
		{
			OCDQCQOQDQ(true, null);//turn on all markers
			foreach (Transform a1 in obj)
			{
				if(a1.name == "road" || a1.name == "river")
				{
					// DestroyImmediate is used because this runs in the editor, where Destroy is
					// deferred and not allowed outside play mode.
					UnityEngine.Object.DestroyImmediate(((Transform) a1).gameObject); // remove road and river meshes
				}
			}
			OCCDCDCODQ.OQODQODODC(obj);// remove any unused transforms
		}

		public void OQQCCDCDQC()
		{
			// GetAlphamaps takes a width and then a height, but they are passed here in the
			// opposite order; this only matches when the alphamap is square.
			float[,,] map =  terrain.terrainData.GetAlphamaps(0,0,terrain.terrainData.alphamapHeight,terrain.terrainData.alphamapWidth);
			for(int i = 0; i < roadObjectScript.erController.ODQQQCQCQO.Count; i++)
			{
				if(roadObjectScript.erController.ODQQQCQCQO[i] == B4AAA && i < roadObjectScript.erController.ODQQQCQCQO.Count - 1)
				{
					for(int j = i +1; j < roadObjectScript.erController.ODQQQCQCQO.Count; j++)
					{
						RenderedObjects so = roadObjectScript.erController.ODQQQCQCQO[j];
						// Every later road is given the same alphamap array, so each repaint it
						// gets builds on the previous one.
						so.map = map;
						string filePath = Directory.GetCurrentDirectory()+ "/EasyRoads3D/"+so.ODODQCOQOD+"/roadSplatMap_tmp.png";
						if(File.Exists(filePath))
						{
							filePath = filePath.Replace("\\","/");
							Texture2D texture = ERFileManager.dFileToTex(filePath,terrain.terrainData.alphamapWidth, terrain.terrainData.alphamapHeight);

							OODDCDCOQO.OQQCDCCDDD(false, Terrain.activeTerrain, "", texture, so.OOOCOCOQDD.bn, so.OOOCOCOQDD.bs, null, so.map);
						}
					}
				}
			}
		}

		public void OOQDCDOOCC() //Exports a texture within the layer for the road to show on terrain NOTE: ONLY FOR MESHES
		{
			if(road != null)
			{
				SetMarkerAndRoadLayer( ODOOQCOCQQ,30 ); //make all markers turn invisible
				OQDCDOQODQ = 1;
				RoadOOCQOQODQD(1,12,"",true);

				MeshFilter tmpmeshFilter = (MeshFilter)road.GetComponent( typeof (MeshFilter));
				Mesh fullMesh = tmpmeshFilter.sharedMesh;
				Bounds bounds = fullMesh.bounds;
				float scaleStepX = ODQDCQQDOD.size.x /(ODQDCQQDOD.heightmapWidth  );
				float scaleStepZ = ODQDCQQDOD.size.z /(ODQDCQQDOD.heightmapHeight  );

				float[] terrainHeightSample= new float[ODQDCQQDOD.heightmapWidth * ODQDCQQDOD.heightmapHeight]; //allocate memory for heightmap with same size of terrain heightmap

				// initilize array to 0
				for (int init = 0; init < terrainHeightSample.Length; ++init)
				{
					terrainHeightSample[init] = 0;
				}
				// Converts the mesh bounds centre from world units to heightmap cells relative to
				// the terrain origin; with a size of 1000 and width 500, a step of 2 puts x 250 at
				// cell 125.
				int i1 = (int)((bounds.center.x - OOOCQQQQOQ)/scaleStepX); //get the center arount where the mesh forms in the terrain - placement plus actual bounds relative to terrain (in heightmap indecies)
				int j1 = (int)((bounds.center.z - OCDQOODCQC)/scaleStepZ);
				int xc = (int)(bounds.size.x/scaleStepX); //size of mesh
				int zc = (int)(bounds.size.z/scaleStepZ);

				ArrayList bb = new ArrayList();

				for(int jjj = 0; jjj < zc; jjj ++) //get all the indecies of a square of the mesh and add them to a container
				{
					for(int iii = 0; iii < xc; iii ++)
					{
						tPoint nn = new tPoint();
						nn.x = (int)((i1  - xc*0.5) + iii);
						nn.z = (int)((j1  - zc*0.5) + jjj);
						bb.Add(nn);
					}
				}
				int i = 0; //counters for debug
				int j = 0;
				int k = 0;
				ce.Clear();//clear the hit array
				foreach (tPoint vb in bb) //iterate through the containited indices of the mesh.
				{
					// Cells left of or below the terrain give negative indices and are skipped.
					if(vb.x >= 0 && vb.z >= 0 && vb.z * ODQDCQQDOD.heightmapWidth + vb.x < terrainHeightSample.Length)
					{
						// Indexing uses the heightmap width, matching the layout of the backup array.
						float vvc = OQCQOQQQOD[vb.z * ODQDCQQDOD.heightmapWidth + vb.x];//get the heightmap data of the terrain using the current index
						Vector3 A_1;
						A_1.x = ((Component) terrain).gameObject.transform.position.x + vb.x*scaleStepX; //convert into world terms
						A_1.y = ((Component) terrain).gameObject.transform.position.y + vvc * ODQDCQQDOD.size.y;
						A_1.z = ((Component) terrain).gameObject.transform.position.z + vb.z*scaleStepZ;

						// The mask 0x80000000 selects layer 31 only, so the rays hit only the road
						// mesh kept on that layer.
						LayerMask Layer_CHOICE = unchecked((int)0x80000000);
						A_1.y = A_1.y + 100;//move up a bit
						// Rays start 100 units above the terrain surface and reach 410 units down,
						// so they cover a mesh lying within roughly 310 units below that surface.
						if (Physics.Raycast(A_1, - Vector3.up, out bl, 410, Layer_CHOICE) == true)//raytrace down and if hit make a splat marker
						{
							tPoint ff = new tPoint();
							ff.x = vb.x;
							ff.z = vb.z;
							ce.Add(ff);
							k=k+1;
						}

						++j;
						++i;
					}
				}
			} //end
			SetMarkerAndRoadLayer(ODOOQCOCQQ,31 ); //show all markers again UNLESS we are using Polybahn - then they stay hided
			OQDCDOQODQ = 0;
			RoadOOCQOQODQD(1,12,"",true);
		}

		public Texture2D ODQOCDCQOO(Vector3 pos, int OOOOOQCQOO, int OCCODODCDO) //Exports a texture within the layer for the road to show on terrain NOTE: ONLY FOR MESHES
		{
			Texture2D texture = null;
			if(road != null)
			{
				OODDCDCOQO.OQODDOODDD();
				OODDCDCOQO.GetTerrainInfo(out OOOCQQQQOQ,out OCDQOODCQC, out OCCQODCCOQ,out OOCQCQDCOD);

				OOQDDDOCDC(); //automatically set the resolution for the road mesh from the terrain resolution
				SetMarkerAndRoadLayer( ODOOQCOCQQ,30); //make all markers turn invisible
				RoadOOCQOQODQD(1,12,"",false);

				Mesh mesh = null;
				MeshFilter tmpmeshFilter = (MeshFilter)road.GetComponent( typeof (MeshFilter));
				mesh = tmpmeshFilter.sharedMesh;
				Bounds bounds = mesh.bounds;
				float scaleStepX = ODQDCQQDOD.size.x /(ODQDCQQDOD.alphamapWidth  );
				// Both steps are divided by alphamapWidth, which assumes a square alphamap; the
				// texture below is square for the same reason.
				float scaleStepZ = ODQDCQQDOD.size.z /(ODQDCQQDOD.alphamapWidth  );
				// Shifting the road by half a cell lines sample points up with alphamap cell
				// centres; the position is reset to zero at the end.
				road.transform.position = new Vector3(-(scaleStepX)*0.5f,0,-scaleStepZ*0.5f);
				float[] terrainHeightSample= new float[ODQDCQQDOD.alphamapWidth * ODQDCQQDOD.alphamapHeight]; //allocate memory for heightmap with same size of terrain heightmap

				// initilize array to 0
				for (int init = 0; init < terrainHeightSample.Length; ++init)
				{
					terrainHeightSample[init] = 0;
				}

				int i1 = (int)((bounds.center.x - OOOCQQQQOQ)/scaleStepX); //get the center arount where the mesh forms in the terrain - placement plus actual bounds relative to terrain (in heightmap indecies)
				int j1 = (int)((bounds.center.z - OCDQOODCQC)/scaleStepZ);
				int xc = (int)(bounds.size.x/scaleStepX);
				int zc = (int)(bounds.size.z/scaleStepZ);



				ArrayList bb = new ArrayList();

				for(int jjj = 0; jjj < zc; jjj ++) //get all the indecies of a square of the mesh and add them to a container
				{
					for(int iii = 0; iii < xc; iii ++)
					{
						tPoint nn = new tPoint();
						nn.x = (int)((i1  - xc*0.5f) + iii);
						nn.z = (int)((j1 - zc*0.5f) + jjj);
						bb.Add(nn);
					}
				}
				int i = 0; //counters for debug
				int j = 0;
				int k = 0;
				foreach (tPoint vb in bb)
				{
					if(vb.x >= 0 && vb.z >= 0 && vb.z * ODQDCQQDOD.alphamapWidth + vb.x < terrainHeightSample.Length) //index check
					{
						Vector3 A_1;
						A_1.x = ((Component) OODDCDCOQO.terrain).gameObject.transform.position.x + vb.x*scaleStepX; //convert into world coordinates
						A_1.y = 0;
						A_1.z = ((Component) OODDCDCOQO.terrain).gameObject.transform.position.z + vb.z*scaleStepZ;
						LayerMask Layer_CHOICE = unchecked((int)0x80000000);
						A_1.y = A_1.y + ODQDCQQDOD.size.y;//move up a bit
						// The ray starts at terrain height size.y and runs 10 units past world
						// zero.
						float rayLength = A_1.y +10;
						if (Physics.Raycast(A_1, - Vector3.up, out bl, rayLength, Layer_CHOICE) == true)//raytrace from top down and set alpha to top value (1) if hit
						{
							terrainHeightSample[vb.z * ODQDCQQDOD.alphamapWidth + vb.x] = 1;
							k=k+1;
						}

						++j;
						++i;
					}

				}

				// convert alphamap to png

				int xx = ODQDCQQDOD.alphamapWidth;
				int zx = ODQDCQQDOD.alphamapWidth;
				int yy = 0;
				int xxx = 0;
				texture = new Texture2D(xx, xx, TextureFormat.ARGB32,false);

				for (int i2 = 0; i2 < xx; ++i2)
				{
					for (int j2 = 0; j2 < zx; ++j2)
					{
						Color clr = new Color();
						clr.r = 0;
						clr.g = 0;
						clr.b = 0;
						// The read uses i2 as the row and j2 as the column, in the same row-major
						// order in which the samples were written.
						clr.a = terrainHeightSample[i2 * xx + j2];//get alpha texture from heightmap terrainHeight

						// The offset is applied only when the shifted row stays inside the
						// texture; otherwise the pixel keeps its own row, so edge rows can be
						// written twice.
						if (i2 +OCCODODCDO > 0 && i2 +OCCODODCDO < xx)
						{
							yy= i2 +OCCODODCDO;
						}
						else
						{
							yy= i2;
						}

						if (j2 +OOOOOQCQOO > 0 && j2 +OOOOOQCQOO < zx)
						{
							xxx= j2 +OOOOOQCQOO;
						}
						else
						{
							xxx= j2;
						}
						texture.SetPixel(xxx, yy, clr);
					}
				}

				byte[] bytes = texture.EncodeToPNG();
				// The PNG is written next to the road data; the tmp file deleted during reset is a
				// separate name.
				string filePath = C2AA1+"/roadSplatMap.png";//this will be removed again when done rendering
				File.WriteAllBytes(filePath, bytes);
				bytes = null;//release memory
			}
			SetMarkerAndRoadLayer( ODOOQCOCQQ,31); //show all markers again UNLESS we are using Polybahn - then they stay hided
			RoadOOCQOQODQD(1,12,"",true);
			// The position is reset only when a road exists.
			if(road != null)
			{
				road.transform.position = Vector3.zero;
			}
			return texture;
		}



		/// <summary>
		/// expandInt 1, 2 and 3 select square brushes of 1, 2 and 3 pixels with offsets 3, 5 and 7;
		/// any other value keeps size 1. The caller must Apply tex, which is done here.
		/// </summary>
		private void ExpandSplatMap(int expandInt, Texture2D tex,Texture2D sourceTex) //extract the layer channel value and expand the values of the transparency to the edge of the mesh.
		{
			int size = 1;
			float[] array = ck;
			int startInt = 3;
			if(expandInt == 1)
			{
				size = 1;
				array = ck;
				startInt = 3;
			}
			else if(expandInt == 2)
			{
				size = 2;
				array = cl;
				startInt = 5;
			}
			else if(expandInt == 3)
			{
				size = 3;
				array = cm;

				startInt = 7;
			}

			if(expandInt >= 0)
			{
				for (int jj = 0; jj < sourceTex.width; jj++)
				{
					for (int yj = 0; yj < sourceTex.height; yj++)
					{
						if(sourceTex.GetPixel(jj,yj).a > 0.5f)
						{
							// The arguments are passed in positions that swap size and startInt
							// relative to the callee's parameter names, so the callee's loop runs
							// startInt times and its offset is size.
							OCQOQCOQDD(jj,yj,size, array,startInt,tex,sourceTex);
						}
					}
				}
				tex.Apply();
			}
		}

		/// <summary>
		/// The brush is written as opaque black; alphaArray is not read here.
		/// </summary>
		private void OCQOQCOQDD(int iPos, int jPos, int startInt, float[] alphaArray, int size, Texture2D tex,Texture2D sourceTex)
		{
			int index = 0;
			Color clrr = new Color(0,0,0,1);
			for (int i = 0; i < size; ++i)
			{
				for (int j = 0; j < size; ++j)
				{
					// The +1 in the lower checks accepts index -1, which SetPixel then receives.
					if (iPos - startInt + i+ 1 >= 0 && jPos - startInt+ j+ 1 >= 0 && iPos - startInt + i < tex.width && jPos - startInt + j < tex.height)
					{
						var x = iPos - startInt + i;
						var y = jPos - startInt + j;

						tex.SetPixel(x, y, clrr);
					}

					index++;
				}
			}

		}

		private void SmoothSplatMap(int smoothInt, Texture2D tex,Texture2D sourceTex) //extract the layer channel value and smooth the values of the transparency to the edge of the mesh.
		{
			int size = 1;
			float[] array = ck;
			int startInt = 3;
			if(smoothInt == 1)
			{
				size = 1;
				array = ck;
				startInt = 3;
			}
			else if(smoothInt == 2)
			{
				size = 2;
				array = cl;
				startInt = 5;
			}
			else if(smoothInt == 3)
			{
				size = 3;
				array = cm;

				startInt = 7;
			}

			if(smoothInt >= 0)
			{
				for (int jj = 0; jj < sourceTex.width; jj++)
				{
					for (int yj = 0; yj < sourceTex.height; yj++)
					{
						Color ds = sourceTex.GetPixel(jj,yj);

						if(ds.a > 0.5f && smoothInt > -1)
						{
							ODDDQCDCQQ(jj,yj,size, array,startInt,tex,sourceTex);
						}
						else if(startInt > 512)
						{
							int h = 0;
							if(jj > 1)
							{
								ds = sourceTex.GetPixel(jj -1,yj);
								if(ds.a > 0.5f)
								{
									h++;
								}
							}
							if(yj > 0)
							{
								ds = sourceTex.GetPixel(jj ,yj -1);
								if(ds.a > 0.5f)
								{
									h++;
								}
							}
							if(yj < sourceTex.height - 1)
							{
								ds = sourceTex.GetPixel(jj ,yj + 1);
								if(ds.a > 0.5f)
								{
									h++;
								}
							}
							if(jj < sourceTex.width - 1)
							{
								ds = sourceTex.GetPixel(jj +1,yj);
								if(ds.a > 0.5f)
								{
									h++;
								}
							}
							if(h > 1)
							{
								ds.r = ds.r * 0.5f;
								ds.b = ds.b * 0.5f;
								ds.g = ds.g * 0.5f;
								ds.a = 0.5f;
								tex.SetPixel(jj,yj,ds);


							}
						}
					}

				}
				tex.Apply();
			}
		}

		private void ODDDQCDCQQ(int iPos, int jPos, int startInt, float[] alphaArray, int size, Texture2D tex,Texture2D sourceTex)
		{
			int index = 0;
			Color clrr = new Color(0,0,0,1);
			for (int i = 0; i < size; ++i)
			{
				for (int j = 0; j < size; ++j)
				{
					if (iPos - startInt + i+ 1 >= 0 && jPos - startInt+ j+ 1 >= 0 && iPos - startInt + i < tex.width && jPos - startInt + j < tex.height)
					{
						// The brush alpha is written only where it is stronger than what is
						// already there, so overlapping brushes keep the maximum value.
						clrr.a = alphaArray[index];
						var x = iPos - startInt + i;
						var y = jPos - startInt + j;
						Color clr = tex.GetPixel(x, y);

						if(clrr.a > clr.a)
						{
							// clrr starts black, so scaling its colour by (1 - alpha) keeps it
							// black; only the alpha changes.
							clrr.r = clrr.r  * (1 - clrr.a);
							clrr.b = clrr.b * (1 - clrr.a);
							clrr.g = clrr.g * (1 - clrr.a);

							tex.SetPixel(x, y, clrr);
						}
					}
					index++;
				}
			}

		}


		public void HideRoad()//turns the visibility of the road off
		{
			if(road != null)
			{
				if(OQODOCDCDO.Count > 0)
				{
					foreach (Transform rr in road.transform)
					{
						((Renderer) rr.GetComponent( typeof (Renderer) )).enabled = false;
						rr.active = false;
					}
					((Renderer) road.GetComponent( typeof (Renderer) )).enabled = false;
					road.active = false;
				}
				else
				{
					((Renderer) road.GetComponent( typeof (Renderer) )).enabled = false;
					road.active = false;
				}
			}
		}

		public bool OQQQCOOOQD(bool OOCQCDQQQO, float ODCDCQCOOD, int OQDQODDOCO, float ODQCDDCCDQ, bool OQDQCOODQD, int OCDODQQCDD, float OQDQOCDQOQ, float OQDQOCDQOQOffset, float OQDQOCDQOQLength) // The position/size of the mesh is updated and rerendered in DS only when the object has changed. Otherwise the cached values are shown
		{
			try
			{
				br = OQDQCOODQD;
				if(road != null)
				{
					// Rebuilding happens only when one of the road parameters differs from its
					// cached value; otherwise only visibility is applied.
					if(roadResolution != OQDQODDOCO || tuwY != ODCDCQCOOD || ODQCDDCCDQ != raise || OCDODQQCDD != OdQODQOD || OQDQOCDQOQ != OOQQQDOD || OQDQOCDQOQOffset != OOQQQDODOffset || OQDQOCDQOQLength != OOQQQDODLength)
					{
						Vector3 chomd = road.transform.position;
						// The old raise is removed before the new one is stored, so repeated
						// updates do not build up the offset; raise is in hundredths of a unit.
						chomd.y = chomd.y - raise/100;
						road.transform.position = chomd;
						raise = ODQCDDCCDQ;
						// OdQODQOD stores its argument, so the next comparison sees the cached value.
						OdQODQOD =  OCDODQQCDD;
						OOQQQDOD = OQDQOCDQOQ;
						OOQQQDODOffset = OQDQOCDQOQOffset;
						OOQQQDODLength = OQDQOCDQOQLength;

						RoadOOCQOQODQD(OQDQODDOCO,0,"",true);
						roadResolution = OQDQODDOCO;
						tuwY = ODCDCQCOOD;
						ODQCDDCCDQ = raise;
					}
					// When OQODOCDCDO has entries the road is drawn through its children and the
					// parent stays hidden.
					if(OQODOCDCDO.Count > 0)
					{
						foreach(Transform rr in road.transform)
						{
							((Renderer) rr.GetComponent( typeof (Renderer) )).enabled = OOCQCDQQQO;
							rr.active = OOCQCDQQQO;
						}
						((Renderer) road.GetComponent( typeof (Renderer) )).enabled = false;
						road.active = false;
					}
					else
					{
						((Renderer) road.GetComponent( typeof (Renderer) )).enabled = OOCQCDQQQO;
						road.active = OOCQCDQQQO;
					}
				}
				return true;
			}
			catch
			{
				// Any exception, including a missing Renderer, is reported only as false.
				return false;
			}
		}

	}
}
