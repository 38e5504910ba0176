/*
 * Builds and adjusts the per-sample cross sections of a road whose nodes are held in OQOOQQCDQD,
 * then turns them into triangle data and a mesh. AddCrossSection is called once per sample. It
 * derives edge, inner, outer, shoulder and margin points from the node's widths, puts the outer
 * points on the active terrain, and appends everything to the node's parallel lists and to
 * roadObjectScript. SmoothRightWidths and OCCODQQOQD fit a spline through one point per node,
 * using each sample's stored distance as a fraction of its node's length. OOODODODOO fills
 * triangle index lists and, when its checks pass, OOCOQOCCQD assembles a four-column mesh. All of
 * this depends on the per-node lists holding one entry per sample in the same order.
 */
using System.Collections;
using UnityEngine;

namespace EasyRoads3D
{
	public partial class OCQDDQOCOO
	{
		/// <summary>
		/// Replaces the rsFloatArray value of each sample from node start onward with an entry of
		/// the list returned by spline.i, then rebuilds the matching rsArray point. Each control
		/// point is a node's last edge sample with y replaced by that node's ri + rs. One or two
		/// neighbours are added at each end so the ends have context; when OOQDOOQQ is set, the
		/// ends wrap to the far end of the node list.
		/// </summary>
		private void SmoothRightWidths(int start, int end)
		{
			ArrayList controlPoints = new ArrayList();
			// When start is 0 the index clamps to 0 instead of going to -1.
			OQCOCDCODC previousNode = OQOOQQCDQD[(start > 0) ? (start - 1) : 0];
			OQCOCDCODC firstNode = OQOOQQCDQD[0];
			OQCOCDCODC secondNode = OQOOQQCDQD[1];
			Vector3 point;
			Vector3 direction;
			// Only when start is above 2 are there two real predecessor nodes to lead in from;
			// otherwise the lead-in points come from the far end or from nodes 0 and 1.
			if (start > 2)
			{
				OQCOCDCODC nodeBefore = OQOOQQCDQD[start - 2];
				direction = LastAcrossDirection(nodeBefore);
				point = nodeBefore.ptsArray[nodeBefore.OQCOODCCCQ.Count - 1];
				point.y = nodeBefore.ri + nodeBefore.rs;
				controlPoints.Add(point);
				direction = LastAcrossDirection(previousNode);
				point = previousNode.ptsArray[previousNode.OQCOODCCCQ.Count - 1];
				point.y = previousNode.ri + previousNode.rs;
				controlPoints.Add(point);
			}
			else
			{
				if (OOQDOOQQ)
				{
					// With OOQDOOQQ set, the first lead-in point is the second-to-last node, so
					// the curve enters from the other end of the list.
					OQCOCDCODC closingNode = OQOOQQCDQD[OQOOQQCDQD.Count - 2];
					direction = LastAcrossDirection(closingNode);
					point = closingNode.ptsArray[closingNode.OQCOODCCCQ.Count - 1];
					point.y = closingNode.ri + closingNode.rs;
					controlPoints.Add(point);
				}
				else
				{
					direction = LastAcrossDirection(secondNode);
					point = secondNode.ptsArray[secondNode.OQCOODCCCQ.Count - 1];
					// Position comes from node 1 but the height value comes from node 0's widths.
					point.y = firstNode.ri + firstNode.rs;
					controlPoints.Add(point);
				}
				if (start < 2)
				{
					direction = LastAcrossDirection(secondNode);
					point = secondNode.ptsArray[0];
					point.y = firstNode.ri + firstNode.rs;
					controlPoints.Add(point);
				}
				else
				{
					direction = LastAcrossDirection(previousNode);
					point = previousNode.ptsArray[previousNode.OQCOODCCCQ.Count - 1];
					point.y = previousNode.ri + previousNode.rs;
					controlPoints.Add(point);
				}
			}
			ArrayList relativeDistances = new ArrayList();
			float totalLength = 0f;
			// Node 0 never contributes samples; previousNode was already chosen above with the
			// original start.
			if (start == 0)
			{
				start = 1;
			}
			// Clamps end so the loop's last index, lastIndex + 1, stays inside the list. For
			// example, with 6 nodes and end 5, lastIndex is 4 and the loop visits nodes 1 to 5.
			// Node 5 adds only distance fractions, not a control point.
			int lastIndex = (!(1 + end >= OQOOQQCDQD.Count)) ? end : (OQOOQQCDQD.Count - 2);
			for (int i = start; i <= lastIndex + 1; i++)
			{
				OQCOCDCODC node = OQOOQQCDQD[i];
				int index = node.ODCDQODOQO.Count - 1;
				// Each sample's ODCDQODOQO value is divided by the node's last one, the running
				// edge distance stored by AddCrossSection. For example, values 2, 5 and 10 give
				// 0.2, 0.5 and 1. A last value of 0 makes the fractions non-finite.
				totalLength = (float)node.ODCDQODOQO[index];
				for (int k = 0; k < node.ODCDQODOQO.Count; k++)
				{
					relativeDistances.Add((float)node.ODCDQODOQO[k] / totalLength);
				}
				if (i <= lastIndex)
				{
					direction = LastAcrossDirection(node);
					point = node.ptsArray[node.OQCOODCCCQ.Count - 1];
					point.y = node.ri + node.rs;
					controlPoints.Add(point);
				}
				totalLength = 0f;
			}
			// Trailing control points: node end + 1 if it exists, otherwise the last node.
			OQCOCDCODC lastNode = OQOOQQCDQD[OQOOQQCDQD.Count - 1];
			if (OQOOQQCDQD.Count > end + 1)
			{
				OQCOCDCODC nextNode = OQOOQQCDQD[end + 1];
				direction = LastAcrossDirection(nextNode);
				point = nextNode.ptsArray[nextNode.OQCOODCCCQ.Count - 1];
				point.y = nextNode.ri + nextNode.rs;
				controlPoints.Add(point);
			}
			else if (OQOOQQCDQD.Count > end)
			{
				direction = LastAcrossDirection(lastNode);
				point = lastNode.ptsArray[lastNode.OQCOODCCCQ.Count - 1];
				point.y = lastNode.ri + lastNode.rs;
				controlPoints.Add(point);
			}
			else
			{
				direction = LastAcrossDirection(lastNode);
				point = lastNode.ptsArray[lastNode.OQCOODCCCQ.Count - 1];
				point.y = lastNode.ri + lastNode.rs;
				controlPoints.Add(point);
			}
			// A second trailing point is taken from end + 2 or end + 1. Failing both, with
			// OOQDOOQQ set, it wraps to node 1.
			if (OQOOQQCDQD.Count > end + 2)
			{
				OQCOCDCODC afterNextNode = OQOOQQCDQD[end + 2];
				point = afterNextNode.ptsArray[afterNextNode.OQCOODCCCQ.Count - 1];
				point.y = afterNextNode.ri + afterNextNode.rs;
				controlPoints.Add(point);
			}
			else if (OQOOQQCDQD.Count > end + 1)
			{
				OQCOCDCODC nextNode = OQOOQQCDQD[end + 1];
				point = nextNode.ptsArray[nextNode.OQCOODCCCQ.Count - 1];
				point.y = nextNode.ri + nextNode.rs;
				controlPoints.Add(point);
			}
			else if (OQOOQQCDQD.Count > end)
			{
				if (OOQDOOQQ)
				{
					direction = LastAcrossDirection(secondNode);
					point = secondNode.ptsArray[secondNode.OQCOODCCCQ.Count - 1];
					point.y = secondNode.ri + secondNode.rs;
					controlPoints.Add(point);
				}
				else
				{
					direction = LastAcrossDirection(lastNode);
					point = lastNode.ptsArray[lastNode.OQCOODCCCQ.Count - 1];
					point.y = lastNode.ri + lastNode.rs;
					controlPoints.Add(point);
				}
			}
			OCDQDCQDQQ spline = new OCDQDCQDQQ();
			ArrayList widths = spline.i(controlPoints, relativeDistances, 0, this);
			// The global list is rebuilt from scratch in the order the values come back.
			roadObjectScript.rsArray.Clear();
			int pointIndex = 0;
			int nodeOffset = 0;
			Vector3 previousPoint = Vector3.zero;
			Vector3 currentPoint = Vector3.zero;
			Vector3 previousDirection = Vector3.zero;
			// pointIndex walks the samples of node start, then start + 1, and so on. It resets
			// when it reaches the last rsArray index of the current node. This expects the
			// returned list to hold exactly one value per sample of the visited nodes.
			for (int k = 0; k < widths.Count; k++)
			{
				OQCOCDCODC node = OQOOQQCDQD[start + nodeOffset];
				node.rsFloatArray[pointIndex] = (float)widths[k];
				roadObjectScript.rsArray.Add((float)widths[k]);
				// Recomputes rsArray[pointIndex] from the new rsFloatArray value and the terrain
				// height.
				RecalculateLeftSurrounding(node, pointIndex);
				currentPoint = node.rsArray[pointIndex];
				Vector3 delta = currentPoint - previousPoint;
				direction = delta.normalized;
				if (k > 0)
				{
					Vector3.Angle(direction, previousDirection);
					Vector3 back = previousPoint - currentPoint;
					previousDirection = back.normalized;
				}
				else
				{
					previousDirection = (previousPoint - currentPoint).normalized;
				}
				previousPoint = node.rsArray[pointIndex];
				if (pointIndex == node.rsArray.Count - 1)
				{
					nodeOffset++;
					pointIndex = 0;
				}
				else
				{
					pointIndex++;
				}
			}
		}
		/// <summary>
		/// Places one control point per node, offset across the road by distances[i] from that
		/// node's last centre sample, and returns spline.i in mode 1 over the same per-sample
		/// fractions as SmoothRightWidths. distances needs an entry for every node index used. A
		/// first entry of -1 returns an empty list at once, and OCCDCDCODQ.OCQQOCOQDC == -1 returns
		/// only the lead-in points. A node whose splineActive entry is false adds its fractions but
		/// no control point.
		/// </summary>
		public ArrayList OCCODQQOQD(float[] distances, bool[] splineActive)
		{
			// Because these are fixed at 1 and Count - 1, the lead-in always takes the else branch
			// below and lastIndex always resolves to Count - 2.
			int startIndex = 1;
			int endIndex = OQOOQQCDQD.Count - 1;
			ArrayList controlPoints = new ArrayList();
			OQCOCDCODC previousNode = OQOOQQCDQD[startIndex - 1];
			OQCOCDCODC firstNode = OQOOQQCDQD[0];
			OQCOCDCODC secondNode = OQOOQQCDQD[1];
			OQCOCDCODC keyNode = OQOOQQCDQD[OQOOQQCDQD.Count - 1];
			if (distances[0] == -1f)
			{
				return controlPoints;
			}
			Vector3 point;
			Vector3 direction;
			if (startIndex > 2)
			{
				OQCOCDCODC nodeBefore = OQOOQQCDQD[startIndex - 2];
				controlPoints.Add(nodeBefore.ptsArray[nodeBefore.ptsArray.Count - 1]);
				controlPoints.Add(previousNode.ptsArray[previousNode.ptsArray.Count - 1]);
			}
			else
			{
				if (OOQDOOQQ)
				{
					OQCOCDCODC closingNode = OQOOQQCDQD[OQOOQQCDQD.Count - 2];
					direction = LastAcrossDirection(closingNode);
					point = closingNode.ptsArray[closingNode.ptsArray.Count - 1] + distances[OQOOQQCDQD.Count - 2] * direction;
					point = closingNode.ptsArray[closingNode.ptsArray.Count - 1];
					controlPoints.Add(point);
				}
				else
				{
					// Without OOQDOOQQ, the lead-in sits across from node 1's first centre sample.
					direction = LastAcrossDirection(secondNode);
					point = secondNode.ptsArray[0] + distances[1] * direction;
					controlPoints.Add(point);
				}
				// The second lead-in point is the last node when OOQDOOQQ is set; otherwise it is
				// node 1's first sample offset by distances[0].
				if (startIndex < 2 && OOQDOOQQ)
				{
					direction = LastAcrossDirection(keyNode);
					point = keyNode.ptsArray[keyNode.ptsArray.Count - 1] + distances[OQOOQQCDQD.Count - 1] * direction;
					controlPoints.Add(point);
				}
				else if (startIndex < 2)
				{
					direction = LastAcrossDirection(secondNode);
					point = secondNode.ptsArray[0] + distances[0] * direction;
					controlPoints.Add(point);
				}
				else
				{
					direction = LastAcrossDirection(previousNode);
					point = previousNode.ptsArray[previousNode.ptsArray.Count - 1] + distances[startIndex - 1] * direction;
					controlPoints.Add(point);
				}
			}
			if (debugFlag)
			{
				Debug.Log(" Debug: step 8 c " + OCCDCDCODQ.OCQQOCOQDC);
			}
			if (OCCDCDCODQ.OCQQOCOQDC == -1)
			{
				return controlPoints;
			}
			ArrayList relativeDistances = new ArrayList();
			float totalLength = 0f;
			if (startIndex == 0)
			{
				startIndex = 1;
			}
			// For example, with 5 nodes, endIndex is 4 and lastIndex is 3. Nodes 1 to 3 may add
			// control points, and node 4 adds only fractions.
			int lastIndex = (!(1 + endIndex >= OQOOQQCDQD.Count)) ? endIndex : (OQOOQQCDQD.Count - 2);
			for (int i = startIndex; i <= lastIndex + 1; i++)
			{
				OQCOCDCODC node = OQOOQQCDQD[i];
				int index = node.ptsArray.Count - 1;
				totalLength = (float)node.ODCDQODOQO[index];
				for (int k = 0; k < node.ptsArray.Count; k++)
				{
					relativeDistances.Add((float)node.ODCDQODOQO[k] / totalLength);
				}
				if (i <= lastIndex && splineActive[i])
				{
					direction = LastAcrossDirection(node);
					point = node.ptsArray[node.ptsArray.Count - 1] + distances[i] * direction;
					controlPoints.Add(point);
				}
				totalLength = 0f;
			}
			OQCOCDCODC nextNode;
			// With endIndex at Count - 1 the first test fails, so the last node, offset by its own
			// distance, becomes the first trailing point.
			if (OQOOQQCDQD.Count > endIndex + 1)
			{
				nextNode = OQOOQQCDQD[endIndex + 1];
				direction = LastAcrossDirection(nextNode);
				point = nextNode.ptsArray[nextNode.ptsArray.Count - 1] + distances[endIndex + 1] * direction;
				controlPoints.Add(point);
			}
			else if (OQOOQQCDQD.Count > endIndex)
			{
				direction = LastAcrossDirection(keyNode);
				point = keyNode.ptsArray[keyNode.ptsArray.Count - 1] + distances[OQOOQQCDQD.Count - 1] * direction;
				controlPoints.Add(point);
			}
			else
			{
				direction = LastAcrossDirection(keyNode);
				point = keyNode.ptsArray[keyNode.ptsArray.Count - 1] + distances[OQOOQQCDQD.Count - 1] * direction;
				controlPoints.Add(point);
			}
			// Only the third branch can run here: it wraps to node 1 when OOQDOOQQ is set, else it
			// repeats the last node's point.
			if (OQOOQQCDQD.Count > endIndex + 2)
			{
				OQCOCDCODC afterNextNode = OQOOQQCDQD[endIndex + 2];
				controlPoints.Add(afterNextNode.ptsArray[afterNextNode.ptsArray.Count - 1]);
			}
			else if (OQOOQQCDQD.Count > endIndex + 1)
			{
				OQCOCDCODC followingNode = OQOOQQCDQD[endIndex + 1];
				controlPoints.Add(followingNode.ptsArray[followingNode.ptsArray.Count - 1]);
			}
			else if (OQOOQQCDQD.Count > endIndex)
			{
				if (OOQDOOQQ)
				{
					direction = LastAcrossDirection(secondNode);
					point = secondNode.ptsArray[secondNode.ptsArray.Count - 1] + distances[1] * direction;
					controlPoints.Add(point);
				}
				else
				{
					direction = LastAcrossDirection(keyNode);
					point = keyNode.ptsArray[keyNode.ptsArray.Count - 1] + distances[OQOOQQCDQD.Count - 1] * direction;
					controlPoints.Add(point);
				}
			}
			OCDQDCQDQQ spline = new OCDQDCQDQQ();
			return spline.i(controlPoints, relativeDistances, 1, this);
		}
		/// <summary>
		/// Gives a level unit vector from a node's last OQCOODCCCQ point (rightEdge in
		/// AddCrossSection) toward its last OQCCODCCOC point (leftEdge). y is zeroed before
		/// normalising so offsets along it keep their height. Both lists must be non-empty, and
		/// both are indexed with OQCCODCCOC's count.
		/// </summary>
		private Vector3 LastAcrossDirection(OQCOCDCODC keyNode)
		{
			Vector3 direction = keyNode.OQCCODCCOC[keyNode.OQCCODCCOC.Count - 1] - keyNode.OQCOODCCCQ[keyNode.OQCCODCCOC.Count - 1];
			direction.y = 0f;
			direction.Normalize();
			return direction;
		}
		/// <summary>
		/// Same as LastAcrossDirection but for a node's first sample, so both lists need at least
		/// one entry.
		/// </summary>
		private Vector3 FirstAcrossDirection(OQCOCDCODC keyNode)
		{
			Vector3 direction = keyNode.OQCCODCCOC[0] - keyNode.OQCOODCCCQ[0];
			direction.y = 0f;
			direction.Normalize();
			return direction;
		}
		/// <summary>
		/// Returns the point dist beyond innerPos on the line from outerPos through innerPos. For
		/// example, outer (0,0,0), inner (2,0,0) and dist 3 give (5,0,0). Coincident inputs
		/// normalise to a zero vector, so innerPos comes back unchanged.
		/// </summary>
		private Vector3 ExtendPast(Vector3 outerPos, Vector3 innerPos, float dist)
		{
			Vector3 direction = innerPos - outerPos;
			direction.Normalize();
			return innerPos + direction * dist;
		}
		/// <summary>
		/// Rebuilds the inner pair at sample nodeNum. OQCOQQOCCO is set to the OQCCODCCOC edge
		/// pushed outward by the stored ODDOQDCQDD width, and ODOODOCCOQ to the OQCOODCCCQ edge
		/// pushed the opposite way by ODCQOOODOQ. The across vector is not flattened, so a sloped
		/// edge tilts the result.
		/// </summary>
		private void OQDODQDCDD(OQCOCDCODC keyNode, int nodeNum)
		{
			Vector3 normalized = (keyNode.OQCCODCCOC[nodeNum] - keyNode.OQCOODCCCQ[nodeNum]).normalized;
			keyNode.OQCOQQOCCO[nodeNum] = keyNode.OQCCODCCOC[nodeNum] + (float)keyNode.ODDOQDCQDD[nodeNum] * normalized;
			keyNode.ODOODOCCOQ[nodeNum] = keyNode.OQCOODCCCQ[nodeNum] + (float)keyNode.ODCQOOODOQ[nodeNum] * -normalized;
		}
		/// <summary>
		/// Moves the left outer point to the left inner point plus lsNodeArray[nodeNum] across the
		/// road, with its height read from the active terrain. SampleHeight is relative to the
		/// terrain, so the terrain's world y is added. It does nothing when the node has no lsArray
		/// entries.
		/// </summary>
		private void OCDOCQCQOC(OQCOCDCODC keyNode, int nodeNum)
		{
			if (keyNode.lsArray.Count > 0)
			{
				Vector3 normalized = (keyNode.OQCCODCCOC[nodeNum] - keyNode.OQCOODCCCQ[nodeNum]).normalized;
				Vector3 offset = normalized * (float)keyNode.lsNodeArray[nodeNum];
				Vector3 surroundingPoint = keyNode.OQCOQQOCCO[nodeNum] + offset;
				surroundingPoint.y = Terrain.activeTerrain.SampleHeight(surroundingPoint) + Terrain.activeTerrain.gameObject.transform.position.y;
				keyNode.lsArray[nodeNum] = surroundingPoint;
			}
		}
		/// <summary>
		/// Rebuilds lsArray[nodeNum] from the OQCCODCCOC edge pushed outward by the whole
		/// lsFloatArray value, which AddCrossSection stores as li + ls, then drops it onto the
		/// terrain.
		/// </summary>
		private void RecalculateRightSurrounding(OQCOCDCODC keyNode, int nodeNum)
		{
			if (keyNode.lsArray.Count > 0)
			{
				Vector3 normalized = (keyNode.OQCCODCCOC[nodeNum] - keyNode.OQCOODCCCQ[nodeNum]).normalized;
				Vector3 surroundingPoint = keyNode.OQCCODCCOC[nodeNum] + normalized * (float)keyNode.lsFloatArray[nodeNum];
				surroundingPoint.y = Terrain.activeTerrain.SampleHeight(surroundingPoint) + Terrain.activeTerrain.gameObject.transform.position.y;
				keyNode.lsArray[nodeNum] = surroundingPoint;
			}
		}
		/// <summary>
		/// Rebuilds rsArray[nodeNum] from the OQCOODCCCQ edge pushed the other way by rsFloatArray,
		/// then drops it onto the terrain. It runs only when the node has lsArray entries.
		/// </summary>
		private void RecalculateLeftSurrounding(OQCOCDCODC keyNode, int nodeNum)
		{
			if (keyNode.lsArray.Count > 0)
			{
				Vector3 normalized = (keyNode.OQCCODCCOC[nodeNum] - keyNode.OQCOODCCCQ[nodeNum]).normalized;
				Vector3 surroundingPoint = keyNode.OQCOODCCCQ[nodeNum] + -normalized * (float)keyNode.rsFloatArray[nodeNum];
				surroundingPoint.y = Terrain.activeTerrain.SampleHeight(surroundingPoint) + Terrain.activeTerrain.gameObject.transform.position.y;
				keyNode.rsArray[nodeNum] = surroundingPoint;
			}
		}
		/// <summary>
		/// Appends one cross-section sample at pos to node keyNodeElement. The across axis is the
		/// level perpendicular of lastPos - nextPos, and the sides swap when count is 0 and differs
		/// from au. Outer points follow the terrain while inner points keep pos.y. Distances from
		/// the previous edge points are accumulated and stored for the spline fractions. It returns
		/// Vector3.zero for keyNodeElement -1, the previously stored position when
		/// OCCDCDCODQ.OCQQOCOQDC is -1, and pos otherwise.
		/// </summary>
		private Vector3 AddCrossSection(Vector3 pos, int keyNodeElement, Vector3 lastPos, int curveFlag, int count, bool tiltingLeftFlag, bool tiltingRightFlag, Vector3 nextPos, int vecCount)
		{
			if (keyNodeElement == -1)
			{
				return Vector3.zero;
			}
			OQCOCDCODC node = OQOOQQCDQD[keyNodeElement];
			node.crossingInt = vecCount;
			Vector3 rightSide = Vector3.zero;
			Vector3 leftSide = Vector3.zero;
			// The perpendicular is (x,z) rotated a quarter turn. For example, a direction of
			// (1,0,0) gives rightSide (0,0,-1) and leftSide (0,0,1) in the else branch.
			Vector3 direction = lastPos - nextPos;
			direction.y = 0f;
			direction.Normalize();
			if (au != count && count == 0)
			{
				rightSide.x = 0f - direction.z;
				rightSide.y = direction.y;
				rightSide.z = direction.x;
				leftSide.x = direction.z;
				leftSide.y = direction.y;
				leftSide.z = 0f - direction.x;
			}
			else
			{
				rightSide.x = direction.z;
				rightSide.y = direction.y;
				rightSide.z = 0f - direction.x;
				leftSide.x = 0f - direction.z;
				leftSide.y = direction.y;
				leftSide.z = direction.x;
			}
			// For example, with li 1, OQQDQQDOCQ 6 and ls 2, leftInner lies 4 from pos and
			// leftOuter lies 6.
			Vector3 leftInner = pos + leftSide * (node.li + OQQDQQDOCQ * 0.5f);
			Vector3 leftOuter = pos + leftSide * (node.li + OQQDQQDOCQ * 0.5f + node.ls);
			leftOuter.y = Terrain.activeTerrain.SampleHeight(leftOuter) + Terrain.activeTerrain.gameObject.transform.position.y;
			Vector3 rightInner = pos + rightSide * (node.ri + OQQDQQDOCQ * 0.5f);
			Vector3 rightOuter = pos + rightSide * (node.ri + OQQDQQDOCQ * 0.5f + node.rs);
			rightOuter.y = Terrain.activeTerrain.SampleHeight(rightOuter) + Terrain.activeTerrain.gameObject.transform.position.y;
			bb = keyNodeElement + 1;
			// The inner pair is levelled to the centre height after the outer points have taken
			// terrain height.
			leftInner.y = pos.y;
			rightInner.y = pos.y;
			// Edges are measured from leftInner toward rightInner. Continuing the example,
			// leftInner at -4 gives leftEdge at -3 and rightEdge at +3, so the edges sit half of
			// OQQDQQDOCQ on either side of pos.
			direction = rightInner - leftInner;
			direction.Normalize();
			Vector3 leftEdge = leftInner + direction * node.li;
			Vector3 rightEdge = leftInner + direction * (node.li + OQQDQQDOCQ);
			// Shoulders lie 0.8 × bj beyond each edge, margins OCQQQDCDOQ beyond, and outer
			// margins OCOOQDDDQC beyond.
			Vector3 leftShoulder = leftEdge + -direction * bj * 0.8f;
			Vector3 rightShoulder = rightEdge + direction * bj * 0.8f;
			Vector3 leftMargin = leftEdge + -direction * OCQQQDCDOQ;
			Vector3 rightMargin = rightEdge + direction * OCQQQDCDOQ;
			Vector3 leftOuterMargin = leftEdge + -direction * OCOOQDDDQC;
			Vector3 rightOuterMargin = rightEdge + direction * OCOOQDDDQC;
			// Later samples add the step from this node's last edge point. A node's first sample
			// instead restarts from the previous node's last edge point, using = rather than +=.
			if (node.OQCOODCCCQ.Count != 0)
			{
				aw += Vector3.Distance(rightEdge, node.OQCOODCCCQ[node.OQCOODCCCQ.Count - 1]);
				ax += Vector3.Distance(leftEdge, node.OQCCODCCOC[node.OQCCODCCOC.Count - 1]);
			}
			else if (keyNodeElement > 0 && OQOOQQCDQD.Count > 1)
			{
				OQCOCDCODC previousNode = OQOOQQCDQD[keyNodeElement - 1];
				if (previousNode.OQCOODCCCQ.Count > 0)
				{
					aw = Vector3.Distance(rightEdge, previousNode.OQCOODCCCQ[previousNode.OQCOODCCCQ.Count - 1]);
					ax = Vector3.Distance(leftEdge, previousNode.OQCCODCCOC[previousNode.OQCCODCCOC.Count - 1]);
				}
			}
			if (OCCDCDCODQ.OCQQOCOQDC == -1)
			{
				return ᙅ;
			}
			// These two are stored before the points check, so they are recorded even when no
			// geometry is appended.
			node.ODCDQODOQO.Add(aw);
			node.OQOOCQOCQQ.Add(ax);
			// Every per-sample list gets exactly one entry here, which keeps index k in each list
			// referring to the same sample. rsFloatArray and lsFloatArray hold the full widths ri
			// + rs and li + ls.
			if (points.Count > 0)
			{
				node.OQCOODCCCQ.Add(rightEdge);
				node.ODCOOCCQQD.Add(rightEdge);
				node.OQCCODCCOC.Add(leftEdge);
				node.ODDDOOQQQC.Add(leftEdge);
				node.ODOODOCCOQ.Add(rightInner);
				node.OQCOQQOCCO.Add(leftInner);
				node.rsArray.Add(rightOuter);
				node.lsArray.Add(leftOuter);
				node.OCCOQDQDOO.Add(leftSide);
				node.ODCQOOODOQ.Add(node.ri);
				node.ODDOQDCQDD.Add(node.li);
				node.lsNodeArray.Add(node.ls);
				node.rsNodeArray.Add(node.rs);
				node.rsFloatArray.Add(node.ri + node.rs);
				node.lsFloatArray.Add(node.li + node.ls);
				node.OOCQDCOCOD.Add(leftShoulder);
				node.ODOOCOOOCO.Add(rightShoulder);
				node.OOCCOOOOOO.Add(leftMargin);
				node.OQQDCDDQOO.Add(rightMargin);
				node.OOCDOCQQCQ.Add(leftOuterMargin);
				node.OCQOOQCCOQ.Add(rightOuterMargin);
				node.ptsArray.Add(pos);
				node.ODDCCCQQQQ = true;
				// Each sample gets a code: 2 when rendered and OCOOQOCDDC, 1 when rendered only,
				// and 0 when not rendered. OOCOQOCCQD skips triangles for samples coded 1.
				if (node.renderFlag)
				{
					if (node.OCOOQOCDDC)
					{
						roadObjectScript.OOCQQDCQDQ.Add(2);
					}
					else
					{
						roadObjectScript.OOCQQDCQDQ.Add(1);
					}
				}
				else
				{
					roadObjectScript.OOCQQDCQDQ.Add(0);
				}
				roadObjectScript.riArray.Add(node.ri);
				roadObjectScript.liArray.Add(node.li);
				roadObjectScript.rsArray.Add(node.rs);
				roadObjectScript.lsArray.Add(node.ls);
				// Four points per sample, in the order leftOuter, leftInner, rightInner,
				// rightOuter.
				roadObjectScript.ODQODQODQD.Add(leftOuter);
				roadObjectScript.ODQODQODQD.Add(leftInner);
				roadObjectScript.ODQODQODQD.Add(rightInner);
				roadObjectScript.ODQODQODQD.Add(rightOuter);
			}
			ᙅ = pos;
			bo = 7;
			// Node 0 keeps no per-sample ri, li, ls or rs entries; they are cleared right after
			// being added.
			if (keyNodeElement != 0)
			{
				return ᙅ;
			}
			node.ODCQOOODOQ.Clear();
			node.ODDOQDCQDD.Clear();
			node.lsNodeArray.Clear();
			node.rsNodeArray.Clear();
			return ᙅ;
		}
		/// <summary>
		/// Rebuilds triangle index lists by walking every sample of every node with a running
		/// vertexIndex, then builds the mesh if all checks pass. Each sample after the first adds a
		/// quad to o, joining it to the previous sample at two vertices per sample, and strips to q
		/// at OdQODQOD vertices per sample. Samples of nodes without renderFlag, or all samples
		/// when bz is set, also feed the other lists.
		/// </summary>
		public void OOODODODOO()
		{
			o.Clear();
			q.Clear();
			u.Clear();
			aa.Clear();
			ad.Clear();
			ag.Clear();
			if (OCCDCDCODQ.OCQQOCOQDC == 0)
			{
				ODDCQCCCCD();
			}
			int vertexIndex = 0;
			int step = 1;
			int columns = 4;
			int minimum = 2;
			int checkBase = 28;
			j = OQOOQQCDQD.Count;
			OCDQQDDCOQ = GetCheckValue(columns, j);
			OCCDCDCODQ.ODQCDDCQCD = OOODCOCOCD;
			for (int nodeIndex = 0; nodeIndex < OQOOQQCDQD.Count; nodeIndex++)
			{
				OQCOCDCODC node = OQOOQQCDQD[nodeIndex];
				for (int pointIndex = 0; pointIndex < node.OQCCODCCOC.Count; pointIndex++)
				{
					if (vertexIndex > 0)
					{
						bool include = true;
						if (!node.renderFlag || bz)
						{
							if (node.OCOOQOCDDC && !bz)
							{
								// Reads both neighbours, so a node with OCOOQOCDDC must not be
								// first or last in the list.
								OQCOCDCODC previousNode = OQOOQQCDQD[nodeIndex - 1];
								OQCOCDCODC nextNode = OQOOQQCDQD[nodeIndex + 1];
								// The first or last sample of such a node is left out when the
								// neighbour on that side is not rendered.
								if ((!previousNode.renderFlag && pointIndex == node.OQCCODCCOC.Count - 1) || (!nextNode.renderFlag && pointIndex == 0))
								{
									include = false;
								}
							}
							if (include)
							{
								if (!node.OCOOQOCDDC)
								{
									// A quad between samples v-1 and v as two triangles. For
									// example, v = 3 gives 4,5,6 and 7,6,5.
									u.Add(vertexIndex * 2 - 2);
									u.Add(vertexIndex * 2 - 1);
									u.Add(vertexIndex * 2);
									u.Add(vertexIndex * 2 + 1);
									u.Add(vertexIndex * 2);
									u.Add(vertexIndex * 2 - 1);
									// Column strips use stride 4 and join sample v to v + 1. For
									// example, v = 2 and k = 0 give 8,9,13 and 12,8,13.
									for (int k = 0; k < OdQODQOD; k++)
									{
										aa.Add(vertexIndex * columns + k);
										aa.Add(vertexIndex * columns + k + 1);
										aa.Add((vertexIndex + step) * columns + k + 1);
										aa.Add((vertexIndex + step) * columns + k);
										aa.Add(vertexIndex * columns + k);
										aa.Add((vertexIndex + step) * columns + k + 1);
									}
								}
								ag.Add(vertexIndex * 2 - 2);
								ag.Add(vertexIndex * 2 - 1);
								ag.Add(vertexIndex * 2);
								ag.Add(vertexIndex * 2 + 1);
								ag.Add(vertexIndex * 2);
								ag.Add(vertexIndex * 2 - 1);
								ad.Add(vertexIndex * 2 - 2);
								ad.Add(vertexIndex * 2 - 1);
								ad.Add(vertexIndex * 2);
								ad.Add(vertexIndex * 2 + 1);
								ad.Add(vertexIndex * 2);
								ad.Add(vertexIndex * 2 - 1);
								for (int k = 0; k < 3; k++)
								{
									ai.Add(vertexIndex * columns + k);
									ai.Add(vertexIndex * columns + k + 1);
									ai.Add((vertexIndex + step) * columns + k + 1);
									ai.Add((vertexIndex + step) * columns + k);
									ai.Add(vertexIndex * columns + k);
									ai.Add((vertexIndex + step) * columns + k + 1);
								}
							}
						}
						o.Add(vertexIndex * 2 - 2);
						o.Add(vertexIndex * 2 - 1);
						o.Add(vertexIndex * 2);
						o.Add(vertexIndex * 2 + 1);
						o.Add(vertexIndex * 2);
						o.Add(vertexIndex * 2 - 1);
						for (int k = 0; k < OdQODQOD - 1; k++)
						{
							q.Add(vertexIndex * OdQODQOD + k);
							q.Add(vertexIndex * OdQODQOD + k + 1);
							q.Add((vertexIndex + step) * OdQODQOD + k + 1);
							q.Add((vertexIndex + step) * OdQODQOD + k);
							q.Add(vertexIndex * OdQODQOD + k);
							q.Add((vertexIndex + step) * OdQODQOD + k + 1);
						}
					}
					vertexIndex++;
				}
			}
			// With columns 4, any node count of 1 or more gives 14, and an empty list gives 15.
			OCQCDDOQQC = GetCheckValue(columns, j);
			// Mesh building needs at least 2 nodes, OQOCQCDQOC equal to 28 / 2 = 14, objectType
			// other than 2, more than 2 samples, and terrainRendered false.
			if (OQOOQQCDQD.Count < minimum)
			{
				return;
			}
			if ((float)OQOCQCDQOC != (float)checkBase * 1f / ((float)minimum * 1f))
			{
				return;
			}
			if (objectType == 2)
			{
				return;
			}
			if (vertexIndex > minimum)
			{
				if (terrainRendered)
				{
					return;
				}
				// OOCOQOCCQD runs only when OOOOQDDDOC is false and buildMesh is set;
				// RoadOOCQOQODQD is called in either case.
				if (!OOOOQDDDOC)
				{
					if (buildMesh)
					{
						OOCOQOCCQD();
					}
					RoadOOCQOQODQD(1, 12, "", true);
				}
				else
				{
					RoadOOCQOQODQD(1, 12, "", true);
				}
				ODQCQQQDCQ.OQQODCDDCO(road, roadObjectScript.OOOQOOOODO, roadObjectScript.OCCDOQDDOD, roadObjectScript.ODCOCQOQCD, roadObjectScript.OOOOOODDDO, roadObjectScript.ptsArray);
			}
		}
		/// <summary>
		/// Builds the road mesh on roadSurface from four vertices per sample taken from lsArray,
		/// OQCOQQOCCO, ODOODOCCOQ and rsArray. These are the left outer, left inner, right inner
		/// and right outer points stored by AddCrossSection. Node 0 is skipped. Array sizes come
		/// from totalPoints, so it must match the number of samples walked.
		/// </summary>
		public void OOCOQOCCQD()
		{
			// With totalPoints of 0 this stays empty and no arrays are allocated.
			Vector3[] vertices = new Vector3[0];
			if (totalPoints > 0)
			{
				C0AA1 = new Vector3[totalPoints * 2];
				aj = new Vector2[totalPoints * 2];
				ak = new int[(totalPoints - 1) * 6];
				al = new Color[totalPoints * 2];
				an = new Vector3[totalPoints * 2];
				ao = new Vector2[totalPoints * 2];
				ap = new int[(totalPoints - 1) * 6];
				aq = new Color[totalPoints * 2];
				ar = new Vector3[totalPoints * 2];
				at = new Vector2[totalPoints * 2];
				B1AAA = new int[(totalPoints - 1) * 6];
				C1AA1 = new Color[totalPoints * 2];
				vertices = new Vector3[totalPoints * 6];
				am = new int[(totalPoints - 1) * 18];
			}
			// With OOQDOOQQ set, the last sample of the last node is overwritten with node 1's
			// first sample so both ends share identical positions. This needs at least two nodes.
			if (OOQDOOQQ)
			{
				OQCOCDCODC firstNode = OQOOQQCDQD[1];
				OQCOCDCODC lastNode = OQOOQQCDQD[OQOOQQCDQD.Count - 1];
				lastNode.OQCOQQOCCO[lastNode.OQCOQQOCCO.Count - 1] = firstNode.OQCOQQOCCO[0];
				lastNode.ODOODOCCOQ[lastNode.ODOODOCCOQ.Count - 1] = firstNode.ODOODOCCOQ[0];
				lastNode.lsArray[lastNode.lsArray.Count - 1] = firstNode.lsArray[0];
				lastNode.rsArray[lastNode.rsArray.Count - 1] = firstNode.rsArray[0];
				lastNode.OQCCODCCOC[lastNode.OQCCODCCOC.Count - 1] = firstNode.OQCCODCCOC[0];
				lastNode.OQCOODCCCQ[lastNode.OQCOODCCCQ.Count - 1] = firstNode.OQCOODCCCQ[0];
			}
			int vertexIndex = 0;
			int pointCount = 0;
			Vector3 lastPoint = Vector3.zero;
			for (int i = 1; i < OQOOQQCDQD.Count; i++)
			{
				OQCOCDCODC node = OQOOQQCDQD[i];
				pointCount += node.OQCCODCCOC.Count;
				for (int l = 0; l < node.OQCCODCCOC.Count; l++)
				{
					// The centre distance is added only between consecutive samples, never before
					// the very first one.
					if (l > 0 || i > 1)
					{
						av += Vector3.Distance(node.ptsArray[l], lastPoint);
					}
					lastPoint = node.ptsArray[l];
					// Sample v fills slots 4v to 4v+3; for example, sample 2 fills 8 to 11.
					vertices[vertexIndex * 4] = node.lsArray[l];
					vertices[vertexIndex * 4 + 1] = node.OQCOQQOCCO[l];
					vertices[vertexIndex * 4 + 2] = node.ODOODOCCOQ[l];
					vertices[vertexIndex * 4 + 3] = node.rsArray[l];
					vertexIndex++;
				}
			}
			int nodeCount = totalPoints;
			int columns = 4;
			// Three quads between each pair of samples at 6 indices each. For example, totalPoints of 10
			// gives 3 * 9 * 6 = 162.
			am = new int[(columns - 1) * (nodeCount - 1) * 6];
			int triangleIndex = 0;
			int step = 1;
			// Each pair of consecutive samples gets three quads, one per gap between the four
			// columns.
			for (int l = 0; l < nodeCount - step; l += step)
			{
				for (int m = 0; m < columns - 1; m++)
				{
					// Samples coded 1 leave their six entries at 0, which forms degenerate
					// triangles that draw nothing.
					if (!roadObjectScript.OOCQQDCQDQ[l].Equals(1))
					{
						am[triangleIndex] = l * columns + m;
						am[triangleIndex + 1] = l * columns + m + 1;
						am[triangleIndex + 2] = (l + step) * columns + m + 1;
						am[triangleIndex + 3] = (l + step) * columns + m;
						am[triangleIndex + 4] = l * columns + m;
						am[triangleIndex + 5] = (l + step) * columns + m + 1;
					}
					triangleIndex += 6;
				}
			}
			// ag is indexed by ad's count, which relies on the two lists being filled together.
			for (int l = 0; l < ad.Count; l++)
			{
				ak[l] = ad[l];
				ap[l] = ad[l];
				B1AAA[l] = ag[l];
			}
			OCOQQOQCQD();
			Mesh mesh = new Mesh();
			mesh.Clear();
			mesh.vertices = vertices;
			// uv and tangents are set to zero-filled arrays of the vertex count.
			mesh.uv = new Vector2[vertices.Length];
			mesh.tangents = new Vector4[vertices.Length];
			mesh.triangles = am;
			mesh.RecalculateNormals();
			mesh.RecalculateBounds();
			MeshFilter meshFilter = (MeshFilter)roadSurface.GetComponent(typeof(MeshFilter));
			meshFilter.sharedMesh = mesh;
			// The collider is updated only when roadSurface has a MeshCollider; a missing
			// component converts to false.
			if ((bool)roadSurface.GetComponent(typeof(MeshCollider)))
			{
				MeshCollider meshCollider = (MeshCollider)roadSurface.GetComponent(typeof(MeshCollider));
				meshCollider.sharedMesh = mesh;
			}
		}
		/// <summary>
		/// Returns x*x - 2 when x*z exceeds 2, otherwise x*x - 1. For example, x 4 and z 5 give 14,
		/// and z 0 gives 15. Rounding an int product leaves it unchanged.
		/// </summary>
		private int GetCheckValue(int x, int z)
		{
			int product = Mathf.RoundToInt(x * z);
			if (product > 2)
			{
				return x * x - 2;
			}
			return x * x - 1;
		}
	}
}
