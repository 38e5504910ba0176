/*
 * Applies a road object's geometry and terrain splatmap settings, keeps a folder per road under
 * the working directory, colours and fades marker surfaces in the editor, lists terrain layers for
 * menus, locates where a point falls between road points, and writes road meshes out as OBJ text.
 * ODQQDDOQOQ is the main update: it forwards geometry settings, rebuilds or restores the terrain
 * alphamaps only when a splat setting changed, sets road visibility and may start the OBJ export.
 * That export runs OQDQDQQQQO, which gathers mesh text through OCOCDQCODO and saves it with
 * ODQCOQQDCC into the folder that OCOCCQQQOC sets up. Marker colouring shares the opacity in
 * B3AAA, which OCOQOCQOOO sets. A few methods read or write string values under a local-machine
 * registry subkey.
 */
namespace EasyRoads3D
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Text;
	using UnityEngine;
	using Microsoft.Win32;
	
	public partial class OCQDDQOCOO
	{
		/// <summary>
		/// Returns false when the splatmap build leaves cs at -1 or when anything throws, since the
		/// catch swallows every exception; otherwise returns true.
		/// </summary>
		public bool ODQQDDOQOQ( 
		bool applySplat, int splatSmoothing, bool displayRoad, float geometryValue, 
		int geometryInt, float geometryFactor, float splatStrength, 
		int splatExpand, int splatValueA, int splatValueB, 
		bool geometryFlag, int splatTextureIndex, int geometryMode, 
		float curve, float curveOffset, float curveLength)
		{
			try
			{
				
				// Geometry settings are passed on at the start of every call, whether or not any
				// splat setting changed.
				this.OQQQCOOOQD (displayRoad, geometryValue, geometryInt, 
				                 geometryFactor, geometryFlag, geometryMode,
				                 curve, curveOffset, curveLength);
				
					
				if (this.road != null)
				{
					
					// The cached fields hold the last applied splat settings, so the costly splat
					// work runs only when at least one of the seven differs; changing only
					// splatStrength from 0.5 to 0.6 is enough to redo it.
					if(this.applySplatmap != applySplat 
					   || this.bp != splatValueA 
					   || this.bq != splatValueB 
					   || this.bn != splatStrength 
					   || this.C3AA1 != splatExpand 
					   || this.bm != splatSmoothing 
					   || this.bs != splatTextureIndex)
					{
						if(applySplat)
						{
							// The road is switched on before ODQOCDCQOO builds the map; the
							// visibility block further down sets its final state.
							this.road.GetComponent<Renderer>().enabled = true;
							this.road.active=true;
							
							Texture2D splatMap = this.ODQOCDCQOO (Vector3.zero, splatValueA, splatValueB);
							
							// Returning here skips the cache update below, so the next call with
							// the same arguments tries the build again.
							if(this.cs == -1)
								return false;
							
							if (splatExpand > 0)
							{
								// The copy lives only for this call and is destroyed right after,
								// so whatever ExpandSplatMap leaves in splatMap is what gets saved
								// and applied; smoothing below follows the same pattern.
								Texture2D expandedMap = (Texture2D)UnityEngine.Object.Instantiate (splatMap);
								this.ExpandSplatMap (splatExpand, splatMap, expandedMap);
								
								if (expandedMap != null)
									UnityEngine.Object.DestroyImmediate (expandedMap);
							}
							if (splatSmoothing > 0)
							{
								Texture2D smoothedMap = (Texture2D)UnityEngine.Object.Instantiate (splatMap);
								this.SmoothSplatMap (splatSmoothing, splatMap, smoothedMap);
								
								if (smoothedMap != null)
									UnityEngine.Object.DestroyImmediate (smoothedMap);
							}

							// A PNG copy of the finished map is written to the road's folder; the
							// disable branch below deletes it again.
							string path = this.C2AA1 + "/roadSplatMap_tmp.png";
							ERFileManager.texToDFile(path, splatMap);

							
							// B4AAA, when present, supplies the base alphamap to blend onto;
							// otherwise OQCDOQQDCO produces one for the active terrain from the
							// road name in bv.
							if(this.B4AAA!=null)
							{
								OODDCDCOQO.OQQCDCCDDD(false, Terrain.activeTerrain,"",splatMap,splatStrength, splatTextureIndex,null,this.B4AAA.map);
							}
							else
							{
								OODDCDCOQO.OQQCDCCDDD(false, Terrain.activeTerrain,"",splatMap,splatStrength, splatTextureIndex,null,OODDCDCOQO.OQCDOQQDCO(Terrain.activeTerrain,this.bv));
								
							}
							
							
							// The temporary texture is destroyed once applied so it does not
							// linger in the editor.
							if (splatMap != null)
								UnityEngine.Object.DestroyImmediate (splatMap);
						}
						else
						{
							// Turning the splatmap off writes the base alphamap back onto
							// this.terrain from the map's origin, taken from B4AAA or from
							// OQCDOQQDCO.
							if(this.B4AAA!=null)
							{
								this.terrain.terrainData.SetAlphamaps(0,0,this.B4AAA.map);
							}
							else
							{
								this.terrain.terrainData.SetAlphamaps(0,0,OODDCDCOQO.OQCDOQQDCO(this.terrain,this.bv));
							}
							
							if(System.IO.File.Exists(this.C2AA1 + "/roadSplatMap_tmp.png"))
							{
								// A failed delete is only logged, so disabling still completes and
								// the cache below is still updated.
								try
								{
									System.IO.File.Delete(this.C2AA1 + "/roadSplatMap_tmp.png");
								}
								catch(System.Exception ex)
								{
									Debug.LogError("Could not remove file: " + this.C2AA1 + "/roadSplatMap_tmp.png - " + ex);
								}
							}
						}
						// Recording what was applied makes a later call with identical splat
						// arguments skip the whole block.
						this.applySplatmap = applySplat;
						this.bp = splatValueA;
						this.bq = splatValueB;
						this.bn = splatStrength;
						this.C3AA1 = splatExpand;
						this.bm = splatSmoothing;
						this.bs = splatTextureIndex;
						this.OQQCCDCDQC ();
					}
					
					if (this.bm != splatSmoothing)
					{
						this.bm = splatSmoothing;
					}
					
					// When OQODOCDCDO has entries the road is drawn by its child objects, so each
					// child follows displayRoad and the parent mesh is hidden; otherwise the
					// parent itself follows displayRoad.
					if(this.OQODOCDCDO.Count>0)
					{
						foreach (Transform child in this.road.transform)
						{
							child.GetComponent<Renderer>().enabled = displayRoad;
							child.active = displayRoad;
						}
						
						this.road.GetComponent<Renderer>().enabled = false;
						this.road.active = false;
					}
					else
					{
						this.road.GetComponent<Renderer>().enabled = displayRoad;
						this.road.active = displayRoad;
					}
				}
				
				
				// For objectType 1 two fields are reset and a new OCDQDCQDQQ is run against this
				// object with an empty list.
				if (this.objectType == 1)
				{
					this.OQDCDOQODQ = 0;
					this.OOOOQDDDOC = true;
					OCDQDCQDQQ builder = new OCDQDCQDQQ ();
					builder.l (true, 0f, new System.Collections.ArrayList (), -1, 1f, this, 0);
				}
				


				// With OODCDQDOCO set and the road active, the meshes are exported in format 12;
				// the same flag makes the saved file name end in _final.
				if(OODCDQDOCO && this.road.active)
				{
					this.OQDQDQQQQO(12);
				}
			
				return true;
			}
			catch
			{
				return false;
			}
			
		}

		
		public void OQDOCQQDCO()
		{
		}
		
		
		/// <summary>
		/// Keeps the road's folder in step with the object name: on first use bv is null and the
		/// folder is created, and after a rename the folder is moved so earlier files stay with the
		/// road.
		/// </summary>
		public bool OCOCCQQQOC()
		{
			// A road seen for the first time has no folder yet: it gets one named after the road.
			if (this.bv == null)
			{
				this.bv = this.obj.name;
				this.C2AA1 = Directory.GetCurrentDirectory()+"/EasyRoads3D/"+this.bv;
				Directory.CreateDirectory(this.C2AA1);
			}
			// The comparison ignores case, so renaming Road1 to ROAD1 leaves the folder alone;
			// Directory.Move throws if a folder with the new name already exists.
			if (this.obj.name.ToUpper() != this.bv.ToUpper())
			{
				string newFolder = Directory.GetCurrentDirectory()+"/EasyRoads3D/"+this.obj.name;
				scene = Directory.GetCurrentDirectory()+"/EasyRoads3D/"+this.obj.name;
				Directory.Move(this.C2AA1 ,newFolder);
				this.C2AA1 = newFolder;
				this.bv = this.obj.name;
			}
			OODDCDCOQO.OQODDOODDD();
			return true;
		}
		/// <summary>
		/// Flattens a scene path into a name: text before the first dot is split on '/', the first
		/// segment is dropped and the rest joined with '_'. Assets/Scenes/Main.unity gives
		/// Scenes_Main, and a path without '/' gives an empty string.
		/// </summary>
		private string OCDOOODCCD (string scene)
		{
			string path = scene;
            string[] nameParts = path.Split(new char[] { '.' });
            string[] pathParts = nameParts[0].Split(new char[] { '/' });
            string separator = "_";
            scene = string.Join(separator, pathParts, 1, pathParts.Length - 1);
			scene = scene.Replace("/", "_");
			return scene;
		}
		
		/// <summary>
		/// Opens or creates the subkey and reports, also through ODDDQDCODD, whether its keyv2
		/// value holds a non-empty string.
		/// </summary>
		public bool OQODOQQODQ()
		{
			string subkey = "SOFTWARE\\EasyRoads3D";
			RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(subkey);
			string valueName = "keyv2";
			if ((string)registryKey.GetValue(valueName) != "" && (string)registryKey.GetValue(valueName) != null)
			{
				ODDDQDCODD = true;
				return true;
			}
			ODDDQDCODD = false;
			return false;
		}
		
		/// <summary>
		/// Gives the marker's last child a new MeshRenderer with its own copy of the alpha
		/// material, tinted to opacity B3AAA; a marker without children is left as is, and true is
		/// returned either way.
		/// </summary>
		public bool OOQOQOCDDO(Transform marker)
		{
			// Instantiating copies the material, so later colour changes affect only this marker
			// and not the loaded asset.
			Material material = (Material)UnityEngine.Object.Instantiate (Resources.Load ("surfaceAlphaMaterial",typeof(Material)));
			
			Color color = material.color;
			color.a = this.B3AAA;
			
			Transform lastChild = null;
			
			foreach(Transform child in marker)
			{
				lastChild = child;
			}
			
			if(lastChild!=null)
			{
				// A GameObject holds only one renderer, so any existing one is removed before a
				// new one is added.
				if(lastChild.gameObject.GetComponent(typeof(MeshRenderer)))
				{
					UnityEngine.Object.DestroyImmediate(lastChild.gameObject.GetComponent(typeof(MeshRenderer)));
				}
				lastChild.gameObject.AddComponent(typeof(MeshRenderer));
				lastChild.gameObject.GetComponent<Renderer>().sharedMaterial = material;
				lastChild.gameObject.GetComponent<Renderer>().sharedMaterial.color = color;		
			}
			
			return true;
		}
		
		/// <summary>
		/// Uses the alpha material when num is 1 and the plain surface material for any other
		/// value, creating roadSurface through OCOQQOQCQD first if it is missing.
		/// </summary>
		public bool OCQOCQQOCC(int num, GameObject marker)
		{
			Material material;
			if (num == 1)
			{
				// Unlike OOQOQOCDDO, the loaded material is not copied, so the colour set below
				// goes onto the loaded asset itself.
				material = (Material)Resources.Load("surfaceAlphaMaterial",typeof(Material));
			}
			else
			{
				material = (Material)Resources.Load("surfaceMaterial",typeof(Material));
				
			}
			
			Color color = material.color;
			
			if (num == 1)
			{
				// Only the alpha material takes the stored opacity; the plain material keeps its
				// own alpha.
				color.a = this.B3AAA;
			}
			
			
			if(this.roadSurface == null)
			{
				this.OCOQQOQCQD ();
			}
			
			this.roadSurface.GetComponent<Renderer>().sharedMaterial = material;
			this.roadSurface.GetComponent<Renderer>().sharedMaterial.color = color;
			return true;
		}
		
		
		/// <summary>
		/// Stores the opacity in B3AAA for later marker colouring and applies it as white with that
		/// alpha to the road surface's shared material.
		/// </summary>
		public bool OCOQOCQOOO (float opacity, GameObject marker)
		{
			Color color = Color.white;
			color.a = opacity;
			this.B3AAA = opacity;
			
			if(this.roadSurface == null)
			{
				this.OCOQQOQCQD ();
			}
			
			this.roadSurface.GetComponent<Renderer>().sharedMaterial.color = color;
			return true;
		}
		
		
		/// <summary>
		/// Shows or hides every marker under markerParent together with its whole subtree.
		/// </summary>
		public void ODCCOOOODO(bool displayRoad, Transform markerParent)
		{
			foreach(Transform child in markerParent)
			{
				child.gameObject.SetActiveRecursively(displayRoad);
			}
		}
		
		public bool OQCODCCOOD()
		{
			return false;
		}
		
      	/// <summary>
      	/// Shows how far a fade reaches from the selected marker: every surface is reset to white,
      	/// markers within fadeDistance along the chain get a red-to-white tint by distance, and the
      	/// selection is painted red. The outputs list tinted markers with trperc = 1 - fraction, so
      	/// a marker 2 units away with fadeDistance 10 gets fraction 0.2 and trperc 0.8.
      	/// </summary>
      	public void OQDCOOQOOO (Transform selectedMarker, GameObject[] selectedObjects,bool applyFade, float fadeDistance, Transform markerParent, out Transform[] fadeMarkers, out float[] trperc, GameObject[] selection)
		{
			float fraction = 0f;
			Color baseColor;
			baseColor.r = 1f;
			baseColor.b = 1f;
			baseColor.g = 1f;
			baseColor.a = this.B3AAA;
			// fadeColor starts pure red, with green and blue at 0, and moves toward white as
			// fraction grows toward 1.
			Color fadeColor;
			fadeColor.r = 1f;
			fadeColor.b = fraction;
			fadeColor.g = fraction;
			fadeColor.a = this.B3AAA;
			int index = 0;
			ArrayList backDistances = new ArrayList ();
			ArrayList backMarkers = new ArrayList ();
			ArrayList forwardDistances = new ArrayList();
			ArrayList forwardMarkers = new ArrayList();
			ArrayList affectedMarkers = new ArrayList();
			ArrayList fractions = new ArrayList();
			bool pastSelected = false;
			bool reachedSelected = false;
			Vector3 previousPosition = Vector3.zero;
			Vector3 firstPosition = Vector3.zero;
			Vector3 lastPosition = Vector3.zero;
			float distance = 0f;
			
			// Resetting every surface to white at opacity B3AAA first clears tints left by an
			// earlier selection.
			foreach(Transform markerTransform in markerParent)
			{
				foreach(Transform child in markerTransform)
				{
					child.gameObject.GetComponent<Renderer>().sharedMaterial.color = baseColor;
				}
			}
			
			// Markers up to and including the selected one go to the back lists in reverse order,
			// and later ones go to the forward lists; each distance is the gap to the preceding
			// marker, so backDistances[i] is the gap between backMarkers[i] and backMarkers[i +
			// 1].
			foreach(Transform markerTransform in markerParent)
			{
				if (markerTransform == selectedMarker)
				{
					reachedSelected = true;
				}
				if (index > 0)
				{
					distance = Vector3.Distance (markerTransform.position, previousPosition);
					if (!pastSelected)
					{
						backDistances.Insert (0, distance);
						backMarkers.Insert (0, markerTransform);
					}
					else
					{
						forwardDistances.Add (distance);
						forwardMarkers.Add (markerTransform);
					}
					lastPosition = markerTransform.position;		
				}
				else
				{
					firstPosition = markerTransform.position;
					backMarkers.Insert (0, markerTransform);
				}
				if (reachedSelected)
				{
					pastSelected = true;
				}
				previousPosition = markerTransform.position;
				index++;
			}
			// The gap between the first and last marker is appended last; the back walk excludes
			// it and only the looping sections below read it.
			backDistances.Add (Vector3.Distance (firstPosition, lastPosition));
			float backTotal = 0f;
			float forwardTotal = 0f;
			bool backDone = false;
			bool forwardDone = false;
			// Walks back from the selection adding up gaps: with gaps 3 and 4 and fadeDistance 10,
			// the two previous markers get fractions 0.3 and 0.7.
			for (int i = 0; i < backDistances.Count - 1; i++)
			{
				backTotal += (float)backDistances[i];
				Transform marker = (Transform)backMarkers[i + 1];
				Transform surface = null;
				// The last child of a marker is taken as its surface.
				foreach(Transform child in marker)
				{
					surface = child;
				}
				if (backTotal < fadeDistance)
				{
					fraction = backTotal / fadeDistance;
					fadeColor.r = 1f;
					fadeColor.b = fraction;
					fadeColor.g = fraction;
					fadeColor.a = this.B3AAA;
					affectedMarkers.Add (marker);
					fractions.Add (fraction);
					if (applyFade)
					{
						surface.gameObject.GetComponent<Renderer>().sharedMaterial.color = fadeColor;
					}
				}
				else
				{
					backDone = true;
				}
			}
			// Same walk for markers after the selection, except that the condition also requires
			// applyFade, so nothing is collected here without it.
			for (int j = 0; j < forwardDistances.Count; j++)
			{
				forwardTotal += (float)forwardDistances[j];
				Transform marker = (Transform)forwardMarkers[j];
				Transform surface = null;
				foreach(Transform child in marker)
				{
					surface = child;
				}
				if (forwardTotal < fadeDistance && applyFade)
				{
					fraction = forwardTotal / fadeDistance;
					fadeColor.r = 1f;
					fadeColor.b = fraction;
					fadeColor.g = fraction;
					fadeColor.a = this.B3AAA;
					affectedMarkers.Add (marker);
					fractions.Add (fraction);
					if (applyFade)
					{
						surface.gameObject.GetComponent<Renderer>().sharedMaterial.color = fadeColor;
					}
				}
				else
				{
					forwardDone = true;
				}
			}
			// When OOQDOOQQ is set and the back walk stayed under fadeDistance, the fade wraps
			// past the first marker: the closing gap and first marker are appended to the forward
			// lists, which are then walked from the last marker downward while backTotal keeps
			// growing.
			if (this.OOQDOOQQ && !backDone)
			{
				forwardDistances.Add ((float)backDistances[backDistances.Count - 1]);
				forwardMarkers.Add ((Transform)backMarkers[backMarkers.Count - 1]);
				for (int k = forwardDistances.Count - 2; k >= 1; k--)
				{
					backTotal += (float)forwardDistances[k + 1];
					Transform marker = (Transform)forwardMarkers[k];
					Transform surface = null;				
					foreach(Transform child in marker)
					{
						surface = child;
					}
					if (backTotal < fadeDistance && applyFade)
					{
						fraction = backTotal / fadeDistance;
						fadeColor.r = 1f;
						fadeColor.b = fraction;
						fadeColor.g = fraction;
						fadeColor.a = this.B3AAA;
						affectedMarkers.Add (marker);
						fractions.Add (fraction);
						if (applyFade)
						{
							surface.gameObject.GetComponent<Renderer>().sharedMaterial.color = fadeColor;
						}
					}
					else
					{
						backDone = true;
						break;
					}
				}
			}
			// Likewise a forward walk that stayed under fadeDistance wraps past the last marker:
			// the closing gap leads to the first marker, backMarkers[Count - 1], and the walk goes
			// on from there toward the selection.
			if (this.OOQDOOQQ && !forwardDone)
			{
				for (int l = backDistances.Count - 1; l >= 1; l--)
				{
					forwardTotal += (float)backDistances[l];
					Transform marker = (Transform)backMarkers[l];
					Transform surface = null;
					foreach(Transform child in marker)
					{
						surface = child;
					}
					if (forwardTotal < fadeDistance && applyFade)
					{
						fraction = forwardTotal / fadeDistance;
						fadeColor.r = 1f;
						fadeColor.b = fraction;
						fadeColor.g = fraction;
						fadeColor.a = this.B3AAA;
						affectedMarkers.Add (marker);
						fractions.Add (fraction);
						if (applyFade)
						{
							surface.gameObject.GetComponent<Renderer>().sharedMaterial.color = fadeColor;
						}
					}
					else
					{
						forwardDone = true;
						break;
					}
				}
			}
			// Inverting the fractions gives values close to 1 for markers nearest the selection.
			fadeMarkers = new Transform[affectedMarkers.Count];
			trperc = new float[affectedMarkers.Count];
			for (int m = 0; m < affectedMarkers.Count; m++)
			{
				fadeMarkers [m] = (Transform)affectedMarkers [m];
				trperc [m] = 1f - (float)fractions [m];
			}
			// Without applyFade no marker is reported, including those the back walk collected.
			if (!applyFade)
			{
				fadeMarkers = new Transform[0];
				trperc = new float[0];
			}
			Color red = Color.red;
			red.a = this.B3AAA;
			// Painted last so red overrides any base colour or fade tint set above.
			foreach(GameObject selected in selection)
			{
				foreach(Transform child in selected.transform)
				{
					child.gameObject.GetComponent<Renderer>().sharedMaterial.color = red;
				}
			}
		}
		
		public string[] OQQQDCCODQ()
		{
			return new string[]
			{
				"Add markers by holding [shift] and pressing the left mouse button on the desired positions in the Scene Editor.",
				"Insert markers by holding [shift] and pressing the left mouse button on the desired positions in the Scene Editor.",
				"Use the below properties to control the geometry and optionally embed the road or river shape in the terrain splatmap.",
				"This section displays the general settings for this EasyRoads3D object.",
				""
			};
		}
		
		public static string[] SetMainMenuStrings()
		{
			return new string[]
			{
				"",
				"",
				"Click this tab again to switch back to EDIT MODE",
				"This section displays the default road settings.",
				""
			};
		}
		
		/// <summary>
		/// Builds display names for the first terrain's splat textures: names of 18 or more
		/// characters are cut to 15 plus '...', so a 20-character name becomes 18 characters.
		/// </summary>
		public string[] OOQDODCCDO()
		{
			Terrain[] terrains = (Terrain[])UnityEngine.Object.FindObjectsOfType(typeof(Terrain));
			if (terrains != null)
			{
				SplatPrototype[] splatPrototypes = terrains[0].terrainData.splatPrototypes;
				string[] names = new string[terrains[0].terrainData.alphamapLayers];
				for (int i = 0; i < names.Length; i++)
				{
					if (splatPrototypes[i].texture.name.Length < 18)
					{
						names[i] = splatPrototypes[i].texture.name;
					}
					else
					{
						names[i] = splatPrototypes[i].texture.name.Substring(0, 15) + "...";
					}
				}
				return names;
			}
			return null;
		}
		
		/// <summary>
		/// Returns the layer numbers counted from 1 for the first terrain, so 4 alphamap layers
		/// give 1, 2, 3, 4.
		/// </summary>
		public int[] OQODQODQQC()
		{
			Terrain[] terrains = (Terrain[])UnityEngine.Object.FindObjectsOfType(typeof(Terrain));
			int[] layers = new int[terrains[0].terrainData.alphamapLayers];
			for (int i = 0; i < layers.Length; i++)
			{
				layers[i] = i + 1;
			}
			return layers;
		}
		
		/// <summary>
		/// Adds t only when no entry refers to the same Terrain, so each terrain is listed once
		/// however often it is passed.
		/// </summary>
		public void ODOODOODDO(Terrains t)
		{
			bool found = false;
			foreach(Terrains existing in terrainList)
			{
				if (existing.terrain == t.terrain)
				{
					found = true;
				}
			}
			if (!found)
			{
				terrainList.Add (t);
			}
		}
		
		/// <summary>
		/// Locates pos between road points: once a downward ray hits the road's collider, the
		/// nearest ptsArray entry is found and the first OQOOQQCDQD point whose crossingInt exceeds
		/// its index becomes k2, with the point before it as k1. The ref outputs are written only
		/// when pos lies at least OQQDQQDOCQ from both points.
		/// </summary>
		public void OQCODQQDQC(ref Vector3 pos, ref int first, ref int second, ref float dist1, ref float dist2, ref OQCOCDCODC k1, ref OQCOCDCODC k2, ref Vector3 tmpPos)
		{
			// Layer 30 and an enabled MeshCollider make the road available to the raycast; both
			// stay set after the method returns.
			this.road.layer = 30;
			this.road.GetComponent<MeshCollider>().enabled = true;
			
			Collider collider = this.road.GetComponent<MeshCollider>();
			Vector3 rayOrigin = pos;
			// The ray starts 10 units above pos and reaches 15 units, so it finds road surface
			// from 10 above to 5 below pos.
			rayOrigin.y += 10f;
			Ray ray = new Ray(rayOrigin, -Vector3.up);
			
            RaycastHit hit;
			
			if (collider.Raycast(ray, out hit, 15f))
			{
				OQCOCDCODC previousPoint = null;
				int nearestIndex = -1;
				// If no point is closer than 10000, nearestIndex stays -1 and any crossingInt
				// above -1 qualifies below.
				float nearestDistance = 10000f;
				
				for(int i=0; i<this.roadObjectScript.ptsArray.Count; i++)
				{
					float distance = Vector3.Distance (pos, this.roadObjectScript.ptsArray[i]);
					if (distance < nearestDistance)
					{
						nearestDistance = distance;
						nearestIndex = i;
					}
				}
				
				for (int i = 0; i < this.OQOOQQCDQD.Count; i++)
				{
					OQCOCDCODC point =this.OQOOQQCDQD[i];
					if (nearestIndex < point.crossingInt)
					{
						bool canInsert = true;
						if (Vector3.Distance (pos, point.position) < this.OQQDQQDOCQ)
						{
							canInsert = false;
						}
						else if (Vector3.Distance (pos, previousPoint.position) < this.OQQDQQDOCQ)
						{
							canInsert = false;
						}
						if (canInsert)
						{
							first = i - 1;
							second = i;
							k1 = previousPoint;
							k2 = point;
							dist1 = Vector3.Distance (k1.position, pos);
							dist2 = Vector3.Distance (k2.position, pos);
						}
						// The loop ends at the first qualifying point whether or not insertion was
						// allowed, so only one segment is ever considered.
						break;
					}
					else
					{
						previousPoint = point;
					}
				}
			}
		}
		
		/// <summary>
		/// Sends the three values as query parameters, with spaces turned into %20 and no other
		/// escaping, and waits for the reply. An "ok" reply sets the flags and, in the Windows
		/// editor, stores the values under the subkey, ignoring write failures; any other reply is
		/// returned as is, and an exception yields "connec".
		/// </summary>
		public static string OOODQQCQCO(string userName, string email, string serial)
		{
			string encodedName = userName.Replace (" ", "%20");
			email = email.Replace (" ", "%20");
			serial = serial.Replace (" ", "%20");
            string url = "http://registration.example/temp/registerDEMO.php?username=" + encodedName + "&email=" + email + "&serial=" + serial + "&flag=true";

            try
            {
                WWW request = new WWW(url);
                while (!request.isDone) { }
                if (request.data == "ok")
                {
                    ODDDQDCODDInit = false;
                    ODDDQDCODD = true;
                    if (Application.platform == RuntimePlatform.WindowsEditor)
                    {
                        try
                        {
                            string subkey = "SOFTWARE\\EasyRoads3D";
                            RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(subkey);
                            registryKey.SetValue("name", userName);
                            registryKey.SetValue("email", email);
                            string valueName = "demo";
                            registryKey.SetValue(valueName, serial);
                        }
                        catch (Exception) { }
                    }
                    return "ok";
                }
                else
                {
                    return request.data;
                }
            }
            catch
            {
                return "connec";
            }
		}
		
		/// <summary>
		/// Returns the stored demo value, or an empty string when it is missing or empty.
		/// </summary>
		public static string OQOOCOQDOC()
		{
			string subkey = "SOFTWARE\\EasyRoads3D";
			RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(subkey);
			string valueName = "demo";
			if ((string)registryKey.GetValue(valueName) != "" && (string)registryKey.GetValue(valueName) != null)
			{
				return (string)registryKey.GetValue(valueName);
			}
			return "";
		}
		
		/// <summary>
		/// Exports either the single road mesh or, when OQODOCDCDO is non-empty, each child mesh in
		/// turn, then saves the text through ODQCOQQDCC. B5AAA counts the vertices written so far
		/// and becomes the index offset for the next mesh, because OBJ face indices count across
		/// the whole file.
		/// </summary>
		public void OQDQDQQQQO(int format)
		{
			StringBuilder stringBuilder = new StringBuilder ();
			this.OQCCCODDCD = Vector3.zero;
			int vertexOffset = 0;			
			this.B5AAA = 0;
			
			if(this.OQODOCDCDO.Count==0)
			{
				stringBuilder = this.OCOCDQCODO (format, this.road, stringBuilder,0);
				vertexOffset = this.B5AAA;
			}
			else
			{
				foreach(Transform child in this.road.transform)
				{
					stringBuilder.Append ("\n");
					stringBuilder = this.OCOCDQCODO (format, child.gameObject, stringBuilder, vertexOffset);
					vertexOffset = this.B5AAA;
				}				
			}
			this.ODQCOQQDCC (stringBuilder.ToString ());
		}
		
		/// <summary>
		/// Appends one mesh as OBJ text: a position comment, a group line, vertices and normals,
		/// UVs with a third coordinate of 0, and faces for each submesh. Decimal commas become dots
		/// so the numbers still parse when the current culture writes them with commas.
		/// </summary>
		public StringBuilder OCOCDQCODO(int format, GameObject myMesh, StringBuilder sb, int vertexOffset)
		{
			
			MeshFilter meshFilter = (MeshFilter)myMesh.GetComponent (typeof(MeshFilter));
			Mesh sharedMesh = meshFilter.sharedMesh;
			
			// The offset argument is replaced by B5AAA; after a first mesh of 100 vertices,
			// triangle index 0 here becomes face index 101.
			vertexOffset = this.B5AAA;
			// With OQCCCODDCD at zero, the subtractions below leave vertices and normals
			// unchanged.
			this.OQCCCODDCD = Vector3.zero;
			StringBuilder header = sb.Append ("# position ");
			string[] position = new string[6];
			// The header uses the road's position rather than myMesh's, for every mesh.
			position[0] = this.road.transform.position.x.ToString ().Replace (",", ".");
			position[1] = " ";
			position[2] = this.road.transform.position.y.ToString ().Replace (",", ".");
			position[3] = " ";
			position[4] = this.road.transform.position.z.ToString ().Replace (",", ".");
			position[5] = "\n";
			header.Append (string.Concat (position));
			sb.Append ("g " ).Append ( meshFilter.name ).Append ( "\n");
			foreach(Vector3 vertex in sharedMesh.vertices)
			{
				Vector3 local = vertex - this.OQCCCODDCD;
				string[] line = new string[7];
				line[0] = "v ";
				line[1] = local.x.ToString ().Replace (",", ".");
				line[2] = " ";
				// Writing z before y swaps those two axes in the output, for vertices and normals
				// alike.
				line[3] = local.z.ToString ().Replace (",", ".");
				line[4] = " ";
				line[5] = local.y.ToString ().Replace (",", ".");
				line[6] = "\n";
				sb.Append (string.Concat (line));
				this.B5AAA++;
			}
			sb.Append ("\n");
			foreach(Vector3 normal in sharedMesh.normals)
			{
				Vector3 local = normal - this.OQCCCODDCD;
				string[] line = new string[7];
				line[0] = "vn ";
				line[1] = local.x.ToString ().Replace (",", ".");
				line[2] = " ";
				line[3] = local.z.ToString ().Replace (",", ".");
				line[4] = " ";
				line[5] = local.y.ToString ().Replace (",", ".");
				line[6] = "\n";
				sb.Append (string.Concat (line));
			}
			sb.Append ("\n");
			foreach(Vector2 uv in sharedMesh.uv)
			{
				string[] line = new string[5];
				line[0] = "vt ";
				line[1] = uv.x.ToString ().Replace (",", ".");
				line[2] = " ";
				line[3] = uv.y.ToString ().Replace (",", ".");
				line[4] = " 0.0\n";
				sb.Append (string.Concat (line));
			}
			for (int subMesh = 0; subMesh < sharedMesh.subMeshCount; subMesh++)
			{
				sb.Append ("\n");
				sb.Append ("usemtl ").Append ("material").Append ("\n");
				sb.Append ("usemap ").Append ("material").Append ("\n");
				int[] triangles = sharedMesh.GetTriangles (subMesh);
				for (int t = 0; t < triangles.Length; t += 3)
				{
					// Vertex, UV and normal share one index because each mesh vertex carries its
					// own UV and normal; writing corners t + 1, t, t + 2 reverses each triangle's
					// winding.
					sb.Append (string.Concat(new object[]
					{
						"f ",
						triangles[t + 1] + 1 + vertexOffset,
						"/",
						triangles[t + 1] + 1 + vertexOffset,
						"/",
						triangles[t + 1] + 1 + vertexOffset,
						" ",
						triangles[t] + 1 + vertexOffset,
						"/",
						triangles[t] + 1 + vertexOffset,
						"/",
						triangles[t] + 1 + vertexOffset,
						" ",
						triangles[t + 2] + 1 + vertexOffset,
						"/",
						triangles[t + 2] + 1 + vertexOffset,
						"/",
						triangles[t + 2] + 1 + vertexOffset,
						"\n"
					}));
					sb.Append ( "s 1\n");
				}
			}
			return sb;
		}
		
		/// <summary>
		/// True only when OOODOQCDQQ returns 0 for all three rotations of the points.
		/// </summary>
		private bool OQDQOQDOCOtest(Vector3 v1, Vector3 v2, Vector3 v3)
		{
			if(ODQCQQQDCQ.OOODOQCDQQ(v1, v2, v3) == 0 && ODQCQQQDCQ.OOODOQCDQQ(v2, v3, v1) == 0 && ODQCQQQDCQ.OOODOQCDQQ(v3, v1, v2) == 0)
				return true;
			
			return false;
		}
		
		/// <summary>
		/// Returns false only when ODQOCQCCCQ differs from ODQCDDCQCD and there are more than 15
		/// points; with differing values, 16 points give false and 15 give true.
		/// </summary>
		public bool OOOCODQDQQ()
		{
			if(ODQOCQCCCQ!=this.ODQCDDCQCD && this.OQOOQQCDQD.Count>15)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Writes to the road's folder as its name plus .obj, or name_final.obj when OODCDQDOCO is
		/// set, replacing any earlier file of that name.
		/// </summary>
		private void ODQCOQQDCC(string str)
		{
			string fileName = this.bv;
			if (OODCDQDOCO)
				fileName += "_final";
				
				StreamWriter sw = new StreamWriter(Directory.GetCurrentDirectory()+"/EasyRoads3D/"+this.bv+"/"+fileName+".obj");
				sw.WriteLine(str);
				sw.Close();			
		}
	}
}
