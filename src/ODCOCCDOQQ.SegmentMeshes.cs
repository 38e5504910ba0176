/*
 * Builds Unity meshes from the node list OCCQCQDOQC, in which nodes from index 1 on carry parallel
 * point lists (lsArray, ODCDOQCCQQ, ODOQOCCOOQ, rsArray) that form a four-point cross-section per
 * sample. ODCDQQCCDD lays all samples into three two-column strips and assigns them to bq, B2AAA
 * and C2AA1. ODOOOCOQDQ builds a four-column strip per node object and carries each node's
 * trailing rows into the next node's mesh through the reset buffer. Both methods size shared
 * arrays from ᙅ and add travelled distance into bi, and, when OOQDOOQQ is set, they copy node 1's
 * first sample over the last node's final sample. ODOOOCOQDQ runs only while OOCCOCCCQQ equals
 * ODCOOCCCQC, which GetCheckValue1 sets.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EasyRoads3D
{
	public partial class ODCOCCDOQQ
	{
		/// <summary>
		/// Writes one row per sample into the road, rs and ls arrays in sample order across all
		/// nodes, then turns each set of arrays into a mesh on its own object.
		/// </summary>
		public void ODCDQQCCDD()
		{
			// clear variables
			Vector3[] vertices = new Vector3[0];

			// initialize arrays
			if (ᙅ > 0) {

				// road quad stuff
				C0AA1 = new Vector3[ᙅ * 2];
				// Each sample adds one row of two vertices, so ᙅ samples give ᙅ*2 vertices and ᙅ-1
				// quads of six indices; when ᙅ is 0 nothing is reallocated and the arrays from the
				// previous call stay in use.
				ax = new Vector2[ᙅ * 2];
				ay = new int[(ᙅ - 1) * 6];
				az = new Color[ᙅ * 2];

				// left shoulder stuff
				bb = new Vector3[ᙅ * 2];
				bc = new Vector2[ᙅ * 2];
				bd = new int[(ᙅ - 1) * 6];
				be = new Color[ᙅ * 2];

				// right shoulder stuff
				bf = new Vector3[ᙅ * 2];
				bg = new Vector2[ᙅ * 2];
				B1AAA = new int[(ᙅ - 1) * 6];
				C1AA1 = new Color[ᙅ * 2];
	
				// all verts
				vertices = new Vector3[ᙅ * 6];
				ba = new int[(ᙅ - 1) * 18];
		
			}
	
			ODOCODQDOO prevNode, lastNode;

			// create start normals
			if (OOQDOOQQ) {
		
				// last path node
				lastNode = (ODOCODQDOO)OCCQCQDOQC [OCCQCQDOQC.Count - 1];
				// Index 1 is the first node the build loops read, so copying its first entry in
				// each of the six lists over the last node's final entry makes the strip end
				// exactly where it starts.
				prevNode = (ODOCODQDOO)OCCQCQDOQC [1];
		
				// update last node
				lastNode.ODCDOQCCQQ [lastNode.ODCDOQCCQQ.Count - 1] = prevNode.ODCDOQCCQQ [0];
				lastNode.ODOQOCCOOQ [lastNode.ODOQOCCOOQ.Count - 1] = prevNode.ODOQOCCOOQ [0];
				lastNode.lsArray [lastNode.lsArray.Count - 1] = prevNode.lsArray [0];
				lastNode.rsArray [lastNode.rsArray.Count - 1] = prevNode.rsArray [0];
				lastNode.OQDCOCCQOO [lastNode.OQDCOCCQOO.Count - 1] = prevNode.OQDCOCCQOO [0];
				lastNode.ODCOCQODQQ [lastNode.ODCOCQODQQ.Count - 1] = prevNode.ODCOCQODQQ [0];
			}
			
			// local counters
			int oddEven = 0;
			int c = 0;
			Vector3 previousVec = Vector3.zero;
			
			// create road
			for (int i = 1; i < OCCQCQDOQC.Count; i++) {
				
				ODOCODQDOO path = (ODOCODQDOO)OCCQCQDOQC [i];
				
				// set start and and pos
				c += path.OQDCOCCQOO.Count;
                        
				// OQDCOCCQOO.Count sets the sample count, but the same m also indexes ptsArray and
				// the four cross-section lists, so those need at least as many entries; the
				// running row index oddEven must stay below ᙅ.
				for (int m = 0; m < path.OQDCOCCQOO.Count; m++) {
                                
					// calc spline position
					if (m > 0 || i > 1)
						bi += Vector3.Distance ((Vector3)path.ptsArray [m], previousVec);
		
					// previousVec carries over between nodes, so the gap from one node's last
					// sample to the next node's first is added to bi; only the very first sample
					// (i 1, m 0) adds nothing.
					previousVec = (Vector3)path.ptsArray [m];
				
					// road quad stuff	
					C0AA1 [oddEven * 2] = (Vector3)path.ODCDOQCCQQ [m];
					C0AA1 [oddEven * 2 + 1] = (Vector3)path.ODOQOCCOOQ [m];

					// left shoulder stuff
					bb [oddEven * 2] = (Vector3)path.ODOQOCCOOQ [m];
					// bb pairs ODOQOCCOOQ with rsArray and ends up on B2AAA, while bf pairs
					// lsArray with ODCDOQCCQQ and ends up on C2AA1.
					bb [oddEven * 2 + 1] = (Vector3)path.rsArray [m];

					// right shoulder stuff
					bf [oddEven * 2] = (Vector3)path.lsArray [m];
					bf [oddEven * 2 + 1] = (Vector3)path.ODCDOQCCQQ [m];

					// all verts
					vertices [oddEven * 4] = (Vector3)path.lsArray [m];
					// The four points go in the column order lsArray, ODCDOQCCQQ, ODOQOCCOOQ,
					// rsArray, which the four-column index grid below assumes.
					vertices [oddEven * 4 + 1] = (Vector3)path.ODCDOQCCQQ [m];
					vertices [oddEven * 4 + 2] = (Vector3)path.ODOQOCCOOQ [m];
					vertices [oddEven * 4 + 3] = (Vector3)path.rsArray [m];

					oddEven++;
		
				}
                        
			}
                
			int dx = ᙅ;
                
			int w = 4;

			// The grid is stored row by row, vertex = row*4 + column, and each of the dx-1 row
			// gaps times w-1 column gaps gives one quad of two triangles.
			ba = new int[(w - 1) * (dx - 1) * 6];
		
			int q = 0;
                
			for (int vx = 1, n = 0; n < dx - vx; n += vx) {
                        
				for (int p = 0; p < w - 1; p++) {
                            
					// For n 0 and p 0 the quad is 0,1,5 and 4,0,5, joining vertices 0 and 1 of the
					// first row with 4 and 5 of the second.
					ba [q] = n * w + p;
					ba [q + 1] = n * w + p + 1;
					ba [q + 2] = (n + vx) * w + p + 1;
					ba [q + 3] = (n + vx) * w + p;
					ba [q + 4] = n * w + p;
					ba [q + 5] = (n + vx) * w + p + 1;
					
					q += 6;
				}
			}
            
			// aq.Count must not exceed (ᙅ-1)*6 and au needs at least aq.Count entries; index slots
			// past aq.Count stay 0.
			for (int k = 0; k < aq.Count; k++) {
				ay [k] = (int)aq [k];
				bd [k] = (int)aq [k];
				B1AAA [k] = (int)au [k];
			}
			
			// Runs after the vertex and index arrays are filled and before any mesh is built from
			// them.
			this.OCOCQCQQOQ ();
			
			// assign road mesh
			Mesh roadMesh = new Mesh ();
			roadMesh.Clear ();
			// Vertices are set before triangles because Unity rejects triangle indices past the
			// current vertex count; tangents are a zero-filled array of the same length.
			roadMesh.vertices = C0AA1;
			roadMesh.colors = az;
			roadMesh.uv = ax;
			roadMesh.tangents = new Vector4[C0AA1.Length];
			roadMesh.triangles = ay;
			roadMesh.RecalculateNormals ();
			
			MeshFilter mf = (MeshFilter)(this.bq.GetComponent (typeof(MeshFilter)));
			mf.sharedMesh = roadMesh;
			
			// The collider shares the same Mesh object only when one is already attached; none is
			// added.
			if (this.bq.GetComponent (typeof(MeshCollider))) {
				MeshCollider mc = (MeshCollider)(this.bq.GetComponent (typeof(MeshCollider)));
				mc.sharedMesh = roadMesh;
			}
			
			this.bq.renderer.enabled = true;

			// assign rs mesh
			Mesh rsMesh = new Mesh ();
			rsMesh.Clear ();
			rsMesh.vertices = bb;
			rsMesh.colors = be;
			rsMesh.uv = bc;
			rsMesh.triangles = bd;
			rsMesh.RecalculateNormals ();
			
			mf = (MeshFilter)(this.B2AAA.GetComponent (typeof(MeshFilter)));
			mf.sharedMesh = rsMesh;
			
			if (this.B2AAA.GetComponent (typeof(MeshCollider))) {
				MeshCollider mc = (MeshCollider)(this.B2AAA.GetComponent (typeof(MeshCollider)));
				mc.sharedMesh = rsMesh;
			}

			this.B2AAA.renderer.enabled = true;

			// assign ls mesh
			Mesh lsMesh = new Mesh ();
			lsMesh.Clear ();
			lsMesh.vertices = bf;
			lsMesh.colors = C1AA1;
			lsMesh.uv = bg;
			lsMesh.triangles = B1AAA;
			lsMesh.RecalculateNormals ();
			
			mf = (MeshFilter)(this.C2AA1.GetComponent (typeof(MeshFilter)));
			mf.sharedMesh = lsMesh;
			
			if (this.C2AA1.GetComponent (typeof(MeshCollider))) {
				MeshCollider mc = (MeshCollider)(this.C2AA1.GetComponent (typeof(MeshCollider)));
				mc.sharedMesh = lsMesh;
			}
			
			this.C2AA1.renderer.enabled = true;

			ODOOCQDOQO helper = new ODOOCQDOQO ();

			helper.OOOOOQDODO (ᙅ.ToString (), OQDCQCCOOD, B5AAA);
       			
		}
		
		/// <summary>
		/// x*z is an integer product, so RoundToInt gets a whole value; a product above 2 returns
		/// x*x-2, otherwise x*x-1, e.g. x 2, z 2 gives 4 and returns 2, while x 1, z 2 gives 2 and
		/// returns 0.
		/// </summary>
		int GetCheckValue (int x, int z)
		{
			int peak = Mathf.RoundToInt (x * z);
			if (peak > 2)
				return x * x - 2;
	
			return x * x - 1;
		}
		
		/// <summary>
		/// Gives each node pair its own mesh: node i's first half of samples, after the rows
		/// carried from node i-1, goes to a child of node i-1's object1, and its second half is
		/// kept in reset for the next pass.
		/// </summary>
		public void ODOOOCOQDQ ()
		{
			// Returns with every field untouched unless OOCCOCCCQQ equals ODCOOCCCQC.
			if (OOCCOCCCQQ != ODCOOCCCQC)
				return;
			
			// initialize arrays
			if (ᙅ > 0) {
		
				// road quad stuff
				C0AA1 = new Vector3[ᙅ * 2];
				ax = new Vector2[ᙅ * 2];
				ay = new int[(ᙅ - 1) * 6];
				az = new Color[ᙅ * 2];
		
				// left shoulder stuff
				bb = new Vector3[ᙅ * 2];
				bc = new Vector2[ᙅ * 2];
				bd = new int[(ᙅ - 1) * 6];
				be = new Color[ᙅ * 2];
		
				// right shoulder stuff
				bf = new Vector3[ᙅ * 2];
				bg = new Vector2[ᙅ * 2];
				B1AAA = new int[(ᙅ - 1) * 6];
				C1AA1 = new Color[ᙅ * 2];
		
				// all verts
				ba = new int[(ᙅ - 1) * 18];
			}
		
			if (debugFlag)
				Debug.Log ("debug: step 9");
	
			ODOCODQDOO prevNode, lastNode;

			// create start normals
			if (OOQDOOQQ) {
		
				// last path node
				lastNode = (ODOCODQDOO)OCCQCQDOQC [OCCQCQDOQC.Count - 1];
				prevNode = (ODOCODQDOO)OCCQCQDOQC [1];
		
				// update last node
				lastNode.ODCDOQCCQQ [lastNode.ODCDOQCCQQ.Count - 1] = prevNode.ODCDOQCCQQ [0];
				lastNode.ODOQOCCOOQ [lastNode.ODOQOCCOOQ.Count - 1] = prevNode.ODOQOCCOOQ [0];
				lastNode.lsArray [lastNode.lsArray.Count - 1] = prevNode.lsArray [0];
				lastNode.rsArray [lastNode.rsArray.Count - 1] = prevNode.rsArray [0];
				lastNode.OQDCOCCQOO [lastNode.OQDCOCCQOO.Count - 1] = prevNode.OQDCOCCQOO [0];
				lastNode.ODCOCQODQQ [lastNode.ODCOCQODQQ.Count - 1] = prevNode.ODCOCQODQQ [0];
		
			}
		
			// Runs before the terrainRendered check, so it runs even when the segment build below
			// is skipped.
			OCOCQCQQOQ ();

			// check for terrain rendered
			if (this.terrainRendered) {
		
				// With terrainRendered set, no segment meshes are built here; RoadODOOOCOQDQ is
				// called with geo 1 instead.
				RoadODOOOCOQDQ (1, 0, "", true);
		
				return;
			}
		
			if (this.dt == 10) {
				// Only the value 10 is replaced; any other dt is kept.
				this.dt = OCQOQCQCOQ.OOCOQDOQDQ (this.dt);
			}
		
			// local counters
			int c = 0;
			int e = 0;
			Vector3[] reset = new Vector3[0];
			Vector3[] myTunnelArea = new Vector3[0];
			int s = 0;
			int vertexCount = 0;
			int quadCountBorder = 0;
			int frameTimer = 0;
			Vector3 previousVec = Vector3.zero;
			GameObject rsObject = null;
			GameObject lsObject = null;
			Transform t = null;
			Transform u = null;
			
			// create road
			ODOCODQDOO path = (ODOCODQDOO)OCCQCQDOQC [0];
		
			t = path.object1;
                
			ODOCODQDOO pathOrg;
			ODOCODQDOO pathPrevious;
		
			pathPrevious = (ODOCODQDOO)OCCQCQDOQC [0];
		
			// p1 starts at node 0's position and moves to each node's position after its pass, so
			// side points from the previous node to the current one.
			Vector3 p1 = pathPrevious.position;
		
			float split;
			Vector3 side = Vector3.zero;
            
			// Both objects end on the last child of node 0's object1, or stay null if it has none;
			// lsObject is not changed again and later receives a closed path's final mesh.
			foreach (Transform tc in t) {
				rsObject = tc.gameObject;
				lsObject = tc.gameObject;
				
			}
		
			if (debugFlag)
				Debug.Log ("debug: step 10 " + c);
	    
	    for(int i=1;i<OCCQCQDOQC.Count;i++) {
				
				pathOrg = (ODOCODQDOO)OCCQCQDOQC [i];
				bool rsErase = true;
				bool lsErase = true;
				
				if(i > 0) {
					pathPrevious = (ODOCODQDOO)OCCQCQDOQC [i - 1];
					
						// rsErase is false only when the previous node has renderFlag or
						// tunnelFlag, OCOOCOCQOD is false and da is false; lsErase applies the
						// same test to the current node.
						if ((pathPrevious.renderFlag == true || pathPrevious.tunnelFlag == true) && !pathPrevious.OCOOCOCQOD && !da)
							rsErase = false;
						else
							rsErase = true;
						
					
				}
				
				if (pathOrg.renderFlag == true || pathOrg.tunnelFlag == true)
					if (!pathOrg.OCOOCOCQOD && !da)
						lsErase = false;
					else
						lsErase = true;
				else
					lsErase = true;
		
				// set start and and pos
				e += pathOrg.OQDCOCCQOO.Count;
			
				// calc local geolayer offset
				side = (pathOrg.position - p1).normalized;
				
				// set geo layer
				// <-- calc location -->
				split = 0;
		
				// Rows for this node's first half are made relative to u, the previous node's
				// object, and the second half relative to t, the current node's object.
				t = pathOrg.object1;
                
				// Half the samples, rounded up: 7 entries give 4, and 8 entries also give 4.
				vertexCount = (int)Mathf.Ceil (pathOrg.ODCDOQCCQQ.Count / 2f);

				s = 0;
			
				if (i < OCCQCQDOQC.Count) {
				
					ODOCODQDOO pathPrior = (ODOCODQDOO)OCCQCQDOQC [i - 1];
				 
					u = pathPrior.object1;
				}
				else
					quadCountBorder = 0;		
			 	
			
				// Rows hold quadCountBorder carried rows plus vertexCount+1 rows for samples 0 to
				// vertexCount; on the first node quadCountBorder is 0, so vertexCount 4 gives 20
				// vertices, with colors and uv left at defaults.
				C0AA1 = new Vector3[(vertexCount + quadCountBorder + 1) * 4];
				ax = new Vector2[(vertexCount + quadCountBorder + 1) * 4];				
				ay = new int[(vertexCount + quadCountBorder + 1 - 1) * 12];
				az = new Color[(vertexCount + quadCountBorder + 1) * 4];
				
				// The previous node's trailing rows fill the mesh from row 0.
				if(reset.Length>0)
					reset.CopyTo(C0AA1, 0);
				
				int geometryPositionGap, geometryPositionIteration;
			
				// This node's rows start after the carried ones; frameTimer 1 pulls them back one
				// row so they overwrite the empty last row left when the previous node had an odd
				// sample count.
				geometryPositionGap = quadCountBorder-frameTimer;
			
				reset = new Vector3[(vertexCount) * 4];
				
				geometryPositionIteration = vertexCount + geometryPositionGap + 1;
				
				// With cx false the method returns before this node's mesh is built, with reset
				// already reallocated.
				if (cx == false)
					return;
				
				for (int m = 0; m < pathOrg.OQDCOCCQOO.Count; m++) {
					if (m > 0 || i > 1) {
						
						float gap = Vector3.Distance ((Vector3)pathOrg.ptsArray [m], previousVec);
						
						bi += gap;
						// split restarts at 0 for each node, so it measures distance inside this
						// node only, while bi keeps growing across nodes.
						split += gap;
						
					}
					
					previousVec = (Vector3)pathOrg.ptsArray [m];

					// Every sample of every node is appended; the lists are not cleared here.
					rightVecs.Add((Vector3)pathOrg.OQDCOCCQOO[m]);
					leftVecs.Add((Vector3)pathOrg.ODCOCQODQQ[m]);
		            
					if (objectType == 1) {
						
						// For objectType 1 the surface point lies split along the line from the
						// previous node's position, raised by waterLevel; shoulder points below it
						// are lifted to that height and written back into the node, so later code
						// sees the lifted values.
						Vector3 surfaceDistance = p1 + side * split;
						
						// raise each shoulder to the water surface height
						surfaceDistance.y = surfaceDistance.y + pathOrg.waterLevel;
						Vector3 servic = (Vector3)pathOrg.lsArray[m];
						Vector3 deransu = (Vector3)pathOrg.ptsArray[m];
						
						if(servic.y<surfaceDistance.y) {
							servic.y = surfaceDistance.y;
						}
						pathOrg.lsArray[m] = servic;
						
						servic = (Vector3)pathOrg.rsArray[m];
						deransu = (Vector3)pathOrg.ptsArray[m];
						
						if(servic.y<surfaceDistance.y) {
							servic.y = surfaceDistance.y;
						}
						
						pathOrg.rsArray[m] = servic;
						
					}

	                
					// <-- shoulder trimming -->
					if (m >= vertexCount + s) {
						
						// c equals m here because it is zeroed after each node, so samples from
						// vertexCount on fill reset from row 0; with 7 samples and vertexCount 4,
						// samples 4-6 fill rows 0-2 and row 3 stays zero.
						reset [(c - vertexCount - s) * 4] = (Vector3)pathOrg.lsArray [m] - t.position;
						reset [(c - vertexCount - s) * 4 + 1] = (Vector3)pathOrg.ODCDOQCCQQ [m] - t.position;
						reset [(c - vertexCount - s) * 4 + 2] = (Vector3)pathOrg.ODOQOCCOOQ [m] - t.position;
						reset [(c - vertexCount - s) * 4 + 3] = (Vector3)pathOrg.rsArray [m] - t.position;
					}

					// <-- assign border collision road pieces -->
					if (m <= vertexCount) {

						// The sample at index vertexCount is written both here and into reset, so
						// neighbouring meshes share that row.
						C0AA1 [(geometryPositionGap + c) * 4] = (Vector3)pathOrg.lsArray [m] - u.position;
						C0AA1 [(geometryPositionGap + c) * 4 + 1] = (Vector3)pathOrg.ODCDOQCCQQ [m] - u.position;
						C0AA1 [(geometryPositionGap + c) * 4 + 2] = (Vector3)pathOrg.ODOQOCCOOQ [m] - u.position;
						C0AA1 [(geometryPositionGap + c) * 4 + 3] = (Vector3)pathOrg.rsArray [m] - u.position;
					}

					c++;
					quadCountBorder = vertexCount;
				}
			
				if (OCQOQCQCOQ.OQCQODCOCO == -1)
					return;
			
				int ode = 0;
				int tu = geometryPositionIteration;

				// ode is the first triangulated row and tu the row bound; e.g. gap 4 and
				// vertexCount 4 give tu 9, or 4 when lsErase is false, and rsErase false moves the
				// start to row 3.
				if (rsErase == false)
					ode = Mathf.Max (geometryPositionGap - 1, 0);

				if (lsErase == false)
					tu -= vertexCount + 1;

				int shoulderWidthCount = 4;

				ba = new int[(shoulderWidthCount - 1) * Mathf.Max (tu - 1, 0) * 6];
				int myTunnelMeshTriangleCount = 0;
                
				// <-- make rows -->
				for (int teşekkür = 1, n = ode; n < tu - teşekkür; n += teşekkür) {
                        
					for (int w = 0; w < shoulderWidthCount - 1; w++) {

						ba [myTunnelMeshTriangleCount] = n * shoulderWidthCount + w;
						ba [myTunnelMeshTriangleCount + 1] = n * shoulderWidthCount + w + 1;
						ba [myTunnelMeshTriangleCount + 2] = (n + teşekkür) * shoulderWidthCount + w + 1;
						ba [myTunnelMeshTriangleCount + 3] = (n + teşekkür) * shoulderWidthCount + w;
						ba [myTunnelMeshTriangleCount + 4] = n * shoulderWidthCount + w;
						ba [myTunnelMeshTriangleCount + 5] = (n + teşekkür) * shoulderWidthCount + w + 1;
						
						myTunnelMeshTriangleCount += 6;
					}
				}

				// The last slot is the rsArray point of reset's final row, which stays zero when
				// an odd sample count leaves that row unwritten.
				if (reset [reset.Length - 1] == Vector3.zero)
					frameTimer = 1;
				else
					frameTimer = 0;

				// assign road mesh
				Mesh roadMesh = new Mesh ();
				roadMesh.Clear ();
				roadMesh.vertices = C0AA1;
				roadMesh.colors = az;
				roadMesh.uv = ax;
				roadMesh.tangents = new Vector4[C0AA1.Length];				
				roadMesh.triangles = ba;
				roadMesh.RecalculateNormals ();
			
				MeshFilter mf = (MeshFilter)(rsObject.GetComponent (typeof(MeshFilter)));
			
				// The old mesh is destroyed before replacement, so repeated builds do not pile up
				// meshes that nothing references.
				if (mf.sharedMesh != null)
					UnityEngine.Object.DestroyImmediate (mf.sharedMesh);
			
				mf.sharedMesh = roadMesh;
			
				rsObject.layer = 31;

				if (rsObject.GetComponent (typeof(MeshCollider))) {
					MeshCollider mc = (MeshCollider)(rsObject.GetComponent (typeof(MeshCollider)));
					mc.sharedMesh = roadMesh;
				}
				
				// store road
				if (i == 1) {

					// Node 1's rows are kept for the closing mesh built after the loop.
					myTunnelArea = new Vector3[C0AA1.Length];
					C0AA1.CopyTo (myTunnelArea, 0);
					
				}
				
				c = 0;
		
				// road
				foreach (Transform tc in t) {
					rsObject = tc.gameObject;
				}
                
				quadCountBorder = vertexCount;		
				p1 = pathOrg.position;
				
			} // end of pathcount loop
                
			int deinizere = 2;
            
			// <-- create custom mesh -->
			if (OOQDOOQQ) {
					
				// The last reset rows come first and the stored first mesh follows at
				// reset.Length-4, so its first row overwrites the last reset row; 12 reset and 20
				// stored vertices give 28.
				C0AA1 = new Vector3[myTunnelArea.Length + reset.Length - 4];
				az = new Color[myTunnelArea.Length + reset.Length - 4];
				ax = new Vector2[myTunnelArea.Length + reset.Length - 4];
				reset.CopyTo(C0AA1, 0);
				myTunnelArea.CopyTo(C0AA1, reset.Length-4);

				int rowCount = (int)(C0AA1.Length / 4f);
				int columnCount = 4;
				ba = new int[(columnCount - 1) * (rowCount - 1) * 6];
				int meshTriangleCount = 0;
                
				// <-- make rows -->
				for (int teşekkür = 1, n = 0; n < rowCount - teşekkür; n += teşekkür) {
					for (int w = 0; w < columnCount - 1; w++) {

						ba [meshTriangleCount] = n * columnCount + w;
						ba [meshTriangleCount + 1] = n * columnCount + w + 1;
						ba [meshTriangleCount + 2] = (n + teşekkür) * columnCount + w + 1;
						ba [meshTriangleCount + 3] = (n + teşekkür) * columnCount + w;
						ba [meshTriangleCount + 4] = n * columnCount + w;
						ba [meshTriangleCount + 5] = (n + teşekkür) * columnCount + w + 1;
						
						meshTriangleCount += 6;
					
					}
				}
				
				// assign road mesh
				Mesh roadMesh = new Mesh ();
				roadMesh.Clear ();
				roadMesh.vertices = C0AA1;
				roadMesh.colors = az;
				roadMesh.uv = ax;
				roadMesh.tangents = new Vector4[C0AA1.Length];				
				roadMesh.triangles = ba;
				roadMesh.RecalculateNormals ();
			
				// lsObject is the object that received node 1's mesh on the first pass, so the
				// joined mesh replaces it there.
				MeshFilter mf = (MeshFilter)(lsObject.GetComponent (typeof(MeshFilter)));
			
				mf.sharedMesh = roadMesh;
			
				lsObject.layer = 31;

				if (lsObject.GetComponent (typeof(MeshCollider))) {
					MeshCollider mc = (MeshCollider)(lsObject.GetComponent (typeof(MeshCollider)));
					mc.sharedMesh = roadMesh;
				}
	
			}
			else {

				// Open path: the last node's trailing rows alone become a mesh on the last child
				// of the final node's object.
				C0AA1 = new Vector3[reset.Length];
				az = new Color[reset.Length];
				ax = new Vector2[reset.Length];
				reset.CopyTo(C0AA1, 0);

				int rowCount = (int)(C0AA1.Length / 4f);
				int columnCount = 4;
				ba = new int[(columnCount - 1) * (rowCount - 1) * 6];
				int meshTriangleCount = 0;
                
				// <-- make rows -->
				for (int teşekkür = 1, n = 0; n < rowCount - teşekkür; n += teşekkür) {
					for (int w = 0; w < columnCount - 1; w++) {

						ba [meshTriangleCount] = n * columnCount + w;
						ba [meshTriangleCount + 1] = n * columnCount + w + 1;
						ba [meshTriangleCount + 2] = (n + teşekkür) * columnCount + w + 1;
						ba [meshTriangleCount + 3] = (n + teşekkür) * columnCount + w;
						ba [meshTriangleCount + 4] = n * columnCount + w;
						ba [meshTriangleCount + 5] = (n + teşekkür) * columnCount + w + 1;
						
						meshTriangleCount += 6;
					
					}
				}
				
				// assign road mesh
				Mesh roadMesh = new Mesh ();
				roadMesh.Clear ();
				roadMesh.vertices = C0AA1;
				roadMesh.colors = az;
				roadMesh.uv = ax;
				roadMesh.tangents = new Vector4[C0AA1.Length];				
				roadMesh.triangles = ba;
				roadMesh.RecalculateNormals ();
			
				MeshFilter mf = (MeshFilter)(rsObject.GetComponent (typeof(MeshFilter)));
			
				mf.sharedMesh = roadMesh;
			
				rsObject.layer = 31;

				if (rsObject.GetComponent (typeof(MeshCollider))) {
					MeshCollider mc = (MeshCollider)(rsObject.GetComponent (typeof(MeshCollider)));
					mc.sharedMesh = roadMesh;
				}
	
			}
            
			ODOOCQDOQO helper = new ODOOCQDOQO ();
            
			helper.OOOOOQDODO (ᙅ.ToString (), bu, B5AAA);
			
			// Lists with more than two nodes return here, so the remaining steps and the last
			// debug message run only for two nodes or fewer.
			if (OCCQCQDOQC.Count > deinizere)
				return;
				
			for (int i = 0; i < OCCQCQDOQC.Count - 1; i++) {
				OCCQCQDOQC [i + 1] = OCCQCQDOQC [i];
			}
			
			if (debugFlag)
				Debug.Log ("debug: step 11 " + OCCQCQDOQC.Count);
	
		}
		
		/// <summary>
		/// Sets the ODCOOCCCQC field that ODOOOCOQDQ checks (x when above 2, else x-1, so 3 stays 3
		/// and 2 becomes 1) and returns dh*dk-2 or dh*di-2 on the same split.
		/// </summary>
		int GetCheckValue1 (int x)
		{
			if (x > 2)
				this.ODCOOCCCQC = x;
			else
				this.ODCOOCCCQC = x - 1;

			if (x > 2)
				return this.dh * this.dk - 2;
			else
				return this.dh * this.di - 2;
		}

		public void OCCDQCODDC (int geo, bool napplyAnimation, float nwaveSize, float nwaveHeight)
		{
			// The three settings are stored in fields before RoadODOOOCOQDQ runs; ODOOOCOQDQ makes
			// the same call with geo 1 when terrainRendered is set.
			applyAnimation = napplyAnimation;
			waveSize = nwaveSize;
			waveHeight = nwaveHeight;

			RoadODOOOCOQDQ (geo, 0, "", true);
		}
	}
}
