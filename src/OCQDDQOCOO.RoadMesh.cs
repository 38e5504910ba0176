/*
 * Builds the mesh for a road (objectType 0) or a river (any other objectType) from the marker list
 * OQOOQQCDQD. It clears the previous result, finds or creates the "road" GameObject, and walks
 * every marker from index 1, turning each sampled point into one row of rowVerts vertices. The
 * rows are stored row-major, so the vertex at row r and column c sits at r*rowVerts+c, and
 * triangles join row r to row r+1. The rows are copied into one Mesh that is assigned to the
 * object's MeshFilter and MeshCollider. When OQODOCDCDO gathers segment-start vertices, the mesh
 * is also cut into child objects named Mesh0, Mesh1 and so on. The row loop also rebuilds pnts,
 * OQODOCDCDO and the roadObjectScript edge lists.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

namespace EasyRoads3D
{
	public partial class OCQDDQOCOO
	{

		//	ooooooooooooooooooooooooooooooooooooo  PUBLIC ROAD CREATION  oooooooooooooooooooooooooooooooooooooo
		//  Creates, Draws or re-creates river or road mesh

		public void RoadOOCQOQODQD( int level, int OQOCQOODQD, string path, bool renderBridges )
		{
			// These five lists are filled row by row, so they are cleared first to keep only the
			// rows of this build.
			roadObjectScript.ptsArray.Clear ();
			roadObjectScript.OOOQOOOODO.Clear ();
			roadObjectScript.OCCDOQDDOD.Clear ();
			roadObjectScript.ODCOCQOQCD.Clear ();
			roadObjectScript.OOOOOODDDO.Clear ();

			// With no road reference held, an existing child of obj named road or river is reused,
			// so a rebuild doesn't create a second object.
			if( road == null )
			{
				foreach( Transform child in obj.transform )
				{
					if( child.gameObject.name == "road" || child.name == "river" )
					{
						road = child.gameObject;
						break;
					}
				}
			}

			// For a road with buildMesh set, the old child objects and their shared meshes are
			// destroyed first, along with the road's own shared mesh, so repeated rebuilds don't
			// leave orphaned Mesh assets behind.
			if( road != null && objectType == 0 && buildMesh )
			{
				foreach( Transform child in road.transform )
				{
					if( child.gameObject.GetComponent( typeof( MeshFilter ) ) )
					{
						MeshFilter mf = (MeshFilter)child.gameObject.GetComponent( typeof( MeshFilter ) );
						if( mf.sharedMesh != null ) UnityEngine.Object.DestroyImmediate( mf.sharedMesh );
					}
					UnityEngine.Object.DestroyImmediate( child.gameObject );
				}

				if( road.GetComponent( typeof( MeshFilter ) ) ) 
				{
					MeshFilter mf = (MeshFilter)road.GetComponent( typeof( MeshFilter ) );
					if( mf.sharedMesh != null ) UnityEngine.Object.DestroyImmediate( mf.sharedMesh );
				}
			}

			// The new object starts unparented; it is parented to obj further down, once the early
			// exits have been passed.
			if( road == null )
			{
				road = new GameObject( "road" );
                road.transform.parent = null;
			}

			// The transform is reset to identity because the vertices are written in world
			// coordinates taken from the markers.
			road.transform.position = Vector3.zero;
		    road.transform.rotation = Quaternion.identity;
			road.transform.localScale = Vector3.one;

			// riverHeight stays 0 for roads. For rivers it is subtracted from each vertex y, so
			// the mesh sits relative to a transform raised to that height.
			float riverHeight = 0;

			// An OCCDCDCODQ.OCQQOCOQDC of -1 ends the build here, leaving the object reset but
			// with no new mesh.
			if( OCCDCDCODQ.OCQQOCOQDC == -1 ) return;

			{
				// Both branches add a MeshFilter and a MeshRenderer. For any non-road type, both
				// rename the object to river and lift it to the first marker's y, so the else
				// branch repeats the river setup.
				if( objectType == 0 || OQDCDOQODQ != 0 )
				{
					if( road.GetComponent( typeof( MeshFilter ) ) == null ) road.AddComponent( typeof( MeshFilter ) );
					if( road.GetComponent( typeof( MeshRenderer ) ) == null ) road.AddComponent( typeof( MeshRenderer ) );
					if( objectType == 0 )
					{
						road.GetComponent<Renderer>().sharedMaterial = roadSurfaceMaterial;
					}
					else
					{
						road.name = "river";

						// Marker 0 only supplies the river height; the row loop starts at index 1.
						OQCOCDCODC firstMarker = OQOOQQCDQD[0];
						Vector3 markerPos = firstMarker.position;
						Vector3 riverPos = new Vector3( 0, markerPos.y, 0 );
						road.transform.position = riverPos;
						riverHeight = riverPos.y;
					}
				}
				else
				{
					if( road.GetComponent( typeof( MeshFilter ) ) == null ) road.AddComponent( typeof( MeshFilter ) );
					if( road.GetComponent( typeof( MeshRenderer ) ) == null ) road.AddComponent( typeof( MeshRenderer ) );
					road.name = "river";

					OQCOCDCODC firstMarker = OQOOQQCDQD[0];
					Vector3 markerPos = firstMarker.position;
					Vector3 riverPos = new Vector3( 0, markerPos.y, 0 );
					road.transform.position = riverPos;
					riverHeight = riverPos.y;
				}

				if( road.GetComponent( typeof( MeshCollider ) ) == null ) road.AddComponent( typeof( MeshCollider ) );

				road.layer = 31;
                road.transform.parent = obj.transform;

				// rowVerts is the number of vertices across one row. Without bridge rendering it
				// drops to 2, one vertex per edge.
				int rowVerts = OdQODQOD;
				if( !renderBridges ) rowVerts = 2;

				// totalPoints is read from ERFileManager only while it is still 0. It sizes the
				// work arrays below.
				if( totalPoints == 0 )
				{
					totalPoints = new ERFileManager( ).totalptsFileRead( C2AA1, bv );
				}

				// Integer division sets the minimum marker count; for example, an
				// OCCDCDCODQ.ODCCQCODDC of 12 requires at least 2 markers.
				if( OQOOQQCDQD.Count < OCCDCDCODQ.ODCCQCODDC / 5 ) return;

				// With OQDCDOQODQ at 0, each point gets rowVerts slots; for example, totalPoints
				// 100 and rowVerts 5 give 500 vertices. Any other value uses two-slot rows and
				// forces rowVerts to 2, so the rowCount*rowVerts indexing below still matches.
				if( OQDCDOQODQ == 0 )
				{
					C0AA1 = new Vector3[totalPoints * rowVerts];
					aj = new Vector2[totalPoints * rowVerts];
					ak = new int[totalPoints * rowVerts * 3];
					al = new Color[totalPoints * rowVerts];
				}
				else
				{
					C0AA1 = new Vector3[totalPoints * 2];
					aj = new Vector2[totalPoints * 2];
					ak = new int[( totalPoints - 1 ) * 6];
					al = new Color[totalPoints * 2];
					rowVerts = 2;
				}
		
				pnts.Clear();

				// For a closed loop (OOQDOOQQ), the last entries of four of the last marker's
				// lists are overwritten with the first marker's first entries, so the ring closes
				// without a gap.
				if( OOQDOOQQ )
				{
					OQCOCDCODC first = OQOOQQCDQD[1];
					OQCOCDCODC last = OQOOQQCDQD[OQOOQQCDQD.Count - 1];

					last.OQCOQQOCCO[last.OQCCODCCOC.Count - 1] = first.OQCCODCCOC[0];
					last.ODOODOCCOQ[last.OQCOODCCCQ.Count - 1] = first.OQCOODCCCQ[0];
					last.OOCQDCOCOD[last.OQCCODCCOC.Count - 1] = first.OOCQDCOCOD[0];
					last.ODOOCOOOCO[last.OQCOODCCCQ.Count - 1] = first.ODOOCOOOCO[0];

					// rounded roads vertex fix
					float distA = Vector3.Distance( first.OQCCODCCOC[0], last.OQCCODCCOC[last.OQCCODCCOC.Count - 2] );
					float distB = Vector3.Distance( first.OQCCODCCOC[1], last.OQCCODCCOC[last.OQCCODCCOC.Count - 2] );

					// The join point lies on the line from the last marker's second-to-last edge
					// point toward the first marker's second point, at the fraction distA/distB;
					// for example, distA 2 and distB 4 put it halfway. Both ends then share that
					// point.
					Vector3 joinPoint = Vector3.Lerp( last.OQCCODCCOC[last.OQCCODCCOC.Count - 2], first.OQCCODCCOC[1], distA / distB );
					first.OQCCODCCOC[0] = last.OQCCODCCOC[last.OQCCODCCOC.Count - 1] = joinPoint;

					// The same join is repeated for the OQCOODCCCQ edge list.
					distA = Vector3.Distance( first.OQCOODCCCQ[0], last.OQCOODCCCQ[last.OQCOODCCCQ.Count - 2] );
					distB = Vector3.Distance( first.OQCOODCCCQ[1], last.OQCOODCCCQ[last.OQCOODCCCQ.Count - 2] );
					joinPoint = Vector3.Lerp( last.OQCOODCCCQ[last.OQCOODCCCQ.Count - 2], first.OQCOODCCCQ[1], distA / distB );
					first.OQCOODCCCQ[0] = last.OQCOODCCCQ[last.OQCOODCCCQ.Count - 1] = joinPoint;
				}

				// If OCODCODQCC returns false, the build ends after the arrays are allocated but
				// before any row is written.
				if( !OCODCODQCC() ) return;

				int rowCount = 0;
				float totalDist = 0;
				float pathPos = 0;

				OQODOCDCDO.Clear();
				bool newSegment = false;
				float distStart = 0;

				// heightClips keeps the first row's wave offset for each column, so that a closed
				// loop can blend its final rows back to it.
				float[] heightClips = new float[rowVerts];
				
				// v2 holds the previous centre point. For a loop it starts at the last marker's
				// final point, so the first row's direction follows the seam; otherwise it starts
				// at the second point.
				OQCOCDCODC marker = OQOOQQCDQD[1];
				OQCOCDCODC lastMarker = OQOOQQCDQD[OQOOQQCDQD.Count - 1];

				Vector3 v1 = marker.ptsArray[0];
				Vector3 v2;

				if( OOQDOOQQ )
				{
					v2 = lastMarker.ptsArray[lastMarker.ptsArray.Count - 1];
				}
				else
				{
					v2 = marker.ptsArray[1];
				}

				Vector3 v3 = Vector3.zero;
				float markerHeight = 0;
				
				// pt collects the final row of an open path, which is written back over the last
				// vertices after copying.
				ArrayList pt = new ArrayList();
				// The value -1 marks "no previous hit", so the jump check is skipped on the first
				// river row.
				float rightHit = -1;
				float leftHit = -1;
				float prevRightHit = -1;
				float prevLeftHit = -1;

				for( int markerIndex = 1; markerIndex < OQOOQQCDQD.Count; markerIndex++ )
				{
					marker = OQOOQQCDQD[markerIndex];

					// Points are sampled every level entries, so a larger level gives fewer rows
					// and a coarser mesh.
					for( int pointIndex = 0; pointIndex < marker.OQCCODCCOC.Count; pointIndex += level )
					{
						// The river bank direction is the horizontal perpendicular (z,0,-x) of the
						// step from v2; for example, a step of (0,0,1) gives (1,0,0). Both banks
						// are then recomputed by OOCDDODCCO in opposite directions.
						if( objectType == 1 )
						{
							Vector3 pos = marker.ptsArray[pointIndex] - v2;
							Vector3 bankDirOrg = new Vector3( pos.z, 0, -pos.x );

							pos = bankDirOrg.normalized;

							// On an open river's first row, v2 is the point ahead rather than
							// behind, so the perpendicular is flipped to keep each bank on its
							// usual side.
							if( rowCount == 0 && !OOQDOOQQ )
							{
								pos = -pos;
							}

							Vector3 leftPos = marker.OQCCODCCOC[pointIndex];
							markerHeight = leftPos.y;

							marker.OQCCODCCOC[pointIndex] = OOCDDODCCO( marker.ptsArray[pointIndex], pos, 1, markerHeight, ref leftHit );
							marker.OQCOODCCCQ[pointIndex] = OOCDDODCCO( marker.ptsArray[pointIndex], -pos, 1, markerHeight, ref rightHit );

							// A hit distance that grows by more than 5 from the previous row logs
							// a warning, at most one per row with the left side checked first.
							// restoreCall suppresses the warning.
							if( !restoreCall )
							{
								if( ( prevLeftHit != -1 && leftHit - prevLeftHit > 5 ) )
								{
									Debug.LogWarning( "EasyRoads3D Warning: Inaccurate raycast detected, check the river surface geometry and if necessary increase the river bank height in general Settings or Lower all markers." );
								}
								else
								{
									if( prevRightHit != -1 && rightHit - prevRightHit > 5 )
									{
										Debug.LogWarning( "EasyRoads3D Warning: Inaccurate raycast detected, check the river surface geometry and if necessary increase the river bank height in general Settings or Lower all markers." );
									}
								}
							}

							prevLeftHit = leftHit;
							prevRightHit = rightHit;
						}

						// totalDist accumulates the centre-line length, and pathPos is that length
						// divided by tuwY, used as the V coordinate; for example, 30 units with
						// tuwY 10 gives V 3. distStart measures from the previous point back to
						// the very first point.
						if( markerIndex > 1 || pointIndex > 0 )
						{
							totalDist += Vector3.Distance( v2, marker.ptsArray[pointIndex] );
							distStart = Vector3.Distance( v2, v1 );
							pathPos = totalDist / tuwY;
						}
						else
						{
							pathPos = 0;
						}

						// v2 is updated only after the distance is added, so each step is measured
						// from the previous row.
						v2 = marker.ptsArray[pointIndex];
						pnts.Add( marker.ptsArray[pointIndex] );

						if( OQDCDOQODQ == 0 )
						{
							// In two-column rows, OQCCODCCOC fills column 0 and OQCOODCCCQ fills
							// column 1. Roads get U values of 1 and 0. Rivers get minus and plus
							// each bank's distance from the centre divided by 3.
							if( rowVerts == 2 )
							{
								C0AA1[rowCount * 2] = marker.OQCCODCCOC[pointIndex];
								C0AA1[rowCount * 2 + 1] = marker.OQCOODCCCQ[pointIndex];

								Vector2 uv2 = new Vector2( 1, 0 );

								if( objectType == 1 )
								{
									float dist = Vector3.Distance( marker.OQCCODCCOC[pointIndex], marker.ptsArray[pointIndex] );
									uv2.x = -dist / 3;
									C0AA1[rowCount * 2].y -= riverHeight;
									C0AA1[rowCount * 2 + 1].y -= riverHeight;
								}

								uv2.y = pathPos;

								// Indexing by rowCount*rowVerts matches rowCount*2 here, because
								// rowVerts is 2.
								aj[rowCount * rowVerts] = uv2;

								uv2.x = 0;

								if( objectType == 1 )
								{
									float dist = Vector3.Distance( marker.OQCOODCCCQ[pointIndex], marker.ptsArray[pointIndex] );
									uv2.x = dist / 3;
								}

								uv2.y = pathPos;

								aj[rowCount * rowVerts + 1] = uv2;
							}
							else
							{
								// Wider rows spread rowVerts vertices evenly from the OQCCODCCOC
								// point toward OQCOODCCCQ. The span is OQQDQQDOCQ for roads and
								// the measured bank width for rivers.
								float width = OQQDQQDOCQ;
								if( objectType == 1 )
								{
									width = Vector3.Distance( marker.OQCOODCCCQ[pointIndex], marker.OQCCODCCOC[pointIndex] );
								}

								// normal
								Vector3 normal = Vector3.zero;

								// An open path's first row takes its direction from the next
								// point's pair, and its last row reuses the previous row's
								// direction held in v3.
								if( markerIndex == 1 && pointIndex == 0 && !OOQDOOQQ )
								{
									normal = ( marker.OQCOODCCCQ[pointIndex + 1] - marker.OQCCODCCOC[pointIndex + 1] ).normalized;
								}
								else
								{
									normal = ( marker.OQCOODCCCQ[pointIndex] - marker.OQCCODCCOC[pointIndex] ).normalized;
								}

								if( markerIndex == OQOOQQCDQD.Count - 1 && pointIndex == marker.OQCCODCCOC.Count-1 && !OOQDOOQQ )
								{
									normal = v3;
								}

								v3 = normal;

								// For example, rowVerts 5 and width 8 give fVert 0.25 and column
								// offsets of 0, 2, 4, 6 and 8.
								float fVert = 1f / ( rowVerts - 1 );
								float distside = Vector3.Distance( marker.OQCCODCCOC[pointIndex], marker.ptsArray[pointIndex] );
								Vector3 pos = marker.OQCCODCCOC[pointIndex];

								for( int c2 = 0; c2 < rowVerts; c2++ )
								{
									float xOffset = c2 * fVert * width;
									Vector3 vertPos =  marker.OQCCODCCOC[pointIndex] + normal * xOffset;
                                    // Only inner columns get the sine offset, so the edge columns
                                    // stay on the edge lists. mod ranges from 0 to 2*level2; for
                                    // example, OOQQQDOD 1 and width 8 give level2 0.4 and mod
                                    // between 0 and 0.8.
                                    if( c2 > 0 && c2 < rowVerts - 1 && OOQQQDOD > 0 )
									{
										
										float level2 = OOQQQDOD * width * 0.05f;
										float mod = ( level2 ) + ( Mathf.Sin( ( totalDist * 100 * OOQQQDODLength + OOQQQDODOffset * c2 * 180 ) * Mathf.Deg2Rad ) * ( level2 ) );

										// On a loop's last marker within 15*(1.1-OOQQQDODLength)
										// of the start, mod is lerped toward the stored first-row
										// value. With OOQQQDODLength at 0.1 that distance is 15,
										// and a distStart of 14 gives t = 1/1.1, about 0.91.
										if( markerIndex == 1 && pointIndex == 0 ) heightClips[c2] = mod;
										if( markerIndex == OQOOQQCDQD.Count - 1 && distStart < 15 * ( 1.1f - OOQQQDODLength ) && OOQDOOQQ ) mod = Mathf.Lerp( mod, heightClips[c2], ( 15 * ( 1.1f - OOQQQDODLength ) - distStart ) / ( 1.1f * ( 1.1f - OOQQQDODLength ) ) );
											vertPos.y += mod;
									}

									vertPos.y -= riverHeight;

									C0AA1[rowCount * rowVerts + c2] = vertPos;
									// Each column overwrites this entry in turn, so it ends up
									// holding the last column's vertex, which has riverHeight
									// subtracted.
									marker.OQCOODCCCQ[pointIndex] = vertPos;

									Vector2 uv2 = new Vector2( c2 * fVert, 0 );

									if( objectType == 1 )
									{
										// River U runs from distside/3 at column 0 downward by the
										// distance travelled across the row; for example, distside
										// 3 and width 8 give 1 and then -5/3 at the far column.
										float dist = distside - Vector3.Distance( pos, vertPos );
										uv2.x = dist / 3;
									}

									uv2.y = pathPos;

									aj[rowCount * rowVerts + c2] = uv2;
								}
							}

							// The row's outer columns are the road's edges in every layout.
							roadObjectScript.ptsArray.Add( marker.ptsArray[pointIndex] );
							roadObjectScript.OOOQOOOODO.Add( C0AA1[rowCount * rowVerts + rowVerts - 1] );
							roadObjectScript.OCCDOQDDOD.Add( C0AA1[rowCount * rowVerts] );
							roadObjectScript.ODCOCQOQCD.Add( aj[rowCount * rowVerts + rowVerts - 1] );
							roadObjectScript.OOOOOODDDO.Add( aj[rowCount * rowVerts] );
						}
						else if( OQDCDOQODQ == 1 )
						{
							// Other OQDCDOQODQ values copy two prebuilt edge lists per row, leave
							// the UVs unset and add nothing to roadObjectScript.
							C0AA1[rowCount * 2] = marker.OOCQDCOCOD[pointIndex];
							C0AA1[rowCount * 2 + 1] = marker.ODOOCOOOCO[pointIndex];
						}
						else if( OQDCDOQODQ == 2 )
						{
							C0AA1[rowCount * 2] = marker.OOCCOOOOOO[pointIndex];
							C0AA1[rowCount * 2 + 1] = marker.OQQDCDDQOO[pointIndex];
						}
						else
						{
							C0AA1[rowCount * 2] = marker.OOCDOCQQCQ[pointIndex];
							C0AA1[rowCount * 2 + 1] = marker.OCQOOQCCOQ[pointIndex];
						}

						// An open road's last row is flattened to its marker's height.
						if( markerIndex == OQOOQQCDQD.Count - 1 && pointIndex == marker.OQCCODCCOC.Count - 1 && !OOQDOOQQ && objectType != 1 )
						{
							for( int c1 = 0; c1 < rowVerts; c1++ )
							{
								C0AA1[rowCount * rowVerts + c1].y = marker.position.y;
							}
						}

						// The last row of an open path is saved in pt, so it can overwrite the end
						// of newVerts after copying.
						if( markerIndex == OQOOQQCDQD.Count - 1 && pointIndex == marker.OQCCODCCOC.Count - 1 && !OOQDOOQQ )
						{
							for( int c1 = 0; c1 < rowVerts; c1++ )
							{
								pt.Add( C0AA1[rowCount * rowVerts + c1] );
							}
						}

						// OQODOCDCDO records the column-0 vertex of the next marker's first row
						// after a marker flagged newSegment. Each recorded vertex later starts a
						// new child mesh.
						if( newSegment && pointIndex == 0 )
						{
							OQODOCDCDO.Add( C0AA1[rowCount * rowVerts] );
							newSegment = false;
						}

						if( marker.newSegment )
						{
							newSegment = true;
						}

						// On an open path's last marker, the step shrinks so the final point is
						// always sampled; for example, Count 10 with level 4 samples 0, 4 and 8,
						// then level becomes 1 and reaches 9.
						if( level > 1 && markerIndex == OQOOQQCDQD.Count - 1 && !OOQDOOQQ && ( pointIndex + level ) >= marker.OQCCODCCOC.Count && pointIndex != marker.OQCCODCCOC.Count-1 )
						{
							level = marker.OQCCODCCOC.Count - pointIndex - 1;
						}

						rowCount++;
					}
				}

				int length = rowCount;

				// Each quad between rows y1 and y1+1 and columns x and x+1 gives two triangles.
				// For example, rowVerts 3 and 4 rows give 2*3*6 = 36 indices.
				if( renderBridges )
				{
					int usedVertices = length;

					int numVerts = rowVerts;
					ak = new int[( numVerts - 1 ) * ( usedVertices - 1 ) * 6];
                    
					o.Clear();

					for( int y1 = 0; y1 < usedVertices - 1; y1++ )
					{
						for( int x = 0; x < numVerts - 1; x++ )
						{
							o.Add( ( y1 * numVerts + x ) );
							o.Add( ( y1 * numVerts + x + 1 ) );
							o.Add( ( ( y1 + 1 ) * numVerts + x + 1 ) );
							o.Add( ( ( y1 + 1 ) * numVerts + x ) );
							o.Add( ( y1 * numVerts + x ) );
							o.Add( ( ( y1 + 1 ) * numVerts + x + 1 ) );
						}
					}

					o.CopyTo( ak, 0 );
				}
				else
				{
					u.CopyTo( ak, 0 );
				}

				// usedVertices2 is the number of rows written times rowVerts, and nr is the row
				// count.
				int usedVertices2 = (int)( length / 1 ) * rowVerts;
				int nr = ( int )( length / 1 );

				if( usedVertices2 / ( rowVerts * 1f ) != (int)( usedVertices2 / ( rowVerts * 1f ) ) )
				{
					usedVertices2 += 1;
					nr += 1;
				}

				// Create New Vertices array and copy vertices from BP to it 
				Vector3[] newVerts = new Vector3[usedVertices2 + OQOCQOODQD];
				Vector2[] newUVs = new Vector2[usedVertices2 + OQOCQOODQD];
				int[] newTris = new int[( rowVerts - 1 ) * ( nr - 1 ) * 6 + OQOCQOODQD];
				Color[] newColors = new Color[usedVertices2 + OQOCQOODQD];

				int count = 0;
				// Whole rows are copied until newVerts is full, because C0AA1 was sized from
				// totalPoints and can hold more rows than were written.
				for( int i = 0; i < C0AA1.Length; i += rowVerts )
				{
					for( int c1 = 0; c1 < rowVerts; c1++ )
					{
						newVerts[count + c1] = C0AA1[i + c1];
						newUVs[count + c1] = aj[i + c1];
						newColors[count + c1] = al[i + c1];
					}

					count += rowVerts;

					if( count >= newVerts.Length )
					{
						break;
					}
				}

				if( C0AA1[0] != newVerts[0] )
				{
					newVerts[0] = C0AA1[0];
					newVerts[1] = C0AA1[1];
				}

				if( C0AA1[C0AA1.Length - 1 - OQOCQOODQD] != newVerts[newVerts.Length - 1] )
				{
					newVerts[newVerts.Length - 2 - OQOCQOODQD] = C0AA1[C0AA1.Length - 2];
					newVerts[newVerts.Length - 1 - OQOCQOODQD] = C0AA1[C0AA1.Length - 1];
				}
        
				// Create New Triangles array and copy triangles from BP to it 
				count = 0;
				// Triangle indices are copied one to one up to the reserved tail; positions beyond
				// ak's length stay 0.
				for( int i = 0; i < newTris.Length - OQOCQOODQD; i++ )
				{
					if( count < newTris.Length && i < ak.Length )
					{
						newTris[count] = ak[i];
					}
					count++;
				}

				// The last row is replaced: for a loop by the first row, so the ends coincide, and
				// otherwise by the row saved in pt.
				if( OOQDOOQQ )
				{
					for( int c1 = 0; c1 < rowVerts; c1++ )
					{
						newVerts[newVerts.Length - OQOCQOODQD - rowVerts + c1] = newVerts[c1];
					}
				}
				else
				{
					for( int c1 = 0; c1 < rowVerts; c1++ )
					{
						newVerts[newVerts.Length - OQOCQOODQD - rowVerts + c1] = (Vector3)pt[c1];
					}
				}

				// This block writes 12 vertex slots and 12 triangle slots, so OQOCQOODQD must be
				// at least 12. It places three points per corner, each offset from
				// terrain.transform.position with the two extra points 50 units away, and joins
				// them into four triangles.
				if( OQOCQOODQD > 0 )
				{
					int rand = 50;
					int index = newVerts.Length - OQOCQOODQD;
					newVerts[index] = terrain.transform.position + new Vector3( 0, 0, bg );
					newVerts[index + 1] = newVerts[index] + new Vector3( rand, 0, 0 );
					newVerts[index + 2] = newVerts[index] + new Vector3( 0, 0, -rand );
					newVerts[index + 3] = terrain.transform.position + new Vector3( be, 0, bg );
					newVerts[index + 4] = newVerts[index + 3] + new Vector3( -rand, 0, 0 );
					newVerts[index + 5] = newVerts[index + 3] + new Vector3( 0, 0, -rand );
					newVerts[index + 6] = terrain.transform.position;
					newVerts[index + 7] = newVerts[index + 6] + new Vector3( rand, 0, 0 );
					newVerts[index + 8] = newVerts[index + 6] + new Vector3( 0, 0, rand );
					newVerts[index + 9] = terrain.transform.position + new Vector3( be, 0, 0 );
					newVerts[index + 10] = newVerts[index + 9] + new Vector3( -rand, 0, 0 );
					newVerts[index + 11] = newVerts[index + 9] + new Vector3( 0, 0, 0 );

					for( int i = 0; i < 12; i += 2 )
					{
						newUVs[index + i] = new Vector2( 0, 0 );
						newUVs[index + i + 1] = new Vector2( 1, 1 );
					}
					
					int triIndex = newTris.Length - OQOCQOODQD;

					newTris[triIndex]		= ( index + 1 );
					newTris[triIndex + 1]	= ( index );
					newTris[triIndex + 2]	= ( index + 2 );
					newTris[triIndex + 3]	= ( index + 3 );
					newTris[triIndex + 4]	= ( index + 4 );
					newTris[triIndex + 5]	= ( index + 5 );
					newTris[triIndex + 6]	= ( index + 6 );
					newTris[triIndex + 7]	= ( index + 7 );
					newTris[triIndex + 8]	= ( index + 8 );
					newTris[triIndex + 9]	= ( index + 11 );
					newTris[triIndex + 10] = ( index + 10 );
					newTris[triIndex + 11] = ( index + 9 );

				}

				//Build UV2

				Vector2[] newUVs2 = new Vector2[newVerts.Length];
				
				// UV2 maps each vertex's x and z onto the terrain's extent; for example, x 250 on
				// a terrain at x 0 that is 500 wide gives 0.5. For a non-zero OQDCDOQODQ it stays
				// zero.
				if( OQDCDOQODQ == 0 )
				{
					Vector3 terPos = terrain.transform.position;
					float terSizeZ = terrain.terrainData.size.z;
					float terSizeX = terrain.terrainData.size.x;

					for( int i = 0; i < newVerts.Length; i++ )
					{
						newUVs2[i].x = ( newVerts[i].x - terPos.x ) / terSizeX;
						newUVs2[i].y =( newVerts[i].z - terPos.z ) / terSizeZ;
					}
				}

				OCOQQOQCQD();

				Vector3 pos2 = Vector3.zero;
				// render bridge

				Mesh newmesh = new Mesh();

				MeshFilter mff = null;

				if( road != null )
				{
					// The scan walks newVerts. Whenever a vertex equals the next recorded segment
					// start, or the last vertex is reached, the vertices gathered since v2_ become
					// a child mesh with its own grid triangles, collider and roadMaterial.
					if( OQODOCDCDO.Count > 0 && OQDCDOQODQ == 0 )
					{
						int v1_ = 0;
						int v2_ = 0;
						int nr_ = 0;
						int k = 0;

						for( int i = 0; i < newVerts.Length; i++ )
						{
							if( (Vector3)OQODOCDCDO[nr_] == newVerts[i] || i == newVerts.Length - 1 )
							{
								// When v1_ is not a multiple of rowVerts, one vertex is added.
								if( v1_ * 1f / rowVerts != Mathf.Round( v1_ * 1f / rowVerts ) )
								{
									v1_ += 1;
								}

								Vector3[] verts = new Vector3[v1_];
								Vector2[] uv = new Vector2[v1_];
								int[] tris = new int[v1_ * 3];

								Array.Copy( newVerts, v2_, verts, 0, v1_ );
								Array.Copy( newUVs, v2_, uv, 0, v1_ );

								// The final piece of a loop ends on the first row, so it closes
								// onto the start.
								if( i == newVerts.Length - 1 && OOQDOOQQ )
								{
									for( int c2 = 0; c2 < rowVerts; c2++ )
									{
										verts[verts.Length - rowVerts + c2] = newVerts[c2];
									}
								}

								// numVertsX is the number of rows in the piece; the triangles are
								// built the same way as in the full mesh.
								int numVertsX = v1_ / rowVerts;
								int numVertsY = rowVerts;

								tris = new int[( numVertsY - 1 ) * ( numVertsX - 1 ) * 6];

								int triCount = 0;
								for( int y1 = 0; y1 < numVertsX - 1; y1++ )
								{
									for( int x1 = 0; x1 < numVertsY - 1; x1++ )
									{
										tris[triCount] = ( y1 * numVertsY + x1 );
										tris[triCount + 1] = ( y1 * numVertsY + x1 + 1 );
										tris[triCount + 2] = ( ( y1 + 1 ) * numVertsY + x1 + 1 );
										tris[triCount + 3] = ( ( y1 + 1 ) * numVertsY + x1 );
										tris[triCount + 4] = ( y1 * numVertsY + x1 );
										tris[triCount + 5] = ( ( y1 + 1 ) * numVertsY + x1 + 1 );

										triCount += 6;
									}
								}

								GameObject temObj = new GameObject();
								temObj.name = "Mesh" + k;
								temObj.AddComponent( typeof( MeshFilter ) );
								temObj.AddComponent( typeof( MeshRenderer ) );
								temObj.AddComponent( typeof( MeshCollider ) );

								temObj.GetComponent<Renderer>().material = roadMaterial;
								temObj.transform.parent = road.transform;
								if( objectType == 0 )
								{
									road.transform.position = Vector3.zero;
									road.transform.position += pos2;
								}
								
								Vector2[] uv2 = new Vector2[verts.Length];

								if( OQDCDOQODQ == 0 )
								{
									Vector3 terPos = terrain.transform.position;
									float terSizeZ = terrain.terrainData.size.z;
									float terSizeX = terrain.terrainData.size.x;

									for( int e = 0; e < verts.Length; e++ )
									{
										uv2[e].x = ( verts[e].x - terPos.x ) / terSizeX;
										uv2[e].y = ( verts[e].z - terPos.z ) / terSizeZ;
									}
								}

								newmesh = new Mesh();
								newmesh.vertices = verts;
								newmesh.uv = uv;
								newmesh.tangents = new Vector4[verts.Length];
								newmesh.uv2 = uv2;
								newmesh.triangles = tris;
								newmesh.RecalculateNormals();

								mff = (MeshFilter)temObj.GetComponent( typeof( MeshFilter ) );
								mff.sharedMesh = newmesh;

								if( temObj.GetComponent( typeof( MeshCollider ) ) )
								{
									var mc = (MeshCollider)temObj.GetComponent( typeof( MeshCollider ) );
									mc.sharedMesh = newmesh;
								}

								// The next piece starts rowVerts before the current end, so
								// adjacent pieces share one row, and v1_ restarts with that shared
								// row.
								v2_ += v1_ - rowVerts;
								v1_ = rowVerts;
								nr_ += 1;
								k += 1;
                                
								// nr_ is clamped, so after the last segment start the same vertex
								// is compared again instead of reading past the list.
								if( nr_ >= OQODOCDCDO.Count )
								{
									nr_ = OQODOCDCDO.Count - 1;
								}
							}

							v1_ += 1;
						}
					}

					if( objectType == 0 )
					{
						road.transform.position = Vector3.zero;
						road.transform.position += pos2;
					}
					// The combined mesh always covers the whole path, whether or not pieces were
					// split off.
					newmesh = new Mesh();
					newmesh.vertices = newVerts;
					newmesh.uv = newUVs;
					newmesh.tangents = new Vector4[newVerts.Length];
					newmesh.uv2 = newUVs2;
					newmesh.triangles = newTris;
					newmesh.RecalculateNormals();

					if( OCCDCDCODQ.OCQQOCOQDC == -1 ) return;

					// Roads with buildMesh, and any build with a non-zero OQDCDOQODQ, receive the
					// combined mesh; roads are also raised by raise/100. When split pieces exist,
					// the combined renderer is hidden so the surface isn't drawn twice.
					if( ( objectType == 0 && buildMesh ) || OQDCDOQODQ != 0 )
					{
						mff = (MeshFilter)road.GetComponent( typeof( MeshFilter ) );
						mff.sharedMesh = newmesh;

						if( road.GetComponent<MeshCollider>() ) road.GetComponent<MeshCollider>().sharedMesh = newmesh;

						Vector3 pos3 = road.transform.position;

						if( objectType == 0 )
						{
							pos3.y += raise / 100f;
							road.transform.position = pos3;
						}

						if( OQODOCDCDO.Count == 0 ) road.GetComponent<Renderer>().enabled = true;
						else road.GetComponent<Renderer>().enabled = false;
					}
					else
					{
						// Rivers get the combined mesh only with buildMesh set, and use
						// waterMaterial when one is assigned.
						if( buildMesh )
						{
							mff = (MeshFilter)road.GetComponent( typeof( MeshFilter ) );
							mff.sharedMesh = newmesh;

							if( road.GetComponent( typeof( MeshCollider ) ) )
							{
								var mc4 = (MeshCollider)road.GetComponent( typeof( MeshCollider ) );
								mc4.sharedMesh = newmesh;
							}

							if( waterMaterial != null ) road.GetComponent<Renderer>().material = waterMaterial;
						}
					}
				}
			}
		}
	}
}
