/*
 * Builds cross-section points for each key node in OCCOCCODDO and then reshapes the outer point
 * rows on each side. OQQDQODCDD handles one center point at a time. It appends matching points,
 * widths and running edge lengths to a key node's lists, all in one block, so those lists share an
 * index. OOCCDODOOO and OOCDODQDCO read those lists back. Each gathers control points from
 * neighbouring key nodes plus normalized per-sample distances, passes them to OQCQDQDDCC.i, and
 * writes the result back through OQQOQQCCDO, which snaps points to the active terrain. OQQDOQDODQ
 * runs the same gathering on ptsArray with caller-supplied offsets and returns the result without
 * writing it back. The OOQDOOQQ flag makes the lead and tail points come from the other end of the
 * key node list.
 */
using System.Collections;

namespace EasyRoads3D {
	public partial class ODDOOQOCCD {

		/// <summary>
		/// Rebuilds the outer point row on the ODCDOCQCDO side for key nodes start through end. The
		/// result is written into lsNodeArray and lsArray. OCCOCCODDO[start - 1] is read before
		/// start is adjusted, so callers must pass start of at least 1. The list must also hold at
		/// least two key nodes.
		/// </summary>
		void OOCCDODOOO (int start, int end) {
			ArrayList leftArray = new ArrayList();
			//get last valid shoulder nodes
			OCQCQDOQOQ lastNode = (OCQCQDOQOQ)OCCOCCODDO[start - 1];
			OCQCQDOQOQ keyNode0 = (OCQCQDOQOQ)OCCOCCODDO[0];
			OCQCQDOQOQ keyNode1 = (OCQCQDOQOQ)OCCOCCODDO[1];
			UnityEngine.Vector3 pos, dir;
			
			// Lead control points: up to two points before the range, each taken at a key node's
			// last sample and pushed out by that node's ls along ODQCOQOQDD.
			if (start > 2) {
				OCQCQDOQOQ lastKeyNode = (OCQCQDOQOQ)OCCOCCODDO[start - 2];
				dir = ODQCOQOQDD(lastKeyNode);
				pos = 
					(UnityEngine.Vector3)lastKeyNode.ODCDOCQCDO[lastKeyNode.ODDCCDCOOC.Count - 1] + (float)lastKeyNode.ls*dir;
				leftArray.Add(pos);
				dir = ODQCOQOQDD(lastNode);
				pos = 
					(UnityEngine.Vector3)lastNode.ODCDOCQCDO[lastNode.ODDCCDCOOC.Count - 1] + (float)lastNode.ls*dir;
				leftArray.Add(pos);
			} else {
				// With OOQDOOQQ set, the first lead point comes from the second-to-last key node,
				// taking it from the far end of the list.
				if (OOQDOOQQ) {
					OCQCQDOQOQ lastKeyNode = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count - 2];
					dir = ODQCOQOQDD(lastKeyNode);
					pos = 
						(UnityEngine.Vector3)lastKeyNode.ODCDOCQCDO[lastKeyNode.ODCDOCQCDO.Count-1]+lastKeyNode.ls*dir;
					leftArray.Add(pos);
				} else {
					dir = ODQCOQOQDD(keyNode1);
					pos = (UnityEngine.Vector3)keyNode1.ODCDOCQCDO[0] + (float)keyNode0.ls*dir;
					leftArray.Add(pos);
				}
				// When start is 0 or 1, the second lead point is the first sample of key node 1,
				// offset by key node 0's ls. When start is 2, it is key node 1's last sample.
				if (start < 2) {
					dir = ODQCOQOQDD(keyNode1);
					pos = (UnityEngine.Vector3)keyNode1.ODCDOCQCDO[0] + (float)keyNode0.ls*dir;
					leftArray.Add(pos);
				} else {
					dir = ODQCOQOQDD(lastNode);
					pos = 
						(UnityEngine.Vector3)lastNode.ODCDOCQCDO[lastNode.ODCDOCQCDO.Count-1]+lastNode.ls*dir;
					leftArray.Add(pos);
				}
			}

			ArrayList distances = new ArrayList();
			float lastDist = 0.0f;
			if (start == 0) {
				start = 1;
			}

			int end2;
			// Clamps end2 so that end2 + 1 stays a valid index. For example, with 6 key nodes and
			// end = 5, end2 = 4 and the loop visits nodes start..5.
			if ((end+1) >= OCCOCCODDO.Count) {
				end2 = OCCOCCODDO.Count - 2;
			} else {
				end2 = end;
			}
			// Distances are collected for every node up to end2 + 1, but control points only up to
			// end2. The node after that is covered by the tail points below.
			for (int iter = start; iter <= (end2 + 1); iter++) {
				OCQCQDOQOQ keyNode = (OCQCQDOQOQ)OCCOCCODDO[iter];
				int i = keyNode.ODDOCCCODO.Count - 1;
				// ODDOCCCODO holds running lengths, so dividing by the node's last value scales
				// them to end at 1. For example, [2, 5, 10] becomes 0.2, 0.5, 1.0.
				lastDist = (float)keyNode.ODDOCCCODO[i];
				for (int j = 0; j < keyNode.ODDOCCCODO.Count; j++) {
					distances.Add((float)keyNode.ODDOCCCODO[j]/lastDist);
				}
				if (iter <= end2) {
					dir = ODQCOQOQDD(keyNode);
					pos = 
						(UnityEngine.Vector3)keyNode.ODCDOCQCDO[keyNode.ODDCCDCOOC.Count-1]+keyNode.ls*dir;
					leftArray.Add(pos);
				}
				lastDist = 0.0f;
			}

			// First tail point: key node end + 1 when it exists. Otherwise the last key node is
			// used, in both remaining branches.
			OCQCQDOQOQ currentNode = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count - 1];
			if (OCCOCCODDO.Count > (end+1)) {
				OCQCQDOQOQ nextNode = (OCQCQDOQOQ)OCCOCCODDO[end + 1];
				dir = ODQCOQOQDD(nextNode);
				pos = 
					(UnityEngine.Vector3)nextNode.ODCDOCQCDO[nextNode.ODDCCDCOOC.Count - 1]+ 
						nextNode.ls*dir;
				leftArray.Add(pos);
			} else if (OCCOCCODDO.Count > end) {
				dir = ODQCOQOQDD(currentNode);
				pos = 
					(UnityEngine.Vector3)currentNode.ODCDOCQCDO[currentNode.ODDCCDCOOC.Count - 1]+ 
						currentNode.ls*dir;
				leftArray.Add(pos);
			} else {
				dir = ODQCOQOQDD(currentNode);
				pos = 
					(UnityEngine.Vector3)currentNode.ODCDOCQCDO[currentNode.ODDCCDCOOC.Count - 1]+ 
						currentNode.ls*dir;
				leftArray.Add(pos);
			}

			// The second tail point reuses an already computed lsArray end point from node end + 2
			// or end + 1. Past the list's end it falls back to key node 1 when OOQDOOQQ is set,
			// else to the last node. If Count is not above end, no point is added.
			if (OCCOCCODDO.Count > (end+2)) {
				OCQCQDOQOQ nextNode = (OCQCQDOQOQ)OCCOCCODDO[end + 2];
				leftArray.Add((UnityEngine.Vector3)nextNode.lsArray[nextNode.lsArray.Count-1]);
			}else if (OCCOCCODDO.Count > (end+1)) {
				OCQCQDOQOQ nextNode = (OCQCQDOQOQ)OCCOCCODDO[end + 1];
				leftArray.Add((UnityEngine.Vector3)nextNode.lsArray[nextNode.lsArray.Count-1]);
			}else if (OCCOCCODDO.Count > end) {
				if (OOQDOOQQ) {
					dir = ODQCOQOQDD(keyNode1);
					pos = 
						(UnityEngine.Vector3)keyNode1.ODCDOCQCDO[keyNode1.ODDCCDCOOC.Count-1]+ 
							keyNode1.ls*dir;
					leftArray.Add(pos);
				} else {
					dir = ODQCOQOQDD(currentNode);
					pos = 
						(UnityEngine.Vector3)currentNode.ODCDOCQCDO[currentNode.ODDCCDCOOC.Count-1]+currentNode.ls*dir;
					leftArray.Add(pos);
				}
			}

			OQCQDQDDCC oQCQDQDDCC = new OQCQDQDDCC();
			ArrayList shoulderNodes = oQCQDQDDCC.i(leftArray, distances, 1, this);
			// An empty result leaves every key node unchanged.
			if (shoulderNodes.Count==0) {
				return;
			}
			// j1 is the sample index inside a key node and k1 is the node offset from start.
			// Results are consumed in order. For nodes with 3 and 2 samples, j2 = 0..4 maps to
			// (k1, j1) = (0,0), (0,1), (0,2), (1,0), (1,1).
			int j1 = 0;
			int k1 = 0;
			UnityEngine.Vector3 vector = UnityEngine.Vector3.zero;
			UnityEngine.Vector3 vector2 = UnityEngine.Vector3.zero;
			UnityEngine.Vector3 vector3 = UnityEngine.Vector3.zero;
			for (int j2=0;j2<shoulderNodes.Count;j2++) {
				UnityEngine.Vector3 shoulderNode=(UnityEngine.Vector3)shoulderNodes[j2];
				OCQCQDOQOQ keyNode = (OCQCQDOQOQ)OCCOCCODDO[start+k1];
				pos = (UnityEngine.Vector3)keyNode.ODCDOCQCDO[j1];
				// Copying the sample's height makes the distance stored next a horizontal gap
				// only.
				shoulderNode.y=pos.y;
				shoulderNodes[j2]=shoulderNode;
				keyNode.lsNodeArray[j1] = UnityEngine.Vector3.Distance((UnityEngine.Vector3)keyNode.ODCDOCQCDO[j1],(UnityEngine.Vector3)shoulderNodes[j2]);
				// OQQOQQCCDO rebuilds both lsArray and rsArray at this sample from the node width
				// arrays. So this pass also refreshes the other side from its current rsNodeArray.
				OQQOQQCCDO(keyNode,j1);
				vector2 = (UnityEngine.Vector3)keyNode.lsArray[j1];
				// The angle check below reads and overwrites lsArray on this left-side pass. A
				// turn sharper than 90 degrees between steps reuses the previous point.
				dir=(vector2-vector).normalized;
				if (j2>0) {
					float num3=UnityEngine.Vector3.Angle(dir,vector3);
					if (num3>90f) {
						keyNode.lsArray[j1]=vector;
					}
				}
				vector3=dir;
				// The stored point is taken after any replacement. A run of sharp turns therefore
				// keeps repeating the same earlier point.
				vector=(UnityEngine.Vector3)keyNode.lsArray[j1];
				if (j1==keyNode.lsArray.Count-1) {
					k1++;
					j1=0;
				} else {
					j1++;
				}
			}
		}

		/// <summary>
		/// Mirror of OOCCDODOOO for the ODQQQOOOCQ side. It uses rs, the negated ODQCOQOQDD
		/// direction and the OOQCODDOQO running lengths, and writes rsNodeArray and rsArray. The
		/// same start ≥ 1 precondition holds.
		/// </summary>
		void OOCDODQDCO(int start, int end) {
			ArrayList rightArray = new ArrayList();
			//get last valid shoulder nodes
			OCQCQDOQOQ lastNode = (OCQCQDOQOQ)OCCOCCODDO[start - 1];
			OCQCQDOQOQ keyNode0 = (OCQCQDOQOQ)OCCOCCODDO[0];
			OCQCQDOQOQ keyNode1 = (OCQCQDOQOQ)OCCOCCODDO[1];
			UnityEngine.Vector3 pos, dir;
			if (start > 2) {
				OCQCQDOQOQ lastKeyNode = (OCQCQDOQOQ)OCCOCCODDO[start - 2];
				dir = ODQCOQOQDD(lastKeyNode);
				// Negating dir pushes the point away from the ODDCCDCOOC side, outward past
				// ODQQQOOOCQ.
				pos = (UnityEngine.Vector3)lastKeyNode.ODQQQOOOCQ[lastKeyNode.OCCDQOCCOQ.Count - 1]+lastKeyNode.rs*-dir;
				rightArray.Add(pos);
				dir = ODQCOQOQDD(lastNode);
				pos = (UnityEngine.Vector3)lastNode.ODQQQOOOCQ[lastNode.OCCDQOCCOQ.Count - 1]+lastNode.rs*-dir;
				rightArray.Add(pos);
			} else {
				if (OOQDOOQQ) {
					OCQCQDOQOQ lastKeyNode = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count - 2];
					dir = ODQCOQOQDD(lastKeyNode);
					pos = (UnityEngine.Vector3)lastKeyNode.ODQQQOOOCQ[lastKeyNode.ODQQQOOOCQ.Count-1]+lastKeyNode.rs*-dir;
					rightArray.Add(pos);
				} else {
					dir = ODQCOQOQDD(keyNode1);
					pos = (UnityEngine.Vector3)keyNode1.ODQQQOOOCQ[0]+keyNode0.rs*-dir;
					rightArray.Add(pos);
				}
				if (start < 2) {
					dir = ODQCOQOQDD(keyNode1);
					pos = (UnityEngine.Vector3)keyNode1.ODQQQOOOCQ[0]+keyNode0.rs*-dir;
					rightArray.Add(pos);
				} else {
					dir = ODQCOQOQDD(lastNode);
					pos = (UnityEngine.Vector3)lastNode.ODQQQOOOCQ[lastNode.ODQQQOOOCQ.Count-1]+lastNode.rs*-dir;
					rightArray.Add(pos);
				}
			}

			ArrayList distances=new ArrayList();
			float lastDist = 0.0f;
			if (start == 0) {
				start = 1;
			}

			int end2;
			if ((end+1) >= OCCOCCODDO.Count) {
				end2 = OCCOCCODDO.Count - 2;
			} else {
				end2 = end;
			}
			for (int iter = start; iter <= (end2 + 1); iter++) {
				OCQCQDOQOQ keyNode = (OCQCQDOQOQ)OCCOCCODDO[iter];
				int i = keyNode.OOQCODDOQO.Count - 1;
				// Same normalization as the left pass, but over OOQCODDOQO, the running lengths
				// collected for the OCCDQOCCOQ edge.
				lastDist = (float)keyNode.OOQCODDOQO[i];
				for (int j = 0; j < keyNode.OOQCODDOQO.Count; j++) {
					distances.Add((float)keyNode.OOQCODDOQO[j]/lastDist);
				}
				if (iter <= end2) {
					dir = ODQCOQOQDD(keyNode);
					pos = (UnityEngine.Vector3)keyNode.ODQQQOOOCQ[keyNode.OCCDQOCCOQ.Count-1]+keyNode.rs*-dir;
					rightArray.Add(pos);
				}
				lastDist = 0.0f;
			}

			OCQCQDOQOQ currentNode = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count - 1];
			if (OCCOCCODDO.Count > (end+1)) {
				OCQCQDOQOQ nextNode = (OCQCQDOQOQ)OCCOCCODDO[end + 1];
				dir = ODQCOQOQDD(nextNode);
				pos = 
					(UnityEngine.Vector3)nextNode.ODQQQOOOCQ[nextNode.OCCDQOCCOQ.Count-1]+nextNode.rs*-dir;
				rightArray.Add(pos);
			} else if (OCCOCCODDO.Count>end) {
				dir = ODQCOQOQDD(currentNode);
				pos = 
					(UnityEngine.Vector3)currentNode.ODQQQOOOCQ[currentNode.OCCDQOCCOQ.Count-1]+currentNode.rs*-dir;
				rightArray.Add(pos);
			} else {
				dir = ODQCOQOQDD(currentNode);
				pos = 
					(UnityEngine.Vector3)currentNode.ODQQQOOOCQ[currentNode.OCCDQOCCOQ.Count-1]+currentNode.rs*-dir;
				rightArray.Add(pos);
			}

			if (OCCOCCODDO.Count > (end+2)) {
				OCQCQDOQOQ nextNode = (OCQCQDOQOQ)OCCOCCODDO[end + 2];
				rightArray.Add((UnityEngine.Vector3)nextNode.rsArray[nextNode.rsArray.Count-1]);
			} else if (OCCOCCODDO.Count > (end+1)) {
				OCQCQDOQOQ nextNode = (OCQCQDOQOQ)OCCOCCODDO[end + 1];
				rightArray.Add((UnityEngine.Vector3)nextNode.rsArray[nextNode.rsArray.Count-1]);
			} else if (OCCOCCODDO.Count > end) {
				if (OOQDOOQQ) {
					dir = ODQCOQOQDD(keyNode1);
					pos = 
						(UnityEngine.Vector3)keyNode1.ODQQQOOOCQ[keyNode1.OCCDQOCCOQ.Count-1]+ 
							keyNode1.rs*-dir;
					rightArray.Add(pos);
				} else {
					dir = ODQCOQOQDD(currentNode);
					pos = 
						(UnityEngine.Vector3)currentNode.ODQQQOOOCQ[currentNode.OCCDQOCCOQ.Count-1]+ 
							currentNode.rs*-dir;
					rightArray.Add(pos);
				}
			}

			OQCQDQDDCC oQCQDQDDCC = new OQCQDQDDCC();
			// An empty result makes the loop below run zero times, so nothing is written.
			ArrayList shoulderNodes = oQCQDQDDCC.i(rightArray, distances, 1, this);
			int j1=0;
			int k1=0;
			UnityEngine.Vector3 vector1 = UnityEngine.Vector3.zero;
			UnityEngine.Vector3 vector2 = UnityEngine.Vector3.zero;
			UnityEngine.Vector3 vector3 = UnityEngine.Vector3.zero;
			for (int j2=0;j2<shoulderNodes.Count;j2++) {
				UnityEngine.Vector3 shoulderNode=(UnityEngine.Vector3)shoulderNodes[j2];
				OCQCQDOQOQ keyNode = (OCQCQDOQOQ)OCCOCCODDO[start+k1];
				pos = (UnityEngine.Vector3)keyNode.ODQQQOOOCQ[j1];
				shoulderNode.y=pos.y;
				shoulderNodes[j2]=shoulderNode;
				keyNode.rsNodeArray[j1] = UnityEngine.Vector3.Distance((UnityEngine.Vector3)keyNode.ODQQQOOOCQ[j1], (UnityEngine.Vector3)shoulderNodes[j2]);
				// This call also rewrites lsArray at the same sample from the current lsNodeArray.
				OQQOQQCCDO(keyNode,j1);
				vector2 = (UnityEngine.Vector3)keyNode.rsArray[j1];
				dir=(vector2-vector1).normalized;
				if (j2>0) {
					float num3=UnityEngine.Vector3.Angle(dir,vector3);
					// The test is num3 > 90 here, the same as on the left side.
					if (num3>90.0) {
						keyNode.rsArray[j1]=vector1;
					}
				}
				vector3=dir;
				vector1=(UnityEngine.Vector3)keyNode.rsArray[j1];
				if (j1==keyNode.rsArray.Count-1) {
					k1++;
					j1=0;
				} else {
					j1++;
				}
			}
		}

		/// <summary>
		/// Gathers control points from ptsArray, each pushed out by distances[k] along that key
		/// node's ODQCOQOQDD direction. The list is returned after OQCQDQDDCC.i processes it. start
		/// is fixed at 1 and end at the last index, so the whole list is covered. distances needs
		/// an entry per key node. splineActive chooses which inner key nodes contribute a control
		/// point.
		/// </summary>
		public ArrayList OQQDOQDODQ (float[] distances, bool[] splineActive) {
			int start = 1;
			int end = OCCOCCODDO.Count - 1;
			ArrayList shoulderNodes = new ArrayList();
			//get last valid shoulder nodes
			OCQCQDOQOQ lastNode = (OCQCQDOQOQ)OCCOCCODDO[start - 1];
			OCQCQDOQOQ keyNode0 = (OCQCQDOQOQ)OCCOCCODDO[0];
			OCQCQDOQOQ keyNode1 = (OCQCQDOQOQ)OCCOCCODDO[1];
			OCQCQDOQOQ lastKeyNode = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count - 1];
			// A first offset of -1 returns an empty list before any point is built.
			if (distances[0]==-1) {
				return shoulderNodes;
			}
			UnityEngine.Vector3 pos, dir;
			if (start > 2) {
				OCQCQDOQOQ olderKeyNode = (OCQCQDOQOQ)OCCOCCODDO[start - 2];
				shoulderNodes.Add((UnityEngine.Vector3)olderKeyNode.ptsArray[olderKeyNode.ptsArray.Count-1]);
				shoulderNodes.Add((UnityEngine.Vector3)lastNode.ptsArray[lastNode.ptsArray.Count-1]);
			} else {
				if (OOQDOOQQ) {
					OCQCQDOQOQ olderKeyNode = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count - 2];
					dir = ODQCOQOQDD(olderKeyNode);
					pos = (UnityEngine.Vector3)olderKeyNode.ptsArray[olderKeyNode.ptsArray.Count-1]+distances[OCCOCCODDO.Count-2]*dir;
					pos = (UnityEngine.Vector3)olderKeyNode.ptsArray[olderKeyNode.ptsArray.Count-1];
					shoulderNodes.Add(pos);
				} else {
					dir = ODQCOQOQDD(keyNode1);
					pos = (UnityEngine.Vector3)keyNode1.ptsArray[0]+distances[1]*dir;
					shoulderNodes.Add(pos);
				}
				// With start fixed at 1, this branch always runs. Under OOQDOOQQ the second lead
				// point comes from the last key node, otherwise from key node 1's first sample.
				if (start < 2 && OOQDOOQQ) {
					dir = ODQCOQOQDD(lastKeyNode);
					pos = (UnityEngine.Vector3)lastKeyNode.ptsArray[lastKeyNode.ptsArray.Count-1]+distances[OCCOCCODDO.Count-1]*dir;
					shoulderNodes.Add(pos);
				} else if (start < 2) {
					dir = ODQCOQOQDD(keyNode1);
					pos = (UnityEngine.Vector3)keyNode1.ptsArray[0]+distances[0]*dir;
					shoulderNodes.Add(pos);
				} else {
					dir = ODQCOQOQDD(lastNode);
					pos = (UnityEngine.Vector3)lastNode.ptsArray[lastNode.ptsArray.Count-1]+distances[start-1]*dir;
					shoulderNodes.Add(pos);
				}
			}
			if (debugFlag) {
				UnityEngine.Debug.Log(" Debug: step 8 c "+OQDODOQOQD.OCCCOOOQDC);
			}
			// With OCCCOOOQDC at -1, only the lead points are returned, not passed through
			// OQCQDQDDCC.i.
			if (OQDODOQOQD.OCCCOOOQDC == -1) {
				return shoulderNodes;
			}
			ArrayList shoulderDistances = new ArrayList();
			float lastDist = 0.0f;
			if (start == 0) {
				start = 1;
			}
			int end2;
			if ((end+1) >= OCCOCCODDO.Count) {
				end2 = OCCOCCODDO.Count - 2;
			} else {
				end2 = end;
			}
			for (int iter = start; iter <= (end2 + 1); iter++) {
				OCQCQDOQOQ keyNode = (OCQCQDOQOQ)OCCOCCODDO[iter];
				int i = keyNode.ptsArray.Count - 1;
				// Indexes OOQCODDOQO by ptsArray's count. This relies on the two lists having the
				// same length, and the values are scaled to end at 1 as in the side passes.
				lastDist = (float)keyNode.OOQCODDOQO[i];
				for (int j = 0; j < keyNode.ptsArray.Count; j++) {
					shoulderDistances.Add((float)keyNode.OOQCODDOQO[j]/lastDist);
				}
				// Key nodes with splineActive false still add their distances but no control
				// point.
				if (iter <= end2 && splineActive[iter]) {
					dir = ODQCOQOQDD(keyNode);
					pos = 
						(UnityEngine.Vector3)keyNode.ptsArray[keyNode.ptsArray.Count-1]+distances[iter]*dir;
					shoulderNodes.Add(pos);
				}
				lastDist = 0.0f;
			}
			// Since end is Count - 1, the first test fails and the last key node is used here.
			if (OCCOCCODDO.Count > (end+1)) {
				OCQCQDOQOQ nextKeyNode = (OCQCQDOQOQ)OCCOCCODDO[end + 1];
				dir = ODQCOQOQDD(nextKeyNode);
				pos = (UnityEngine.Vector3)nextKeyNode.ptsArray[nextKeyNode.ptsArray.Count-1]+distances[end+1]*dir;
				shoulderNodes.Add(pos);
			} else if (OCCOCCODDO.Count > end) {
				dir = ODQCOQOQDD(lastKeyNode);
				pos = (UnityEngine.Vector3)lastKeyNode.ptsArray[lastKeyNode.ptsArray.Count-1]+distances[OCCOCCODDO.Count-1]*dir;
				shoulderNodes.Add(pos);
			} else {
				dir = ODQCOQOQDD(lastKeyNode);
				pos = (UnityEngine.Vector3)lastKeyNode.ptsArray[lastKeyNode.ptsArray.Count-1]+distances[OCCOCCODDO.Count-1]*dir;
				shoulderNodes.Add(pos);
			}
			// With end = Count - 1, only the last branch can match. It chooses key node 1 under
			// OOQDOOQQ and the last key node otherwise.
			if (OCCOCCODDO.Count > (end+2)) {
				OCQCQDOQOQ nextKeyNode = (OCQCQDOQOQ)OCCOCCODDO[end + 2];
				shoulderNodes.Add((UnityEngine.Vector3)nextKeyNode.ptsArray[nextKeyNode.ptsArray.Count-1]);
			} else if (OCCOCCODDO.Count > (end+1)) {
				OCQCQDOQOQ nextKeyNode = (OCQCQDOQOQ)OCCOCCODDO[end + 1];
				shoulderNodes.Add((UnityEngine.Vector3)nextKeyNode.ptsArray[nextKeyNode.ptsArray.Count-1]);
			} else if (OCCOCCODDO.Count > end) {
				if (OOQDOOQQ) {
					dir = ODQCOQOQDD(keyNode1);
					pos = (UnityEngine.Vector3)keyNode1.ptsArray[keyNode1.ptsArray.Count-1]+distances[1]*dir;
					shoulderNodes.Add(pos);
				} else {
					dir = ODQCOQOQDD(lastKeyNode);
					pos = (UnityEngine.Vector3)lastKeyNode.ptsArray[lastKeyNode.ptsArray.Count-1]+distances[OCCOCCODDO.Count-1]*dir;
					shoulderNodes.Add(pos);
				}
			}
			OQCQDQDDCC oQCQDQDDCC = new OQCQDQDDCC();
			ArrayList oD=oQCQDQDDCC.i(shoulderNodes, shoulderDistances, 1, this);
			return oD;
		}

		/// <summary>
		/// Horizontal unit vector across the last sample, pointing from OCCDQOCCOQ to ODDCCDCOOC. y
		/// is zeroed before normalizing so slope doesn't shorten it. Unity's Normalize leaves a
		/// zero vector if both points share x and z.
		/// </summary>
		private UnityEngine.Vector3 ODQCOQOQDD (OCQCQDOQOQ keyNode) {
			UnityEngine.Vector3 a = (UnityEngine.Vector3)keyNode.ODDCCDCOOC[keyNode.ODDCCDCOOC.Count - 1] - (UnityEngine.Vector3)keyNode.OCCDQOCCOQ[keyNode.ODDCCDCOOC.Count - 1];
			a.y = 0f;
			a.Normalize();
			return a;
		}
		/// <summary>
		/// Same as ODQCOQOQDD but at the first sample.
		/// </summary>
		private UnityEngine.Vector3 OQDOCQODOC (OCQCQDOQOQ keyNode) {
			UnityEngine.Vector3 a = (UnityEngine.Vector3)keyNode.ODDCCDCOOC[0] - (UnityEngine.Vector3)keyNode.OCCDQOCCOQ[0];
			a.y = 0f;
			a.Normalize();
			return a;
		}
		/// <summary>
		/// Extends past centerPos, away from outerPos, by dist. For example, outer (0,0,0), center
		/// (2,0,0) and dist 3 give (5,0,0).
		/// </summary>
		private UnityEngine.Vector3 OOQOQOQDQQ (UnityEngine.Vector3 outerPos, UnityEngine.Vector3 centerPos, float dist) {
			UnityEngine.Vector3 a = centerPos - outerPos;
			a.Normalize();
			return centerPos + a * dist;
		}
		/// <summary>
		/// Recomputes the ODCDOCQCDO and ODQQQOOOCQ points at one sample from the edge points and
		/// the stored widths. The direction here keeps its y component, unlike ODQCOQOQDD.
		/// </summary>
		private void ODCQCDDDDQ (OCQCQDOQOQ keyNode, int nodeNum) {
			UnityEngine.Vector3 a = (UnityEngine.Vector3)keyNode.ODDCCDCOOC[nodeNum]-(UnityEngine.Vector3)keyNode.OCCDQOCCOQ[nodeNum];
			a.Normalize();
			keyNode.ODCDOCQCDO[nodeNum]=(UnityEngine.Vector3)keyNode.ODDCCDCOOC[nodeNum]+(float)keyNode.ODQQOCDQDQ[nodeNum]*a;
			
			keyNode.ODQQQOOOCQ[nodeNum]=(UnityEngine.Vector3)keyNode.OCCDQOCCOQ[nodeNum]+(float)keyNode.ODCCQCDQOQ[nodeNum]*-a;
		}
		/// <summary>
		/// Rebuilds the lsArray and rsArray points at one sample. It offsets ODCDOCQCDO and
		/// ODQQQOOOCQ outward by lsNodeArray and rsNodeArray along the full edge direction. Nothing
		/// happens for a key node with no lsArray entries. Terrain.activeTerrain must exist.
		/// </summary>
		private void OQQOQQCCDO (OCQCQDOQOQ keyNode, int nodeNum) {
			if (keyNode.lsArray.Count>0) {
				UnityEngine.Vector3 dir=(UnityEngine.Vector3)keyNode.ODDCCDCOOC[nodeNum]-(UnityEngine.Vector3)keyNode.OCCDQOCCOQ[nodeNum];
				dir.Normalize();
				UnityEngine.Vector3 ls=(UnityEngine.Vector3)keyNode.lsArray[nodeNum];
				ls.x=dir.x*(float)keyNode.lsNodeArray[nodeNum];
				ls.y=dir.y*(float)keyNode.lsNodeArray[nodeNum];
				ls.z=dir.z*(float)keyNode.lsNodeArray[nodeNum];
				UnityEngine.Vector3 pos=(UnityEngine.Vector3)keyNode.lsArray[nodeNum];
				pos=(UnityEngine.Vector3)keyNode.ODCDOCQCDO[nodeNum]+ls;
				// SampleHeight is relative to the terrain object, so its y position is added to
				// get a world height.
				pos.y=UnityEngine.Terrain.activeTerrain.SampleHeight(pos)+UnityEngine.Terrain.activeTerrain.gameObject.transform.position.y;
				keyNode.lsArray[nodeNum]=pos;
				
				UnityEngine.Vector3 rs=(UnityEngine.Vector3)keyNode.ODQQQOOOCQ[nodeNum];
				rs.x=-dir.x*(float)keyNode.rsNodeArray[nodeNum];
				rs.y=-dir.y*(float)keyNode.rsNodeArray[nodeNum];
				rs.z=-dir.z*(float)keyNode.rsNodeArray[nodeNum];
				pos=(UnityEngine.Vector3)keyNode.rsArray[nodeNum];
				pos=(UnityEngine.Vector3)keyNode.ODQQQOOOCQ[nodeNum]+rs;
				pos.y=UnityEngine.Terrain.activeTerrain.SampleHeight(pos)+UnityEngine.Terrain.activeTerrain.gameObject.transform.position.y;
				keyNode.rsArray[nodeNum]=pos;
			}
		}

		/// <summary>
		/// Builds one cross-section at pos for key node keyNodeElement and appends it to that
		/// node's lists. It also advances the running edge lengths bj and bk. The direction runs
		/// horizontally from pos toward lastPos. It returns Vector3.zero for element -1, otherwise
		/// ᙄ.
		/// </summary>
		private UnityEngine.Vector3 OQQDQODCDD (UnityEngine.Vector3 pos, int keyNodeElement, UnityEngine.Vector3 lastPos, int curveFlag, int count, bool tiltingLeftFlag, bool tiltingRightFlag) {
			if (keyNodeElement == -1) { 
				return UnityEngine.Vector3.zero; 
			}
			OCQCQDOQOQ keyNode = (OCQCQDOQOQ)OCCOCCODDO[keyNodeElement];
			UnityEngine.Vector3 right, left;
			UnityEngine.Vector3 dir = lastPos - pos;
			dir.y = 0.0f;
			dir.Normalize();
			// The perpendiculars are swapped only when count is 0 and differs from bh. For dir
			// (0,0,1), the else branch gives left (1,0,0) and right (-1,0,0).
			if (bh != count && count == 0) {
				left.x = -dir.z;
				left.y = dir.y;
				left.z = dir.x;
				right.x = dir.z;
				right.y = dir.y;
				right.z = -dir.x;
			} else {
				left.x = dir.z;
				left.y = dir.y;
				left.z = -dir.x;
				right.x = -dir.z;
				right.y = dir.y;
				right.z = dir.x;
			}
			// pos5 and pos7 sit li or ri beyond half of OCOCQCCDCC on opposite sides. pos6 and
			// pos8 lie a further ls or rs out and take terrain height.
			UnityEngine.Vector3 pos5 = pos + right * (keyNode.li + OCOCQCCDCC * 0.5f);
			UnityEngine.Vector3 pos6 = pos + right * (keyNode.li + OCOCQCCDCC * 0.5f + keyNode.ls);
			pos6.y = UnityEngine.Terrain.activeTerrain.SampleHeight(pos6) + UnityEngine.Terrain.activeTerrain.gameObject.transform.position.y;
			UnityEngine.Vector3 pos7 = pos + left * (keyNode.ri + OCOCQCCDCC * 0.5f);
			UnityEngine.Vector3 pos8 = pos + left * (keyNode.ri + OCOCQCCDCC * 0.5f + keyNode.rs);
			pos8.y = UnityEngine.Terrain.activeTerrain.SampleHeight(pos8) + UnityEngine.Terrain.activeTerrain.gameObject.transform.position.y;
			bp = keyNodeElement + 1;
			pos5.y = pos.y;
			pos7.y = pos.y;
			// Across-direction from pos5 to pos7. With pos at the origin, right (-1,0,0), li = ri
			// = 1 and OCOCQCCDCC = 4: pos5 is (-3,0,0) and pos7 is (3,0,0). That gives pos1
			// (-2,0,0) and pos2 (2,0,0).
			dir=pos7-pos5;
			dir.Normalize();
			UnityEngine.Vector3 pos1=pos5+dir*keyNode.li;
			UnityEngine.Vector3 pos2=pos5+dir*(keyNode.li+OCOCQCCDCC);
			// pos3/pos4, pos9/pos10 and pos11/pos12 are pairs pushed outward from pos1 and pos2 by
			// equal amounts on each side.
			UnityEngine.Vector3 pos3=pos1+-dir*cd*0.8f;
			UnityEngine.Vector3 pos4=pos2+dir*cd*0.8f;
			UnityEngine.Vector3 pos9 = pos1 + -dir * OODDDCQQQC;
			UnityEngine.Vector3 pos10 = pos2 + dir * OODDDCQQQC;
			UnityEngine.Vector3 pos11 = pos1 + -dir * OOOCQQCQCO;
			UnityEngine.Vector3 pos12 = pos2 + dir * OOOCQQCQCO;

			// bj and bk grow by the gap to this node's previous edge points. A node's first sample
			// restarts them from the previous key node's last points. If that node has no samples
			// either, they keep their old values.
			if (keyNode.OCCDQOCCOQ.Count != 0) {
				bj += UnityEngine.Vector3.Distance(pos2, (UnityEngine.Vector3)keyNode.OCCDQOCCOQ[keyNode.OCCDQOCCOQ.Count - 1]);
				bk += UnityEngine.Vector3.Distance(pos1, (UnityEngine.Vector3)keyNode.ODDCCDCOOC[keyNode.ODDCCDCOOC.Count - 1]);
			} else {
				if (keyNodeElement > 0 && OCCOCCODDO.Count > 1) {
					OCQCQDOQOQ lastKeyNode = (OCQCQDOQOQ)OCCOCCODDO[keyNodeElement - 1];
					if (lastKeyNode.OCCDQOCCOQ.Count > 0) {
						bj = UnityEngine.Vector3.Distance(pos2, (UnityEngine.Vector3)lastKeyNode.OCCDQOCCOQ[lastKeyNode.OCCDQOCCOQ.Count - 1]);
						bk = UnityEngine.Vector3.Distance(pos1, (UnityEngine.Vector3)lastKeyNode.ODDCCDCOOC[lastKeyNode.ODDCCDCOOC.Count - 1]);
					}
				}
			}
			if (OQDODOQOQD.OCCCOOOQDC == -1) {
				return ᙄ;
			}
			keyNode.OOQCODDOQO.Add(bj);
			keyNode.ODDOCCCODO.Add(bk);
			// All these lists are appended together, which keeps them index-aligned for the passes
			// above.
			if (ᙃ.Count > 0) {
				keyNode.OCCDQOCCOQ.Add(pos2);
				keyNode.OOOQQQCDOO.Add(pos2);
				keyNode.ODDCCDCOOC.Add(pos1);
				keyNode.OCCCDCDOOO.Add(pos1);
				keyNode.ODQQQOOOCQ.Add(pos7);
				keyNode.ODCDOCQCDO.Add(pos5);
				keyNode.rsArray.Add(pos8);
				keyNode.lsArray.Add(pos6);
				keyNode.OOOQQODCQO.Add(right);
				keyNode.ODCCQCDQOQ.Add(keyNode.ri);
				keyNode.ODQQOCDQDQ.Add(keyNode.li);
				keyNode.lsNodeArray.Add(keyNode.ls);
				keyNode.rsNodeArray.Add(keyNode.rs);
				keyNode.OCQOQQCQDO.Add(pos3);
				keyNode.ODQCQDCQDQ.Add(pos4);
				keyNode.OOQOQDCCDC.Add(pos9);
				keyNode.OOCCDDOOCC.Add(pos10);
				keyNode.OOCODQOQDQ.Add(pos11);
				keyNode.OOOCQDQDOQ.Add(pos12);
				keyNode.ptsArray.Add(pos);
				keyNode.OODODDDCCQ = true;
			}
			ᙄ = pos;
			cr = 7;
			// For key node 0 only, the width lists are emptied again after each call. That node's
			// ODCCQCDQOQ, ODQQOCDQDQ, lsNodeArray and rsNodeArray stay empty.
			if (keyNodeElement != 0) {
				return ᙄ;
			}
			keyNode.ODCCQCDQOQ.Clear();
			keyNode.ODQQOCDQDQ.Clear();
			keyNode.lsNodeArray.Clear();
			keyNode.rsNodeArray.Clear();
			return ᙄ;
		}
	}
}
