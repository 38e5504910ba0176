/*
 * Builds and refines the cross-section geometry for a chain of key nodes, one sample at a time.
 * OCODCQOCDO runs once per centre-line sample and appends that sample's edge points,
 * terrain-projected verge points, offset points, running edge distances and widths to the node's
 * parallel lists. The two verge passes read those lists back, fit a spline through one width per
 * node over a node range, and overwrite each sample's verge width and position. OQOOQOOCQO walks
 * every node's samples in order and emits triangle indices, so the per-node lists must be filled
 * before either step runs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EasyRoads3D {
	public partial class OCDQQDODDO {
		/// <summary>
		/// Smooths the left verge widths over the nodes from start to end. Each control point takes
		/// its XZ from a node's last ptsArray sample, and its y carries that node's width li + ls
		/// rather than a height. The spline returns one width per edge sample; each is written back
		/// to lsFloatArray, and the verge point is rebuilt on the terrain. The node before start is
		/// read as node 0 when start is 0.
		/// </summary>
		private void OODDODOQQD( int start , int end ) {
			// Control points are gathered in order: two lead points before start, one per node in
			// the range, then one or two trailing points past end. The extra points give the
			// spline context on both sides of the range.
			var points = new List<Vector3>();
			// secondNode needs at least two key nodes, otherwise the indexer throws.
			var previousNode = OQOQQQODDQ[Mathf.Max(start - 1, 0)];
			var firstNode = OQOQQQODDQ[0];
			var secondNode = OQOQQQODDQ[1];
			if (start > 2) {
				var nodeBeforePrevious = OQOQQQODDQ[start - 2];
				var direction = OOOQDDOQOO( nodeBeforePrevious );
				var point = nodeBeforePrevious.ptsArray[nodeBeforePrevious.OQCCQQQCDD.Count - 1];
				point.y = nodeBeforePrevious.li + nodeBeforePrevious.ls;
				points.Add( point );
				direction = OOOQDDOQOO( previousNode );
				point = previousNode.ptsArray[previousNode.OQCCQQQCDD.Count - 1];
				point.y = previousNode.li + previousNode.ls;
				points.Add( point );
			} else {
				// When OOQDOOQQ is set, the first lead point wraps around to the node at Count - 2
				// instead of using node 1.
				if (OOQDOOQQ) {
					var closingNode = OQOQQQODDQ[OQOQQQODDQ.Count - 2];
					var direction = OOOQDDOQOO( closingNode );
					var point = closingNode.ptsArray[closingNode.OQCCQQQCDD.Count - 1];
					point.y = closingNode.li + closingNode.ls;
					points.Add( point );
				} else {
					// Without that flag, the lead point uses node 1's last sample but node 0's
					// width. For start 0 or 1 the next branch does the same, so the spline begins
					// with two identical control points.
					var direction = OOOQDDOQOO( secondNode );
					var point = secondNode.ptsArray[secondNode.OQCCQQQCDD.Count - 1];
					point.y = firstNode.li + firstNode.ls;
					points.Add( point );
				}
				if (start < 2) {
					var direction = OOOQDDOQOO( secondNode );
					var point = secondNode.ptsArray[secondNode.OQCCQQQCDD.Count - 1];
					point.y = firstNode.li + firstNode.ls;
					points.Add( point );
				} else {
					var direction = OOOQDDOQOO( previousNode );
					var point = previousNode.ptsArray[previousNode.OQCCQQQCDD.Count - 1];
					point.y = previousNode.li + previousNode.ls;
					points.Add( point );
				}
			}
			// Each node's distances are divided by that node's last value, so every node adds
			// samples in 0..1 that end at exactly 1. For example, 0, 4, 10 become 0, 0.4, 1.
			var distances     = new List<float>();
			var totalDistance = 0f;
			// start is raised to 1 only after the lead points are chosen, so the write loop below
			// never touches node 0.
			if (start == 0) {
				start = 1;
			}
			int lastIndex;
			// When end reaches the last node, lastIndex stops one short of it. The loop still runs
			// to lastIndex + 1, so that node adds distances but no control point. With 6 nodes,
			// start 1 and end 5: lastIndex is 4, nodes 1..5 add distances and nodes 1..4 add
			// points.
			if (end + 1 >= OQOQQQODDQ.Count)
				lastIndex = OQOQQQODDQ.Count - 2;
			else
				lastIndex = end;
			for (var i = start; i <= lastIndex + 1; i++) {
				var node              = OQOQQQODDQ[i];
				var lastDistanceIndex = node.ODOCDOQDCC.Count - 1;
				totalDistance = node.ODOCDOQDCC[lastDistanceIndex];
				for (var j = 0; j < node.ODOCDOQDCC.Count; j++) distances.Add( node.ODOCDOQDCC[j] / totalDistance );
				if (i <= lastIndex) {
					var direction = OOOQDDOQOO( node );
					var point = node.ptsArray[node.OQCCQQQCDD.Count - 1];
					point.y = node.li + node.ls;
					points.Add( point );
				}
				totalDistance = 0f;
			}
			var lastNode = OQOQQQODDQ[OQOQQQODDQ.Count - 1];
			// The first trailing point comes from node end + 1 when it exists, and from the last
			// node otherwise.
			if (OQOQQQODDQ.Count > end + 1) {
				var nextNode = OQOQQQODDQ[end + 1];
				var direction = OOOQDDOQOO( nextNode );
				var point = nextNode.ptsArray[nextNode.OQCCQQQCDD.Count - 1];
				point.y = nextNode.li + nextNode.ls;
				points.Add( point );
			} else if (OQOQQQODDQ.Count > end) {
				var direction = OOOQDDOQOO( lastNode );
				var point = lastNode.ptsArray[lastNode.OQCCQQQCDD.Count - 1];
				point.y = lastNode.li + lastNode.ls;
				points.Add( point );
			} else {
				var direction = OOOQDDOQOO( lastNode );
				var point = lastNode.ptsArray[lastNode.OQCCQQQCDD.Count - 1];
				point.y = lastNode.li + lastNode.ls;
				points.Add( point );
			}
			// The second trailing point prefers node end + 2, then end + 1. When end is the last
			// index, it uses node 1 if OOQDOOQQ is set and the last node if not. When end is past
			// the list, no second point is added.
			if (OQOQQQODDQ.Count > end + 2) {
				var afterNextNode = OQOQQQODDQ[end + 2];
				var point = afterNextNode.ptsArray[afterNextNode.OQCCQQQCDD.Count - 1];
				point.y = afterNextNode.li + afterNextNode.ls;
				points.Add( point );
			} else if (OQOQQQODDQ.Count > end + 1) {
				var nextNode = OQOQQQODDQ[end + 1];
				var point = nextNode.ptsArray[nextNode.OQCCQQQCDD.Count - 1];
				point.y = nextNode.li + nextNode.ls;
				points.Add( point );
			} else if (OQOQQQODDQ.Count > end) {
				if (OOQDOOQQ) {
					var direction = OOOQDDOQOO( secondNode );
					var point = secondNode.ptsArray[secondNode.OQCCQQQCDD.Count - 1];
					point.y = secondNode.li + secondNode.ls;
					points.Add( point );
				} else {
					var direction = OOOQDDOQOO( lastNode );
					var point = lastNode.ptsArray[lastNode.OQCCQQQCDD.Count - 1];
					point.y = lastNode.li + lastNode.ls;
					points.Add( point );
				}
			}
			var spline       = new OCCOOOQCDQ();
			var widths       = new List<float>();
			var splinePoints = new List<Vector3>();
			spline.i( points , distances , 0 , this , ref widths , ref splinePoints );
			// An empty result leaves every width and verge position as it was.
			if (widths.Count == 0) return;
			// nodeIndex and nodeOffset consume results in order. They fill node start's samples
			// first and move to the next node after lsArray's last index, so the result count must
			// not exceed the samples from node start onward.
			var nodeIndex     = 0;
			var nodeOffset    = 0;
			var previousPoint = Vector3.zero;
			var currentPoint  = Vector3.zero;
			var backDirection = Vector3.zero;
			for (var k = 0; k < widths.Count; k++) {
				var currentNode = OQOQQQODDQ[start + nodeOffset];
				// The width must be stored first, because RecalculateRightSurrounding reads
				// lsFloatArray at this index to rebuild lsArray, and the next line reads the
				// rebuilt point.
				currentNode.lsFloatArray[nodeIndex] = widths[k];
				RecalculateRightSurrounding( currentNode , nodeIndex );
				currentPoint = currentNode.lsArray[nodeIndex];
				var delta = currentPoint - previousPoint;
				var forward = delta.normalized;
				if (k > 0) {
					Vector3.Angle( forward , backDirection );
					var back = previousPoint - currentPoint;
					backDirection = back.normalized;
				} else {
					backDirection = (previousPoint - currentPoint).normalized;
				}
				previousPoint = currentNode.lsArray[nodeIndex];
				if (nodeIndex == currentNode.lsArray.Count - 1) {
					nodeOffset++;
					nodeIndex = 0;
				} else {
					nodeIndex++;
				}
			}
		}

		/// <summary>
		/// Does the same job for the right verge. Control-point heights carry ri + rs, distances
		/// come from ODQDCQODDQ, and the spline's widths go into rsFloatArray before
		/// RecalculateLeftSurrounding rebuilds rsArray.
		/// </summary>
		private void ODQCOQQQQO( int start , int end ) {
			var points = new List<Vector3>();
			var previousNode = OQOQQQODDQ[Mathf.Max(start - 1, 0)];
			var firstNode = OQOQQQODDQ[0];
			var secondNode = OQOQQQODDQ[1];
			if (start > 2) {
				var nodeBeforePrevious = OQOQQQODDQ[start - 2];
				var direction = OOOQDDOQOO( nodeBeforePrevious );
				// OCOODDDDCD grows together with ptsArray in OCODCQOCDO, so its count indexes the
				// same last sample.
				var point = nodeBeforePrevious.ptsArray[nodeBeforePrevious.OCOODDDDCD.Count - 1];
				point.y = nodeBeforePrevious.ri + nodeBeforePrevious.rs;
				points.Add( point );
				direction = OOOQDDOQOO( previousNode );
				point = previousNode.ptsArray[previousNode.OCOODDDDCD.Count - 1];
				point.y = previousNode.ri + previousNode.rs;
				points.Add( point );
			} else {
				if (OOQDOOQQ) {
					var closingNode = OQOQQQODDQ[OQOQQQODDQ.Count - 2];
					var direction = OOOQDDOQOO( closingNode );
					var point = closingNode.ptsArray[closingNode.OCOODDDDCD.Count - 1];
					point.y = closingNode.ri + closingNode.rs;
					points.Add( point );
				} else {
					var direction = OOOQDDOQOO( secondNode );
					var point = secondNode.ptsArray[secondNode.OCOODDDDCD.Count - 1];
					point.y = firstNode.ri + firstNode.rs;
					points.Add( point );
				}
				// For start 0 or 1 this takes node 1's first sample, not its last. The two lead
				// points then differ in position while both carry node 0's width.
				if (start < 2) {
					var direction = OOOQDDOQOO( secondNode );
					var point = secondNode.ptsArray[0];
					point.y = firstNode.ri + firstNode.rs;
					points.Add( point );
				} else {
					var direction = OOOQDDOQOO( previousNode );
					var point = previousNode.ptsArray[previousNode.OCOODDDDCD.Count - 1];
					point.y = previousNode.ri + previousNode.rs;
					points.Add( point );
				}
			}
			var distances     = new List<float>();
			var totalDistance = 0f;
			if (start == 0) {
				start = 1;
			}
			int lastIndex;
			if (end + 1 >= OQOQQQODDQ.Count)
				lastIndex = OQOQQQODDQ.Count - 2;
			else
				lastIndex = end;
			for (var i = start; i <= lastIndex + 1; i++) {
				var node              = OQOQQQODDQ[i];
				// Uses the same per-node 0..1 normalisation, fed by the right-edge running
				// distances.
				var lastDistanceIndex = node.ODQDCQODDQ.Count - 1;
				totalDistance = node.ODQDCQODDQ[lastDistanceIndex];
				for (var j = 0; j < node.ODQDCQODDQ.Count; j++) distances.Add( node.ODQDCQODDQ[j] / totalDistance );
				if (i <= lastIndex) {
					var direction = OOOQDDOQOO( node );
					var point = node.ptsArray[node.OCOODDDDCD.Count - 1];
					point.y = node.ri + node.rs;
					points.Add( point );
				}
				totalDistance = 0f;
			}
			var lastNode = OQOQQQODDQ[OQOQQQODDQ.Count - 1];
			if (OQOQQQODDQ.Count > end + 1) {
				var nextNode = OQOQQQODDQ[end + 1];
				var direction = OOOQDDOQOO( nextNode );
				var point = nextNode.ptsArray[nextNode.OCOODDDDCD.Count - 1];
				point.y = nextNode.ri + nextNode.rs;
				points.Add( point );
			} else if (OQOQQQODDQ.Count > end) {
				var direction = OOOQDDOQOO( lastNode );
				var point = lastNode.ptsArray[lastNode.OCOODDDDCD.Count - 1];
				point.y = lastNode.ri + lastNode.rs;
				points.Add( point );
			} else {
				var direction = OOOQDDOQOO( lastNode );
				var point = lastNode.ptsArray[lastNode.OCOODDDDCD.Count - 1];
				point.y = lastNode.ri + lastNode.rs;
				points.Add( point );
			}
			if (OQOQQQODDQ.Count > end + 2) {
				var afterNextNode = OQOQQQODDQ[end + 2];
				var point = afterNextNode.ptsArray[afterNextNode.OCOODDDDCD.Count - 1];
				point.y = afterNextNode.ri + afterNextNode.rs;
				points.Add( point );
			} else if (OQOQQQODDQ.Count > end + 1) {
				var nextNode = OQOQQQODDQ[end + 1];
				var point = nextNode.ptsArray[nextNode.OCOODDDDCD.Count - 1];
				point.y = nextNode.ri + nextNode.rs;
				points.Add( point );
			} else if (OQOQQQODDQ.Count > end) {
				if (OOQDOOQQ) {
					var direction = OOOQDDOQOO( secondNode );
					var point = secondNode.ptsArray[secondNode.OCOODDDDCD.Count - 1];
					point.y = secondNode.ri + secondNode.rs;
					points.Add( point );
				} else {
					var direction = OOOQDDOQOO( lastNode );
					var point = lastNode.ptsArray[lastNode.OCOODDDDCD.Count - 1];
					point.y = lastNode.ri + lastNode.rs;
					points.Add( point );
				}
			}
			var spline       = new OCCOOOQCDQ();
			var widths       = new List<float>();
			var splinePoints = new List<Vector3>();
			// When widths is empty, the loop below does not run and nothing changes.
			spline.i( points , distances , 0 , this , ref widths , ref splinePoints );
			var nodeIndex     = 0;
			var nodeOffset    = 0;
			var previousPoint = Vector3.zero;
			var currentPoint  = Vector3.zero;
			var backDirection = Vector3.zero;
			for (var k = 0; k < widths.Count; k++) {
				// This walk is bounded by rsArray's count. Each width is stored before
				// rsArray[nodeIndex] is rebuilt from it.
				var currentNode = OQOQQQODDQ[start + nodeOffset];
				currentNode.rsFloatArray[nodeIndex] = widths[k];
				RecalculateLeftSurrounding( currentNode , nodeIndex );
				currentPoint = currentNode.rsArray[nodeIndex];
				var delta = currentPoint - previousPoint;
				var forward = delta.normalized;
				if (k > 0) {
					Vector3.Angle( forward , backDirection );
					var back = previousPoint - currentPoint;
					backDirection = back.normalized;
				} else {
					backDirection = (previousPoint - currentPoint).normalized;
				}
				previousPoint = currentNode.rsArray[nodeIndex];
				if (nodeIndex == currentNode.rsArray.Count - 1) {
					nodeOffset++;
					nodeIndex = 0;
				} else {
					nodeIndex++;
				}
			}
		}

		/// <summary>
		/// Returns the unit vector from a node's last OCOODDDDCD point to its last OQCCQQQCDD
		/// point, or zero when the node has no samples. Both lists are appended together, so one
		/// count indexes both.
		/// </summary>
		private Vector3 OOOQDDOQOO( ODOCCCODDC keyNode ) {
			if (keyNode.OQCCQQQCDD.Count > 0) {
				var vector = keyNode.OQCCQQQCDD[keyNode.OQCCQQQCDD.Count - 1] -
				             keyNode.OCOODDDDCD[keyNode.OQCCQQQCDD.Count - 1];
				vector.Normalize();
				return vector;
			}
			return Vector3.zero;
		}

		/// <summary>
		/// Returns the point dist beyond centerPos on the line from outerPos through centerPos. For
		/// example, outer (0,0,0), center (2,0,0) and dist 3 give (5,0,0). Equal inputs normalise
		/// to zero and return centerPos.
		/// </summary>
		private Vector3 OQDDOCQCQQ( Vector3 outerPos , Vector3 centerPos , float dist ) {
			var vector = centerPos - outerPos;
			vector.Normalize();
			return centerPos + vector * dist;
		}

		/// <summary>
		/// Places sample nodeNum's OOCDQQOQCO point beyond its OQCCQQQCDD point, away from the
		/// OCOODDDDCD point, by rightSurfaceFloatArray[nodeNum]. Nodes with an empty OOCDQQOQCO
		/// list are skipped.
		/// </summary>
		private void RecalculateRightIndent( ODOCCCODDC keyNode , int nodeNum ) {
			if (keyNode.OOCDQQOQCO.Count > 0) {
				var vector = keyNode.OQCCQQQCDD[nodeNum] - keyNode.OCOODDDDCD[nodeNum];
				vector.Normalize();
				var position = keyNode.OQCCQQQCDD[nodeNum] + vector * keyNode.rightSurfaceFloatArray[nodeNum];
				keyNode.OOCDQQOQCO[nodeNum] = position;
			}
		}

		/// <summary>
		/// Places the ODDQQCQCOQ point beyond the OCOODDDDCD point in the opposite direction, by
		/// leftSurfaceFloatArray[nodeNum].
		/// </summary>
		private void RecalculateLeftIndents( ODOCCCODDC keyNode , int nodeNum ) {
			if (keyNode.ODDQQCQCOQ.Count > 0) {
				var vector = keyNode.OQCCQQQCDD[nodeNum] - keyNode.OCOODDDDCD[nodeNum];
				vector.Normalize();
				var position = keyNode.OCOODDDDCD[nodeNum] + -vector * keyNode.leftSurfaceFloatArray[nodeNum];
				keyNode.ODDQQCQCOQ[nodeNum] = position;
			}
		}

		/// <summary>
		/// Rebuilds one lsArray point from lsFloatArray beyond the OQCCQQQCDD point, then takes its
		/// height from the terrain. For example, points (0,0,0) and (4,0,0) with width 3 give (7,
		/// terrain height, 0).
		/// </summary>
		private void RecalculateRightSurrounding( ODOCCCODDC keyNode , int nodeNum ) {
			if (keyNode.lsArray.Count > 0) {
				var vector = keyNode.OQCCQQQCDD[nodeNum] - keyNode.OCOODDDDCD[nodeNum];
				vector.Normalize();
				var position = keyNode.OQCCQQQCDD[nodeNum] + vector * keyNode.lsFloatArray[nodeNum];
				position.y                         = OCOCCOOCDQ.GetTerrainY( position , multipleTerrains );
				keyNode.lsArray[nodeNum] = position;
			}
		}

		/// <summary>
		/// Starts at the OCOODDDDCD point and moves away from OQCCQQQCDD by rsFloatArray, writing
		/// rsArray. It runs only when lsArray is non-empty.
		/// </summary>
		private void RecalculateLeftSurrounding( ODOCCCODDC keyNode , int nodeNum ) {
			if (keyNode.lsArray.Count > 0) {
				var vector = keyNode.OQCCQQQCDD[nodeNum] - keyNode.OCOODDDDCD[nodeNum];
				vector.Normalize();
				var position = keyNode.OCOODDDDCD[nodeNum] + -vector * keyNode.rsFloatArray[nodeNum];
				position.y                         = OCOCCOOCDQ.GetTerrainY( position , multipleTerrains );
				keyNode.rsArray[nodeNum] = position;
			}
		}

		/// <summary>
		/// Computes one cross-section at centre-line sample pos for key node keyNodeElement and
		/// appends it to that node's lists. The travel direction comes from lastPos and is
		/// flattened to XZ.
		/// </summary>
		private Vector3 OCODCQOCDO( Vector3 pos , int keyNodeElement , Vector3 lastPos , int curveFlag , int count ,
		                            bool        tiltingLeftFlag , bool tiltingRightFlag ) {
			var direction = lastPos - pos;
			direction.y = 0f;
			direction.Normalize();
			// An index of -1 returns zero before any node or field is touched.
			if (keyNodeElement == -1) return Vector3.zero;
			var keyNode = OQOQQQODDQ[keyNodeElement];
			Vector3 rightDirection, leftDirection;
			// The side vectors are 90-degree turns of the flattened direction in XZ. They swap
			// sides when count is 0 and ba is not. For direction (0,0,1), the else case gives
			// right (1,0,0) and left (-1,0,0).
			if (ba != count && count == 0) {
				rightDirection.x = -direction.z;
				rightDirection.y = direction.y;
				rightDirection.z = direction.x;
				leftDirection.x = direction.z;
				leftDirection.y = direction.y;
				leftDirection.z = -direction.x;
			} else {
				rightDirection.x = direction.z;
				rightDirection.y = direction.y;
				rightDirection.z = -direction.x;
				leftDirection.x = -direction.z;
				leftDirection.y = direction.y;
				leftDirection.z = direction.x;
			}
			// Edge points sit li or ri plus half of ODDQOQOQOQ from pos. Verge points sit ls or rs
			// further out and take the terrain height. For li 1, ODDQOQOQOQ 6 and ls 2, the left
			// edge is 4 out and the left verge 6 out.
			var leftEdge = pos + leftDirection * (keyNode.li + ODDQOQOQOQ * 0.5f);
			var leftSurrounding = pos + leftDirection * (keyNode.li + ODDQOQOQOQ * 0.5f + keyNode.ls);
			leftSurrounding.y = OCOCCOOCDQ.GetTerrainY( leftSurrounding , multipleTerrains );
			var rightEdge = pos + rightDirection * (keyNode.ri + ODDQOQOQOQ * 0.5f);
			var rightSurrounding = pos + rightDirection * (keyNode.ri + ODDQOQOQOQ * 0.5f + keyNode.rs);
			rightSurrounding.y = OCOCCOOCDQ.GetTerrainY( rightSurrounding , multipleTerrains );
			bi        = keyNodeElement + 1;
			leftEdge.y = pos.y;
			rightEdge.y = pos.y;
			// The section is rebuilt along the flattened edge-to-edge line. With the example
			// above, leftPoint lands 3 out on the left and rightPoint 3 out on the right, half of
			// ODDQOQOQOQ on each side of pos.
			direction    = rightEdge - leftEdge;
			direction.Normalize();
			var leftPoint = leftEdge + direction * keyNode.li;
			var rightPoint = leftEdge + direction * (keyNode.li + ODDQOQOQOQ);
			// Shoulder, indent and outer points lie outside leftPoint and rightPoint along the
			// same line, at 0.8 × bv, OOCDQOCCQC and OOCQOCOQDO respectively.
			var leftShoulder = leftPoint + -direction * bv * 0.8f;
			var rightShoulder = rightPoint + direction * bv * 0.8f;
			var leftIndent = leftPoint + -direction * OOCDQOCCQC;
			var rightIndent = rightPoint + direction * OOCDQOCCQC;
			var leftOuter = leftPoint + -direction * OOCQOCOQDO;
			var rightOuter = rightPoint + direction * OOCQOCOQDO;
			// The values added to ODQDCQODDQ and ODOCDOQDCC are running totals. A later sample
			// adds the step from the node's previous right or left point. A node's first sample
			// restarts from its distance to the previous node's last points. Node 0's first sample
			// keeps the earlier total.
			if (keyNode.OCOODDDDCD.Count != 0) {
				bc += Vector3.Distance( rightPoint , keyNode.OCOODDDDCD[keyNode.OCOODDDDCD.Count - 1] );
				bd += Vector3.Distance( leftPoint , keyNode.OQCCQQQCDD[keyNode.OQCCQQQCDD.Count - 1] );
			} else if (keyNodeElement > 0 && OQOQQQODDQ.Count > 1) {
				var previousNode = OQOQQQODDQ[keyNodeElement - 1];
				if (previousNode.OCOODDDDCD.Count > 0) {
					bc = Vector3.Distance( rightPoint , previousNode.OCOODDDDCD[previousNode.OCOODDDDCD.Count - 1] );
					bd = Vector3.Distance( leftPoint , previousNode.OQCCQQQCDD[previousNode.OQCCQQQCDD.Count - 1] );
				}
			}
			keyNode.ODQDCQODDQ.Add( bc );
			keyNode.ODOCDOQDCC.Add( bd );
			// All these lists grow together, so one sample index addresses the same cross-section
			// in each. The verge passes and the Recalculate helpers rely on that alignment.
			if (ᙃ.Count > 0) {
				keyNode.OCOODDDDCD.Add( rightPoint );
				keyNode.OQOCCCOODQ.Add( rightPoint );
				keyNode.OQCCQQQCDD.Add( leftPoint );
				keyNode.OQDOCOOQQD.Add( leftPoint );
				keyNode.ODDQQCQCOQ.Add( rightEdge );
				keyNode.OOCDQQOQCO.Add( leftEdge );
				keyNode.rsArray.Add( rightSurrounding );
				keyNode.lsArray.Add( leftSurrounding );
				keyNode.OOCCDODOOC.Add( leftDirection );
				keyNode.OODOOCCCQQ.Add( keyNode.ri );
				keyNode.ODODOODCDQ.Add( keyNode.li );
				keyNode.lsNodeArray.Add( keyNode.ls );
				keyNode.rsNodeArray.Add( keyNode.rs );
				// The stored verge widths start as ri + rs and li + ls. Rebuilding an unsmoothed
				// sample therefore restores its original distance of half ODDQOQOQOQ plus li + ls
				// from pos.
				keyNode.rsFloatArray.Add( keyNode.ri + keyNode.rs );
				keyNode.lsFloatArray.Add( keyNode.li + keyNode.ls );
				keyNode.leftSurfaceFloatArray.Add( keyNode.ri );
				keyNode.rightSurfaceFloatArray.Add( keyNode.li );
				keyNode.OODOQCDCDO.Add( leftShoulder );
				keyNode.OQCDOOQDDD.Add( rightShoulder );
				keyNode.OCOQOOCDCD.Add( leftIndent );
				keyNode.OODQCDQODQ.Add( rightIndent );
				keyNode.OOOOODOODO.Add( leftOuter );
				keyNode.OQODOOOQDD.Add( rightOuter );
				keyNode.ptsArray.Add( pos );
				keyNode.OQCOQDCDOQ = true;
			}
			ᙄ = pos;
			ci = 7;
			// For node 0 only, these four per-sample lists are cleared after every call, so node 0
			// keeps no entries in them while its other lists grow.
			if (keyNodeElement != 0) return ᙄ;
			keyNode.OODOOCCCQQ.Clear();
			keyNode.ODODOODCDQ.Clear();
			keyNode.lsNodeArray.Clear();
			keyNode.rsNodeArray.Clear();
			return ᙄ;
		}

		/// <summary>
		/// Rebuilds the index lists by walking every sample of every node with one running
		/// vertexIndex. Each sample after the very first adds quads joining it to the previous
		/// sample, and the end of the walk may trigger a rebuild call.
		/// </summary>
		public void OQOOQOOCQO() {
			ad.Clear();
			ae.Clear();
			af.Clear();
			ag.Clear();
			aj.Clear();
			am.Clear();
			if (ODOQCOCOQC.OQDDCDCODC == 0) {
				OOQODCOOCD();
			}
			var vertexIndex = 0;
			var step        = 1;
			var stride      = 4;
			var minimum     = 2;
			aa      = OQOQQQODDQ.Count;
			// With stride 4, any non-empty node list gives 4 × 4 - 2 = 14, and an empty one gives
			// 15.
			OQOQDQQQOO = GetCheckValue( stride , aa );
			ODOQCOCOQC.OOCQCQCQDC   = ODCDQDQCCQ;
			for (var i = 0; i < OQOQQQODDQ.Count; i++) {
				var node = OQOQQQODDQ[i];
				for (var j = 0; j < node.OQCCQQQCDD.Count; j++) {
					// The first sample has no predecessor, so it adds no quads. For vertexIndex v,
					// the quad uses 2v-2, 2v-1, 2v and 2v+1 as two triangles; v 1 gives 0,1,2 and
					// 3,2,1.
					if (vertexIndex > 0) {
						var render = true;
						// && binds before ||, so this block runs for nodes with neither renderFlag
						// nor tunnelFlag, or whenever cs is set.
						if (!node.renderFlag && !node.tunnelFlag || cs) {
							// This reads nodes i - 1 and i + 1, so an OQQCQCQQCO node handled here
							// needs neighbours on both sides.
							if (node.OQQCQCQQCO && !cs) {
								var previousNode = OQOQQQODDQ[i - 1];
								var nextNode = OQOQQQODDQ[i + 1];
								if (!previousNode.renderFlag && j == node.OQCCQQQCDD.Count - 1 ||
								    !nextNode.renderFlag && j == 0) render = false;
								if (node.tunnelFlag && j == node.OQCCQQQCDD.Count - 1 ||
								    node.tunnelFlag && j == 0)
									render = false;
							}
							if (render) {
								if (!node.OQQCQCQQCO) {
									af.Add( vertexIndex * 2 - 2 );
									af.Add( vertexIndex * 2 - 1 );
									af.Add( vertexIndex * 2 );
									af.Add( vertexIndex * 2 + 1 );
									af.Add( vertexIndex * 2 );
									af.Add( vertexIndex * 2 - 1 );
									// Uses rows of stride 4. Column k joins v*4+k to (v+1)*4+k; v
									// 1 and k 0 give 4,5,9 and 8,4,9. One quad is added per
									// OdQODQOD column.
									for (var k = 0; k < OdQODQOD; k++) {
										ag.Add( vertexIndex * stride + k );
										ag.Add( vertexIndex * stride + k + 1 );
										ag.Add( (vertexIndex + step) * stride + k + 1 );
										ag.Add( (vertexIndex + step) * stride + k );
										ag.Add( vertexIndex * stride + k );
										ag.Add( (vertexIndex + step) * stride + k + 1 );
									}
								}
								am.Add( vertexIndex * 2 - 2 );
								am.Add( vertexIndex * 2 - 1 );
								am.Add( vertexIndex * 2 );
								am.Add( vertexIndex * 2 + 1 );
								am.Add( vertexIndex * 2 );
								am.Add( vertexIndex * 2 - 1 );
								aj.Add( vertexIndex * 2 - 2 );
								aj.Add( vertexIndex * 2 - 1 );
								aj.Add( vertexIndex * 2 );
								aj.Add( vertexIndex * 2 + 1 );
								aj.Add( vertexIndex * 2 );
								aj.Add( vertexIndex * 2 - 1 );
								// Adds three column quads with the same stride-4 layout.
								for (var l = 0; l < 3; l++) {
									ao.Add( vertexIndex * stride + l );
									ao.Add( vertexIndex * stride + l + 1 );
									ao.Add( (vertexIndex + step) * stride + l + 1 );
									ao.Add( (vertexIndex + step) * stride + l );
									ao.Add( vertexIndex * stride + l );
									ao.Add( (vertexIndex + step) * stride + l + 1 );
								}
							}
						}
						ad.Add( vertexIndex * 2 - 2 );
						ad.Add( vertexIndex * 2 - 1 );
						ad.Add( vertexIndex * 2 );
						ad.Add( vertexIndex * 2 + 1 );
						ad.Add( vertexIndex * 2 );
						ad.Add( vertexIndex * 2 - 1 );
						// Adds OdQODQOD - 1 quads per sample with OdQODQOD vertices per row. With
						// OdQODQOD 3, v 1 and m 0, this gives 3,4,7 and 6,3,7.
						for (var m = 0; m < OdQODQOD - 1; m++) {
							ae.Add( vertexIndex * OdQODQOD + m );
							ae.Add( vertexIndex * OdQODQOD + m + 1 );
							ae.Add( (vertexIndex + step) * OdQODQOD + m + 1 );
							ae.Add( (vertexIndex + step) * OdQODQOD + m );
							ae.Add( vertexIndex * OdQODQOD + m );
							ae.Add( (vertexIndex + step) * OdQODQOD + m + 1 );
						}
					}
					// vertexIndex runs across node boundaries, so a node's first sample joins the
					// previous node's last sample.
					vertexIndex++;
				}
			}
			OOCQQQDCDO = GetCheckValue( stride , aa );
			// Fewer than two nodes, objectType 2 or terrainRendered stop before any rebuild call.
			// A rebuild also needs more than two samples.
			if (OQOQQQODDQ.Count < minimum) return;
			if (objectType == 2) return;
			if (vertexIndex > minimum) {
				if (terrainRendered) return;
				if (!ODDOOCCODQ)
					OCOQOODODQ();
				else
					RoadOCOQOODODQ( 1 , 0 , "" , true );
				// objectType 0 adds a RoadOCOQOODODQ call after either branch above.
				if (objectType == 0) RoadOCOQOODODQ( 1 , 0 , "" , true );
			}
		}

		/// <summary>
		/// Returns x² - 2 when x * z rounds above 2, otherwise x² - 1. For example, x 4 with z 3
		/// gives 14, and x 4 with z 0 gives 15.
		/// </summary>
		private int GetCheckValue( int x , int z ) {
			var product = Mathf.RoundToInt( (float)(x * z) );
			if (product > 2) return x * x - 2;
			return x * x - 1;
		}
	}
}
