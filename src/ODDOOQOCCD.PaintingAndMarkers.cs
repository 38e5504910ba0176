/*
 * Rebuilds and shows a road object, paints its shape into the terrain splatmap, and drives the
 * editor display of its markers: materials, alpha, and a highlight that fades with distance from a
 * chosen marker. OOQOOQDCCO and OOQCOQQCOC compare the incoming settings with cached fields, redo
 * the rebuild or splat step only when something changed, and then update the cache. The splat map
 * goes from ODQQQDQOOQ through ExpandTexture and SmoothTexture, is written as a temporary PNG in
 * the folder held in bu, and is applied to the terrain with da.map as the stored alphamaps. Most
 * marker colours take their alpha from cp, which OOCDDQODDO sets. The remaining members handle
 * terrain layer lookups, folder renaming, a registry check and an online registration call.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Microsoft.Win32;
namespace EasyRoads3D
{
	public partial class ODDOOQOCCD
	{
		/// <summary>
		/// Dilates the opaque shape of sourceTex into tex. Every source pixel with alpha above 0.5
		/// stamps an opaque black square of side size around itself, so expandInt 2 (offset 2, size
		/// 5) widens the shape by two pixels on each side. Values other than 1, 2 or 3 keep the
		/// defaults of offset 1 and size 3, and negative values skip the pass. Reading from a
		/// separate copy keeps freshly painted pixels from triggering further stamps.
		/// </summary>
		private void ExpandTexture(int expandInt, Texture2D tex, Texture2D sourceTex)
		{
			int offset = 1;
			float[] alphas = dr;
			int size = 3;
			if (expandInt == 1)
			{
				offset = 1;
				alphas = dr;
				size = 3;
			}
			else
			{
				if (expandInt == 2)
				{
					offset = 2;
					alphas = B7AAA;
					size = 5;
				}
				else
				{
					if (expandInt == 3)
					{
						offset = 3;
						alphas = C7AA1;
						size = 7;
					}
				}
			}
			if (expandInt >= 0)
			{
				for (int x = 0; x < sourceTex.width; x++)
				{
					for (int y = 0; y < sourceTex.height; y++)
					{
						if (sourceTex.GetPixel(x, y).a > 0.5)
						{
							SetExpandPixels(x, y, offset, alphas, size, tex, sourceTex);
						}
					}
				}
				// Apply uploads all the SetPixel changes once, after every stamp is placed;
				// without it the edits stay on the CPU copy.
				tex.Apply();
			}
		}
		/// <summary>
		/// Stamps the square whose cells run from iPos - startInt to iPos - startInt + size - 1 on
		/// each axis; cells at or beyond the texture's width or height are skipped.
		/// </summary>
		private void SetExpandPixels(int iPos, int jPos, int startInt, float[] alphaArray, int size, Texture2D tex, Texture2D sourceTex)
		{
			Color black = new Color(0f, 0f, 0f, 1f);
			for (int i = 0; i < size; i++)
			{
				for (int j = 0; j < size; j++)
				{
					if (iPos - startInt + i + 1 >= 0 && jPos - startInt + j + 1 >= 0 && iPos - startInt + i < tex.width && jPos - startInt + j < tex.height)
					{
						int px = iPos - startInt + i;
						int py = jPos - startInt + j;
						tex.SetPixel(px, py, black);
					}
				}
			}
		}
		/// <summary>
		/// Adds a soft halo around the opaque shape. Each source pixel with alpha above 0.5 lays a
		/// size-by-size alpha kernel centred on itself onto tex: dr for level 1, B7AAA for level 2
		/// and C7AA1 for level 3. The level mapping and the defaults match ExpandTexture.
		/// </summary>
		private void SmoothTexture(int smoothInt, Texture2D tex, Texture2D sourceTex)
		{
			int offset = 1;
			float[] alphas = dr;
			int size = 3;
			if (smoothInt == 1)
			{
				offset = 1;
				alphas = dr;
				size = 3;
			}
			else
			{
				if (smoothInt == 2)
				{
					offset = 2;
					alphas = B7AAA;
					size = 5;
				}
				else
				{
					if (smoothInt == 3)
					{
						offset = 3;
						alphas = C7AA1;
						size = 7;
					}
				}
			}
			if (smoothInt >= 0)
			{
				for (int x = 0; x < sourceTex.width; x++)
				{
					for (int y = 0; y < sourceTex.height; y++)
					{
						Color pixel = sourceTex.GetPixel(x, y);
						if (pixel.a > 0.5f && smoothInt > -1)
						{
							SetSmoothPixels(x, y, offset, alphas, size, tex, sourceTex);
						}
					}
				}
				tex.Apply();
			}
		}
		/// <summary>
		/// Writes black with the kernel weight as alpha into each cell and keeps the larger of the
		/// existing and new alpha, so overlapping kernels combine by maximum rather than by sum.
		/// The kernel is read row by row through index, so alphaArray needs size * size entries: 9,
		/// 25 or 49.
		/// </summary>
		private void SetSmoothPixels(int iPos, int jPos, int startInt, float[] alphaArray, int size, Texture2D tex, Texture2D sourceTex)
		{
			int index = 0;
			Color color = new Color(0f, 0f, 0f, 1f);
			for (int i = 0; i < size; i++)
			{
				for (int j = 0; j < size; j++)
				{
					if (iPos - startInt + i + 1 >= 0 && jPos - startInt + j + 1 >= 0 && iPos - startInt + i < tex.width && jPos - startInt + j < tex.height)
					{
						color.a = alphaArray[index];
						int px = iPos - startInt + i;
						int py = jPos - startInt + j;
						Color current = tex.GetPixel(px, py);
						// Only raises alpha; a pixel that is already more opaque, such as an
						// expanded core pixel at 1, is left untouched.
						if (color.a > current.a)
						{
							// color starts with zero r, g and b, so these products stay zero and
							// the written colour is always black.
							color.r = color.r * (1f - color.a);
							color.b = color.b * (1f - color.a);
							color.g = color.g * (1f - color.a);
							tex.SetPixel(px, py, color);
						}
					}
					// index advances for clipped cells too, so each weight stays tied to its
					// position in the window near the texture edges.
					index++;
				}
			}
		}
		/// <summary>
		/// Applies the geometry settings to the road object and sets its visibility. The rebuild
		/// through RoadOOCQCDDQCO runs only when one of the seven compared values differs from its
		/// cached copy. Returns false when anything inside throws and true otherwise, including
		/// when road is null.
		/// </summary>
		public bool OOQOOQDCCO(bool OCCCDOQCDQ, float OQOQDCCOOD, int OOQCOOQCCD, float ODQCOOQOCO, bool OOQDDOCCCD, int OOOQQCDCCO, float OCODDDCOCO, float OCODDDCOCOOffset, float OCODDDCOCOLength)
		{
			try
			{
				cv = OOQDDOCCCD;
				if (road != null)
				{
					// OdQODQOD is cached as OOOQQCDCCO + 1, so the comparison adds 1 as well;
					// passing 4 matches a cached 5.
					if (cm != OOQCOOQCCD || cl != OQOQDCCOOD || ODQCOOQOCO != B4AAA || OOOQQCDCCO + 1 != OdQODQOD || OCODDDCOCO != OOQQQDOD || OCODDDCOCOOffset != OOQQQDODOffset || OCODDDCOCOLength != OOQQQDODLength)
					{
						// Undoes the height shift of the previous B4AAA before the new value is
						// stored: an old value of 50 lowers the road by 0.5 units.
						Vector3 position = road.transform.position;
						position.y -= B4AAA / 100f;
						road.transform.position = position;
						B4AAA = ODQCOOQOCO;
						OdQODQOD = OOOQQCDCCO + 1;
						OOQQQDOD = OCODDDCOCO;
						OOQQQDODOffset = OCODDDCOCOOffset;
						OOQQQDODLength = OCODDDCOCOLength;
						RoadOOCQCDDQCO(OOQCOOQCCD, 0, "", true);
						cm = OOQCOOQCCD;
						cl = OQOQDCCOOD;
						ODQCOOQOCO = B4AAA;
					}
					// When OODOODODOD holds entries, the visible geometry lives in the child
					// objects, so the flag goes to them and the parent's own renderer and object
					// are switched off.
					if (OODOODODOD.Count > 0)
					{
						foreach (Transform child in road.transform)
						{
							child.renderer.enabled = OCCCDOQCDQ;
							child.active = OCCCDOQCDQ;
						}
						road.renderer.enabled = false;
						road.active = false;
					}
					else
					{
						road.renderer.enabled = OCCCDOQCDQ;
						road.active = OCCCDOQCDQ;
					}
				}
				return true;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Runs the geometry update, then repaints or restores the terrain splatmap when any
		/// splat-related setting differs from its cached copy, and finally sets visibility and runs
		/// the follow-up builds. Returns false when dx is -1 after the splat map build, or when
		/// anything throws.
		/// </summary>
		public bool OOQCOQQCOC(bool OOOQQCQOCO, int ODQDCCOCQO, bool OCCCDOQCDQ, float OQOQDCCOOD, int OOQCOOQCCD, float ODQCOOQOCO, float OOOODDCDOD, int OOQOQODQQD, int ODDCCQQQCO, int ODQCCOCCOD, bool OOQDDOCCCD, int OCDQODDOOD, int OOOQQCDCCO, float OCODDDCOCO, float OCODDDCOCOOffset, float OCODDDCOCOLength)
		{
			try
			{
				OOQOOQDCCO(OCCCDOQCDQ, OQOQDCCOOD, OOQCOOQCCD, ODQCOOQOCO, OOQDDOCCCD, OOOQQCDCCO, OCODDDCOCO, OCODDDCOCOOffset, OCODDDCOCOLength);
				if (road != null)
				{
					if (C4AA1 != OOOQQCQOCO || cs != ODDCCQQQCO || cu != ODQCCOCCOD || co != OOOODDCDOD || cq != OOQOQODQQD || cn != ODQDCCOCQO || cw != OCDQODDOOD)
					{
						// The road is enabled before ODQQQDQOOQ builds the splat map from it.
						if (OOOQQCQOCO)
						{
							road.renderer.enabled = true;
							road.active = true;
							Texture2D splatMap = ODQQQDQOOQ(Vector3.zero, ODDCCQQQCO, ODQCCOCCOD);
							// Returning here leaves the cached values unchanged, so the next call
							// sees the difference again and retries.
							if (dx == -1)
							{
								return false;
							}
							// Expansion runs before smoothing so that the soft halo surrounds the
							// widened shape. Each pass reads from a clone, so it sees the map as
							// it was before that pass began.
							if (OOQOQODQQD > 0)
							{
								Texture2D expandSource = (Texture2D)UnityEngine.Object.Instantiate(splatMap);
								ExpandTexture(OOQOQODQQD, splatMap, expandSource);
							}
							if (ODQDCCOCQO > 0)
							{
								Texture2D smoothSource = (Texture2D)UnityEngine.Object.Instantiate(splatMap);
								SmoothTexture(ODQDCCOCQO, splatMap, smoothSource);
							}
							// The temporary PNG is written before the map is applied; the branch
							// below deletes the same file when painting is turned off.
							string splatPath = bu + "/roadSplatMap_tmp.png";
							OCCDCCOCOQ.OOQQDQDOQQ(splatPath, splatMap);
							OODDCDCOQO.OQQCDCCDDD(false, Terrain.activeTerrain, "", splatMap, OOOODDCDOD, OCDQODDOOD, null, da.map);
						}
						else
						{
							// Puts back the alphamaps stored in da.map, which returns the terrain
							// to its unpainted layers.
							bv.terrainData.SetAlphamaps(0, 0, da.map);
							if (System.IO.File.Exists(bu + "/roadSplatMap_tmp.png"))
							{
								try
								{
									System.IO.File.Delete(bu + "/roadSplatMap_tmp.png");
								}
								catch (Exception e)
								{
									Debug.LogError("Could not remove file: " + bu + "/roadSplatMap_tmp.png - " + e);
								}
							}
						}
						// The cache is refreshed only after the splat work finishes, so a throw
						// above leaves it unchanged and the change is redone on the next call.
						C4AA1 = OOOQQCQOCO;
						cs = ODDCCQQQCO;
						cu = ODQCCOCCOD;
						co = OOOODDCDOD;
						cq = OOQOQODQQD;
						cn = ODQDCCOCQO;
						cw = OCDQODDOOD;
						OQQQQCDDCO();
					}
					if (cn != ODQDCCOCQO)
					{
						cn = ODQDCCOCQO;
					}
					if (OODOODODOD.Count > 0)
					{
						foreach (Transform child in road.transform)
						{
							child.renderer.enabled = OCCCDOQCDQ;
							child.active = OCCCDOQCDQ;
						}
						road.renderer.enabled = false;
						road.active = false;
					}
					else
					{
						road.renderer.enabled = OCCCDOQCDQ;
						road.active = OCCCDOQCDQ;
					}
				}
				// For objectType 1, a new OQCQDQDDCC builder runs with C6AA1 reset to 0 and ds
				// set.
				if (objectType == 1)
				{
					C6AA1 = 0;
					ds = true;
					OQCQDQDDCC builder = new OQCQDQDDCC();
					builder.l(true, 0f, new ArrayList(), -1, 1f, this, 0);
				}
				if (OQDCDODOCD && road.active)
				{
					OQQQDQQCOO(12);
				}
				return true;
			}
			catch
			{
				return false;
			}
		}
		public void ODQODOCCOQ()
		{
		}
		/// <summary>
		/// Keeps the data folder in step with the object name. If the names differ when case is
		/// ignored, the folder at bu is moved to a folder named after the object under the working
		/// directory, and bu, cx and ODCCQQQCCQ take the new path and name. Directory.Move throws
		/// if the destination already exists. OODDCDCOQO.OQODDOODDD runs in every case.
		/// </summary>
		public bool ODQQQCQOQD()
		{
			if (obj.name.ToUpper() != cx.ToUpper())
			{
				string newPath = Directory.GetCurrentDirectory() + "/EasyRoads3D/" + obj.name;
				ODCCQQQCCQ = Directory.GetCurrentDirectory() + "/EasyRoads3D/" + obj.name;
				Directory.Move(bu, newPath);
				bu = newPath;
				cx = obj.name;
			}
			OODDCDCOQO.OQODDOODDD();
			return true;
		}
		/// <summary>
		/// Drops everything from the first dot on, splits on slashes and joins all segments except
		/// the first with underscores, so "Assets/Roads/road.png" gives "Roads_road". A path
		/// without a slash gives an empty string, and a dot in a folder name cuts the path at that
		/// point.
		/// </summary>
		private string GetFileName(string path)
		{
			string[] parts = path.Split('.')[0].Split('/');
			path = string.Join("_", parts, 1, parts.Length - 1);
			return path;
		}
		/// <summary>
		/// Reports whether a non-empty serial is stored under the keyv2 value of a key below
		/// HKEY_LOCAL_MACHINE, and records the answer in OCDOCCOODQ. CreateSubKey creates the key
		/// when it is absent, and a missing value reads as null and counts as not registered.
		/// </summary>
		public bool OQQCQQCOQQ()
		{
			string registryPath = "SOFTWARE\\EasyRoads3D";
			RegistryKey rk = Registry.LocalMachine.CreateSubKey(registryPath);
			string strValueLicense = "keyv2";
			if (((string)rk.GetValue(strValueLicense) != "") && ((string)rk.GetValue(strValueLicense) != null))
			{
				OCDOCCOODQ = true;
				return true;
			}
			else
			{
				OCDOCCOODQ = false;
				return false;
			}
		}
		/// <summary>
		/// Gives the last child of marker a new MeshRenderer that holds its own clone of the alpha
		/// surface material, tinted to alpha cp.
		/// </summary>
		public bool OODCCODQOD(Transform marker)
		{
			Material material = (Material)UnityEngine.Object.Instantiate(Resources.Load("surfaceAlphaMaterial", typeof(Material)));
			Color color = material.color;
			// Color is a struct, so the alpha is set on a copy that has to be assigned back to the
			// material below.
			color.a = cp;
			Transform lastChild = null;
			foreach (Transform child in marker)
			{
				lastChild = child;
			}
			// The existing renderer is destroyed immediately so that AddComponent can attach a new
			// one in the same call.
			if (lastChild.gameObject.GetComponent(typeof(MeshRenderer)))
			{
				UnityEngine.Object.DestroyImmediate(lastChild.gameObject.GetComponent(typeof(MeshRenderer)));
			}
			lastChild.gameObject.AddComponent(typeof(MeshRenderer));
			lastChild.gameObject.renderer.sharedMaterial = material;
			lastChild.gameObject.renderer.sharedMaterial.color = color;
			return true;
		}
		/// <summary>
		/// Re-creates the renderer on each marker's object2. When num is 1 it uses the alpha
		/// material at alpha cp; otherwise it uses the opaque surface material with its own colour.
		/// Each marker receives its own material clone, so later per-marker colour changes through
		/// sharedMaterial do not spread to other markers.
		/// </summary>
		public bool OCQOQQCCQD(int num)
		{
			Material material;
			if (num == 1)
			{
				material = (Material)UnityEngine.Object.Instantiate(Resources.Load("surfaceAlphaMaterial", typeof(Material)));
			}
			else
			{
				material = (Material)UnityEngine.Object.Instantiate(Resources.Load("surfaceMaterial", typeof(Material)));
			}
			Color color = material.color;
			if (num == 1)
			{
				color.a = cp;
			}
			for (int i = 0; i < OCCOCCODDO.Count; i++)
			{
				OCQCQDOQOQ marker = (OCQCQDOQOQ)OCCOCCODDO[i];
				if (marker.object2.gameObject.GetComponent(typeof(MeshRenderer)))
				{
					UnityEngine.Object.DestroyImmediate(marker.object2.gameObject.GetComponent(typeof(MeshRenderer)));
				}
				marker.object2.gameObject.AddComponent(typeof(MeshRenderer));
				marker.object2.gameObject.renderer.sharedMaterial = (Material)UnityEngine.Object.Instantiate(material);
				marker.object2.gameObject.renderer.sharedMaterial.color = color;
			}
			return true;
		}
		/// <summary>
		/// Stores op as the shared alpha cp used by later colour changes and applies it to every
		/// marker material, keeping each marker's current tint.
		/// </summary>
		public bool OOCDDQODDO(float op)
		{
			cp = op;
			for (int i = 0; i < OCCOCCODDO.Count; i++)
			{
				OCQCQDOQOQ marker = (OCQCQDOQOQ)OCCOCCODDO[i];
				Color markerColor = marker.object2.renderer.sharedMaterial.color;
				markerColor.a = op;
				marker.object2.renderer.sharedMaterial.color = markerColor;
			}
			return true;
		}
		/// <summary>
		/// Shows or hides every direct child of ODQOCQOCCC together with its descendants.
		/// </summary>
		public void OQQDCCCDDO(bool displayRoad, Transform ODQOCQOCCC)
		{
			foreach (Transform child in ODQOCQOCCC)
			{
				child.gameObject.SetActiveRecursively(displayRoad);
			}
		}
		/// <summary>
		/// Resets marker tints to white at alpha cp, which clears the highlights left by
		/// OODCQDOQOQ.
		/// </summary>
		public bool OCODODQCQD()
		{
			Color color = Color.white;
			color.a = cp;
			for (int i = 0; i < OCCOCCODDO.Count - 1; i++)
			{
				OCQCQDOQOQ marker = (OCQCQDOQOQ)OCCOCCODDO[i];
				marker.object2.renderer.sharedMaterial.color = color;
			}
			return false;
		}
		/// <summary>
		/// Highlights the markers along the chain ODQOCQOCCC that lie within path distance
		/// mOCDQODCODD of sourceObject. Tints run from red at the source towards white at the edge
		/// of that distance, and the affected markers are returned with weights in trperc. The
		/// source marker itself is not among them, and both outputs are empty when OQQCDODOCD is
		/// false. Markers in selection are painted red last, overriding the falloff.
		/// </summary>
		public void OODCQDOQOQ(Transform sourceObject, GameObject[] selectedObjects, bool OQQCDODOCD, float mOCDQODCODD, Transform ODQOCQOCCC, out Transform[] ODCODQOODCs, out float[] trperc, GameObject[] selection)
		{
			float blend = 0f;
			Color baseColor = new Color();
			baseColor.r = 1f;
			baseColor.b = 1f;
			baseColor.g = 1f;
			baseColor.a = cp;
			Color fadeColor = new Color();
			fadeColor.r = 1f;
			fadeColor.b = blend;
			fadeColor.g = blend;
			fadeColor.a = cp;
			int index = 0;
			ArrayList backDistances = new ArrayList();
			ArrayList backMarkers = new ArrayList();
			ArrayList forwardDistances = new ArrayList();
			ArrayList forwardMarkers = new ArrayList();
			ArrayList affectedMarkers = new ArrayList();
			ArrayList affectedFactors = new ArrayList();
			bool pastSource = false;
			bool foundSource = false;
			Vector3 previousPosition = Vector3.zero;
			Vector3 firstPosition = Vector3.zero;
			Vector3 lastPosition = Vector3.zero;
			float distance = 0f;
			foreach (Transform marker in ODQOCQOCCC)
			{
				foreach (Transform child in marker)
				{
					child.gameObject.renderer.sharedMaterial.color = baseColor;
				}
			}
			// Splits the chain at the source. For markers M0, M1, M2 (the source), M3, M4 this
			// gives backMarkers [M2, M1, M0] with backDistances [d12, d01], and forwardMarkers
			// [M3, M4] with forwardDistances [d23, d34]. The source falls on the back side because
			// pastSource is set only after it has been processed.
			foreach (Transform marker in ODQOCQOCCC)
			{
				if (marker == sourceObject)
				{
					foundSource = true;
				}
				if (index > 0)
				{
					distance = Vector3.Distance(marker.position, previousPosition);
					if (!pastSource)
					{
						backDistances.Insert(0, distance);
						backMarkers.Insert(0, marker);
					}
					else
					{
						forwardDistances.Add(distance);
						forwardMarkers.Add(marker);
					}
					lastPosition = marker.position;
				}
				else
				{
					firstPosition = marker.position;
					backMarkers.Insert(0, marker);
				}
				if (foundSource)
				{
					pastSource = true;
				}
				previousPosition = marker.position;
				index++;
			}
			// Appends the closing distance from the first marker to the last one. Only the
			// wrap-around passes use it; the back loop below stops before reaching it.
			backDistances.Add(Vector3.Distance(firstPosition, lastPosition));
			float backTotal = 0f;
			float forwardTotal = 0f;
			bool backDone = false;
			bool forwardDone = false;
			// Walks outwards from the source, summing path distance; backDistances[i] is the step
			// onto backMarkers[i + 1]. With mOCDQODCODD at 10 and a marker 4 units away, blend is
			// 0.4, the tint is (1, 0.4, 0.4) and the marker's trperc becomes 0.6.
			for (int i = 0; i < backDistances.Count - 1; i++)
			{
				backTotal += (float)backDistances[i];
				Transform marker = (Transform)backMarkers[i + 1];
				Transform surface = null;
				// The surface to tint is the last child of the marker.
				foreach (Transform child in marker)
				{
					surface = child;
				}
				if (backTotal < mOCDQODCODD)
				{
					blend = backTotal / mOCDQODCODD;
					fadeColor.r = 1f;
					fadeColor.b = blend;
					fadeColor.g = blend;
					fadeColor.a = cp;
					affectedMarkers.Add(marker);
					affectedFactors.Add(blend);
					if (OQQCDODOCD)
					{
						surface.gameObject.renderer.sharedMaterial.color = fadeColor;
					}
				}
				else
				{
					backDone = true;
				}
			}
			for (int i = 0; i < forwardDistances.Count; i++)
			{
				forwardTotal += (float)forwardDistances[i];
				Transform marker = (Transform)forwardMarkers[i];
				Transform surface = null;
				foreach (Transform child in marker)
				{
					surface = child;
				}
				if (forwardTotal < mOCDQODCODD && OQQCDODOCD != false)
				{
					blend = forwardTotal / mOCDQODCODD;
					fadeColor.r = 1f;
					fadeColor.b = blend;
					fadeColor.g = blend;
					fadeColor.a = cp;
					affectedMarkers.Add(marker);
					affectedFactors.Add(blend);
					if (OQQCDODOCD)
					{
						surface.gameObject.renderer.sharedMaterial.color = fadeColor;
					}
				}
				else
				{
					forwardDone = true;
				}
			}
			// When OOQDOOQQ is set and the back side ended inside the distance, counting continues
			// across the closing segment onto the far end of the chain. In the example it adds d04
			// to reach M4 and stops before the first forward marker.
			if (OOQDOOQQ && !backDone)
			{
				forwardDistances.Add((float)backDistances[backDistances.Count - 1]);
				forwardMarkers.Add((Transform)backMarkers[backMarkers.Count - 1]);
				for (int i = forwardDistances.Count - 2; i >= 1; i--)
				{
					backTotal += (float)forwardDistances[i + 1];
					Transform marker = (Transform)forwardMarkers[i];
					Transform surface = null;
					foreach (Transform child in marker)
					{
						surface = child;
					}
					if (backTotal < mOCDQODCODD && OQQCDODOCD != false)
					{
						blend = backTotal / mOCDQODCODD;
						fadeColor.r = 1f;
						fadeColor.b = blend;
						fadeColor.g = blend;
						fadeColor.a = cp;
						affectedMarkers.Add(marker);
						affectedFactors.Add(blend);
						if (OQQCDODOCD)
						{
							surface.gameObject.renderer.sharedMaterial.color = fadeColor;
						}
					}
					else
					{
						backDone = true;
						break;
					}
				}
			}
			// In the same way, the forward side continues from the last marker across the closing
			// segment. In the example it adds d04 to reach M0, then d01 to reach M1, and reaches
			// no further than M1, never the source.
			if (OOQDOOQQ && !forwardDone)
			{
				for (int i = backDistances.Count - 1; i >= 1; i--)
				{
					forwardTotal += (float)backDistances[i];
					Transform marker = (Transform)backMarkers[i];
					Transform surface = null;
					foreach (Transform child in marker)
					{
						surface = child;
					}
					if (forwardTotal < mOCDQODCODD && OQQCDODOCD != false)
					{
						blend = forwardTotal / mOCDQODCODD;
						fadeColor.r = 1f;
						fadeColor.b = blend;
						fadeColor.g = blend;
						fadeColor.a = cp;
						affectedMarkers.Add(marker);
						affectedFactors.Add(blend);
						if (OQQCDODOCD)
						{
							surface.gameObject.renderer.sharedMaterial.color = fadeColor;
						}
					}
					else
					{
						forwardDone = true;
						break;
					}
				}
			}
			ODCODQOODCs = new Transform[affectedMarkers.Count];
			trperc = new float[affectedMarkers.Count];
			for (int i = 0; i < affectedMarkers.Count; i++)
			{
				ODCODQOODCs[i] = (Transform)affectedMarkers[i];
				// Weights are inverted, so a marker next to the source gets a value close to 1 and
				// one at the edge of the distance a value close to 0.
				trperc[i] = 1f - (float)affectedFactors[i];
			}
			if (!OQQCDODOCD)
			{
				ODCODQOODCs = new Transform[0];
				trperc = new float[0];
			}
			Color selectedColor = Color.red;
			selectedColor.a = cp;
			foreach (GameObject selected in selection)
			{
				foreach (Transform child in selected.transform)
				{
					child.gameObject.renderer.sharedMaterial.color = selectedColor;
				}
			}
		}
		/// <summary>
		/// Returns the four editor help texts plus an empty fifth entry.
		/// </summary>
		public string[] ODCDDCDOOQ()
		{
			string[] texts = new string[5];
			texts[0] = "Add markers by holding [shift] and pressing the left mouse button on the desired positions in the Scene Editor.";
			texts[1] = "Insert markers by holding [shift] and pressing the left mouse button on the desired positions in the Scene Editor.";
			texts[2] = "Use the below properties to control the geometry and optionally embed the road or river shape in the terrain splatmap.";
			texts[3] = "This section displays the general settings for this EasyRoads3D object.";
			texts[4] = "";
			return texts;
		}
		/// <summary>
		/// Lists the splat texture names of the first terrain found. Names of 18 or more characters
		/// are shortened to their first 15 plus "...", so a 20-character name becomes 18
		/// characters. Returns null when the scene has no terrain.
		/// </summary>
		public string[] OODDCCCOQO()
		{
			Terrain[] terrains = (Terrain[])UnityEngine.Object.FindObjectsOfType(typeof(Terrain));
			string[] names = null;
			if (terrains != null && terrains.Length > 0)
			{
				SplatPrototype[] prototypes = terrains[0].terrainData.splatPrototypes;
				names = new string[terrains[0].terrainData.alphamapLayers];
				for (int i = 0; i < names.Length; i++)
				{
					if (prototypes[i].texture.name.Length < 18)
					{
						names[i] = prototypes[i].texture.name;
					}
					else
					{
						names[i] = prototypes[i].texture.name.Substring(0, 15) + "...";
					}
				}
			}
			return names;
		}
		/// <summary>
		/// Returns the layer numbers 1 to n for the n alphamap layers of the first terrain found; 4
		/// layers give {1, 2, 3, 4}.
		/// </summary>
		public int[] OQCOODDODC()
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
		/// Adds t to terrainList unless an entry for the same terrain is already there, so
		/// duplicates are ignored.
		/// </summary>
		public void OQODDOODDD(Terrains t)
		{
			bool found = false;
			foreach (Terrains terrain in terrainList)
			{
				if (terrain.terrain == t.terrain)
				{
					found = true;
				}
			}
			if (!found)
			{
				terrainList.Add(t);
			}
		}
		/// <summary>
		/// Finds the pair of consecutive markers whose segment encloses pos, meaning pos lies
		/// closer to both markers than they are to each other, and resets marker tints to white
		/// along the way. With markers at x 0 and x 10, pos at x 3 gives distances 3 and 7 and
		/// matches; pos at x 12 does not. The last matching pair wins. OCCOCCODDO needs at least
		/// two markers.
		/// </summary>
		public void OOCCOQCCCQ(Vector3 pos, out int first, out int second, out float dist1, out float dist2, out OCQCQDOQOQ k1, out OCQCQDOQOQ k2, out Vector3 tmpPos)
		{
			first = -1;
			second = -1;
			dist1 = 10000f;
			dist2 = 10000f;
			float segmentLength = 10000f;
			k1 = (OCQCQDOQOQ)OCCOCCODDO[0];
			k2 = (OCQCQDOQOQ)OCCOCCODDO[1];
			OCQCQDOQOQ marker;
			for (int i = 0; i < OCCOCCODDO.Count - 1; i++)
			{
				marker = (OCQCQDOQOQ)OCCOCCODDO[i];
				marker.object2.renderer.sharedMaterial.color = Color.white;
				if (i < OCCOCCODDO.Count - 1)
				{
					k1 = (OCQCQDOQOQ)OCCOCCODDO[i];
					k2 = (OCQCQDOQOQ)OCCOCCODDO[i + 1];
					dist1 = Vector3.Distance(k1.position, pos);
					dist2 = Vector3.Distance(k2.position, pos);
					segmentLength = Vector3.Distance(k1.position, k2.position);
					if (dist1 < segmentLength && dist2 < segmentLength)
					{
						first = i;
						second = i + 1;
					}
				}
			}
			// With no match, first and second stay -1, while k1, k2 and the distances keep the
			// values from the final pair examined.
			if (first >= 0 && second >= 0)
			{
				k1 = (OCQCQDOQOQ)OCCOCCODDO[first];
				k2 = (OCQCQDOQOQ)OCCOCCODDO[second];
				dist1 = Vector3.Distance(k1.position, pos);
				dist2 = Vector3.Distance(k2.position, pos);
			}
			tmpPos = pos;
		}
		/// <summary>
		/// Registers the serial e for name c and email d with an online service. Returns "ok" on
		/// success, the service's reply text when it refuses, or "connec" when the request throws.
		/// Spaces in the three fields are sent as %20, and the machine name is added as the
		/// hardware id.
		/// </summary>
		public static string ODODQQQCDO(string c, string d, string e)
		{
			string name = c.Replace(" ", "%20");
			d = d.Replace(" ", "%20");
			e = e.Replace(" ", "%20");
			string url = "http://www.roadlicensing.example/temp/registerpiv2.php?username=" + name + "&email=" + d + "&serial=" + e + "&hardwareid=" + System.Environment.MachineName + "&flag=true";
			try
			{
				WWW request = new WWW(url);
				// Blocks the calling thread until the request finishes.
				while (request.isDone != true)
				{
				}
				// On success the static flags are set, and in the Windows editor the name, email
				// and serial are stored; OQQCQQCOQQ later reads the serial back from the same
				// keyv2 value. Registry failures are ignored, so success is still reported.
				if (request.data == "ok")
				{
					ODDOOQOCCD.OCDOCCOODQInit = false;
					ODDOOQOCCD.OCDOCCOODQ = (true);
					if (Application.platform == RuntimePlatform.WindowsEditor)
					{
						try
						{
							string registryPath = "SOFTWARE\\EasyRoads3D";
							RegistryKey rk = Registry.LocalMachine.CreateSubKey(registryPath);
							rk.SetValue("name", c);
							rk.SetValue("email", d);
							string strValueLicense = "keyv2";
							rk.SetValue(strValueLicense, e);
						}
						catch (System.Exception)
						{
						}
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
	}
}
