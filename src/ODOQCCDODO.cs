/*
 * Turns a road's node positions into smooth curves using cubic Hermite interpolation, where each
 * span is shaped by its two neighbouring nodes and a tension value. Method l collects the control
 * points, samples every span at roughly one point per unit of span length, and filters the samples
 * through AddPoint. It then hands the point list and a start position to the controller.
 * OCDQDDCCCC stores the control points for a stepped fly-through, which OQCDODQOCC advances by one
 * step per call; it must return true before stepping starts. Method i evaluates the same curve at
 * given parameters and returns heights or full positions.
 */
using System;
using System.Collections;
using UnityEngine;

namespace EasyRoads3D
{
	public class ODOQCCDODO
	{
		private ArrayList points = new ArrayList();

		private float angleThreshold;

		private Vector3 lastPosition = new Vector3(0f, 0f, 0f);

		/// <summary>
		/// Holds the last 50 candidate positions, newest at index 49. Only l and OCDQDDCCCC
		/// allocate it, so AddPoint needs one of them to run first.
		/// </summary>
		private Vector3[] recentPositions;

		private Vector3 lastDirection;

		private float totalLength;

		private bool started;

		/// <summary>
		/// Added to each stored point's Time, so span indices count from the given start node
		/// rather than from zero.
		/// </summary>
		private int nodeOffset;

		private Vector3 startPosition = new Vector3(0f, 0f, 0f);

		private float minDistance = 0f;

		/// <summary>
		/// Fly-through cursor: segmentIndex starts at 1 so the current span always has a previous
		/// control point, and segmentParam runs from 0 to 1 within that span.
		/// </summary>
		private int segmentIndex = 0;

		private float lookAheadParam = 0f;

		private float segmentParam = 0f;

		private ArrayList flybyNodes = new ArrayList();

		private OCQOQOOQCO road;

		/// <summary>
		/// With doReset, every node position is taken; otherwise only the last three nodes are
		/// taken. An extra point is put in front and another at the end, so the curve has outer
		/// neighbours and can pass through the first and last real node.
		/// </summary>
		private ArrayList GetNodePositions(bool doReset, float flybyTime)
		{
			angleThreshold = 10f;
			int num = 0;
			ArrayList arrayList = new ArrayList();
			points.Clear();
			started = false;
			if (doReset)
			{
				nodeOffset = 0;
				totalLength = 0f;
			}
			else
			{
				nodeOffset = road.ODQDOCOCQQ.Count - 3;
			}
			foreach (OQQOQCDQQO item in road.ODQDOCOCQQ)
			{
				if (doReset)
				{
					arrayList.Add(item.position);
				}
				else if (num >= road.ODQDOCOCQQ.Count - 3)
				{
					arrayList.Add(item.position);
				}
				if (num > 1 && doReset)
				{
					totalLength += Vector3.Distance((Vector3)arrayList[num - 2], (Vector3)arrayList[num - 1]);
				}
				else if (num > road.ODQDOCOCQQ.Count - 2 && arrayList.Count > 1)
				{
					totalLength += Vector3.Distance((Vector3)arrayList[arrayList.Count - 2], (Vector3)arrayList[arrayList.Count - 1]);
				}
				num++;
			}
			if (road.ODQDOCOCQQ.Count <= 3 || doReset)
			{
				arrayList.Insert(0, road.OQCCDDQDQO);
			}
			else
			{
				arrayList.Insert(0, road.OQCCDDQDQO);
			}
			arrayList.Add(road.ODCODCQCQD);
			return arrayList;
		}

		/// <summary>
		/// Hermite form: at t=0 it returns P1 and at t=1 it returns P2, and the end tangents are
		/// tension times (P2-P0) and (P3-P1). At t=0.5 the weights are 0.5 and 0.5 on P1 and P2,
		/// and 0.125 and -0.125 on the two tangents.
		/// </summary>
		private Vector3 Interpolate(Vector3 P0, Vector3 P1, Vector3 P2, Vector3 P3, float t, float tension)
		{
			float num = t * t;
			float num2 = num * t;
			Vector3 vector = tension * (P2 - P0);
			Vector3 vector2 = tension * (P3 - P1);
			float num3 = 2f * num2 - 3f * num + 1f;
			float num4 = -2f * num2 + 3f * num;
			float num5 = num2 - 2f * num + t;
			float num6 = num2 - num;
			return num3 * P1 + num4 * P2 + num5 * vector + num6 * vector2;
		}

		/// <summary>
		/// Shifts the history left and puts pos at the end. A sample is kept only if it is more
		/// than minDistance from the last kept point. Once one is kept, the direction is updated
		/// and the whole history is reset to that point.
		/// </summary>
		private void AddPoint(Vector3 pos, int cubeCountNode)
		{
			float num = Vector3.Distance(pos, lastPosition);
			Vector3 rhs = pos - lastPosition;
			rhs.Normalize();
			float num2 = Vector3.Angle(lastDirection, rhs);
			if (num2 < angleThreshold)
			{
				for (int num3 = 49; num3 >= 0; num3--)
				{
					rhs = pos - recentPositions[num3];
					rhs.Normalize();
					num2 = Vector3.Angle(lastDirection, rhs);
					if (num2 > angleThreshold)
					{
						break;
					}
				}
			}
			for (int num4 = 49; num4 >= 0; num4--)
			{
				if (num4 < 49)
				{
					recentPositions[num4] = recentPositions[num4 + 1];
				}
			}
			recentPositions[49] = pos;
			started = true;
			if (num <= minDistance)
			{
				return;
			}
			Point point = new Point();
			point.position = pos;
			point.timeCreated = Time.time;
			// Records which span produced the point, offset by nodeOffset.
			point.Time = cubeCountNode + nodeOffset;
			points.Add(point);
			lastDirection = pos - lastPosition;
			lastDirection.Normalize();
			lastPosition = pos;
			for (int i = 49; i >= 0; i--)
			{
				recentPositions[i] = pos;
			}
		}

		public void l(bool doReset, float rtime, ArrayList tr, int start, float geo, OCQOQOOQCO controller)
		{
			road = controller;
			minDistance = geo;
			points.Clear();
			// The start position depends on the case. doReset takes the first node. With no
			// control points given, it takes the last ptsArray entry of the third-from-last node
			// when there are more than three nodes. With points given and start above 1, it takes
			// the last ptsArray entry of node start. Otherwise it takes the first node, or zero
			// when there are no nodes.
			recentPositions = new Vector3[50];
			if (start != -1)
			{
				nodeOffset = start;
			}
			else
			{
				nodeOffset = 0;
			}
			OQQOQCDQQO oQQOQCDQQO;
			if (doReset)
			{
				oQQOQCDQQO = (OQQOQCDQQO)road.ODQDOCOCQQ[0];
				startPosition = oQQOQCDQQO.position;
			}
			else if (tr == null || tr.Count == 0)
			{
				if (road.ODQDOCOCQQ.Count > 3)
				{
					oQQOQCDQQO = (OQQOQCDQQO)road.ODQDOCOCQQ[road.ODQDOCOCQQ.Count - 3];
					startPosition = (Vector3)oQQOQCDQQO.ptsArray[oQQOQCDQQO.ptsArray.Count - 1];
				}
				else if (road.ODQDOCOCQQ.Count > 0)
				{
					oQQOQCDQQO = (OQQOQCDQQO)road.ODQDOCOCQQ[0];
					startPosition = oQQOQCDQQO.position;
				}
				else
				{
					startPosition = Vector3.zero;
				}
			}
			else if (start > 1)
			{
				oQQOQCDQQO = (OQQOQCDQQO)road.ODQDOCOCQQ[start];
				ArrayList ptsArray = oQQOQCDQQO.ptsArray;
				startPosition = (Vector3)ptsArray[oQQOQCDQQO.ptsArray.Count - 1];
			}
			else if (road.ODQDOCOCQQ.Count >= 0)
			{
				oQQOQCDQQO = (OQQOQCDQQO)road.ODQDOCOCQQ[0];
				startPosition = oQQOQCDQQO.position;
			}
			if (tr == null || tr.Count == 0)
			{
				tr = GetNodePositions(doReset, rtime);
			}
			if (tr.Count < 1)
			{
				return;
			}
			float tension = 0f;
			if (tr.Count > 2)
			{
				// Each span i needs tr[i-1] through tr[i+2], so i stops at Count-3.
				for (int i = 1; i < tr.Count - 2; i++)
				{
					oQQOQCDQQO = (OQQOQCDQQO)road.ODQDOCOCQQ[i];
					tension = oQQOQCDQQO.tension;
					float num = Vector3.Distance((Vector3)tr[i], (Vector3)tr[i + 1]);
					// The step is 1/length: a span 4 units long is sampled at t = 0, 0.25, 0.5 and
					// 0.75, and then its end node is added explicitly. A zero-length span gives an
					// infinite step, so it is sampled only at t=0.
					float num2 = 1f / num;
					for (float t = 0f; t < 1f; t += num2)
					{
						Vector3 pos = Interpolate((Vector3)tr[i - 1], (Vector3)tr[i], (Vector3)tr[i + 1], (Vector3)tr[i + 2], t, tension);
						AddPoint(pos, i);
					}
					AddPoint((Vector3)tr[i + 1], i);
				}
			}
			road.OQQDQDOCDD(points, startPosition);
		}

		public bool OCDQDDCCCC(bool doReset, float rtime, ArrayList tr, int start, float geo, OCQOQOOQCO controller)
		{
			road = controller;
			segmentIndex = 1;
			lookAheadParam = 0f;
			minDistance = geo;
			points.Clear();
			recentPositions = new Vector3[50];
			segmentParam = 0f;
			if (start != -1)
			{
				nodeOffset = start;
			}
			else
			{
				nodeOffset = 0;
			}
			OQQOQCDQQO oQQOQCDQQO;
			if (doReset)
			{
				oQQOQCDQQO = (OQQOQCDQQO)road.ODQDOCOCQQ[0];
				startPosition = oQQOQCDQQO.position;
			}
			else if (tr == null || tr.Count == 0)
			{
				if (road.ODQDOCOCQQ.Count > 3)
				{
					oQQOQCDQQO = (OQQOQCDQQO)road.ODQDOCOCQQ[road.ODQDOCOCQQ.Count - 3];
					startPosition = (Vector3)oQQOQCDQQO.ptsArray[oQQOQCDQQO.ptsArray.Count - 1];
				}
				else if (road.ODQDOCOCQQ.Count > 0)
				{
					oQQOQCDQQO = (OQQOQCDQQO)road.ODQDOCOCQQ[0];
					startPosition = oQQOQCDQQO.position;
				}
				else
				{
					startPosition = Vector3.zero;
				}
			}
			else if (start > 1)
			{
				oQQOQCDQQO = (OQQOQCDQQO)road.ODQDOCOCQQ[start];
				ArrayList ptsArray = oQQOQCDQQO.ptsArray;
				startPosition = (Vector3)ptsArray[oQQOQCDQQO.ptsArray.Count - 1];
			}
			else if (road.ODQDOCOCQQ.Count >= 0)
			{
				oQQOQCDQQO = (OQQOQCDQQO)road.ODQDOCOCQQ[0];
				startPosition = oQQOQCDQQO.position;
			}
			if (tr == null || tr.Count == 0)
			{
				tr = GetNodePositions(doReset, rtime);
			}
			// Returns true only when there are at least three control points; only then is
			// flybyNodes replaced.
			if (tr.Count > 2)
			{
				flybyNodes = tr;
				return true;
			}
			return false;
		}

		public void OQCDODQOCC(float speed)
		{
			Debug.Log(flybyNodes.Count + " - " + segmentIndex + " - " + segmentParam);
			float tension = 0.5f;
			// When a segment finishes, the call moves to the next one and restarts at 0 without
			// adding speed.
			if (segmentParam >= 1f)
			{
				segmentIndex++;
				lookAheadParam = 0f;
				segmentParam = 0f;
			}
			else
			{
				segmentParam += speed;
			}
			// The second point, 0.01 further along the same span, gives a nearby look-ahead
			// position.
			lookAheadParam = segmentParam + 0.01f;
			Vector3 lio = Vector3.zero;
			Vector3 rio = Vector3.zero;
			// Past the last usable span both positions stay zero.
			if (segmentIndex < flybyNodes.Count - 2)
			{
				lio = Interpolate((Vector3)flybyNodes[segmentIndex - 1], (Vector3)flybyNodes[segmentIndex], (Vector3)flybyNodes[segmentIndex + 1], (Vector3)flybyNodes[segmentIndex + 2], segmentParam, tension);
				rio = Interpolate((Vector3)flybyNodes[segmentIndex - 1], (Vector3)flybyNodes[segmentIndex], (Vector3)flybyNodes[segmentIndex + 1], (Vector3)flybyNodes[segmentIndex + 2], lookAheadParam, tension);
			}
			bool doorder = false;
			// True only on the final usable span. For example, with 6 nodes the spans run from 1
			// to 3, and doorder is set at 3.
			if (segmentIndex == flybyNodes.Count - 3)
			{
				doorder = true;
			}
			road.ODDQDQQCCD(lio, rio, doorder);
		}

		/// <summary>
		/// intervalArray holds boxed float parameters. A value lower than the one before it starts
		/// the next span, so [0, 0.5, 0, 0.5] samples span 1 twice and then span 2 twice. When a
		/// span lacks its outer neighbour, the previous position is repeated. returnType 0 gives y
		/// values only. With two or fewer nodes, the list comes back empty.
		/// </summary>
		public ArrayList i(ArrayList ndArray, ArrayList intervalArray, int returnType, OCQOQOOQCO controller)
		{
			road = controller;
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			Vector3 vector = Vector3.zero;
			if (ndArray.Count > 2)
			{
				int num = 1;
				int num2 = 0;
				float num3 = 0.5f;
				bool flag = false;
				while (!flag)
				{
					float num4 = (float)intervalArray[num2];
					float t = num4;
					if (ndArray.Count > num + 2)
					{
						vector = Interpolate((Vector3)ndArray[num - 1], (Vector3)ndArray[num], (Vector3)ndArray[num + 1], (Vector3)ndArray[num + 2], t, num3);
					}
					if (returnType == 0)
					{
						arrayList.Add(vector.y);
					}
					else
					{
						arrayList2.Add(vector);
					}
					if (num2 == intervalArray.Count - 1)
					{
						flag = true;
					}
					else if ((float)intervalArray[num2 + 1] < num4)
					{
						num++;
					}
					num2++;
				}
			}
			if (returnType == 0)
			{
				return arrayList;
			}
			return arrayList2;
		}
	}
}
