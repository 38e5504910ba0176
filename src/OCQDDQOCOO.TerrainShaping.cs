/*
 * Shapes Unity terrain heightmaps to follow road geometry, and builds wall meshes and shoreline
 * points. The two shaping methods share one flow for each terrain in OODDCDCOQO.terrains: load
 * heightmap metrics, back up splat and height data, and find the world rectangle covered by
 * Markers meshes, clamped to the terrain. Each heightmap cell in a padded grid around that
 * rectangle's centre is raycast from above against layer 31 only. Every hit height is written into
 * the flat array OQCQOQQQOD, which is then copied into the terrain in one SetHeights call. Every
 * change is recorded as (x index, z index, normalized height) in heightChanges. The second shaping
 * method also raises segment edge points and rebuilds the road first, and moves marker parts and
 * the road to layer 30 while shaping.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace EasyRoads3D
{
	public partial class OCQDDQOCOO
	{
		/// <summary>
		/// Marches from pos, held at waterY, along dir in steps of dir's length, sampling the
		/// active terrain until the ground is above waterY or more than 50 steps have passed.
		/// distance grows after each test, so the result lies one step past the stopping sample.
		/// For example, if terrain first rises above water at distance 3, it returns pos + dir * 4
		/// with ndist = 4. If it never rises, the test passes at 51 and the result is at 52.
		/// </summary>
		public Vector3 OOCDDODCCO(Vector3 pos, Vector3 dir, float waterLevel, float waterY, ref float ndist)
		{
			bool reachedShore = false;
			pos.y = waterY;
			Vector3 point = pos;
			float distance = 0f;
			float terrainHeight = 0f;
			while (!reachedShore)
			{
				point = pos + dir * distance;
				// SampleHeight is relative to the terrain, so adding the terrain's world y puts it
				// in the same space as waterY.
				terrainHeight = Terrain.activeTerrain.SampleHeight(point) + Terrain.activeTerrain.gameObject.transform.position.y;
				if (terrainHeight > pos.y || distance > 50f)
				{
					reachedShore = true;
				}
				distance += 1f;
			}
			point = pos + dir * distance;
			ndist = distance;
			return point;
		}

		/// <summary>
		/// Builds a vertical strip mesh from the Vector3 entries of ODQCQDOQCC. Each point gives a
		/// bottom vertex at y = 0 (index 2i) and a top vertex at y = 200 (index 2i+1). Each pair of
		/// neighbouring points forms one quad, emitted twice with opposite winding, so the strip
		/// faces both ways. A single point yields vertices but no triangles.
		/// </summary>
		public void OCQQCCCODD(ArrayList ODQCQDOQCC, string goName)
		{
			Vector3[] vertices = new Vector3[ODQCQDOQCC.Count * 2];
			int vertexIndex = 0;
			for (int i = 0; i < ODQCQDOQCC.Count; i++)
			{
				Vector3 point = (Vector3)ODQCQDOQCC[i];
				point.y = 0f;
				vertices[vertexIndex] = point;
				vertexIndex++;
				point.y = 200f;
				vertices[vertexIndex] = point;
				vertexIndex++;
			}
			int pointCount = ODQCQDOQCC.Count;
			int rows = 2;
			// With rows fixed at 2 this is (n - 1) * 12 indices: two triangles per quad, each
			// repeated reversed. For example, 3 points give 6 vertices and 24 indices.
			int[] triangles = new int[(rows - 1) * (pointCount - 1) * 12];
			int triangleIndex = 0;
			for (int j = 0; j < pointCount - 1; j++)
			{
				for (int k = 0; k < rows - 1; k++)
				{
					// For j = 0 these give triangles (0, 1, 3) and (2, 0, 3).
					triangles[triangleIndex] = j * rows + k;
					triangles[triangleIndex + 1] = j * rows + k + 1;
					triangles[triangleIndex + 2] = (j + 1) * rows + k + 1;
					triangles[triangleIndex + 3] = (j + 1) * rows + k;
					triangles[triangleIndex + 4] = j * rows + k;
					triangles[triangleIndex + 5] = (j + 1) * rows + k + 1;
					triangleIndex += 6;
					// Same vertices with the second and third slot of each triangle swapped,
					// giving (0, 3, 1) and (2, 3, 0) for j = 0, the reversed winding.
					triangles[triangleIndex] = j * rows + k;
					triangles[triangleIndex + 2] = j * rows + k + 1;
					triangles[triangleIndex + 1] = (j + 1) * rows + k + 1;
					triangles[triangleIndex + 3] = (j + 1) * rows + k;
					triangles[triangleIndex + 5] = j * rows + k;
					triangles[triangleIndex + 4] = (j + 1) * rows + k + 1;
					triangleIndex += 6;
				}
			}
			Mesh mesh = new Mesh();
			mesh.vertices = vertices;
			// UV and tangent arrays are sized to the vertex count but left at zero.
			mesh.uv = new Vector2[vertices.Length];
			mesh.tangents = new Vector4[vertices.Length];
			mesh.triangles = triangles;
			mesh.RecalculateNormals();
			mesh.RecalculateBounds();
			GameObject wall;
			// Only the exact name "leftWall" selects the left slot; any other name goes to the
			// right slot. The cached field is used first, then an object at bv +
			// "/road/<side>Wall", and only then a new object with MeshFilter and MeshCollider
			// parented under road.
			if (goName == "leftWall")
			{
				if (this.leftWall == null)
				{
					this.leftWall = GameObject.Find(this.bv + "/road/leftWall");
					if (this.leftWall == null)
					{
						this.leftWall = new GameObject(goName);
						this.leftWall.AddComponent(typeof(MeshFilter));
						this.leftWall.AddComponent(typeof(MeshCollider));
						this.leftWall.transform.parent = this.road.transform;
					}
				}
				wall = this.leftWall;
			}
			else
			{
				if (this.rightWall == null)
				{
					this.rightWall = GameObject.Find(this.bv + "/road/rightWall");
					if (this.rightWall == null)
					{
						this.rightWall = new GameObject(goName);
						this.rightWall.AddComponent(typeof(MeshFilter));
						this.rightWall.AddComponent(typeof(MeshCollider));
						this.rightWall.transform.parent = this.road.transform;
					}
				}
				wall = this.rightWall;
			}
			MeshFilter meshFilter = (MeshFilter)wall.GetComponent(typeof(MeshFilter));
			meshFilter.sharedMesh = mesh;
			wall.layer = 29;
			// A wall found in the scene may lack a collider, so the collider mesh is set only when
			// one exists.
			if (wall.GetComponent(typeof(MeshCollider)))
			{
				MeshCollider meshCollider = (MeshCollider)wall.GetComponent(typeof(MeshCollider));
				meshCollider.sharedMesh = mesh;
			}
			// The wall is left inactive once its mesh is assigned.
			wall.active = false;
		}

		public void OODQCQQCQQ(int num, List<int> arr)
		{
		}

		/// <summary>
		/// Takes the terrain from OODDCDCOQO, asking it to reinitialise once if the terrain is
		/// missing. It then derives heightmap cell sizes and origin offsets used to map world
		/// positions to heightmap indices.
		/// </summary>
		public void OOQDDDOCDC()
		{
			this.terrain = OODDCDCOQO.terrain;
			if (this.terrain == null)
			{
				OODDCDCOQO.OQODDOODDD();
				this.terrain = OODDCDCOQO.terrain;
				if (this.terrain == null)
				{
					Debug.LogWarning("Terrain has not been OOQQDDQQQC yet, this results in errors, fix for now restart...");
					return;
				}
			}
			this.ODQDCQQDOD = this.terrain.terrainData;
			// ODQDCQQDOD is checked only after this call, so that call runs even when terrainData
			// is null.
			this.OOCOCDDDCQ();
			if (this.ODQDCQQDOD != null)
			{
				this.be = this.ODQDCQQDOD.size.x;
				this.bg = this.ODQDCQQDOD.size.z;
				this.bh = (float)this.ODQDCQQDOD.heightmapWidth;
				this.bi = (float)this.ODQDCQQDOD.heightmapHeight;
				// Heightmap samples include both edges, so a terrain 1000 wide with 513 samples
				// gives 1000 / 512 = 1.953125 per cell.
				this.OCCQODCCOQ = (float)(this.be / (this.bh - 1f));
				this.OOCQCQDCOD = (float)(this.bg / (this.bi - 1f));
				// bj is the diagonal length of one heightmap cell.
				this.bj = Mathf.Sqrt(this.OCCQODCCOQ * this.OCCQODCCOQ + this.OOCQCQDCOD * this.OOCQCQDCOD);
				if (this.OCCQODCCOQ > this.OOCQCQDCOD)
				{
					// When cells are wider in x, ODODDQQODO becomes the diagonal of a square cell
					// of that x size, about 1.414 times the cell width.
					this.ODODDQQODO = Mathf.Sqrt(2f * (this.OCCQODCCOQ * this.OCCQODCCOQ));
				}
				else if (this.ODODDQQODO < this.OOCQCQDCOD)
				{
					this.ODODDQQODO = Mathf.Sqrt(2f * (this.OOCQCQDCOD * this.OOCQCQDCOD));
				}
				// The terrain's world x and z origin overwrite the values just written by
				// GetTerrainInfo.
				this.OOOCQQQQOQ = this.terrain.gameObject.transform.position.x;
				this.OCDQOODCQC = this.terrain.gameObject.transform.position.z;
			}
		}

		/// <summary>
		/// Gives the layer lr to every grandchild of each marker under a direct child named
		/// "Markers", but not to the markers themselves. A direct child named "road" gets the layer
		/// on itself only, not its children.
		/// </summary>
		private void SetMarkerAndRoadLayer(List<Transform> objs, int lr)
		{
			for (int i = 0; i < objs.Count; i++)
			{
				Transform parent = objs[i];
				foreach (object childObject in parent)
				{
					Transform child = (Transform)childObject;
					if (child.name == "Markers")
					{
						foreach (object markerObject in child)
						{
							Transform marker = (Transform)markerObject;
							foreach (object partObject in marker)
							{
								Transform part = (Transform)partObject;
								part.gameObject.layer = lr;
							}
						}
					}
					if (child.name == "road")
					{
						child.gameObject.layer = lr;
					}
				}
			}
		}

		/// <summary>
		/// Lowers or raises the terrain under the roads in objs to match whatever layer-31 surface
		/// the raycasts hit, then records the changes and returns true. Any exception returns false
		/// and leaves heights already written for earlier terrains in place. When
		/// OCCDCDCODQ.OCQQOCOQDC is -1 it returns true before any heights are set, with road still
		/// inactive.
		/// </summary>
		public bool ODCDOOODCD(List<Transform> objs)
		{
			bool result;
			try
			{
				this.ODOOQCOCQQ = objs;
				ArrayList changedPoints = new ArrayList();
				this.specialRoadMaterial = false;
				if (OCQDDQOCOO.debugFlag)
				{
					Debug.Log("pass 121 true");
				}
				for (int i = 0; i < OODDCDCOQO.terrains.Length; i++)
				{
					// With several terrains and selectedTerrain 0, each pass switches the shared
					// terrain. Otherwise the current terrain is processed once for every entry in
					// terrains.
					if (OODDCDCOQO.terrains.Length > 1 && OODDCDCOQO.selectedTerrain == 0)
					{
						OODDCDCOQO.terrain = OODDCDCOQO.terrains[i];
					}
					OODDCDCOQO.GetTerrainInfo(out this.OOOCQQQQOQ, out this.OCDQOODCQC, out this.OCCQODCCOQ, out this.OOCQCQDCOD);
					this.OOQDDDOCDC();
					this.OCOQQOQCQD();
					// A false result from this setup step aborts the whole method with false.
					if (!this.OCOCCQQQOC())
					{
						result = false;
						return result;
					}
					OCQDDQOCOO.detailmap = this.ODQDCQQDOD.GetAlphamaps(0, 0, this.ODQDCQQDOD.alphamapHeight, this.ODQDCQQDOD.alphamapWidth);
					// Backups go under the working directory in EasyRoads3D/<folder from
					// ODDQCQQCQD>/.
					OODDCDCOQO.ODQQDCOCCD(this.terrain, Directory.GetCurrentDirectory() + "/EasyRoads3D/" + OODDCDCOQO.ODDQCQQCQD(this.terrain) + "/OOQCDQCODC_splatMap");
					OODDCDCOQO.ODQCCODCOC(this.terrain, Directory.GetCurrentDirectory() + "/EasyRoads3D/" + OODDCDCOQO.ODDQCQQCQD(this.terrain) + "/OOQCDQCODC_heightmap.backup");
					if (OCQDDQOCOO.debugFlag)
					{
						Debug.Log("pass 124 true");
					}
					if (this.road != null)
					{
						// The road object is deactivated here and only reactivated after every
						// terrain is done.
						this.road.active = false;
					}
					// Extremes start inverted so the first mesh sets them.
					float minX = 100000f;
					float maxX = -100000f;
					float minZ = 100000f;
					float maxZ = -100000f;
					if (OCCDCDCODQ.OCQQOCOQDC == -1)
					{
						result = true;
						return result;
					}
					// Margin stays 0 here, so the rectangle is the exact mesh extent. A Markers
					// child counts only if it carries a MeshFilter itself.
					float margin = 0f;
					for (int j = 0; j < objs.Count; j++)
					{
						Transform parent = objs[j];
						foreach (object childObject in parent)
						{
							Transform child = (Transform)childObject;
							if (child.name == "Markers" && child.gameObject.GetComponent(typeof(MeshFilter)) != null)
							{
								MeshFilter meshFilter = (MeshFilter)child.gameObject.GetComponent(typeof(MeshFilter));
								Mesh sharedMesh = meshFilter.sharedMesh;
								Bounds bounds = sharedMesh.bounds;
								// Bounds start at ±100000, so the -10000 checks never match. The
								// real test is the min/max comparison. Here the Markers mesh
								// bounds are offset by the Markers transform position.
								if (bounds.min.x + child.position.x - margin < minX || minX == -10000f)
								{
									minX = bounds.min.x + child.position.x - margin;
								}
								if (bounds.max.x + child.position.x + margin > maxX || maxX == -10000f)
								{
									maxX = bounds.max.x + child.position.x + margin;
								}
								if (bounds.min.z + child.position.z - margin < minZ || minZ == -10000f)
								{
									minZ = bounds.min.z + child.position.z - margin;
								}
								if (bounds.max.z + child.position.z + margin > maxZ || maxZ == -10000f)
								{
									maxZ = bounds.max.z + child.position.z + margin;
								}
							}
						}
					}
					// Clamps the rectangle to the terrain's world area so indices stay near the
					// heightmap.
					if (minX < this.OOOCQQQQOQ)
					{
						minX = this.OOOCQQQQOQ;
					}
					if (maxX > this.OOOCQQQQOQ + this.ODQDCQQDOD.size.x)
					{
						maxX = this.OOOCQQQQOQ + this.ODQDCQQDOD.size.x;
					}
					if (minZ < this.OCDQOODCQC)
					{
						minZ = this.OCDQOODCQC;
					}
					if (maxZ > this.OCDQOODCQC + this.ODQDCQQDOD.size.z)
					{
						maxZ = this.OCDQOODCQC + this.ODQDCQQDOD.size.z;
					}
					Vector3 center;
					center.x = minX + (maxX - minX) / 2f;
					center.z = minZ + (maxZ - minZ) / 2f;
					center.y = 0f;
					this.OQCCCODDCD = center;
					// World centre to heightmap index. For example, centre x 20, origin 0 and cell
					// 1.953125 give 10.24, truncated to 10.
					int centerX = (int)((center.x - this.OOOCQQQQOQ) / this.OCCQODCCOQ);
					int centerZ = (int)((center.z - this.OCDQOODCQC) / this.OOCQCQDCOD);
					// Cells spanned by the rectangle plus padding of 2 * ODODDQQODO +
					// startHeightAdjustAt. For example, width 20 with padding 5.52 and cell
					// 1.953125 gives 13.07, truncated to 13.
					int countX = (int)((maxX - minX + (2f * this.ODODDQQODO + this.startHeightAdjustAt)) / this.OCCQODCCOQ);
					int countZ = (int)((maxZ - minZ + (2f * this.ODODDQQODO + this.startHeightAdjustAt)) / this.OOCQCQDCOD);
					ArrayList points = new ArrayList();
					// A false result from this step aborts with false before any height is
					// changed.
					if (!this.OOOCODQDQQ())
					{
						result = false;
						return result;
					}
					for (int z = 0; z < countZ; z++)
					{
						for (int x = 0; x < countX; x++)
						{
							tPoint point = new tPoint();
							// Centres the grid on the centre index. With centreX 10 and countX 13,
							// x runs from (int)3.5 = 3 to (int)15.5 = 15.
							point.x = (int)((double)centerX - (double)countX * 0.5 + (double)x);
							point.z = (int)((double)centerZ - (double)countZ * 0.5 + (double)z);
							points.Add(point);
						}
					}
					if (OCQDDQOCOO.debugFlag)
					{
						Debug.Log("pass 125 true");
					}
					int hitCount = 0;
					foreach (tPoint point in points)
					{
						// Indices outside the heightmap are skipped, since the padded grid can
						// reach past the terrain edge.
						if (point.x >= 0 && point.x < this.ODQDCQQDOD.heightmapWidth && point.z >= 0 && point.z < this.ODQDCQQDOD.heightmapHeight)
						{
							// OQCQOQQQOD is a flat row-major array (z * width + x) of heights
							// normalized to terrain size.y.
							float height = this.OQCQOQQQOD[point.z * this.ODQDCQQDOD.heightmapWidth + point.x];
							Vector3 rayOrigin;
							rayOrigin.x = this.terrain.gameObject.transform.position.x + (float)point.x * this.OCCQODCCOQ;
							rayOrigin.y = this.terrain.gameObject.transform.position.y + height * this.ODQDCQQDOD.size.y;
							rayOrigin.z = this.terrain.gameObject.transform.position.z + (float)point.z * this.OOCQCQDCOD;
							// int.MinValue has only bit 31 set, so the ray hits only colliders on
							// layer 31.
							LayerMask layerMask = int.MinValue;
							// Starting 100 above the current surface with length 410, the ray
							// reaches 310 below it.
							rayOrigin.y = rayOrigin.y + 100f;
							if (Physics.Raycast(rayOrigin, -Vector3.up, out this.bl, 410f, layerMask))
							{
								// Hit height minus lowerPath, normalized to the terrain. For
								// example, a hit at 52, lowerPath 2, terrain y 0 and size.y 600
								// give 50 / 600 ≈ 0.083. The else branch doubles it first: (100 -
								// 0) / 600 ≈ 0.167.
								float newHeight = this.bl.point.y - this.lowerPath;
								if (OCCDCDCODQ.ODCCQCODDC == this.OCDQQDDCOQ)
								{
									newHeight = (newHeight - this.terrain.gameObject.transform.position.y) / this.ODQDCQQDOD.size.y;
								}
								else
								{
									newHeight = (newHeight * 2f - this.terrain.gameObject.transform.position.y) / this.ODQDCQQDOD.size.y;
								}
								this.OQCQOQQQOD[point.z * this.ODQDCQQDOD.heightmapWidth + point.x] = newHeight;
								// Packs x index into x, z index into y and normalized height into
								// z.
								Vector3 change = Vector3.zero;
								change.x = (float)point.x;
								change.y = (float)point.z;
								change.z = newHeight;
								changedPoints.Add(change);
								hitCount++;
							}
						}
					}
					if (OCQDDQOCOO.debugFlag)
					{
						Debug.Log("pass 121 " + hitCount);
					}
					if (!this.OCODCODQCC())
					{
						result = false;
						return result;
					}
					// Copies the flat array into the [row = z, column = x] layout SetHeights
					// takes, writing the whole terrain at once.
					float[,] heights = this.ODQDCQQDOD.GetHeights(0, 0, this.ODQDCQQDOD.heightmapWidth, this.ODQDCQQDOD.heightmapHeight);
					for (int row = 0; row < this.ODQDCQQDOD.heightmapHeight; row++)
					{
						for (int column = 0; column < this.ODQDCQQDOD.heightmapWidth; column++)
						{
							heights[row, column] = this.OQCQOQQQOD[row * this.ODQDCQQDOD.heightmapWidth + column];
						}
					}
					this.ODQDCQQDOD.SetHeights(0, 0, heights);
				}
				// heightChanges gathers changes from all terrains processed.
				this.heightChanges = new Vector3[changedPoints.Count];
				for (int k = 0; k < changedPoints.Count; k++)
				{
					this.heightChanges[k] = (Vector3)changedPoints[k];
				}
				this.OCDQCQOQDQ(false, objs);
				if (this.objectType == 1)
				{
					this.OQDCDOQODQ = 0;
					this.OOOOQDDDOC = true;
					new OCDQDCQDQQ().l(true, 0f, new ArrayList(), -1, 1f, this, 0);
				}
				if (this.road != null)
				{
					this.road.active = true;
				}
				this.applySplatmap = false;
				this.terrainRendered = true;
				result = (!this.ODODQQCCQC || true);
			}
			catch
			{
				// Any exception turns into false rather than propagating.
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Works like ODCDOOODCD, with extra steps before shaping. It stores r in raise and puts
		/// marker parts and the road on layer 30. It lifts segment edge points and rebuilds the
		/// road. It backs up segments, splat and heights under names from bv, and registers a
		/// RenderedObjects record. Bounds come from the meshes of parts under this.obj's Markers,
		/// widened per part. On success layers return to 31 and vegetation handling runs if
		/// requested. An exception after the first layer switch leaves them on layer 30 and returns
		/// false.
		/// </summary>
		public bool OOOQCOQCDD(Vector3 pos, float r, Transform thisObj, bool ct, List<Transform> objs, bool nHandleVegetation)
		{
			bool result;
			try
			{
				this.ODOOQCOCQQ = objs;
				this.ODODQQCCQC = nHandleVegetation;
				ArrayList changedPoints = new ArrayList();
				this.specialRoadMaterial = false;
				this.raise = r;
				// While shaping, marker parts and the road sit on layer 30, outside the layer-31
				// raycast mask.
				this.SetMarkerAndRoadLayer(objs, 30);
				if (OCQDDQOCOO.debugFlag)
				{
					Debug.Log("pass 121 true");
				}
				for (int i = 0; i < OODDCDCOQO.terrains.Length; i++)
				{
					if (OODDCDCOQO.terrains.Length > 1 && OODDCDCOQO.selectedTerrain == 0)
					{
						OODDCDCOQO.terrain = OODDCDCOQO.terrains[i];
					}
					OODDCDCOQO.GetTerrainInfo(out this.OOOCQQQQOQ, out this.OCDQOODCQC, out this.OCCQODCCOQ, out this.OOCQCQDCOD);
					this.OOQDDDOCDC();
					this.OCOQQOQCQD();
					if (!this.OCOCCQQQOC())
					{
						result = false;
						return result;
					}
					// Segment 0 is skipped, as are the first point of segment 1 and the last point
					// of the last segment.
					for (int j = 1; j < this.OQOOQQCDQD.Count; j++)
					{
						OQCOCDCODC segment = this.OQOOQQCDQD[j];
						for (int k = 0; k < segment.OQCCODCCOC.Count; k++)
						{
							if (j > 1 || k > 0)
							{
								if (j < this.OQOOQQCDQD.Count - 1 || k < segment.OQCCODCCOC.Count - 1)
								{
									LayerMask layerMask = int.MinValue;
									// OQCCODCCOC and OQCOODCCCQ are parallel point lists indexed
									// by k. Each point is dropped onto a layer-31 surface cast
									// from 20 above, or restored to its own height on a miss.
									Vector3 firstPoint = segment.OQCCODCCOC[k];
									firstPoint.y = firstPoint.y + 20f;
									if (Physics.Raycast(firstPoint, -Vector3.up, out this.bl, 30f, layerMask))
									{
										float firstHeight = this.bl.point.y;
										firstPoint.y = firstHeight;
									}
									else
									{
										firstPoint.y = firstPoint.y - 20f;
									}
									Vector3 secondPoint = segment.OQCOODCCCQ[k];
									secondPoint.y = secondPoint.y + 20f;
									if (Physics.Raycast(secondPoint, -Vector3.up, out this.bl, 410f, layerMask))
									{
										float secondHeight = this.bl.point.y;
										secondPoint.y = secondHeight;
									}
									else
									{
										secondPoint.y = secondPoint.y - 20f;
									}
									// Both points are raised by the same amount. For example, a
									// difference of 2 with OQQDQQDOCQ of 4 lifts each by 2 / 100 =
									// 0.02.
									float heightDifference = Mathf.Abs(firstPoint.y - secondPoint.y);
									if (heightDifference != 0f)
									{
										float offset = heightDifference / (this.OQQDQQDOCQ * 25f);
										firstPoint.y = firstPoint.y + offset;
										secondPoint.y = secondPoint.y + offset;
									}
									// Vector3 is a struct, so the adjusted copies must be written
									// back into the lists.
									segment.OQCCODCCOC[k] = firstPoint;
									segment.OQCOODCCCQ[k] = secondPoint;
								}
							}
						}
					}
					if (OCQDDQOCOO.debugFlag)
					{
						Debug.Log("pass 122 true");
					}
					this.RoadOOCQOQODQD(1, 12, "", true);
					ERFileManager.OOCCCCDQCD(this.OQOOQQCDQD, Directory.GetCurrentDirectory() + "/EasyRoads3D/" + this.bv + "/OCCOCCDCOO.backup");
					// C4AA1 is cleared along with bz before these two calls, so they run once
					// until it is set again.
					if (this.C4AA1)
					{
						this.C4AA1 = false;
						this.bz = false;
						this.OCDQQCCQCO();
						this.OOODODODOO();
					}
					if (OCQDDQOCOO.debugFlag)
					{
						Debug.Log("pass 123 true");
					}
					// One record is reused across passes and appended to the controller's list on
					// each pass of the terrain loop.
					if (this.B4AAA == null)
					{
						this.B4AAA = new RenderedObjects();
					}
					this.B4AAA.ODODQCOQOD = this.bv;
					this.B4AAA.OOOCOCOQDD = this;
					this.B4AAA.obj = this.obj.gameObject;
					if (this.roadObjectScript.erController.ODQQQCQCQO == null)
					{
						this.roadObjectScript.erController.ODQQQCQCQO = new List<RenderedObjects>();
					}
					this.roadObjectScript.erController.ODQQQCQCQO.Add(this.B4AAA);
					// Splat and height snapshots are kept in the record before the terrain is
					// changed.
					this.B4AAA.map = this.ODQDCQQDOD.GetAlphamaps(0, 0, this.ODQDCQQDOD.alphamapHeight, this.ODQDCQQDOD.alphamapWidth);
					this.B4AAA.heightMap = this.ODQDCQQDOD.GetHeights(0, 0, this.ODQDCQQDOD.heightmapWidth, this.ODQDCQQDOD.heightmapHeight);
					OODDCDCOQO.ODQQDCOCCD(this.terrain, string.Concat(new string[]
					{
						Directory.GetCurrentDirectory(),
						"/EasyRoads3D/",
						OODDCDCOQO.ODDQCQQCQD(this.terrain),
						"/",
						this.B4AAA.ODODQCOQOD,
						"_splatMap"
					}));
					OODDCDCOQO.ODQCCODCOC(this.terrain, string.Concat(new string[]
					{
						Directory.GetCurrentDirectory(),
						"/EasyRoads3D/",
						OODDCDCOQO.ODDQCQQCQD(this.terrain),
						"/",
						this.B4AAA.ODODQCOQOD,
						"_heightmap.backup"
					}));
					if (OCQDDQOCOO.debugFlag)
					{
						Debug.Log("pass 124 true");
					}
					if (this.road != null)
					{
						this.road.active = false;
					}
					float minX = 100000f;
					float maxX = -100000f;
					float minZ = 100000f;
					float maxZ = -100000f;
					if (OCCDCDCODQ.OCQQOCOQDC == -1)
					{
						result = true;
						return result;
					}
					// markerIndex pairs each part, in traversal order, with the segment at the
					// same index in OQOOQQCDQD, so part count and segment count must line up.
					int markerIndex = 0;
					float margin = 0f;
					foreach (object childObject in this.obj)
					{
						Transform child = (Transform)childObject;
						if (child.name == "Markers")
						{
							foreach (object markerObject in child)
							{
								Transform marker = (Transform)markerObject;
								foreach (object partObject in marker)
								{
									Transform part = (Transform)partObject;
									OQCOCDCODC markerData = this.OQOOQQCDQD[markerIndex];
									// Margin is half the larger side total. For example, rs + ri =
									// 4 against ls + li = 3 gives a margin of 2.
									if (markerData.rs + markerData.ri > markerData.ls + markerData.li)
									{
										margin = (markerData.rs + markerData.ri) / 2f;
									}
									else
									{
										margin = (markerData.ls + markerData.li) / 2f;
									}
									MeshFilter meshFilter = (MeshFilter)part.GetComponent(typeof(MeshFilter));
									Mesh sharedMesh = meshFilter.sharedMesh;
									Bounds meshBounds = sharedMesh.bounds;
									if (meshBounds.min.x + part.position.x - margin < minX || minX == -10000f)
									{
										minX = meshBounds.min.x + part.position.x - margin;
									}
									if (meshBounds.max.x + part.position.x + margin > maxX || maxX == -10000f)
									{
										maxX = meshBounds.max.x + part.position.x + margin;
									}
									if (meshBounds.min.z + part.position.z - margin < minZ || minZ == -10000f)
									{
										minZ = meshBounds.min.z + part.position.z - margin;
									}
									if (meshBounds.max.z + part.position.z + margin > maxZ || maxZ == -10000f)
									{
										maxZ = meshBounds.max.z + part.position.z + margin;
									}
									markerIndex++;
								}
							}
						}
					}
					if (minX < this.OOOCQQQQOQ)
					{
						minX = this.OOOCQQQQOQ;
					}
					if (maxX > this.OOOCQQQQOQ + this.ODQDCQQDOD.size.x)
					{
						maxX = this.OOOCQQQQOQ + this.ODQDCQQDOD.size.x;
					}
					if (minZ < this.OCDQOODCQC)
					{
						minZ = this.OCDQOODCQC;
					}
					if (maxZ > this.OCDQOODCQC + this.ODQDCQQDOD.size.z)
					{
						maxZ = this.OCDQOODCQC + this.ODQDCQQDOD.size.z;
					}
					// The centre is written straight into OQCCCODDCD, then turned into heightmap
					// indices as in ODCDOOODCD.
					this.OQCCCODDCD.x = minX + (maxX - minX) / 2f;
					this.OQCCCODDCD.z = minZ + (maxZ - minZ) / 2f;
					this.OQCCCODDCD.y = 0f;
					int centerX = (int)((this.OQCCCODDCD.x - this.OOOCQQQQOQ) / this.OCCQODCCOQ);
					int centerZ = (int)((this.OQCCCODDCD.z - this.OCDQOODCQC) / this.OOCQCQDCOD);
					int countX = (int)((maxX - minX + (2f * this.ODODDQQODO + this.startHeightAdjustAt)) / this.OCCQODCCOQ);
					int countZ = (int)((maxZ - minZ + (2f * this.ODODDQQODO + this.startHeightAdjustAt)) / this.OOCQCQDCOD);
					ArrayList points = new ArrayList();
					if (!this.OOOCODQDQQ())
					{
						result = false;
						return result;
					}
					for (int z = 0; z < countZ; z++)
					{
						for (int x = 0; x < countX; x++)
						{
							tPoint point = new tPoint();
							point.x = (int)((double)centerX - (double)countX * 0.5 + (double)x);
							point.z = (int)((double)centerZ - (double)countZ * 0.5 + (double)z);
							points.Add(point);
						}
					}
					if (OCQDDQOCOO.debugFlag)
					{
						Debug.Log("pass 125 true");
					}
					int hitCount = 0;
					// change is reused, but Add boxes a copy of the struct each time, so every
					// entry keeps its own values.
					Vector3 change = Vector3.zero;
					foreach (tPoint point in points)
					{
						if (point.x >= 0 && point.x < this.ODQDCQQDOD.heightmapWidth && point.z >= 0 && point.z < this.ODQDCQQDOD.heightmapHeight)
						{
							float height = this.OQCQOQQQOD[point.z * this.ODQDCQQDOD.heightmapWidth + point.x];
							Vector3 rayOrigin;
							rayOrigin.x = this.terrain.gameObject.transform.position.x + (float)point.x * this.OCCQODCCOQ;
							rayOrigin.y = this.terrain.gameObject.transform.position.y + height * this.ODQDCQQDOD.size.y;
							rayOrigin.z = this.terrain.gameObject.transform.position.z + (float)point.z * this.OOCQCQDCOD;
							LayerMask layerMask = int.MinValue;
							rayOrigin.y = rayOrigin.y + 100f;
							if (Physics.Raycast(rayOrigin, -Vector3.up, out this.bl, 410f, layerMask))
							{
								float newHeight = this.bl.point.y - this.lowerPath;
								if (OCCDCDCODQ.ODCCQCODDC == this.OCDQQDDCOQ)
								{
									newHeight = (newHeight - this.terrain.gameObject.transform.position.y) / this.ODQDCQQDOD.size.y;
								}
								else
								{
									newHeight = (newHeight * 2f - this.terrain.gameObject.transform.position.y) / this.ODQDCQQDOD.size.y;
								}
								this.OQCQOQQQOD[point.z * this.ODQDCQQDOD.heightmapWidth + point.x] = newHeight;
								change.x = (float)point.x;
								change.y = (float)point.z;
								change.z = newHeight;
								changedPoints.Add(change);
								hitCount++;
							}
						}
					}
					if (OCQDDQOCOO.debugFlag)
					{
						Debug.Log("pass 121 " + hitCount);
					}
					if (!this.OCODCODQCC())
					{
						result = false;
						return result;
					}
					float[,] heights = this.ODQDCQQDOD.GetHeights(0, 0, this.ODQDCQQDOD.heightmapWidth, this.ODQDCQQDOD.heightmapHeight);
					for (int row = 0; row < this.ODQDCQQDOD.heightmapHeight; row++)
					{
						for (int column = 0; column < this.ODQDCQQDOD.heightmapWidth; column++)
						{
							heights[row, column] = this.OQCQOQQQOD[row * this.ODQDCQQDOD.heightmapWidth + column];
						}
					}
					this.ODQDCQQDOD.SetHeights(0, 0, heights);
				}
				this.heightChanges = new Vector3[changedPoints.Count];
				for (int n = 0; n < changedPoints.Count; n++)
				{
					this.heightChanges[n] = (Vector3)changedPoints[n];
				}
				this.OCDQCQOQDQ(false, null);
				if (this.objectType == 1)
				{
					this.OQDCDOQODQ = 0;
					this.OOOOQDDDOC = true;
					new OCDQDCQDQQ().l(true, 0f, new ArrayList(), -1, 1f, this, 0);
				}
				if (this.road != null)
				{
					this.road.active = true;
				}
				this.applySplatmap = false;
				// Marker parts and the road go back to layer 31 once shaping is done.
				this.SetMarkerAndRoadLayer(objs, 31);
				this.terrainRendered = true;
				// Both branches return true. The vegetation step runs only when nHandleVegetation
				// was set.
				if (this.ODODQQCCQC)
				{
					this.OOQOQCQODQ();
					result = true;
					return result;
				}
				result = true;
			}
			catch
			{
				// Any exception returns false, including those after terrains were already
				// written.
				result = false;
			}
			return result;
		}
	}
}
