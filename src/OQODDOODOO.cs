/*
 * Builds and keeps up the side objects placed along a path of segments in a Unity scene. Each side
 * object is described by a record in the shared list OQDDQCOODC, and that list is loaded from and
 * saved to a pipe-separated text store. A record drives either a mesh extruded from its 2D profile
 * nodes or copies of a prefab set at intervals. OODCCQCOQD must run before anything indexes
 * OQDDQCOODC. The property setters reload the list, change one record, write every record back
 * through ODDQDCDDCO and delete the generated children of that side object. OODQQDDQQD hands a
 * record to OQQQDODOOO, which builds the geometry, places start, end and interval objects, and can
 * merge meshes by material and weld vertices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace EasyRoads3D
{
		public static class OQODDOODOO
		{
				public static int counter;
				/// <summary>
				/// Set by ODCODCDDCD to the shared material of the matched side object, and only
				/// when the record has a non-empty textureGUID; otherwise it is left null.
				/// </summary>
				public static Material mainMaterial;

				/// <summary>
				/// Searches every child of obj named "Side Objects" for grandchildren named
				/// objectname, and the last match wins. It then creates a new "Container" under
				/// that match and returns the match and the container, in that order. index is not
				/// read. With no match, element 0 is null and the container gets no parent.
				/// </summary>
				public static Transform[] ODCODCDDCD (string objectname, Transform obj, ODODDQQO so, int index)
				{
						Transform sideObject = null;
						// Reset on every call so a material from an earlier lookup cannot survive
						// a call where textureGUID is empty.
						OQODDOODOO.mainMaterial = null;
						Transform[] result;
						foreach (Transform child in obj as Transform) {
								if (child.name == "Side Objects") {
										foreach (Transform item in child) {
												if (item.name == objectname) {
														sideObject = item;
														if (so.textureGUID != "") {
																MeshRenderer meshRenderer = sideObject.transform.GetComponent (typeof(MeshRenderer)) as MeshRenderer;
																OQODDOODOO.mainMaterial = meshRenderer.sharedMaterial;
														}
												}
										}
								}
						}
						// A new container is created on every call, including calls that only need
						// element 0, such as the one in ODDQDCDDCO(Transform, int[]).
						GameObject container = new GameObject ("Container");
						container.name = "Container";
						container.transform.parent = sideObject;
						result = new Transform[] {
								sideObject,
								container.transform
						};
						return result;
				}

				/// <summary>
				/// Refills the shared OQDDQCOODC from the reader supplied by ODDODDDCQQ.OCQCCOOODO,
				/// with one record per line. It returns that same list object, not a copy. If no
				/// reader is returned, the list is left empty.
				/// </summary>
				public static ArrayList OODCCQCOQD ()
				{
						// Clearing first means repeated loads replace records instead of appending
						// duplicates.
						OQDDQCOODC.Clear ();
						StreamReader reader = ODDODDDCQQ.OCQCCOOODO ();
						if (reader != null) {
								string line = reader.ReadLine ();
								// Reading stops at end of stream or at the first empty line, so
								// any lines after a blank one are ignored.
								while (line != null && line != "") {
										string[] fields = line.Split (new char[] {
												"|" [0]
										});
										ODODDQQO so = new ODODDQQO ();
										so.name = fields [0];
										so.id = fields [1];
										// int.Parse and indexing fields[0] to fields[14] make the
										// first 15 fields mandatory, and a shorter or malformed
										// line throws here, before the reader is closed.
										so.objectType = int.Parse (fields [2]);
										so.ODQQDDQCOC = fields [3];
										so.textureGUID = fields [4];
										so.m_distance = OOODCOOOOQ.flParse (fields [5]);
										so.uvx = OOODCOOOOQ.flParse (fields [6]);
										so.uvy = OOODCOOOOQ.flParse (fields [7]);
										so.position = int.Parse (fields [8]);
										so.splinePosition = OOODCOOOOQ.flParse (fields [9]);
										so.selectedRotation = int.Parse (fields [10]);
										// Field 11 holds the profile nodes in the "x y/" text form
										// produced by ODCDDOCODQ; OCCQQOODOO turns it into a list
										// of Vector2.
										so.nodeList = OQODDOODOO.OCCQQOODOO (fields [11]);
										so.OQCOCOCQCC = fields [12];
										so.OCCOOQQCOO = fields [13];
										so.align = fields [14];
										// Fields 15 to 17 are optional flags. Only the exact text
										// "True" sets a flag; any other text clears it, and a
										// missing field leaves the record's default. ODDQDCDDCO
										// writes bools through string.Concat as "True" or "False",
										// so saved files read back unchanged.
										if (fields.Length >= 16) {
												if (fields [15] == "True") {
														so.weld = true;
												} else {
														so.weld = false;
												}
										}
										if (fields.Length >= 17) {
												if (fields [16] == "True") {
														so.combine = true;
												} else {
														so.combine = false;
												}
										}
										if (fields.Length >= 18) {
												if (fields [17] == "True") {
														so.OCCOODOCDQ = true;
												} else {
														so.OCCOODOCDQ = false;
												}
										}
										OQDDQCOODC.Add (so);
										line = reader.ReadLine ();
								}
								reader.Close ();
						}
						return OQDDQCOODC;
				}

				/// <summary>
				/// Returns the id of each record in list order; every element of arr must be an
				/// ODODDQQO or the cast throws.
				/// </summary>
				public static string[] OQCOQCDDDO (ArrayList arr)
				{
						string[] result = new string[arr.Count];
						for (int i = 0; i < arr.Count; i++) {
								ODODDQQO so = (ODODDQQO)arr [i];
								result [i] = so.id;
						}
						return result;
				}

				/// <summary>
				/// Same as OQCOQCDDDO but collects each record's name, keeping the order of arr.
				/// </summary>
				public static string[] OCCDCQDQOQ (ArrayList arr)
				{
						string[] result = new string[arr.Count];
						for (int i = 0; i < arr.Count; i++) {
								ODODDQQO so = (ODODDQQO)arr [i];
								result [i] = so.name;
						}
						return result;
				}

				public static void OOOODCCQDC (OCQOQOOQCO OQQQQQCCDQ, Transform obj, ArrayList param, bool OOQDOOQQ, int[] activeODODDQQO, float raise)
				{
						OQODDOODOO.OODCCQCOQD ();
				}

				/// <summary>
				/// Builds side object number num from the loaded OQDDQCOODC and returns its
				/// GameObject, or null when nothing was built. OODCCQCOQD must have filled the list
				/// first.
				/// </summary>
				public static GameObject OODQQDDQQD (OCQOQOOQCO OQQQQQCCDQ, Transform obj, ArrayList param, bool OOQDOOQQ, int num, float raise, GameObject goi, GameObject OQCDOCDDQO, GameObject OQDCQCDCDO)
				{
						Transform transform = null;
						ArrayList segments = OQQQQQCCDQ.ODQDOCOCQQ;
						ODODDQQO so = (ODODDQQO)OQODDOODOO.OQDDQCOODC [num];
						// A record with objectType 0 is only built when its ODQQDDQCOC is
						// non-empty; every other objectType is always passed on.
						if (so.objectType == 0) {
								if (so.ODQQDDQCOC != "") {
										transform = OQQQDODOOO (so, segments, obj, OQQQQQCCDQ, param, OOQDOOQQ, num, raise, goi, OQCDOCDDQO, OQDCQCDCDO);
								}
						} else {
								transform = OQQQDODOOO (so, segments, obj, OQQQQQCCDQ, param, OOQDOOQQ, num, raise, goi, OQCDOCDDQO, OQDCQCDCDO);
						}
						if (transform == null) {
								return null;
						}
						return transform.gameObject;
				}

				public static Transform OQQQQCQOQO (ODODDQQO so, ArrayList ODQDOCOCQQ, Transform obj, ArrayList param, bool OOQDOOQQ, int sideObjectNum)
				{
						return null;
				}

				/// <summary>
				/// Produces the geometry for one side object. For objectType other than 0, it
				/// extrudes the record's profile nodes along the points of segments 1 onward into a
				/// mesh on the side object. For objectType 0, it only instantiates goi at spaced
				/// spline points. param holds three entries per segment: at 3i an active bool[], at
				/// 3i+1 an offset float[], and at 3i+2 an enabled bool[], each indexed by
				/// sideObjectNum. When OOQDOOQQ is set, the last segment reads the entries of
				/// segment 0 instead.
				/// </summary>
				public static Transform OQQQDODOOO (ODODDQQO so, ArrayList ODQDOCOCQQ, Transform obj, OCQOQOOQCO OQQQQQCCDQ, ArrayList param, bool OOQDOOQQ, int sideObjectNum, float raise, GameObject goi, GameObject OQCDOCDDQO, GameObject OQDCQCDCDO)
				{
						Transform transform = null;
						// Nothing is built for a mesh-type record with no profile nodes. So
						// whenever objectType is not 0, nodes is non-empty and nodeRatios[0] below
						// exists.
						if (so.nodeList.Count > 0 || so.objectType == 0) {
								// The container collects every instantiated copy, so the combine
								// step can find those copies and then delete them in one call.
								Transform[] array = OQODDOODOO.ODCODCDDCD (so.name, obj, so, sideObjectNum);
								transform = array [0];
								Transform container = array [1];
								ArrayList nodes = new ArrayList ();
								nodes.AddRange (so.nodeList);
								OQQOQCDQQO segment = (OQQOQCDQQO)ODQDOCOCQQ [1];
								Vector3 previous = Vector3.zero;
								float distance = 0f;
								// nodeRatios[n] is the fraction of the profile's total 2D length
								// reached at node n, and it becomes the U texture coordinate. For
								// nodes (0,0), (0,1) and (1,1), the lengths are 1 and 1, the total
								// is 2, and the ratios are 0, 0.5 and 1. For objectType 0 every
								// ratio stays 0.
								float[] nodeRatios = new float[nodes.Count];
								if (so.objectType != 0) {
										for (int i = 0; i < nodes.Count - 1; i++) {
												distance += Vector2.Distance ((Vector2)nodes [i], (Vector2)nodes [i + 1]);
										}
										nodeRatios [0] = 0f;
										float partial = 0f;
										for (int j = 1; j < nodes.Count; j++) {
												partial += Vector2.Distance ((Vector2)nodes [j - 1], (Vector2)nodes [j]);
												nodeRatios [j] = partial / distance;
										}
								}
								ArrayList splinePoints = new ArrayList ();
								// Spline points are only needed when positions come from the
								// spline: position 2, or the prefab-only objectType 0. They are
								// generated from one lateral offset and one enabled flag per
								// segment.
								if (so.position == 2 || so.objectType == 0) {
										float[] offsets = new float[ODQDOCOCQQ.Count];
										bool[] enabled = new bool[ODQDOCOCQQ.Count];
										// k advances by 3, so k/3 is the segment index, and
										// segment 0 is included even though the main loop starts
										// at 1. With 3 segments, k takes the values 0, 3 and 6,
										// reading param[1..2], param[4..5] and param[7..8]. When
										// OOQDOOQQ is set, the last segment reads param[1..2]
										// instead.
										for (int k = 0; k < offsets.Length * 3; k += 3) {
												float[] segmentOffsets = null;
												bool[] segmentEnabled = null;
												if (!OOQDOOQQ || k / 3 < offsets.Length - 1) {
														segmentOffsets = (param [k + 1] as float[]);
														segmentEnabled = (param [k + 2] as bool[]);
														enabled [k / 3] = segmentEnabled [sideObjectNum];
												} else {
														if (OOQDOOQQ && k / 3 == offsets.Length - 1) {
																segmentOffsets = (param [1] as float[]);
																segmentEnabled = (param [2] as bool[]);
																enabled [k / 3] = segmentEnabled [sideObjectNum];
														}
												}
												offsets [k / 3] = segmentOffsets [sideObjectNum];
										}
										splinePoints = OQQQQQCCDQ.OODDQQODCQ (offsets, enabled);
								}
								ArrayList vertexList = new ArrayList ();
								ArrayList uvList = new ArrayList ();
								ArrayList triangleList = new ArrayList ();
								int nodeCount = so.nodeList.Count;
								// Rows are always adjacent in the vertex list, so a quad joins row
								// r to row r+1.
								int rowStep = 1;
								Vector3 position = Vector3.zero;
								distance = 0f;
								Vector3 sideDirection = Vector3.zero;
								Vector3 crossDirection = Vector3.zero;
								bool active = true;
								// pointIndex walks splinePoints across all segments together. row
								// counts emitted vertex rows. gap is the distance since the last
								// placement. place forces the next spline point to be placed.
								int pointIndex = 0;
								int row = 0;
								float gap = 0f;
								bool place = true;
								bool wasActive = false;
								// Without OOQDOOQQ, wasActive starts false, so the first active
								// point raises addStart. With it, the flag of the segment read for
								// the last segment (param[0]) is used, as if that segment had just
								// been walked.
								if (OOQDOOQQ) {
										bool[] firstEnabled = (bool[])param [0];
										wasActive = firstEnabled [sideObjectNum];
								}
								GameObject instance = null;
								// raise arrives in hundredths of a unit: a value of 50 lifts by
								// 0.5.
								raise /= 100f;
								bool addEnd = false;
								bool addStart = false;
								Vector3 lastPosition = Vector3.zero;
								// Segment 0 is skipped. Each remaining segment supplies per-point
								// lists: ptsArray, plus OCCCDCCOQC and OCQQQQDQCC, which give the
								// two edge points used below.
								for (int l = 1; l < ODQDOCOCQQ.Count; l++) {
										segment = (OQQOQCDQQO)ODQDOCOCQQ [l];
										bool[] segmentActive = null;
										// The active flags of the last segment come from param[0]
										// when OOQDOOQQ is set, matching the wrap used for spline
										// offsets.
										if (!OOQDOOQQ || l < ODQDOCOCQQ.Count - 1) {
												segmentActive = (param [l * 3] as bool[]);
										} else {
												if (OOQDOOQQ && l == ODQDOCOCQQ.Count - 1) {
														segmentActive = (param [0] as bool[]);
												}
										}
										if (!segmentActive [sideObjectNum]) {
												active = false;
										} else {
												active = true;
										}
										for (int m = 0; m < segment.OCQQQQDQCC.Count; m++) {
												instance = null;
												// The travel direction runs from the previous point
												// to the current one, taken on ptsArray for
												// positions 0 and 1 and on the spline points for
												// position 2.
												if (so.position != 2) {
														sideDirection = (Vector3)segment.ptsArray [m] - previous;
														sideDirection = sideDirection.normalized;
												} else {
														sideDirection = (Vector3)splinePoints [pointIndex] - previous;
														sideDirection = sideDirection.normalized;
												}
												// Both edge points are dropped onto the active
												// terrain. crossDirection is the unit vector from
												// the OCCCDCCOQC point to the OCQQQQDQCC point, and
												// each profile node's x is laid out along it.
												Vector3 edgeA = (Vector3)segment.OCCCDCCOQC [m];
												edgeA.y = UnityEngine.Terrain.activeTerrain.SampleHeight (edgeA);
												Vector3 edgeB = (Vector3)segment.OCQQQQDQCC [m];
												edgeB.y = UnityEngine.Terrain.activeTerrain.SampleHeight (edgeB);
												edgeB = edgeB - edgeA;
												crossDirection = edgeB.normalized;
												// previous is still zero only at the very first
												// point. The direction is then taken forward from
												// point m to m+1, and previous is set to m+1. This
												// needs at least two points in the first walked
												// segment.
												if (previous == Vector3.zero) {
														previous = (Vector3)segment.ptsArray [m + 1];
														sideDirection = ((Vector3)segment.ptsArray [m + 1] - (Vector3)segment.ptsArray [m]);
														sideDirection = sideDirection.normalized;
												}
												Vector3 forward = sideDirection;
												// Rotates the travel direction 90 degrees in the
												// horizontal plane: (x, y, z) becomes (z, 0, -x).
												// Later it is turned back, as (-z, 0, x), to face
												// placed copies along the path.
												sideDirection = new Vector3 (sideDirection.z, 0f, -sideDirection.x);
												sideDirection = sideDirection.normalized;
												// up is perpendicular to both the cross direction
												// and the travel direction, so it follows the
												// terrain's bank and slope.
												Vector3 up = -Vector3.Cross (crossDirection, forward);
												// With align "0", forward is flattened so end and
												// start objects stay level along the path.
												if (so.align == "0") {
														forward.y = 0f;
												}
												// An end object is due when the side object switches
												// from active to inactive.
												if (!active) {
														if (wasActive) {
																addEnd = true;
														}
												}
												// Position 0 anchors each row at the OCCCDCCOQC edge
												// point, and position 1 at the OCQQQQDQCC edge
												// point. Both lift it by raise and accumulate path
												// length for the V coordinate.
												if (so.position == 0 && so.objectType != 0) {
														distance += Vector3.Distance (previous, (Vector3)segment.ptsArray [m]);
														gap += Vector3.Distance (previous, (Vector3)segment.ptsArray [m]);
														position = (Vector3)segment.OCCCDCCOQC [m];
														position.y = position.y + raise;
														previous = (Vector3)segment.ptsArray [m];
												} else {
														if (so.position == 1 && so.objectType != 0) {
																distance += Vector3.Distance (previous, (Vector3)segment.ptsArray [m]);
																gap += Vector3.Distance (previous, (Vector3)segment.ptsArray [m]);
																position = (Vector3)segment.OCQQQQDQCC [m];
																position.y = position.y + raise;
																previous = (Vector3)segment.ptsArray [m];
														} else {
																// When a segment starts active after an inactive
																// stretch, the spacing restarts and the first point
																// of the new run is placed at once.
																if (active && !wasActive && m == 0) {
																		gap = 0f;
																		place = true;
																}
																distance += Vector3.Distance (previous, (Vector3)splinePoints [pointIndex]);
																gap += Vector3.Distance (previous, (Vector3)splinePoints [pointIndex]);
																// A point is placed when the distance since the last
																// placement reaches m_distance, at the first spline
																// point, or when placement is forced. With
																// m_distance 5 and points 2 apart, the gap runs 2,
																// then 4, then 6, so every third point after a
																// placement is used.
																if (gap >= so.m_distance || pointIndex == 0 || place) {
																		position = (Vector3)splinePoints [pointIndex];
																		position.y = UnityEngine.Terrain.activeTerrain.SampleHeight (position);
																		gap = 0f;
																		place = true;
																		// A copy of goi is made only when ODQQDDQCOC is
																		// non-empty. It starts facing along the path and
																		// sits at terrain height with no raise.
																		if (so.ODQQDDQCOC != "") {
																				instance = (GameObject)UnityEngine.Object.Instantiate (goi);
																				instance.transform.position = position;
																				instance.transform.forward = new Vector3 (-sideDirection.z, 0f, sideDirection.x);
																				if (so.objectType == 0) {
																						// selectedRotation 0 faces the copy from the
																						// previously placed copy towards this one. The first
																						// copy uses the path direction. Both branches of the
																						// splinePosition test assign the same value.
																						if (so.selectedRotation == 0) {
																								Vector3 direction = Vector3.zero;
																								if (lastPosition == Vector3.zero) {
																										direction = sideDirection;
																								} else {
																										direction = position - lastPosition;
																										direction = direction.normalized;
																								}
																								if (so.splinePosition >= 0f) {
																										instance.transform.forward = direction;
																								} else {
																										instance.transform.forward = direction;
																								}
																						}
																						// selectedRotation 2 replaces the yaw with a random
																						// angle from 0 to 360 degrees and keeps the tilt.
																						if (so.selectedRotation == 2) {
																								Vector3 eulerAngles = instance.transform.eulerAngles;
																								eulerAngles.y = UnityEngine.Random.value * 360f;
																								instance.transform.eulerAngles = eulerAngles;
																						}
																						lastPosition = position;
																				} else {
																						if (so.align == "1") {
																								instance.transform.up = up;
																						}
																				}
																				instance.transform.parent = container;
																		}
																} else {
																		// A skipped point emits no row. Taking one off here
																		// cancels the row++ at the end of the step, so row
																		// still counts emitted rows only.
																		row--;
																}
																previous = (Vector3)splinePoints [pointIndex];
														}
												}
												if (!active) {
														if (wasActive) {
																addEnd = true;
														}
												}
												// A start object is due on the first active point
												// after an inactive one.
												if (active && !wasActive) {
														addStart = true;
												}
												// A row is emitted at every point for positions 0
												// and 1. For position 2 a row is emitted only where
												// a placement happened.
												if (place || so.position < 2) {
														for (int n = 0; n < nodes.Count; n++) {
																Vector2 node = (Vector2)nodes [n];
																// Each profile node becomes one vertex. node.x is
																// taken along crossDirection and node.y is taken
																// vertically, or along up when align is "1", where
																// raise is added again.
																Vector3 vertex = position + node.x * crossDirection;
																if (so.align == "1") {
																		Vector3 raised = vertex;
																		raised += up * (node.y + raise);
																		vertex = raised;
																		if (instance != null) {
																				instance.transform.forward = forward;
																				// Turns the copy so its local up matches the
																				// terrain-following up vector while keeping its yaw.
																				instance.transform.rotation = Quaternion.FromToRotation (Vector3.up, up) * Quaternion.AngleAxis (instance.transform.rotation.eulerAngles.y, Vector3.up);
																		}
																} else {
																		Vector3 raised = vertex;
																		raised.y = raised.y + node.y;
																		vertex = raised;
																}
																vertexList.Add (vertex);
																// U is nodeRatios[n] × uvx × 10 and V is path length
																// × uvy × 0.5. For example, a ratio of 0.5 with uvx
																// 1 gives U 5, and a distance of 4 with uvy 1 gives
																// V 2.
																uvList.Add (new Vector2 (nodeRatios [n] * so.uvx * 10f, distance * so.uvy * 0.5f));
																if (row >= 0) {
																		// No quad is started from the very last point of the
																		// last segment, since no row follows it.
																		if (m < segment.OCQQQQDQCC.Count - 1 || l < ODQDOCOCQQ.Count - 1) {
																				if (n < nodes.Count - 1 && active) {
																						// Two triangles join node n and n+1 of this row to
																						// the same nodes of the next row. With 3 nodes, row
																						// 2 and n 0, they are (6, 7, 10) and (9, 6, 10).
																						triangleList.Add (row * nodeCount + n);
																						triangleList.Add (row * nodeCount + n + 1);
																						triangleList.Add ((row + rowStep) * nodeCount + n + 1);
																						triangleList.Add ((row + rowStep) * nodeCount + n);
																						triangleList.Add (row * nodeCount + n);
																						triangleList.Add ((row + rowStep) * nodeCount + n + 1);
																				}
																		}
																}
														}
														// For positions 0 and 1, the raise added earlier is
														// taken off, so start and end objects start from the
														// base height and are then lifted along their own
														// up.
														if (so.position != 2) {
																position.y = position.y - raise;
														}
														// When an end object prefab is given and is due, a
														// copy is placed here. The row just emitted is then
														// snapped onto that object's mesh so the extrusion
														// meets it.
														if (OQDCQCDCDO != null) {
																if (addEnd) {
																		addEnd = false;
																		instance = (GameObject)UnityEngine.Object.Instantiate (OQDCQCDCDO);
																		instance.transform.position = position;
																		instance.name = OQDCQCDCDO.name;
																		instance.transform.forward = forward;
																		instance.transform.rotation = Quaternion.FromToRotation (Vector3.up, up) * Quaternion.AngleAxis (instance.transform.rotation.eulerAngles.y, Vector3.up);
																		instance.transform.position += instance.transform.up * raise;
																		instance.transform.parent = container;
																		MeshFilter meshFilter = null;
																		GameObject meshObject = null;
																		MeshFilter childFilter;
																		// The mesh is taken from the object itself or,
																		// failing that, from its first direct child with a
																		// MeshFilter.
																		if (instance.GetComponent (typeof(MeshFilter))) {
																				meshFilter = instance.GetComponent (typeof(MeshFilter)) as MeshFilter;
																				meshObject = instance;
																		} else {
																				foreach (Transform child in instance.transform) {
																						childFilter = (child.GetComponent (typeof(MeshFilter)) as MeshFilter);
																						if (childFilter) {
																								meshFilter = childFilter;
																								meshObject = child.gameObject;
																								break;
																						}
																				}
																		}
																		if (meshFilter == null) {
																				Debug.LogError ("This object does not have a meshfilter component!");
																		} else {
																				Mesh wallMesh = meshFilter.sharedMesh;
																				// Each vertex of the last row, the last nodes.Count
																				// entries, is replaced by the nearest mesh vertex in
																				// world space. The search only accepts vertices
																				// closer than 10000 units.
																				for (int p = 0; p < nodes.Count; p++) {
																						Vector3 target = (Vector3)vertexList [vertexList.Count - nodes.Count + p];
																						Vector3 closest = Vector3.zero;
																						float closestDistance = 10000f;
																						float currentDistance = 0f;
																						Vector3 worldVertex = Vector3.zero;
																						for (int q = 0; q < wallMesh.vertices.Length; q++) {
																								worldVertex = meshObject.transform.TransformPoint (wallMesh.vertices [q]);
																								currentDistance = Vector3.Distance (target, worldVertex);
																								if (currentDistance < closestDistance) {
																										closest = worldVertex;
																										closestDistance = currentDistance;
																								}
																						}
																						vertexList [vertexList.Count - nodes.Count + p] = closest;
																				}
																		}
																}
														}
														// Placement is consumed here, so the next spline
														// point must again pass the spacing test.
														place = false;
														instance = null;
												}
												// This block sits outside the row-emission block. It
												// snaps whatever row was emitted last, even if no
												// row was added at this point.
												if (OQCDOCDDQO != null) {
														if (addStart) {
																addStart = false;
																GameObject startObject = (GameObject)UnityEngine.Object.Instantiate (OQCDOCDDQO);
																startObject.transform.position = position;
																startObject.name = OQCDOCDDQO.name;
																startObject.transform.forward = forward;
																startObject.transform.parent = container;
																startObject.transform.rotation = Quaternion.FromToRotation (Vector3.up, up) * Quaternion.AngleAxis (startObject.transform.rotation.eulerAngles.y, Vector3.up);
																startObject.transform.position += startObject.transform.up * raise;
																MeshFilter startFilter = null;
																GameObject startMeshObject = null;
																MeshFilter childFilter;
																if (startObject.GetComponent (typeof(MeshFilter))) {
																		startFilter = (startObject.GetComponent (typeof(MeshFilter)) as MeshFilter);
																		startMeshObject = startObject;
																} else {
																		foreach (Transform child in startObject.transform) {
																				childFilter = (child.GetComponent (typeof(MeshFilter)) as MeshFilter);
																				if (childFilter) {
																						startFilter = childFilter;
																						startMeshObject = child.gameObject;
																						break;
																				}
																		}
																}
																if (startFilter == null) {
																		Debug.LogError ("This object does not have a meshfilter component!");
																} else {
																		Mesh wallMesh = startFilter.sharedMesh;
																		for (int p = 0; p < nodes.Count; p++) {
																				Vector3 target = (Vector3)vertexList [vertexList.Count - nodes.Count + p];
																				Vector3 closest = Vector3.zero;
																				float closestDistance = 10000f;
																				float currentDistance = 0f;
																				Vector3 worldVertex = Vector3.zero;
																				for (int q = 0; q < wallMesh.vertices.Length; q++) {
																						worldVertex = startMeshObject.transform.TransformPoint (wallMesh.vertices [q]);
																						currentDistance = Vector3.Distance (target, worldVertex);
																						if (currentDistance < closestDistance) {
																								closest = worldVertex;
																								closestDistance = currentDistance;
																						}
																				}
																				vertexList [vertexList.Count - nodes.Count + p] = closest;
																		}
																}
														}
												}
												// Becomes the previous state for the next point; the
												// start and end tests compare against it.
												wasActive = active;
												pointIndex++;
												row++;
										}
								}
								// Array conversion only happens for mesh types. With objectType 0
								// the arrays stay empty and no mesh is assigned.
								Vector3[] meshVertices = new Vector3[vertexList.Count];
								Vector2[] meshUVs = new Vector2[vertexList.Count];
								int[] meshTriangles = null;
								if (so.objectType != 0) {
										for (int i = 0; i < vertexList.Count; i++) {
												meshVertices [i] = (Vector3)vertexList [i];
												meshUVs [i] = (Vector2)uvList [i];
										}
										// When OOQDOOQQ is set, the last row is overwritten with
										// the first row's positions so both ends meet exactly.
										if (OOQDOOQQ) {
												int start = 0;
												for (int i = meshVertices.Length - nodes.Count; i < meshVertices.Length; i++) {
														meshVertices [i] = meshVertices [start];
														start++;
												}
										}
										// Indices beyond the emitted vertices are dropped. These
										// are quads that point at a next row that was never
										// emitted.
										ArrayList validTriangles = new ArrayList ();
										for (int i = 0; i < triangleList.Count; i++) {
												if ((int)triangleList [i] < meshVertices.Length) {
														validTriangles.Add ((int)triangleList [i]);
												}
										}
										meshTriangles = (int[])validTriangles.ToArray (typeof(int));
								}
								Mesh mesh = new Mesh ();
								if (so.objectType != 0) {
										mesh.vertices = meshVertices;
										mesh.uv = meshUVs;
										mesh.triangles = meshTriangles;
										MeshFilter roadFilter = transform.GetComponent (typeof(MeshFilter)) as MeshFilter;
										roadFilter.sharedMesh = mesh;
										roadFilter.sharedMesh.RecalculateNormals ();
										roadFilter.sharedMesh.RecalculateBounds ();
								}
								// Merging runs when combine is set, or when OCCOODOCDQ is set and
								// there are copies to merge, and only for mesh types.
								if (so.combine || (so.OCCOODOCDQ && so.ODQQDDQCOC != "")) {
										if (so.objectType != 0) {
												bool generateTriangleStrips = true;
												// GetComponentsInChildren includes the side object
												// itself, so the generated mesh takes part in the
												// merge with the copies under the container.
												Component[] componentsInChildren = transform.GetComponentsInChildren (typeof(MeshFilter));
												Matrix4x4 worldToLocalMatrix = transform.transform.worldToLocalMatrix;
												Hashtable hashtable = new Hashtable ();
												for (int c = 0; c < componentsInChildren.Length; c++) {
														MeshFilter childFilter = (MeshFilter)componentsInChildren [c];
														Renderer renderer = componentsInChildren [c].renderer;
														MeshCombineUtility.MeshInstance meshInstance = default(MeshCombineUtility.MeshInstance);
														meshInstance.mesh = childFilter.sharedMesh;
														if (renderer != null && (renderer.enabled && meshInstance.mesh != null)) {
																// Each mesh is expressed in the side object's local
																// space so the merged result can be assigned back to
																// it.
																meshInstance.transform = worldToLocalMatrix * childFilter.transform.localToWorldMatrix;
																Material[] sharedMaterials = renderer.sharedMaterials;
																for (int s = 0; s < sharedMaterials.Length; s++) {
																		// If a renderer has more materials than its mesh has
																		// submeshes, the extra materials reuse the last
																		// submesh.
																		meshInstance.subMeshIndex = Math.Min (s, meshInstance.mesh.subMeshCount - 1);
																		// Mesh instances are grouped by material; each group
																		// becomes one merged mesh.
																		ArrayList instances = (ArrayList)hashtable [sharedMaterials [s]];
																		if (instances != null) {
																				instances.Add (meshInstance);
																		} else {
																				instances = new ArrayList ();
																				instances.Add (meshInstance);
																				hashtable.Add (sharedMaterials [s], instances);
																		}
																}
																// Source renderers are hidden once gathered, so only
																// the merged meshes are drawn.
																renderer.enabled = false;
														}
												}
												int objectIndex = 0;
												foreach (DictionaryEntry dictionaryEntry in hashtable) {
														ArrayList instances = (ArrayList)dictionaryEntry.Value;
														MeshCombineUtility.MeshInstance[] sources = (MeshCombineUtility.MeshInstance[])instances.ToArray (typeof(MeshCombineUtility.MeshInstance));
														bool containsMesh = false;
														for (int t = 0; t < sources.Length; t++) {
																if (mesh == sources [t].mesh) {
																		containsMesh = true;
																		break;
																}
														}
														// A group is merged into the side object itself when
														// it is the only group or when it contains the
														// generated mesh. Every other group gets its own
														// child object.
														if (hashtable.Count == 1 || containsMesh) {
																if (transform.GetComponent (typeof(MeshFilter)) == null) {
																		transform.gameObject.AddComponent (typeof(MeshFilter));
																}
																if (!transform.GetComponent ("MeshRenderer")) {
																		transform.gameObject.AddComponent ("MeshRenderer");
																}
																MeshFilter targetFilter = transform.GetComponent (typeof(MeshFilter)) as MeshFilter;
																targetFilter.mesh = MeshCombineUtility.Combine (sources, generateTriangleStrips);
																transform.renderer.material = (Material)dictionaryEntry.Key;
																transform.renderer.enabled = true;
														} else {
																objectIndex++;
																string text = "";
																// Holder names are numbered only when there are more
																// than two groups. The numbers follow Hashtable
																// enumeration order.
																if (hashtable.Count > 2) {
																		text = "Instantiated Objects " + objectIndex;
																} else {
																		text = "Instantiated Objects";
																}
																GameObject holder = new GameObject (text);
																holder.transform.parent = transform.transform;
																holder.AddComponent (typeof(MeshFilter));
																holder.AddComponent ("MeshRenderer");
																holder.transform.localScale = Vector3.one;
																holder.transform.localRotation = Quaternion.identity;
																holder.transform.localPosition = Vector3.zero;
																holder.renderer.material = (Material)dictionaryEntry.Key;
																MeshFilter holderFilter = holder.GetComponent (typeof(MeshFilter)) as MeshFilter;
																holderFilter.mesh = MeshCombineUtility.Combine (sources, generateTriangleStrips);
														}
												}
												// Welding redirects triangle indices to the first
												// vertex with an identical position, without
												// removing vertices. For example, if vertices 0 and
												// 5 match, every index 5 becomes 0. The cost grows
												// with the square of the vertex count.
												if (so.weld && so.objectType != 0 && transform.GetComponent (typeof(MeshFilter)) != null) {
														MeshFilter weldFilter = transform.GetComponent (typeof(MeshFilter)) as MeshFilter;
														Mesh weldMesh = weldFilter.sharedMesh;
														Vector3[] vertices = weldMesh.vertices;
														int[] triangles = weldMesh.triangles;
														for (int a = 0; a < vertices.Length; a++) {
																for (int b = a + 1; b < vertices.Length; b++) {
																		if (vertices [a] == vertices [b]) {
																				for (int t = 0; t < triangles.Length; t++) {
																						if (triangles [t] == b) {
																								triangles [t] = a;
																						}
																				}
																		}
																}
														}
														weldMesh.triangles = triangles;
														weldFilter.sharedMesh = weldMesh;
												}
												// The copies are now part of the merged meshes, so
												// the container and everything under it is deleted.
												UnityEngine.Object.DestroyImmediate (container.gameObject);
										}
								}
						}
						if (transform != null) {
								return transform;
						}
						return null;
				}

				/// <summary>
				/// Parses "x y/" node text into Vector2 values. For example, "0 0/1 0.5/" gives
				/// (0,0) and (1,0.5). Empty parts from the trailing slash are skipped, and an empty
				/// string gives an empty list.
				/// </summary>
				public static ArrayList OCCQQOODOO (string nodes)
				{
						ArrayList list = new ArrayList ();
						if (nodes != "") {
								string[] parts = nodes.Split (new char[] {
										"/" [0]
								});
								for (int i = 0; i < parts.Length; i++) {
										if (parts [i] != "") {
												string[] values = parts [i].Split (new char[] {
														" " [0]
												});
												list.Add (new Vector2 (OOODCOOOOQ.flParse (values [0]), OOODCOOOOQ.flParse (values [1])));
										}
								}
						}
						return list;
				}

				/// <summary>
				/// Returns the first node unchanged, followed by previous minus current for each
				/// later node. (0,0), (1,2), (3,3) gives (0,0), (-1,-2), (-2,-1). It expects at
				/// least one node.
				/// </summary>
				public static ArrayList OCCQQCQQOC (ArrayList nodes)
				{
						ArrayList list = new ArrayList ();
						Vector2 previous = (Vector2)nodes [0];
						list.Add (previous);
						for (int i = 1; i < nodes.Count; i++) {
								Vector2 current = (Vector2)nodes [i];
								list.Add (previous - current);
								previous = (Vector2)nodes [i];
						}
						return list;
				}

				/// <summary>
				/// Deletes every "Side Objects" child of obj, and with it every generated side
				/// object.
				/// </summary>
				public static void OOQCOCCQCQ (Transform obj)
				{
						foreach (Transform child in obj as Transform) {
								if (child.name == "Side Objects") {
										UnityEngine.Object.DestroyImmediate (child.gameObject);
								}
						}
				}

				/// <summary>
				/// Deletes each side object named name under the "Side Objects" children of obj,
				/// and logs the name first.
				/// </summary>
				public static void OQOOCOOCDQ (Transform obj, string name)
				{
						Debug.Log ("Destroy: " + name);
						foreach (Transform child in obj as Transform) {
								if (child.name == "Side Objects") {
										foreach (Transform item in child) {
												if (item.name == name) {
														UnityEngine.Object.DestroyImmediate (item.gameObject);
												}
										}
								}
						}
				}

				/// <summary>
				/// Keeps the named side object but deletes all its children: the container, copies
				/// and merged holders.
				/// </summary>
				public static void OQCOCOCCCO (Transform obj, string name)
				{
						foreach (Transform child in obj as Transform) {
								if (child.name == "Side Objects") {
										foreach (Transform item in child) {
												if (item.name == name) {
														foreach (Transform part in item) {
																UnityEngine.Object.DestroyImmediate (part.gameObject);
														}
												}
										}
								}
						}
				}

				/// <summary>
				/// For each listed record index whose objectType is not 0, looks up the side object
				/// and passes it to ODDODDDCQQ.OCQCOODCOO. Each lookup also adds a new "Container"
				/// to that side object.
				/// </summary>
				public static void ODDQDCDDCO (Transform obj, int[] activeODODDQQO)
				{
						for (int i = 0; i < activeODODDQQO.Length; i++) {
								ODODDQQO so = (ODODDQQO)OQODDOODOO.OQDDQCOODC [activeODODDQQO [i]];
								if (so.objectType != 0) {
										Transform[] array = OQODDOODOO.ODCODCDDCD (so.name, obj, so, -1);
										Transform transform = array [0];
										ODDODDDCQQ.OCQCOODCOO (0, transform.gameObject, obj.name, so);
								}
						}
				}

				/// <summary>
				/// Returns a new array with elName appended; strs is not changed.
				/// </summary>
				public static string[] OOOCQDCDQC (string[] strs, string elName)
				{
						ArrayList list = new ArrayList ();
						for (int i = 0; i < strs.Length; i++) {
								list.Add (strs [i]);
						}
						list.Add (elName);
						return (string[])list.ToArray (typeof(string));
				}

				/// <summary>
				/// Returns a copy of bls with true appended.
				/// </summary>
				public static bool[] OQDQODDOQD (bool[] bls)
				{
						ArrayList list = new ArrayList ();
						for (int i = 0; i < bls.Length; i++) {
								list.Add (bls [i]);
						}
						list.Add (true);
						return (bool[])list.ToArray (typeof(bool));
				}

				/// <summary>
				/// Returns a copy of bls with true appended, the same result as OQDQODDOQD.
				/// </summary>
				public static bool[] OQODOCODOD (bool[] bls)
				{
						ArrayList list = new ArrayList ();
						for (int i = 0; i < bls.Length; i++) {
								list.Add (bls [i]);
						}
						list.Add (true);
						return (bool[])list.ToArray (typeof(bool));
				}

				/// <summary>
				/// Returns a copy of bls with 0 appended.
				/// </summary>
				public static float[] ODOOQCOQQQ (float[] bls)
				{
						ArrayList list = new ArrayList ();
						for (int i = 0; i < bls.Length; i++) {
								list.Add (bls [i]);
						}
						list.Add (0f);
						return (float[])list.ToArray (typeof(float));
				}

				/// <summary>
				/// Returns a copy without the element at position el. An el outside the range gives
				/// an unchanged copy.
				/// </summary>
				public static bool[] OQODDDQCQO (bool[] bls, int el)
				{
						ArrayList list = new ArrayList ();
						for (int i = 0; i < bls.Length; i++) {
								if (i != el) {
										list.Add (bls [i]);
								}
						}
						return (bool[])list.ToArray (typeof(bool));
				}

				/// <summary>
				/// Float counterpart of OQODDDQCQO: drops position el, or copies unchanged if el is
				/// out of range.
				/// </summary>
				public static float[] OOQQODQCOO (float[] bls, int el)
				{
						ArrayList list = new ArrayList ();
						for (int i = 0; i < bls.Length; i++) {
								if (i != el) {
										list.Add (bls [i]);
								}
						}
						return (float[])list.ToArray (typeof(float));
				}

				/// <summary>
				/// Reverses the order of the profile nodes of record index, saves every record and
				/// clears the side object's generated children.
				/// </summary>
				public static void OODDDCOOCC (Transform obj, int index)
				{
						OQODDOODOO.OODCCQCOQD ();
						ODODDQQO so = (ODODDQQO)OQODDOODOO.OQDDQCOODC [index];
						so.nodeList.Reverse ();
						OQODDOODOO.OQDDQCOODC [index] = so;
						OQODDOODOO.ODDQDCDDCO ();
						OQODDOODOO.OQCOCOCCCO (obj, so.name);
				}

				/// <summary>
				/// Mirrors each profile node's x and saves. OODDDCOOCC then reloads from the store,
				/// reverses the order and saves again. For example, (0,0),(1,1) ends as
				/// (-1,1),(0,0).
				/// </summary>
				public static void OCQODCCDCD (Transform obj, int index)
				{
						OQODDOODOO.OODCCQCOQD ();
						ODODDQQO so = (ODODDQQO)OQODDOODOO.OQDDQCOODC [index];
						for (int i = 0; i < so.nodeList.Count; i++) {
								Vector2 node = (Vector2)so.nodeList [i];
								so.nodeList [i] = new Vector2 (-node.x, node.y);
						}
						OQODDOODOO.ODDQDCDDCO ();
						OQODDOODOO.OODDDCOOCC (obj, index);
				}

				/// <summary>
				/// Writes every record of OQDDQCOODC back to the store in the same 18-field order
				/// OODCCQCOQD reads. The nodes are joined through ODCDDOCODQ, and each record ends
				/// with a newline.
				/// </summary>
				public static void ODDQDCDDCO ()
				{
						StringBuilder stringBuilder = new StringBuilder ();
						for (int i = 0; i < OQODDOODOO.OQDDQCOODC.Count; i++) {
								ODODDQQO so = (ODODDQQO)OQODDOODOO.OQDDQCOODC [i];
								stringBuilder.Append (string.Concat (new object[] {
										so.name,
										"|",
										so.id,
										"|",
										so.objectType.ToString (),
										"|",
										so.ODQQDDQCOC,
										"|",
										so.textureGUID,
										"|",
										so.m_distance,
										"|",
										so.uvx,
										"|",
										so.uvy,
										"|",
										so.position.ToString (),
										"|",
										so.splinePosition.ToString (),
										"|",
										so.selectedRotation.ToString (),
										"|",
										OQODDOODOO.ODCDDOCODQ (so.nodeList),
										"|",
										so.OQCOCOCQCC,
										"|",
										so.OCCOOQQCOO,
										"|",
										so.align,
										"|",
										so.weld,
										"|",
										so.combine,
										"|",
										so.OCCOODOCDQ,
										"\n"
								}));
						}
						// The whole text is handed over at once, so the store always holds the
						// full list, never one record.
						ODDODDDCQQ.OCODDOOOCD (stringBuilder, false);
				}

				/// <summary>
				/// Reloads, sets align to "1" or "0", saves and clears the side object's generated
				/// children. The setters below follow this same order for their field.
				/// </summary>
				public static void OODDQDOCOC (Transform obj, int index, bool align)
				{
						OQODDOODOO.OODCCQCOQD ();
						ODODDQQO so = (ODODDQQO)OQODDOODOO.OQDDQCOODC [index];
						if (align) {
								so.align = "1";
						} else {
								so.align = "0";
						}
						OQODDOODOO.OQDDQCOODC [index] = so;
						OQODDOODOO.ODDQDCDDCO ();
						OQODDOODOO.OQCOCOCCCO (obj, so.name);
				}

				/// <summary>
				/// Sets both UV scales; they multiply U and V in OQQQDODOOO.
				/// </summary>
				public static void OQQOQDDCOO (Transform obj, int index, float uvx, float uvy)
				{
						OQODDOODOO.OODCCQCOQD ();
						ODODDQQO so = (ODODDQQO)OQODDOODOO.OQDDQCOODC [index];
						so.uvx = uvx;
						so.uvy = uvy;
						OQODDOODOO.OQDDQCOODC [index] = so;
						OQODDOODOO.ODDQDCDDCO ();
						OQODDOODOO.OQCOCOCCCO (obj, so.name);
				}

				/// <summary>
				/// Sets m_distance, the spacing between placements along the spline.
				/// </summary>
				public static void OQDCDCOQOO (Transform obj, int index, float distance)
				{
						OQODDOODOO.OODCCQCOQD ();
						ODODDQQO so = (ODODDQQO)OQODDOODOO.OQDDQCOODC [index];
						so.m_distance = distance;
						OQODDOODOO.OQDDQCOODC [index] = so;
						OQODDOODOO.ODDQDCDDCO ();
						OQODDOODOO.OQCOCOCCCO (obj, so.name);
				}

				/// <summary>
				/// Sets textureGUID; a non-empty value lets ODCODCDDCD pick up the side object's
				/// material.
				/// </summary>
				public static void OQDCCODQOC (Transform obj, int index, string mat)
				{
						OQODDOODOO.OODCCQCOQD ();
						ODODDQQO so = (ODODDQQO)OQODDOODOO.OQDDQCOODC [index];
						so.textureGUID = mat;
						OQODDOODOO.OQDDQCOODC [index] = so;
						OQODDOODOO.ODDQDCDDCO ();
						OQODDOODOO.OQCOCOCCCO (obj, so.name);
				}

				/// <summary>
				/// Sets the combine flag that makes OQQQDODOOO merge meshes by material.
				/// </summary>
				public static void ODQODQOCQQ (Transform obj, int index, bool combine)
				{
						OQODDOODOO.OODCCQCOQD ();
						ODODDQQO so = (ODODDQQO)OQODDOODOO.OQDDQCOODC [index];
						so.combine = combine;
						OQODDOODOO.OQDDQCOODC [index] = so;
						OQODDOODOO.ODDQDCDDCO ();
						OQODDOODOO.OQCOCOCCCO (obj, so.name);
				}

				/// <summary>
				/// Sets the weld flag; welding only runs inside the combine step.
				/// </summary>
				public static void ODQCQOCODD (Transform obj, int index, bool weld)
				{
						OQODDOODOO.OODCCQCOQD ();
						ODODDQQO so = (ODODDQQO)OQODDOODOO.OQDDQCOODC [index];
						so.weld = weld;
						OQODDOODOO.OQDDQCOODC [index] = so;
						OQODDOODOO.ODDQDCDDCO ();
						OQODDOODOO.OQCOCOCCCO (obj, so.name);
				}

				/// <summary>
				/// Sets selectedRotation: 0 faces along the path and 2 gives a random yaw.
				/// </summary>
				public static void OQDCCQDODO (Transform obj, int index, int rot)
				{
						OQODDOODOO.OODCCQCOQD ();
						ODODDQQO so = (ODODDQQO)OQODDOODOO.OQDDQCOODC [index];
						so.selectedRotation = rot;
						OQODDOODOO.OQDDQCOODC [index] = so;
						OQODDOODOO.ODDQDCDDCO ();
						OQODDOODOO.OQCOCOCCCO (obj, so.name);
				}

				/// <summary>
				/// Sets OCCOODOCDQ, which also starts merging when copies of a prefab exist.
				/// </summary>
				public static void ODCDDODQOO (Transform obj, int index, bool OCCOODOCDQ)
				{
						OQODDOODOO.OODCCQCOQD ();
						ODODDQQO so = (ODODDQQO)OQODDOODOO.OQDDQCOODC [index];
						so.OCCOODOCDQ = OCCOODOCDQ;
						OQODDOODOO.OQDDQCOODC [index] = so;
						OQODDOODOO.ODDQDCDDCO ();
						OQODDOODOO.OQCOCOCCCO (obj, so.name);
				}

				/// <summary>
				/// Formats nodes as "x y/" per node with a trailing slash, the form OCCQQOODOO
				/// reads back.
				/// </summary>
				public static string ODCDDOCODQ (ArrayList nodesList)
				{
						string text = "";
						for (int i = 0; i < nodesList.Count; i++) {
								Vector2 node = (Vector2)nodesList [i];
								text = text + node.x + " " + node.y + "/";
						}
						return text;
				}

				/// <summary>
				/// The shared record list. It is refilled by OODCCQCOQD, saved by ODDQDCDDCO and
				/// indexed by the num and index arguments throughout.
				/// </summary>
				public static ArrayList OQDDQCOODC = new ArrayList ();
		}
}
