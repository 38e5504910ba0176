/*
 * Turns a road's node positions into smooth curves using cubic Hermite (cardinal spline)
 * interpolation and hands the results back to the OCQDDQOCOO controller. Method l samples each
 * inner segment, thins the samples by a minimum spacing through AddPoint, and passes the created
 * points and a start position to the controller. ODOQQQQDOC prepares control points for a flyby,
 * and OQOODCCQDD is then called repeatedly to step along them. Method i evaluates the curve at
 * given per-segment parameters and returns heights or positions. AddPoint relies on lastPoint,
 * lastDirection and recentPoints carrying over between samples.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

namespace EasyRoads3D
{
	public class OCDQDCQDQQ
	{
		private float angleThreshold;

		/// <summary>
		/// Last sample accepted by AddPoint. It is never reset by l, so the first spacing check of
		/// a run measures from where the previous run ended, or from the origin on first use.
		/// </summary>
		private Vector3 lastPoint;

		/// <summary>
		/// Sliding window of the 50 most recent samples, with the newest at index 49. It is
		/// refilled with the accepted point whenever a point is kept.
		/// </summary>
		private Vector3[] recentPoints;

		private Vector3 lastDirection;

		private float totalDistance;

		private bool pointAccepted;

		/// <summary>
		/// Added to each created point's Time so segment indices stay global when only the tail of
		/// the road is rebuilt.
		/// </summary>
		private int nodeOffset;

		private ArrayList createdPoints = new ArrayList();

		private ArrayList flybyPoints = new ArrayList();

		private Vector3 startPosition;

		private float minSpacing;

		private int flybySegment;

		private float flybyLookAhead;

		private float flybyProgress;

		private OCQDDQOCOO roadController;

		/// <summary>
		/// Builds the control-point list: a start point, then the node positions (all nodes on
		/// reset, otherwise only the last three), then an end point, so the first and last real
		/// nodes have neighbours for interpolation. With objectType 1, every y is lowered by the
		/// matching floor depth. It also overwrites nodeOffset and adds up distances into
		/// totalDistance.
		/// </summary>
		private ArrayList GetNodePositions(bool doReset, float flybyTime, int objectType)
		{
			this.angleThreshold = 10f;
			Vector3 positionion;
			int num = 0;
			ArrayList arrayLists = new ArrayList();
			this.createdPoints.Clear();
			this.pointAccepted = false;
			if (doReset)
			{
				this.nodeOffset = 0;
				this.totalDistance = 0f;
			}
			else
			{
				// Matches the first node copied below, so created points keep their global node
				// index.
				this.nodeOffset = this.roadController.OQOOQQCDQD.Count - 3;
			}
			foreach (OQCOCDCODC oQOOQQCDQD in this.roadController.OQOOQQCDQD)
			{
				if (doReset)
				{
					positionion = oQOOQQCDQD.position;
					if (objectType == 1)
					{
						positionion.y = positionion.y-oQOOQQCDQD.floorDepth;
					}
					arrayLists.Add(positionion);
				}
				else if (num >= this.roadController.OQOOQQCDQD.Count - 3)
				{
					positionion = oQOOQQCDQD.position;
					if (objectType == 1)
					{
						positionion.y = positionion.y - oQOOQQCDQD.floorDepth;
					}
					arrayLists.Add(positionion);
				}
				if (num > 1 && doReset)
				{
					this.totalDistance+=Vector3.Distance((Vector3)arrayLists[num - 2], (Vector3)arrayLists[num - 1]);
				}
				else if (num > this.roadController.OQOOQQCDQD.Count - 2 && arrayLists.Count > 1)
				{
					this.totalDistance+=Vector3.Distance((Vector3)arrayLists[arrayLists.Count - 2], (Vector3)arrayLists[arrayLists.Count - 1]);
				}
				num++;
			}
			if (this.roadController.OQOOQQCDQD.Count <= 3 || doReset)
			{
				positionion = this.roadController.OODCOOQODD;
				if (objectType == 1)
				{
					positionion.y = positionion.y - this.roadController.startFloorDepth;
				}
				// The controller's start point becomes element 0 in both branches, which shifts
				// every node one index up.
				arrayLists.Insert(0, positionion);
			}
			else
			{
				positionion = this.roadController.OODCOOQODD;
				if (objectType == 1)
				{
					positionion.y = positionion.y - this.roadController.startFloorDepth;
				}
				arrayLists.Insert(0, positionion);
			}
			positionion = this.roadController.OQDDCCCCOQ;
			if (objectType == 1)
			{
				positionion.y = positionion.y -this.roadController.endFloorDepth;
			}
			// With n nodes on reset, the list ends with n+2 entries.
			arrayLists.Add(positionion);
			return arrayLists;
		}

		/// <summary>
		/// Hermite curve from P1 (t=0) to P2 (t=1) whose tangents are tension times P2-P0 and
		/// P3-P1; a tension of 0.5 gives a Catmull-Rom curve. At t=0.5 the weights are f0=f1=0.5,
		/// f2=0.125 and f3=-0.125.
		/// </summary>
		private Vector3 Interpolate(Vector3 P0, Vector3 P1, Vector3 P2, Vector3 P3, float t, float tension)
		{
			float tt = t * t;
			float ttt = tt * t;
			Vector3 P1_P0 = tension * (P2 - P0);
			Vector3 P2_P1 = tension * (P3 - P1);
			float f0 = 2f * ttt - (3f * tt) + 1;
			float f1 = (-2 * ttt) + (3 * tt);
			float f2 = ttt - (2 * tt) + t;
			float f3 = ttt - tt; 
			return f0 * P1 + f1 * P2 + f2 * P1_P0 + f3 * P2_P1;
		}

		/// <summary>
		/// Keeps a sample only if it lies more than minSpacing from the last accepted point. For
		/// example, with minSpacing 5 and samples about 0.2 units apart, roughly every 26th sample
		/// is kept.
		/// </summary>
		private void AddPoint(Vector3 pos, int cubeCountNode)
		{
			Vector3 vector3=Vector3.one;
			float distance = Vector3.Distance(pos, this.lastPoint);
			vector3 = pos - this.lastPoint;
			vector3.Normalize();
			float single = Vector3.Angle(this.lastDirection, vector3);
			if (single < this.angleThreshold)
			{
				for (int k = 49; k >= 0; k--)
				{
					vector3 = pos - this.recentPoints[k];
					vector3.Normalize();
					single = Vector3.Angle(this.lastDirection, vector3);
					if (single > this.angleThreshold)
					{
						break;
					}
				}
			}
			// Shifts the window one slot toward index 0, dropping the oldest sample, before pos is
			// stored at 49.
			for (int l = 49; l >= 0; l--)
			{
				if (l < 49)
				{
					this.recentPoints[l] = this.recentPoints[l + 1];
				}
			}
			this.recentPoints[49] = pos;
			this.pointAccepted = true;
			if (distance > this.minSpacing)
			{
				if (!this.pointAccepted)
				{
					this.pointAccepted = true;
					return;
				}
				Point pointER=new Point();
				pointER.position=pos;
				pointER.timeCreated=Time.time;
				// Segment index plus nodeOffset, so segment 2 with offset 5 gives 7.
				pointER.Time=(float)cubeCountNode + (float)this.nodeOffset;
				this.createdPoints.Add(pointER);
				// Direction and window restart from the accepted point so later samples are
				// compared with it.
				this.lastDirection = pos - this.lastPoint;
				this.lastDirection.Normalize();
				this.lastPoint = pos;
				for (int m = 49; m >= 0; m--)
				{
					this.recentPoints[m] = pos;
				}
			}
		}

		/// <summary>
		/// Picks startPosition from the reset flag, tr and start, and builds control points with
		/// GetNodePositions when tr is null or empty. It then samples each segment i from 1 to
		/// Count-3, each of which needs tr[i-1] through tr[i+2]. The result goes to OQQCODCQOQ
		/// whenever tr has an entry, even if no segment was sampled.
		/// </summary>
		public void l(bool doReset, float rtime, ArrayList tr, int start, float geo, OCQDDQOCOO controller, int objectType)
		{
			this.roadController = controller;
			this.minSpacing = geo * 1f;
			this.createdPoints.Clear();
			this.recentPoints = new Vector3[50];
			// A start of -1 means no offset. GetNodePositions replaces nodeOffset when it is
			// called below.
			if (start == -1)
			{
				this.nodeOffset = 0;
			}
			else
			{
				this.nodeOffset = start;
			}
			OQCOCDCODC oQCOCDCODC;
			if (doReset)
			{
				oQCOCDCODC = this.roadController.OQOOQQCDQD[0];
				oQCOCDCODC = this.roadController.OQOOQQCDQD[0];
				this.startPosition = oQCOCDCODC.position;
			}
			else if (tr == null || tr.Count == 0)
			{
				// Without given control points, a partial rebuild continues from the last curve
				// point stored on the node three from the end.
				if (this.roadController.OQOOQQCDQD.Count > 3)
				{
					oQCOCDCODC = this.roadController.OQOOQQCDQD[this.roadController.OQOOQQCDQD.Count - 3];
					this.startPosition = oQCOCDCODC.ptsArray[oQCOCDCODC.ptsArray.Count - 1];
				}
				else if (this.roadController.OQOOQQCDQD.Count <= 0)
				{
					this.startPosition = Vector3.zero;
				}
				else
				{
					oQCOCDCODC = this.roadController.OQOOQQCDQD[0];
					this.startPosition = oQCOCDCODC.position;
				}
			}
			else if (start <= 1)
			{
				if (this.roadController.OQOOQQCDQD.Count >= 0)
				{
					oQCOCDCODC = this.roadController.OQOOQQCDQD[0];
					this.startPosition = oQCOCDCODC.position;
				}
			}
			else
			{
				// Continues from the last curve point of node start, so start must be a valid node
				// index with a non-empty ptsArray.
				oQCOCDCODC = this.roadController.OQOOQQCDQD[start];
				List<Vector3> ptsArray = oQCOCDCODC.ptsArray;
				this.startPosition = ptsArray[oQCOCDCODC.ptsArray.Count - 1];
			}
			if (tr == null || tr.Count == 0)
			{
				tr = this.GetNodePositions(doReset, rtime, objectType);
			}
			if (tr.Count >= 1)
			{
				float item = 0f;
				float tension = 0f;
				if (tr.Count > 2)
				{
					for (int i = 1; i < tr.Count - 2; i++)
					{
						tension = 0.5f;
						// Tension per segment is read from node i of the controller, not from tr.
						oQCOCDCODC = this.roadController.OQOOQQCDQD[i];
						tension = oQCOCDCODC.tension;
					    float distance = Vector3.Distance((Vector3)tr[i], (Vector3)tr[i + 1]);
                        // The step in t places samples about 0.2 units apart along the chord: a
                        // 10-unit segment gives an interval of 0.02 and 50 samples. A zero-length
                        // segment gives an infinite step, so only t=0 is sampled.
                        float interval = 0.2f / distance;
						if (item > 0f)
						{
							item--;
						}
						item = 0f;
						for (float j = item; j < 1f; j = j + interval)
						{
							Vector3 posi = this.Interpolate((Vector3)tr[i - 1], (Vector3)tr[i], (Vector3)tr[i + 1], (Vector3)tr[i + 2], j, tension);
							this.AddPoint(posi, i);
							item = j;
						}
						// The segment's end point is offered too, so it can be kept when the
						// spacing allows.
						this.AddPoint((Vector3)tr[i + 1], i);
					}
				}
                this.roadController.OQQCODCQOQ(this.createdPoints, this.startPosition);
			}
		}

		/// <summary>
		/// Resets segment, progress and look-ahead, picks startPosition the same way l does, and
		/// gets control points with objectType 0, so no floor depth is applied. Returns false with
		/// two or fewer points; otherwise OQOODCCQDD may be called.
		/// </summary>
		public bool ODOQQQQDOC(bool doReset, float rtime, ArrayList tr, int start, float geo, OCQDDQOCOO controller)
		{
			this.roadController = controller;
			this.flybySegment = 1;
			this.flybyLookAhead = 0f;
			this.minSpacing = geo;
			this.createdPoints.Clear();
			this.recentPoints = new Vector3[50];
			this.flybyProgress = 0f;
			if (start == -1)
			{
				this.nodeOffset = 0;
			}
			else
			{
				this.nodeOffset = start;
			}
			OQCOCDCODC oQCOCDCODC;
			if (doReset)
			{
				oQCOCDCODC = this.roadController.OQOOQQCDQD[0];
				oQCOCDCODC = this.roadController.OQOOQQCDQD[0];
				this.startPosition = oQCOCDCODC.position;
			}
			else if (tr == null || tr.Count == 0)
			{
				if (this.roadController.OQOOQQCDQD.Count > 3)
				{
					oQCOCDCODC = this.roadController.OQOOQQCDQD[this.roadController.OQOOQQCDQD.Count - 3];
					this.startPosition = oQCOCDCODC.ptsArray[oQCOCDCODC.ptsArray.Count - 1];
				}
				else if (this.roadController.OQOOQQCDQD.Count <= 0)
				{
					this.startPosition = Vector3.zero;
				}
				else
				{
					oQCOCDCODC = this.roadController.OQOOQQCDQD[0];
					this.startPosition = oQCOCDCODC.position;
				}
			}
			else if (start <= 1)
			{
				if (this.roadController.OQOOQQCDQD.Count >= 0)
				{
					oQCOCDCODC = this.roadController.OQOOQQCDQD[0];
					this.startPosition = oQCOCDCODC.position;
				}
			}
			else
			{
				oQCOCDCODC = this.roadController.OQOOQQCDQD[start];
				List<Vector3> ptsArray = oQCOCDCODC.ptsArray;
				this.startPosition = ptsArray[oQCOCDCODC.ptsArray.Count - 1];
			}
			if (tr == null || tr.Count == 0)
			{
				tr = this.GetNodePositions(doReset, rtime, 0);
			}
			if (tr.Count <= 2)
			{
				return false;
			}
			// Only the reference is stored, so later changes to tr show up in the flyby.
			this.flybyPoints = tr;
			return true;
		}

		/// <summary>
		/// Each call reports to OCCOQDDOOQ the current point, a point 0.01 further in t, and
		/// whether the last segment (Count-3) is active. With speed 0.25, progress runs 0.25, 0.5,
		/// 0.75 and 1.0, and the fifth call moves to the next segment at progress 0 without adding
		/// speed.
		/// </summary>
		public void OQOODCCQDD(float speed)
		{
			float tension = 0.5f;
			Vector3 vector31 = Vector3.zero;
			Vector3 vector32 = Vector3.zero;
			if (this.flybyProgress >= 1f)
			{
				this.flybySegment++;
				this.flybyLookAhead = 0f;
				this.flybyProgress = 0f;
			}
			else
			{
				this.flybyProgress = this.flybyProgress + speed;
			}
			this.flybyLookAhead = this.flybyProgress + 0.01f;
			// Past the last usable segment (Count-3) both positions stay at zero.
			if (this.flybySegment < this.flybyPoints.Count - 2)
			{
				vector31 = this.Interpolate((Vector3)this.flybyPoints[this.flybySegment - 1], (Vector3)this.flybyPoints[this.flybySegment], (Vector3)this.flybyPoints[this.flybySegment + 1], (Vector3)this.flybyPoints[this.flybySegment + 2], this.flybyProgress, tension);
				vector32 = this.Interpolate((Vector3)this.flybyPoints[this.flybySegment - 1], (Vector3)this.flybyPoints[this.flybySegment], (Vector3)this.flybyPoints[this.flybySegment + 1], (Vector3)this.flybyPoints[this.flybySegment + 2], this.flybyLookAhead, tension);
			}
			bool flag = false;
			if (this.flybySegment == this.flybyPoints.Count - 3)
			{
				flag = true;
			}
			this.roadController.OCCOQDDOOQ(vector31, vector32, flag);
		}

		/// <summary>
		/// Evaluates the curve at the parameters in intervalArray, starting on segment 1 of ndArray
		/// with tension 0.5; a value smaller than the one before marks the next segment. Returns y
		/// values when returnType is 0 and Vector3 points otherwise. With two or fewer control
		/// points, the list is empty.
		/// </summary>
		public ArrayList i(ArrayList ndArray, ArrayList intervalArray, int returnType, OCQDDQOCOO controller)
		{
			this.roadController = controller;
			ArrayList arrayLists = new ArrayList();
			ArrayList arrayLists1 = new ArrayList();
			Vector3 vector3 = Vector3.zero;
			if (ndArray.Count > 2)
			{
				int num = 1;
				int num1 = 0;
				float single = 0.5f;
				bool flag = false;
				Vector3 vector31 = ((Vector3)ndArray[num + 1] - (Vector3)ndArray[num]).normalized;
				float single1 = Vector3.Distance((Vector3)ndArray[num], (Vector3)ndArray[num + 1]);
				OQCOCDCODC oQCOCDCODC = controller.OQOOQQCDQD[num - 1];
				OQCOCDCODC oQCOCDCODC1 = controller.OQOOQQCDQD[num];
				while (!flag)
				{
					// intervalArray must not be empty, and each entry must be a boxed float to
					// unbox.
					float item = (float)intervalArray[num1];
					float single2 = item;
					// Where no fourth control point exists, the previous point is repeated.
					if (ndArray.Count > num + 2)
					{
						vector3 = this.Interpolate((Vector3)ndArray[num - 1], (Vector3)ndArray[num], (Vector3)ndArray[num + 1], (Vector3)ndArray[num + 2], single2, single);
					}
					if (controller.objectType == 2 && (oQCOCDCODC.sharpCorner || oQCOCDCODC1.sharpCorner))
					{
						// For objectType 2 beside a sharp corner, the result is the straight-line
						// point along the chord: t=0.25 on an 8-unit segment lies 2 units from
						// ndArray[num].
						Vector3 item1 = (Vector3)ndArray[num] + (vector31 * single1 * single2);
						if ((oQCOCDCODC.sharpCorner ? true : oQCOCDCODC1.sharpCorner))
						{
							if ((!oQCOCDCODC.sharpCorner ? false : oQCOCDCODC1.sharpCorner))
							{
								vector3 = item1;
							}
							else if (oQCOCDCODC1.sharpCorner)
							{
								vector3 = Vector3.Lerp(vector3, item1, single2);
							}
							else
							{
								vector3 = Vector3.Lerp(item1, vector3, single2);
							}
						}
						vector3 = item1;
					}
					if (returnType != 0)
					{
						arrayLists1.Add(vector3);
					}
					else
					{
						arrayLists.Add(vector3.y);
					}
					if (num1 == intervalArray.Count - 1)
					{
						flag = true;
					}
					else if ((float)intervalArray[num1 + 1] < item)
					{
						num = num + 1;
						if (num + 1 < ndArray.Count)
						{
							vector31 = ((Vector3)ndArray[num + 1] - (Vector3)ndArray[num]).normalized;
							single1 = Vector3.Distance((Vector3)ndArray[num], (Vector3)ndArray[num + 1]);
							oQCOCDCODC = controller.OQOOQQCDQD[num - 1];
							if (num + 1 < controller.OQOOQQCDQD.Count)
							{
								oQCOCDCODC1 = controller.OQOOQQCDQD[num];
							}
							else if (controller.OOQDOOQQ)
							{
								oQCOCDCODC1 = controller.OQOOQQCDQD[0];
							}
						}
					}
					num1++;
				}
			}
			if (returnType != 0)
			{
				return arrayLists1;
			}
			return arrayLists;
		}
	}
}
