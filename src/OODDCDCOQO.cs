/*
 * Backs up and restores a Unity terrain's heights, splatmap (alphamap), trees and detail layers as
 * files in a per-terrain folder under the working directory, and blends a road mask into the
 * splatmap. The static fields hold a terrain picker's state: OQODDOODDD fills the list and names,
 * and AdaptSelection turns the chosen entry back into a terrain. With an empty path, the save and
 * restore methods find the terrain's folder id in OCQDDQOCOO.terrainList, and the GameObject
 * overloads first check that the object has a Terrain. Splatmaps are packed four layers per PNG
 * (r, g, b, a), and OQQCDCCDDD is the shared pass that blends and writes the alphamap back.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Globalization;
using System.IO;
using System.Text;
using System.Linq;


namespace EasyRoads3D
{
public class OODDCDCOQO
{
	/// <summary>
	/// Every Terrain found in the scene by the last OQODDOODDD call; AdaptSelection indexes into
	/// it.
	/// </summary>
	public static Terrain[] terrains;
	/// <summary>
	/// Index into terrainStrings, not terrains: with more than one terrain, entry 0 is "All
	/// Terrains" and terrain i sits at i+1.
	/// </summary>
	public static int selectedTerrain;
	/// <summary>
	/// Display names for the picker, built in the same order as terrains.
	/// </summary>
	public static string[] terrainStrings;
	
	/// <summary>
	/// Current terrain used by GetTerrainInfo; OQODDOODDD sets it to Terrain.activeTerrain only
	/// while it is null.
	/// </summary>
	public static Terrain terrain;
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
	
	/// <summary>
	/// Rebuilds terrains and terrainStrings and points selectedTerrain at the current terrain.
	/// Example: three terrains with the current one second gives {"All Terrains", n0, n1, n2} and
	/// selectedTerrain 2; a single terrain gives {n0} and 0. If the current terrain is not among
	/// those found, the index stays at 0.
	/// </summary>
	public static void OQODDOODDD() {
		int js = 0;
		terrains = (Terrain[])UnityEngine.Object.FindObjectsOfType(typeof(Terrain));
		if (terrains!=null) {
			selectedTerrain = 0;
			if (terrain==null) terrain = UnityEngine.Terrain.activeTerrain;
			// js is the offset added by the "All Terrains" entry, so it is 1 only for two or more
			// terrains.
			if (terrains.Length>1) {
				js = 1;
			}
			terrainStrings= new string[terrains.Length+js];
			if (js==1) terrainStrings[0] = "All Terrains";
			for (int i=0; i<terrains.Length; i++) {
				if (terrains[i] == terrain) {
					selectedTerrain = i + js;
				}
				terrainStrings[i+js] = terrains[i].gameObject.name;
			}	
		}
	}
	
	public static void AdaptSelection()
	{
		// Undoes the "All Terrains" offset, e.g. selectedTerrain 2 picks terrains[1]; with one
		// terrain or entry 0 chosen, terrain is left unchanged.
		if (terrains.Length>1 && selectedTerrain>0) terrain = terrains[selectedTerrain-1];	
	}
		
	
	/// <summary>
	/// Gives the world x and z of the terrain origin in OCCQDDDCDC and OCOOQOCDQO, and the world
	/// spacing between heightmap samples. Example: size.x 1000 with heightmapWidth 513 gives
	/// sampleWidth 1000/512 = 1.953125. All four stay 0 when terrainData is null. The static
	/// terrain field must be set first.
	/// </summary>
	public static void GetTerrainInfo(out float OCCQDDDCDC, out float OCOOQOCDQO, out float sampleWidth, out float sampleHeight)
	{
		OCCQDDDCDC = 0.0f;
		OCOOQOCDQO = 0.0f;
		sampleWidth = 0.0f;
		sampleHeight = 0.0f;
		
		
		if (terrain.terrainData!=null) {
		float sizeX = terrain.terrainData.size.x;
		float sizeZ = terrain.terrainData.size.z;
		float realXres = terrain.terrainData.heightmapWidth;
		float realZres = terrain.terrainData.heightmapHeight;
		sampleWidth = (float) sizeX/(realXres-1);
		sampleHeight = (float) sizeZ/(realZres-1);
		OCCQDDDCDC = terrain.gameObject.transform.position.x;
		OCOOQOCDQO = terrain.gameObject.transform.position.z;
		}
	}
		
	
	
	/// <summary>
	/// Saves the terrain's alphamap as PNGs named path0.png, path1.png and so on, and returns how
	/// many were written. An empty path is replaced by the splatMap prefix in the terrain's folder,
	/// found by matching OCQDDQOCOO.terrainList; if several entries match, the last one's id is
	/// used. On a failed lookup it logs and returns 0.
	/// </summary>
	public static int ODQQDCOCCD(Terrain terrain, string path)
	{
		if (path == "") {
			string folder="";
			bool dta = false;
			foreach (Terrains entry in OCQDDQOCOO.terrainList) {
				if (entry.terrain==terrain) {
					folder = entry.id;
					dta = true;
				}
			}
			if (OCQDDQOCOO.terrainList.Count==0) {
				Debug.LogError("There are currently no terrains stored in the EasyRoads object, select an easyroads object first before running this procedure!");
				return 0;
			}
			if (!dta) {
				Debug.LogError("The selected terrain does not have an EasyRoads3D backup identity script attached!");
				return 0;
			}
			path = Directory.GetCurrentDirectory()+"/EasyRoads3D/" + folder + "/splatMap";		
		}
		
		// Four layers per texture, rounded up: 6 layers gives ceil(1.5) = 2 files, the second
		// holding layers 4 and 5 in r and g, with b and a left at 0.
		int length = Mathf.CeilToInt (terrain.terrainData.alphamapLayers/4.0f);
		// GetAlphamaps indexes [y, x, layer], hence map[j,i,…] with i as the texture's x.
		float[,,] map = terrain.terrainData.GetAlphamaps( 0, 0, terrain.terrainData.alphamapHeight, terrain.terrainData.alphamapWidth );
		Color col = Color.white;
		for (int k=0; k<length; k++) {
			Texture2D tex= new Texture2D(terrain.terrainData.alphamapWidth, terrain.terrainData.alphamapHeight, TextureFormat.ARGB32, true);
			for (int i=0; i<tex.width; i++) {
				for (int j=0; j<tex.height; j++) {
					float r=0f, g=0f, b=0f, a=0f;
					if (k*4<terrain.terrainData.alphamapLayers) r = map[j,i,k*4];
					if (k*4+1<terrain.terrainData.alphamapLayers) g = map[j,i,k*4+1];
					if (k*4+2<terrain.terrainData.alphamapLayers) b = map[j,i,k*4+2];
					if (k*4+3<terrain.terrainData.alphamapLayers) a = map[j,i,k*4+3];
					col = new Color(r,g,b,a);
					tex.SetPixel(i,j,col);
				}
			}
			ERFileManager.texToDFile(path+k+".png", tex);
		}
		Debug.Log("Terrain splatmap saved");
		return length;
	}

	
	/// <summary>
	/// Restores the saved splatmap PNGs onto the terrain through OQQCDCCDDD, optionally blending
	/// roadSplat into layer splatmapLayer on the way. A terrain without alphamap layers is left
	/// alone, and a failed folder lookup logs and returns.
	/// </summary>
	public static void OQCCOOQDQC(bool msg, Terrain terrain, string path, Texture2D roadSplat, float opacity, int splatmapLayer)	
	{
		if (terrain.terrainData.alphamapLayers==0) {
			return;
			}
		// One texture covers up to four layers. A second slot exists only above four, and if
		// splatMap1.png is missing it stays null, so OQQCDCCDDD writes zeros to layers 4 to 7.
		Texture2D[] terTex = new Texture2D[1];
		if (terrain.terrainData.alphamapLayers>4) terTex = new Texture2D[2];
			
		if (path == "") {
			string folder="";
			bool dta = false;
			foreach (Terrains entry in OCQDDQOCOO.terrainList) {
				if (entry.terrain==terrain) {
					folder = entry.id;
					dta = true;
				}
			}
			if (OCQDDQOCOO.terrainList.Count==0) {
				Debug.LogError("There are currently no terrains stored in the EasyRoads object, select an easyroads object first before running this procedure!");
				return;
			}
			if (!dta) {
				Debug.LogError("The selected terrain does not have an EasyRoads3D backup identity script attached!");
				return;
			}
			path = Directory.GetCurrentDirectory()+"/EasyRoads3D/" + folder + "/splatMap";
			path = path.Replace("\\", "/");
		}
		
		terTex[0] = ERFileManager.dFileToTex(path+"0.png", terrain.terrainData.alphamapWidth, terrain.terrainData.alphamapHeight);
		if (terrain.terrainData.alphamapLayers>4 && File.Exists(path+"1.png")) terTex[1] = ERFileManager.dFileToTex(path+"1.png", terrain.terrainData.alphamapWidth, terrain.terrainData.alphamapHeight);
		
		OQQCDCCDDD(msg, terrain, path, roadSplat, opacity, splatmapLayer, terTex, null);
	}
	
	/// <summary>
	/// Builds every alphamap pixel from terTex when it is non-null, otherwise from map, which must
	/// then be an array in GetAlphamaps order ([y, x, layer]). It then optionally blends roadSplat
	/// and writes the whole map back with one SetAlphamaps call. Layers beyond the eighth keep the
	/// values read from the terrain here.
	/// </summary>
	public static void OQQCDCCDDD(bool msg, Terrain terrain, string path, Texture2D roadSplat, float opacity, int splatmapLayer, Texture2D[] terTex, float[,,] map)	
	{
		float[,,] splatmapData = terrain.terrainData.GetAlphamaps( 0, 0, terrain.terrainData.alphamapHeight, terrain.terrainData.alphamapWidth );
	
		Color col, col1, road;
		col = new Color(0,0,0,0);
		col1 = new Color(0,0,0,0);
		
		int mapWidth = terrain.terrainData.alphamapWidth;
		int mapHeight = terrain.terrainData.alphamapHeight;

		for (int y=0; y<mapHeight; y++) 
		{
			
		for (int x=0; x<mapWidth; x++) 
		{
			
		// Reset for each pixel so that, without a second texture or more than four layers, layers
		// 4 to 7 come out as 0.
		col1 = new Color(0,0,0,0);
		if (terTex!=null) {
			// GetPixel(x,y) pairs with splatmapData[y,x], the same axis order as the save in
			// ODQQDCOCCD.
			col = terTex[0].GetPixel(x,y);
			if (terrain.terrainData.alphamapLayers>4 && terTex[1]!=null) col1 = terTex[1].GetPixel(x,y);
		} else {
			
			col = new Color(0,0,0,0);
			col1 = new Color(0,0,0,0);
				if (terrain.terrainData.alphamapLayers>0) col.r = map[y,x,0];
				if (terrain.terrainData.alphamapLayers>1) col.g = map[y,x,1];
				if (terrain.terrainData.alphamapLayers>2) col.b = map[y,x,2];
				if (terrain.terrainData.alphamapLayers>3) col.a = map[y,x,3];
				if (terrain.terrainData.alphamapLayers>4) col1.r = map[y,x,4];
				if (terrain.terrainData.alphamapLayers>5) col1.g = map[y,x,5];
				if (terrain.terrainData.alphamapLayers>6) col1.b = map[y,x,6];
				if (terrain.terrainData.alphamapLayers>7) col1.a = map[y,x,7];
			}
			// The road weight w = road.a × opacity raises the target layer (splatmapLayer 1 to 8)
			// to at least w and scales each other layer by (1 − w). Example: w 0.6 on layer 1 with
			// r 0.2 and g 0.8 gives r 0.6 and g 0.32. Any other splatmapLayer value leaves the
			// pixel unchanged.
			if (roadSplat!=null) {
				road = roadSplat.GetPixel(x, y);
				
				road.a = road.a * opacity;
				
				if (splatmapLayer==4) {
					
					col.r = col.r * (1-road.a);
					col.g = col.g * (1-road.a);
					col.b = col.b * (1-road.a);
					
					if (road.a > 0.0f) {
						if (road.a>col.a) {
							col.a = road.a;
						}
					}
					
					// Layers 4 to 7 are faded only when the terrain has them; otherwise col1 stays
					// zero and is not written back.
					if (terrain.terrainData.alphamapLayers>4) {
						
					col1.r = col1.r * (1-road.a);
					col1.g = col1.g * (1-road.a);
					col1.b = col1.b * (1-road.a);
					col1.a = col1.a * (1-road.a);

					}
				} else if (splatmapLayer==1) {
					
					if (col.r < road.a)  {
						col.r = road.a;
					}
				
					col.g = col.g * (1-road.a);
					col.b = col.b * (1-road.a);
					col.a = col.a * (1-road.a);
					
					if (terrain.terrainData.alphamapLayers>4) {
					col1.r = col1.r * (1-road.a);
					col1.g = col1.g * (1-road.a);
					col1.b = col1.b * (1-road.a);
					col1.a = col1.a * (1-road.a);
					
					}
					
				} else if (splatmapLayer==2) {
				
					col.r = col.r * (1-road.a);
					
					if (col.g < road.a)  {
						col.g = road.a;
					}

					
					col.b = col.b * (1-road.a);
					col.a = col.a * (1-road.a);
					
					if (terrain.terrainData.alphamapLayers>4) {
					col1.r = col1.r * (1-road.a);
					col1.g = col1.g * (1-road.a);
					col1.b = col1.b * (1-road.a);
					col1.a = col1.a * (1-road.a);
					
					}
					
				} else if (splatmapLayer==3) {
				
					col.r = col.r * (1-road.a);
					col.g = col.g * (1-road.a);
					
					if (col.b < road.a)  {
						col.b = road.a;
					}
					
					col.a = col.a * (1-road.a);
					
					if (terrain.terrainData.alphamapLayers>4) {
					col1.r = col1.r * (1-road.a);
					col1.g = col1.g * (1-road.a);
					col1.b = col1.b * (1-road.a);
					col1.a = col1.a * (1-road.a);
					
					}
				
				} else if (splatmapLayer==5) {
				
					col.r = col.r * (1-road.a);
					col.g = col.g * (1-road.a);
					col.b = col.b * (1-road.a);
					col.a = col.a * (1-road.a);
					
					if (col1.r < road.a)  {
						col1.r = road.a;
					}
				
					col1.g = col1.g * (1-road.a);
					col1.b = col1.b * (1-road.a);
					col1.a = col1.a * (1-road.a);
				
				} else if (splatmapLayer==6) {
					
					col.r = col.r * (1-road.a);
					col.g = col.g * (1-road.a);
					col.b = col.b * (1-road.a);
					col.a = col.a * (1-road.a);
					
					col1.r = col1.r * (1-road.a);
					if (col1.g < road.a)  {
						col1.g = road.a;
					}
				
					col1.b = col1.b * (1-road.a);
					col1.a = col1.a * (1-road.a);
				
				} else if (splatmapLayer==7) {
					
					col.r = col.r * (1-road.a);
					col.g = col.g * (1-road.a);
					col.b = col.b * (1-road.a);
					col.a = col.a * (1-road.a);
					
					col1.r = col1.r * (1-road.a);
					col1.g = col1.g * (1-road.a);
					if (col1.b < road.a)  {
						col1.b = road.a;
					}

					col1.a = col1.a * (1-road.a);
				
				} else if (splatmapLayer==8) {
					
					col.r = col.r * (1-road.a);
					col.g = col.g * (1-road.a);
					col.b = col.b * (1-road.a);
					col.a = col.a * (1-road.a);
					
					col1.r = col1.r * (1-road.a);
					col1.g = col1.g * (1-road.a);
					col1.b = col1.b * (1-road.a);
					if (road.a > 0.0f) {
						if (road.a>col1.a) {
							col1.a = road.a;
						}
					}
				}
					
			}	
			// Writes only the layers the terrain has, so a four-layer terrain never touches index
			// 4 and above.
			if (terrain.terrainData.alphamapLayers>0) splatmapData[y,x,0] = col.r;
			if (terrain.terrainData.alphamapLayers>1) splatmapData[y,x,1] = col.g;
			if (terrain.terrainData.alphamapLayers>2) splatmapData[y,x,2] = col.b;
			if (terrain.terrainData.alphamapLayers>3) splatmapData[y,x,3] = col.a;
			if (terrain.terrainData.alphamapLayers>4) {
			splatmapData[y,x,4] = col1.r;
			if (terrain.terrainData.alphamapLayers>5) splatmapData[y,x,5] = col1.g;
			if (terrain.terrainData.alphamapLayers>6) splatmapData[y,x,6] = col1.b;
			if (terrain.terrainData.alphamapLayers>7) splatmapData[y,x,7] = col1.a;
			}
		}
		}
		terrain.terrainData.SetAlphamaps(0, 0, splatmapData);
		if (msg) Debug.Log("Terrain splatmap restored");
	}
	
	
	/// <summary>
	/// Saves the heights as text. Line one is "size.x size.y size.z", line two is the heightmap
	/// width, and line three is every height row by row, each followed by a space. An empty path
	/// resolves to heightdata in the terrain's folder. Numbers use the current culture, which is
	/// why the restore side turns commas into dots.
	/// </summary>
	public static void ODQCCODCOC(Terrain tobject, string path)
	{
		if (path == "") {
			string folder="";
			bool dta = false;
			foreach (Terrains entry in OCQDDQOCOO.terrainList) {
				if (entry.terrain==tobject) {
					folder = entry.id;
					dta = true;
				}
			}
			if (OCQDDQOCOO.terrainList.Count==0) {
				Debug.LogError("There are currently no terrains stored in the EasyRoads object, select an easyroads object first before running this procedure!");
				return;
			}
			if (!dta) {
				Debug.LogError("The selected terrain does not have an EasyRoads3D backup identity script attached!");
				return;
			}
			path = Directory.GetCurrentDirectory()+"/EasyRoads3D/" + folder + "/heightdata";		
		}
		
		TerrainData data = tobject.terrainData;
		int realXres= (int) data.heightmapWidth;
		int realZres = (int) data.heightmapHeight;
		// GetHeights returns [z, x], so the outer loop below walks rows of z and the inner loop
		// walks x, matching the restore index z*width+x.
		float[,] heights = data.GetHeights(0,0,realXres,realZres);
		
		StringBuilder cqsb= new StringBuilder();
		cqsb.Append(data.size.x.ToString()+" "+data.size.y.ToString()+" "+data.size.z.ToString()+"\n");
		cqsb.Append((int) data.heightmapWidth+"\n");

		for (int isco=0; isco<realZres; isco++) {
			for (int xIndex=0; xIndex<realXres; xIndex++) {
				cqsb.Append(heights[isco, xIndex].ToString()+" ");
			}
		}
		StreamWriter writer = new StreamWriter(path);
		writer.WriteLine(cqsb.ToString());
		writer.Close();	
		Debug.Log("Terrain height data saved");
	}	
	
	
	
	/// <summary>
	/// Restores heights written by ODQCCODCOC. An empty path resolves as on the save side, and a
	/// missing file only logs an error.
	/// </summary>
	public static void OQDDQODDOQ(Terrain tobject, string path)	
	{
		if (path == "") {
		string folder="";
		bool dta = false;
		foreach (Terrains entry in OCQDDQOCOO.terrainList) {
			if (entry.terrain==tobject) {
				folder = entry.id;
				dta = true;
			}
		}
		if (OCQDDQOCOO.terrainList.Count==0) {
			Debug.LogError("There are currently no terrains stored in the EasyRoads object, select an easyroads object first before running this procedure!");
			return;
		}
		if (!dta) {
			Debug.LogError("The selected terrain does not have an EasyRoads3D backup identity script attached!");
			return;
		}
		path = Directory.GetCurrentDirectory()+"/EasyRoads3D/" + folder + "/heightdata";
		}
		
		if (File.Exists(path)) {
			StreamReader reader = File.OpenText(path);
			TerrainData data = tobject.terrainData;
			
			string line = reader.ReadLine();
			// " "[0] is the space character, so the header splits into the three size values.
			string[] buf = line.Split(" "[0]);
			
			// A size mismatch is only logged and the restore still goes ahead.
			if ((Convert.ToInt32(buf[0],10)!=data.size.x || Convert.ToInt32(buf[1],10)!=data.size.y || Convert.ToInt32(buf[2],10)!=data.size.z)) {
				Debug.Log("The terrain size of thew imported file does not match the size of the selected terrain! This may cause unexpected results with road geometry. Would you like to continue?");
			}
		
			// The first read skips the width line; the second gets the single line with all the
			// heights.
			line = reader.ReadLine();
			line = reader.ReadLine();
			reader.Close();
			
			buf = line.Split(" "[0]);
			// Length−1 drops the empty entry left by the space after the last value.
			float[] wbase = new float[buf.Length-1];
			
			float dataBaseTemp = 0f;
			for (int idx=0; idx<wbase.Length; idx++) {  
				// Accepts values written with a comma decimal separator by the culture-dependent
				// save.
				buf[idx] = buf[idx].Replace(",", ".");
				if (float.TryParse(buf[idx],NumberStyles.Float, NumberFormatInfo.InvariantInfo, out dataBaseTemp))
				{
				    wbase[idx] = dataBaseTemp;
				}
				else
				{
					Debug.LogError("Corrupted Height Data detected!");
					// One bad value stops the restore before SetHeights, so the terrain keeps its
					// heights.
					return;
			    }			
			}
			
			float[,] heights = data.GetHeights(0,0,data.heightmapWidth,data.heightmapHeight);
			for (int ijJ=0; ijJ<data.heightmapHeight; ijJ++) {
				for (int ijK=0; ijK<data.heightmapWidth; ijK++) {
					// Row-major index: with width 513, row 2 and column 5 read value 2×513+5 =
					// 1031. The file must therefore come from a heightmap of the same resolution.
					heights[ijJ,ijK] = wbase[ijJ*data.heightmapWidth+ijK];
				}
			}	
			data.SetHeights(0,0,heights);
			Debug.Log("Terrain height data restored");
		}	else {
			Debug.LogError("Could not find heightmap data file");
		}
	}
	
	/// <summary>
	/// Saves the heights of the selected object's terrain into its default backup folder.
	/// </summary>
	public static void OCDCCOOCCD(GameObject object1)
	{
		Terrain selTerrain = GetSelectedTerrain(object1);
		if (selTerrain != null)	ODQCCODCOC(selTerrain, "");
	}
	
	/// <summary>
	/// Restores the heights of the selected object's terrain from its default backup folder.
	/// </summary>
	public static void OCODCCDCOD(GameObject object1)
	{
		Terrain selTerrain = GetSelectedTerrain(object1);
		if (selTerrain != null)	OQDDQODDOQ(selTerrain, "");		
	}
	
	/// <summary>
	/// Saves the splatmap of the selected object's terrain into its default backup folder.
	/// </summary>
	public static void ODQQDCOCCD(GameObject object1)
	{
		Terrain selTerrain = GetSelectedTerrain(object1);
		if (selTerrain != null)	ODQQDCOCCD(selTerrain, "");		
	}
	
	public static void OODQQQOQCD(bool msg, float opacity, int tLayer, string path, GameObject object1)
	{
		Terrain selTerrain = GetSelectedTerrain(object1);
		if (selTerrain != null) {
			Texture2D splatTex = new Texture2D(selTerrain.terrainData.alphamapWidth, selTerrain.terrainData.alphamapHeight, TextureFormat.ARGB32, false);
			if (path.Length != 0) {
			WWW www = new WWW("file://"+path);
			www.LoadImageIntoTexture(splatTex);
			OQCCOOQDQC(msg, selTerrain, "", splatTex, opacity, tLayer);
				} else {
			OQCCOOQDQC(msg, selTerrain, "", null, opacity, tLayer);
			}
		}
	}
	
	/// <summary>
	/// Saves the selected terrain's trees to treeData.txt, one AppendTree line per tree, and its
	/// detail layers to detailData.txt, one line per detail prototype holding detailResolution²
	/// counts row by row.
	/// </summary>
	public static void ODOCODDDDQ(GameObject object1)
	{
		Terrain selTerrain = GetSelectedTerrain(object1);
		string folder="";
		bool dta = false;
		if (selTerrain != null) {
			foreach (Terrains entry in OCQDDQOCOO.terrainList) {
				if (entry.terrain==selTerrain) {
					folder = entry.id;
					dta = true;
				}
			}
			if (OCQDDQOCOO.terrainList.Count==0) {
				Debug.LogError("There are currently no terrains stored in the EasyRoads object, select an easyroads object first before running this procedure!");
				return;
			}
			if (!dta) {
				Debug.LogError("The selected terrain does not have an EasyRoads3D backup identity script attached!");
				return;
			}
			string path = Directory.GetCurrentDirectory()+"/EasyRoads3D/" + folder + "/";
			StringBuilder sb = new StringBuilder();
			for (int i=0; i<selTerrain.terrainData.treeInstances.Length; i++) {
	    		TreeInstance tree = selTerrain.terrainData.treeInstances[i];
				AppendTree(sb, tree);
			}
			StreamWriter writer = new StreamWriter(path+"treeData.txt");
			writer.WriteLine(sb.ToString());
			writer.Close();
			
			path = Directory.GetCurrentDirectory()+"/EasyRoads3D/" + folder + "/";
			sb = new StringBuilder();
			for (int i=0; i<selTerrain.terrainData.detailPrototypes.Length; i++) {
	    		// GetDetailLayer returns counts as [y, x]; the same j,k order is read back by
	    		// OOQDCCCDQC.
	    		int[,] dta1 = selTerrain.terrainData.GetDetailLayer(0, 0, selTerrain.terrainData.detailResolution, selTerrain.terrainData.detailResolution, i);
				for (int j=0; j<selTerrain.terrainData.detailResolution; j++) {
					for (int k=0; k<selTerrain.terrainData.detailResolution; k++) {
						sb.Append(dta1[j,k]+" ");
					}
				}
				sb.Append("\n");
			}
			writer = new StreamWriter(path+"detailData.txt");
			writer.WriteLine(sb.ToString());
			writer.Close();
			
			Debug.Log("Vegetation Data saved");
		}
	}
	
	/// <summary>
	/// Restores trees and detail layers from the files ODOCODDDDQ writes. If a file is missing, an
	/// error is logged for it and the other file is still processed.
	/// </summary>
	public static void OOQDCCCDQC(GameObject object1)
	{
		Terrain selTerrain = GetSelectedTerrain(object1);
		string folder="";
		bool dta = false;
		if (selTerrain != null) {
			StreamReader reader = null;
			foreach (Terrains entry in OCQDDQOCOO.terrainList) {
				if (entry.terrain==selTerrain) {
					folder = entry.id;
					dta = true;
				}
			}
			if (OCQDDQOCOO.terrainList.Count==0) {
				Debug.LogError("There are currently no terrains stored in the EasyRoads object, select an easyroads object first before running this procedure!");
				return;
			}
			if (!dta) {
				Debug.LogError("The selected terrain does not have an EasyRoads3D backup identity script attached!");
				return;
			}
			string path = Directory.GetCurrentDirectory()+"/EasyRoads3D/" + folder + "/";
			if (File.Exists (path+"treeData.txt")) {
	    		reader = File.OpenText(path+"treeData.txt");
				ArrayList treeList = new ArrayList();
				string line = reader.ReadLine();
				
				while (line!=null) {
					TreeInstance tree = new TreeInstance();
					// Blank lines are skipped; the file ends with one because AppendTree ends each
					// tree with "\n" and WriteLine adds another.
					if (line!="") {
					string[] values;
					// Fields split on "|" are position, width scale, height scale, color, lightmap
					// color and prototype index. The empty fields after the closing "||" are not
					// read.
					string[] buf = line.Split("|"[0]);
					string[] pVal = buf[0].Split(" "[0]);
					tree.position = new Vector3(flParse(pVal[0]), flParse(pVal[1]), flParse(pVal[2]));
					tree.widthScale = flParse(buf[1]);
					tree.heightScale = flParse(buf[2]);
					
					values = buf[3].Split(" "[0]);
					tree.color = new Color(flParse(values[0]), flParse(values[1]), flParse(values[2]), flParse(values[3]));
					
					values = buf[4].Split(" "[0]);
					tree.lightmapColor = new Color(flParse(values[0]), flParse(values[1]), flParse(values[2]), flParse(values[3]));
					
					tree.prototypeIndex = int.Parse(buf[5]);
					
					treeList.Add (tree);	
					}
					line = reader.ReadLine();
				}
				reader.Close();
				
				selTerrain.terrainData.treeInstances = new TreeInstance[treeList.Count];
				selTerrain.terrainData.treeInstances = (TreeInstance[])treeList.ToArray(typeof(TreeInstance));
	
			} else {
				Debug.LogError("Could not find vegetation data file");	
			}
			
			if (File.Exists (path+"detailData.txt")) {
				reader = File.OpenText(path+"detailData.txt");
				string line = reader.ReadLine();
				// inc counts only non-empty lines, so the n-th data line goes to detail layer n.
				// The prototype order must match the one used when saving.
				int inc = 0;
				while (line!=null) {
					if (line!="") {
			    		int[,] dta1 = selTerrain.terrainData.GetDetailLayer(0, 0, selTerrain.terrainData.detailResolution, selTerrain.terrainData.detailResolution, inc);
						string[] buf = line.Split(" "[0]);
						int inc1 = 0;
						for (int j=0; j<selTerrain.terrainData.detailResolution; j++) {
							for (int k=0; k<selTerrain.terrainData.detailResolution; k++) {
								// Values missing from a short line leave the terrain's current
								// count in that cell.
								if (inc1<buf.Length) dta1[j,k] = int.Parse(buf[inc1]);
								inc1++;
							}
						}
						selTerrain.terrainData.SetDetailLayer (0, 0, inc, dta1);
						inc++;
					}
					line = reader.ReadLine();
				}
				Debug.Log("Vegetation Data restored");				
	    	} else {
				Debug.LogError("Could not find vegetation data file");
			}
			if (reader != null) reader.Close();
		}
	}
	
	/// <summary>
	/// The id of the terrain's backup folder, from the backup identity script on the terrain.
	/// </summary>
	public static string ODDQCQQCQD(Terrain terrain)
	{
		// Callers that build paths from the result get an empty folder segment when the component
		// is absent.
		EasyRoads3DTerrainID identity = terrain.GetComponent<EasyRoads3DTerrainID>();
		if (identity == null) {
			Debug.LogError("The selected terrain does not have an EasyRoads3D backup identity script attached!");
			return "";
		}
		return identity.terrainid;
	}
	
	/// <summary>
	/// The splatmap backup that the road bv saved before it was rendered (bv_splatMap0.png and
	/// bv_splatMap1.png in the terrain's backup folder), as an alphamap.
	/// </summary>
	public static float[,,] OQCDOQQDCO(Terrain terrain, string bv)
	{
		string path = Directory.GetCurrentDirectory()+"/EasyRoads3D/" + ODDQCQQCQD(terrain) + "/" + bv + "_splatMap";
		int layers = terrain.terrainData.alphamapLayers;
		int width = terrain.terrainData.alphamapWidth;
		int height = terrain.terrainData.alphamapHeight;
		// Same [height, width, layers] layout as GetAlphamaps, so the result can be passed to
		// OQQCDCCDDD as map with terTex null.
		float[,,] map = new float[height, width, layers];
		// Example: six layers read files 0 and 1. File 0 is always read, a later file that is
		// missing stops the loop, and its layers stay 0.
		for (int k=0; k*4<layers; k++) {
			if (k>0 && !File.Exists(path+k+".png")) break;
			Texture2D tex = ERFileManager.dFileToTex(path+k+".png", width, height);
			for (int y=0; y<height; y++) {
				for (int x=0; x<width; x++) {
					Color col = tex.GetPixel(x,y);
					map[y,x,k*4] = col.r;
					if (k*4+1<layers) map[y,x,k*4+1] = col.g;
					if (k*4+2<layers) map[y,x,k*4+2] = col.b;
					if (k*4+3<layers) map[y,x,k*4+3] = col.a;
				}
			}
		}
		return map;
	}
	
	/// <summary>
	/// Saves the trees and the grass taken away under a road into its folder: treeData.txt as
	/// ODOCODDDDQ writes it, and detailData.txt with one line per detail layer of "x z count"
	/// cells.
	/// </summary>
	public static void OOQDQCQQOD(TreeInstance[] trees, System.Collections.Generic.List<System.Collections.Generic.List<tPoint>> details, string folderName)
	{
		// Creates the folder when needed, so the writes below do not depend on it already
		// existing.
		Directory.CreateDirectory(folderName);
		StringBuilder sb = new StringBuilder();
		foreach (TreeInstance tree in trees) AppendTree(sb, tree);
		File.WriteAllText(folderName+"/treeData.txt", sb.ToString());
		sb = new StringBuilder();
		foreach (System.Collections.Generic.List<tPoint> layer in details) {
			// Each layer is a sparse list of triplets, unlike the full grid of counts ODOCODDDDQ
			// writes under the same file name.
			foreach (tPoint p in layer) sb.Append(p.x+" "+p.z+" "+p.v+" ");
			sb.Append("\n");
		}
		File.WriteAllText(folderName+"/detailData.txt", sb.ToString());
	}
	
	/// <summary>
	/// Writes one tree as "px py pz|width|height|r g b a|r g b a|prototype||" and a newline, e.g.
	/// "1.5 0 2|1|1|1 1 1 1|1 1 1 1|0||".
	/// </summary>
	static void AppendTree(StringBuilder sb, TreeInstance tree)
	{
		sb.Append(tree.position.x.ToString()+" "+tree.position.y.ToString()+" "+tree.position.z.ToString()+"|");
		sb.Append(tree.widthScale.ToString()+"|"+tree.heightScale.ToString()+"|");
		sb.Append(tree.color.r+" "+tree.color.g+" "+tree.color.b+" "+tree.color.a+"|");
		sb.Append(tree.lightmapColor.r+" "+tree.lightmapColor.g+" "+tree.lightmapColor.b+" "+tree.lightmapColor.a+"|");
		sb.Append(tree.prototypeIndex.ToString()+"||");
		sb.Append("\n");
	}
	
	/// <summary>
	/// Tries the invariant format first. For "0,25" that fails, the comma is turned into a dot, and
	/// "0.25" gives 0.25. Text that still does not parse makes float.Parse throw.
	/// </summary>
	public static float flParse(string str)
	{
		float value = 0f;
		if (float.TryParse(str, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out value)) {
			return value;
		} else {
			str = str.Replace(",", ".");
			return float.Parse(str,CultureInfo.InvariantCulture);
		}
	}
	
	/// <summary>
	/// Logs and returns null for a null object or for one without a Terrain component; otherwise
	/// returns that Terrain.
	/// </summary>
	private static Terrain GetSelectedTerrain(GameObject object1) {
		if (object1 == null)
		{
			Debug.LogError("You Must Select the terrain first!");
			return null;
		}
		
		if (!object1.GetComponent("Terrain"))
		{
			Debug.LogError("The selected object does not contain valid terrain data! Select a terrain object first!");
			return null;
		}
		
		return (Terrain) object1.GetComponent("Terrain");
	} 
	
}
	
}
