/*
 * Turns a list of control positions into a smooth Catmull-Rom style curve made of cubic Hermite
 * segments. ci and l both pick a start position and, when no node list is given, build one with
 * BuildNodeList, which adds controller.scp in front and controller.pce at the end. i samples the
 * curve at given parameters and returns heights or positions. l samples each segment in steps of
 * 0.02, thins the samples by distance in AddPoint, and passes them with startPosition to
 * controller.a. The points list, lastPosition, lastDirection, recentPositions and startIndex are
 * shared between these calls.
 */
using System;
using System.Collections;
using UnityEngine;

namespace EasyRoads3D
{
	public class csQ
	{
		/// <summary>
		/// Returns true and stores the list in nodePositions only when it has more than two
		/// entries; interpolation needs a node on each side of a segment.
		/// </summary>
		public bool ci(bool doReset, float rtime, ArrayList tr, int start, float geo, CKC controller)
		{
			this.controller = controller;
			this.stepCount = 1;
			this.elapsedTime = 0f;
			this.minDistance = geo;
			this.points.Clear();
			this.recentPositions = new Vector3[50];
			this.travelled = 0f;
			if (start != -1)
			{
				this.startIndex = start;
			}
			else
			{
				this.startIndex = 0;
			}
			// With no list given and no reset, the start is the last point of the third-from-last
			// entry's ptsArray; with five entries that is entry 2.
			if (doReset)
			{
				KQK kqk = (KQK)this.controller.ka[0];
				kqk = (KQK)this.controller.ka[0];
				this.startPosition = kqk.position;
			}
			else if (tr == null || tr.Count == 0)
			{
				if (this.controller.ka.Count > 3)
				{
					KQK kqk = (KQK)this.controller.ka[this.controller.ka.Count - 3];
					this.startPosition = (Vector3)kqk.ptsArray[kqk.ptsArray.Count - 1];
				}
				else if (this.controller.ka.Count > 0)
				{
					KQK kqk = (KQK)this.controller.ka[0];
					this.startPosition = kqk.position;
				}
				else
				{
					this.startPosition = Vector3.zero;
				}
			}
			else if (start > 1)
			{
				KQK kqk = (KQK)this.controller.ka[start];
				ArrayList ptsArray = kqk.ptsArray;
				this.startPosition = (Vector3)ptsArray[kqk.ptsArray.Count - 1];
			}
			else if (this.controller.ka.Count >= 0)
			{
				KQK kqk = (KQK)this.controller.ka[0];
				this.startPosition = kqk.position;
			}
			if (tr == null || tr.Count == 0)
			{
				tr = this.BuildNodeList(doReset, rtime);
			}
			bool result;
			if (tr.Count > 2)
			{
				this.nodePositions = tr;
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// On reset every entry's position is taken, otherwise only the last three. With five
		/// entries and no reset, entries 2, 3 and 4 plus the two added ends give five nodes.
		/// </summary>
		private ArrayList BuildNodeList(bool doReset, float flybyTime)
		{
			this.angleThreshold = 10f;
			int num = 0;
			ArrayList arrayList = new ArrayList();
			this.points.Clear();
			this.pointsStarted = false;
			if (doReset)
			{
				this.startIndex = 0;
				this.totalLength = 0f;
			}
			else
			{
				// Sampled points get their Time offset from startIndex, so without a reset their
				// numbering carries on from Count - 3.
				this.startIndex = this.controller.ka.Count - 3;
			}
			foreach (KQK kqk in this.controller.ka)
			{
				if (doReset)
				{
					arrayList.Add(kqk.position);
				}
				else if (num >= this.controller.ka.Count - 3)
				{
					arrayList.Add(kqk.position);
				}
				// On reset each pass from the third entry on adds the span between list items
				// num-2 and num-1. Without a reset, only the final entry adds the span between the
				// last two items.
				if (num > 1 && doReset)
				{
					this.totalLength += Vector3.Distance((Vector3)arrayList[num - 2], (Vector3)arrayList[num - 1]);
				}
				else if (num > this.controller.ka.Count - 2)
				{
					this.totalLength += Vector3.Distance((Vector3)arrayList[arrayList.Count - 2], (Vector3)arrayList[arrayList.Count - 1]);
				}
				num++;
			}
			// Both branches insert controller.scp at the front, so the first real node always has
			// a neighbour before it.
			if (this.controller.ka.Count > 3 && !doReset)
			{
				arrayList.Insert(0, this.controller.scp);
			}
			else
			{
				arrayList.Insert(0, this.controller.scp);
			}
			arrayList.Add(this.controller.pce);
			return arrayList;
		}

		/// <summary>
		/// Hermite blend with tangents tension times (P2-P0) and (P3-P1). At t=0 the weights are
		/// 1,0,0,0 and it returns P1; at t=1 they are 0,1,0,0 and it returns P2.
		/// </summary>
		private Vector3 Interpolate(Vector3 P0, Vector3 P1, Vector3 P2, Vector3 P3, float t, float tension)
		{
			float num = t * t;
			float num2 = num * t;
			Vector3 vector = tension * (P2 - P0);
			Vector3 vector2 = tension * (P3 - P1);
			float d = 2f * num2 - 3f * num + 1f;
			float d2 = -2f * num2 + 3f * num;
			float d3 = num2 - 2f * num + t;
			float d4 = num2 - num;
			return d * P1 + d2 * P2 + d3 * vector + d4 * vector2;
		}

		/// <summary>
		/// Each value in intervalArray is a parameter on the segment from ndArray[num] to
		/// ndArray[num+1]. A drop in value moves to the next segment, so 0, 0.5, 0, 0.5 gives two
		/// samples on segment 1 and two on segment 2. returnType 0 returns only y values, any other
		/// value returns full vectors. With two or fewer nodes it returns an empty list.
		/// </summary>
		public ArrayList i(ArrayList ndArray, ArrayList intervalArray, int returnType, CKC controller)
		{
			this.controller = controller;
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			if (ndArray.Count > 2)
			{
				int num = 1;
				int num2 = 0;
				float tension = 0.5f;
				bool flag = false;
				while (!flag)
				{
					float num3 = (float)intervalArray[num2];
					float t = num3;
					Vector3 vector = this.Interpolate((Vector3)ndArray[num - 1], (Vector3)ndArray[num], (Vector3)ndArray[num + 1], (Vector3)ndArray[num + 2], t, tension);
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
					else if ((float)intervalArray[num2 + 1] < num3)
					{
						num++;
					}
					num2++;
				}
			}
			ArrayList result;
			if (returnType == 0)
			{
				result = arrayList;
			}
			else
			{
				result = arrayList2;
			}
			return result;
		}

		/// <summary>
		/// Sets up the start the same way as ci but keeps stepCount, elapsedTime and travelled.
		/// </summary>
		public void l(bool doReset, float rtime, ArrayList tr, int start, float geo, CKC controller)
		{
			this.controller = controller;
			this.minDistance = geo;
			this.points.Clear();
			this.recentPositions = new Vector3[50];
			if (start != -1)
			{
				this.startIndex = start;
			}
			else
			{
				this.startIndex = 0;
			}
			if (doReset)
			{
				KQK kqk = (KQK)this.controller.ka[0];
				kqk = (KQK)this.controller.ka[0];
				this.startPosition = kqk.position;
			}
			else if (tr == null || tr.Count == 0)
			{
				if (this.controller.ka.Count > 3)
				{
					KQK kqk = (KQK)this.controller.ka[this.controller.ka.Count - 3];
					this.startPosition = (Vector3)kqk.ptsArray[kqk.ptsArray.Count - 1];
				}
				else if (this.controller.ka.Count > 0)
				{
					KQK kqk = (KQK)this.controller.ka[0];
					this.startPosition = kqk.position;
				}
				else
				{
					this.startPosition = Vector3.zero;
				}
			}
			else if (start > 1)
			{
				KQK kqk = (KQK)this.controller.ka[start];
				ArrayList ptsArray = kqk.ptsArray;
				this.startPosition = (Vector3)ptsArray[kqk.ptsArray.Count - 1];
			}
			else if (this.controller.ka.Count >= 0)
			{
				KQK kqk = (KQK)this.controller.ka[0];
				this.startPosition = kqk.position;
			}
			if (tr == null || tr.Count == 0)
			{
				tr = this.BuildNodeList(doReset, rtime);
			}
			if (tr.Count >= 1)
			{
				float num = 0f;
				if (tr.Count > 2)
				{
					// i runs from 1 to Count-3, so tr[i-1] and tr[i+2] always exist. Each pass
					// draws the segment from tr[i] to tr[i+1].
					for (int i = 1; i < tr.Count - 2; i++)
					{
						float tension = 0.5f;
						KQK kqk = (KQK)this.controller.ka[i];
						tension = kqk.tension;
						float num2 = Vector3.Distance((Vector3)tr[i], (Vector3)tr[i + 1]) * 0.0004f;
						if (num > 0f)
						{
							num -= 1f;
						}
						// The sample step is always 0.02 from 0, so a segment gets about fifty
						// samples. The exact node tr[i+1] is then added so the segment ends on it.
						num = 0f;
						num2 = 0.02f;
						for (float num3 = num; num3 < 1f; num3 += num2)
						{
							Vector3 vector = this.Interpolate((Vector3)tr[i - 1], (Vector3)tr[i], (Vector3)tr[i + 1], (Vector3)tr[i + 2], num3, tension);
							this.AddPoint(vector, i);
							num = num3;
						}
						this.AddPoint((Vector3)tr[i + 1], i);
					}
				}
				this.controller.a(this.points, this.startPosition);
			}
		}

		/// <summary>
		/// Keeps a point only if it lies more than minDistance from lastPosition. With minDistance
		/// 1 and lastPosition at the origin, a point at (0.5,0,0) is dropped and one at (1.5,0,0)
		/// is kept, stamped with Time.time and node index plus startIndex.
		/// </summary>
		private void AddPoint(Vector3 pos, int cubeCountNode)
		{
			float num = Vector3.Distance(pos, this.lastPosition);
			Vector3 to = pos - this.lastPosition;
			to.Normalize();
			if (Vector3.Angle(this.lastDirection, to) < this.angleThreshold)
			{
				for (int i = 49; i >= 0; i--)
				{
					to = pos - this.recentPositions[i];
					to.Normalize();
					if (Vector3.Angle(this.lastDirection, to) > this.angleThreshold)
					{
						break;
					}
				}
			}
			// Shifts the window one slot toward index 0, dropping the oldest, so index 49 always
			// holds the newest sample.
			for (int i = 49; i >= 0; i--)
			{
				if (i < 49)
				{
					this.recentPositions[i] = this.recentPositions[i + 1];
				}
			}
			this.recentPositions[49] = pos;
			this.pointsStarted = true;
			if (num > this.minDistance)
			{
				if (!this.pointsStarted)
				{
					this.pointsStarted = true;
				}
				else
				{
					Point point = new Point();
					point.position = pos;
					point.timeCreated = Time.time;
					point.Time = cubeCountNode + this.startIndex;
					this.points.Add(point);
					this.lastDirection = pos - this.lastPosition;
					this.lastDirection.Normalize();
					this.lastPosition = pos;
					// After a point is kept, the whole window is filled with it.
					for (int i = 49; i >= 0; i--)
					{
						this.recentPositions[i] = pos;
					}
				}
			}
		}

		private ArrayList spareList;

		private float spareValue;

		private Vector3 startPosition;

		/// <summary>
		/// Minimum gap between kept points, taken from the geo argument.
		/// </summary>
		private float minDistance;

		private ArrayList nodePositions = new ArrayList();

		private Vector3 lastDirection;

		private int stepCount;

		private bool spareFlag;

		private float elapsedTime;

		private ArrayList points = new ArrayList();

		private ArrayList spareList2;

		private float travelled;

		private float totalLength;

		private CKC controller;

		private bool pointsStarted;

		private int startIndex;

		private ArrayList spareList3;

		private float spareAngle;

		/// <summary>
		/// Angle limit in degrees for Vector3.Angle, set to 10 in BuildNodeList.
		/// </summary>
		private float angleThreshold;

		private Vector3 lastPosition;

		/// <summary>
		/// Window of the last 50 sampled positions, recreated by ci and l.
		/// </summary>
		private Vector3[] recentPositions;
	}
}
