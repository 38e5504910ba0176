/*
 * Four methods recompute points along a chain of OQQOQCDQQO segments held in ODQDOCOCQQ, over the
 * index range start to end. Each one builds a list of control points: two from segments before
 * start, one end point per segment from start up to a clamped last index, and up to two from
 * segments after end. The flag bv switches some of these picks to segments at the other end of the
 * list. Alongside, each gathers every visited segment's cumulative list values divided by that
 * segment's final value. Both lists go to ODOQCCDODO.i with a mode argument, and the returned
 * entries are written back point by point into the segments from start onward: the first pair set
 * only y on OCCCDCCOQC or OCQQQQDQCC, and the second pair replace whole points in OCQCQQODDO or
 * ODDODOOODD.
 */
using System.Collections;
using UnityEngine;

namespace EasyRoads3D
{
	public partial class OCQOQOOQCO
	{
		/// <summary>
		/// Sets new y values on the OCCCDCCOQC points of segments from start onward. Indexes start
		/// - 1, 0 and 1 are read first, so start must be at least 1 and ODQDOCOCQQ must hold at
		/// least two segments. Each control point is a segment's last OCCCDCCOQC point raised by
		/// that segment's rt, then passed through OOCOOQDQQC with the matching OCQQQQDQCC point and
		/// OOOOQOQOOD.
		/// </summary>
		private void ODOCDQOOCO(int start, int end)
		{
			ArrayList points = new ArrayList();
			OQQOQCDQQO previous = (OQQOQCDQQO)ODQDOCOCQQ[start - 1];
			OQQOQCDQQO first = (OQQOQCDQQO)ODQDOCOCQQ[0];
			OQQOQCDQQO second = (OQQOQCDQQO)ODQDOCOCQQ[1];
			// With start above 2 there are two real segments before the range, so their end points
			// become the two leading control points.
			if (start > 2)
			{
				OQQOQCDQQO beforePrevious = (OQQOQCDQQO)ODQDOCOCQQ[start - 2];
				ODQDCODQDD(beforePrevious);
				Vector3 value = (Vector3)beforePrevious.OCCCDCCOQC[beforePrevious.OCCCDCCOQC.Count - 1];
				value.y += (float)beforePrevious.rt;
				value = OOCOOQDQQC((Vector3)beforePrevious.OCQQQQDQCC[beforePrevious.OCQQQQDQCC.Count - 1], value, OOOOQOQOOD);
				points.Add(value);
				value = (Vector3)previous.OCCCDCCOQC[previous.OCCCDCCOQC.Count - 1];
				value.y += (float)previous.rt;
				value = OOCOOQDQQC((Vector3)previous.OCQQQQDQCC[previous.OCCCDCCOQC.Count - 1], value, OOOOQOQOOD);
				points.Add(value);
			}
			else
			{
				// With start of 1 or 2 there are not two segments behind the range: bv takes the
				// first leading point from the segment at Count - 2, otherwise it comes from the
				// first point of segment 1 raised by segment 0's rt.
				if (bv)
				{
					OQQOQCDQQO wrapSegment = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count - 2];
					Vector3 value = (Vector3)wrapSegment.OCCCDCCOQC[wrapSegment.OCCCDCCOQC.Count - 1];
					value.y += (float)wrapSegment.rt;
					value = OOCOOQDQQC((Vector3)wrapSegment.OCQQQQDQCC[wrapSegment.OCCCDCCOQC.Count - 1], value, OOOOQOQOOD);
					points.Add(value);
				}
				else
				{
					Vector3 value = (Vector3)second.OCCCDCCOQC[0];
					value.y += (float)first.rt;
					value = OOCOOQDQQC((Vector3)second.OCQQQQDQCC[0], value, OOOOQOQOOD);
					points.Add(value);
				}
				// For start below 2 the second leading point repeats the first point of segment 1;
				// for start of 2, previous is segment 1, so its end point is used.
				if (start < 2)
				{
					Vector3 value = (Vector3)second.OCCCDCCOQC[0];
					value.y += (float)first.rt;
					value = OOCOOQDQQC((Vector3)second.OCQQQQDQCC[0], value, OOOOQOQOOD);
					points.Add(value);
				}
				else
				{
					Vector3 value = (Vector3)previous.OCCCDCCOQC[previous.OCCCDCCOQC.Count - 1];
					value.y += previous.rt;
					value = OOCOOQDQQC((Vector3)previous.OCQQQQDQCC[previous.OCCCDCCOQC.Count - 1], value, OOOOQOQOOD);
					points.Add(value);
				}
			}
			ArrayList distances = new ArrayList();
			float length = 0f;
			if (start == 0)
			{
				start = 1;
			}
			int last;
			// The clamp keeps last + 1 a valid index: with 10 segments and end 9, last becomes 8
			// and the loop reads segments start to 9; with end 5, last stays 5 and the loop still
			// reads segment 6.
			if (end + 1 >= ODQDOCOCQQ.Count)
			{
				last = ODQDOCOCQQ.Count - 2;
			}
			else
			{
				last = end;
			}
			// Every visited segment adds all its OOOQQCDQQQ values to distances, but only segments
			// up to last add a control point, so the distances reach one segment past the interior
			// control points.
			for (int i = start; i <= last + 1; i++)
			{
				OQQOQCDQQO segment = (OQQOQCDQQO)ODQDOCOCQQ[i];
				int lastIndex = segment.OOOQQCDQQQ.Count - 1;
				length = (float)segment.OOOQQCDQQQ[lastIndex];
				for (int j = 0; j < segment.OOOQQCDQQQ.Count; j++)
				{
					// Each segment's values are scaled by its final value, so [0, 2, 5, 10]
					// becomes 0, 0.2, 0.5, 1. A final value of 0 gives NaN or infinity under float
					// division rather than an exception.
					distances.Add((float)segment.OOOQQCDQQQ[j] / length);
				}
				if (i <= last)
				{
					Vector3 value = (Vector3)segment.OCCCDCCOQC[segment.OCCCDCCOQC.Count - 1];
					value.y += segment.rt;
					value = OOCOOQDQQC((Vector3)segment.OCQQQQDQCC[segment.OCCCDCCOQC.Count - 1], value, OOOOQOQOOD);
					// OCOODQOCCC is set to 0 on each segment whose end point becomes a control
					// point.
					segment.OCOODQOCCC = 0f;
					points.Add(value);
				}
				length = 0f;
			}
			OQQOQCDQQO lastSegment = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count - 1];
			// The first trailing point is the end of segment end + 1 when that index exists; when
			// end is the last index or beyond, both remaining branches use the final segment's end
			// point.
			if (ODQDOCOCQQ.Count > end + 1)
			{
				OQQOQCDQQO nextSegment = (OQQOQCDQQO)ODQDOCOCQQ[end + 1];
				Vector3 value = (Vector3)nextSegment.OCCCDCCOQC[nextSegment.OCCCDCCOQC.Count - 1];
				value.y += nextSegment.rt;
				value = OOCOOQDQQC((Vector3)nextSegment.OCQQQQDQCC[nextSegment.OCCCDCCOQC.Count - 1], value, OOOOQOQOOD);
				nextSegment.OCOODQOCCC = 0f;
				points.Add(value);
			}
			else if (ODQDOCOCQQ.Count > end)
			{
				Vector3 value = (Vector3)lastSegment.OCCCDCCOQC[lastSegment.OCCCDCCOQC.Count - 1];
				value.y += (float)lastSegment.rt;
				value = OOCOOQDQQC((Vector3)lastSegment.OCQQQQDQCC[lastSegment.OCCCDCCOQC.Count - 1], value, OOOOQOQOOD);
				lastSegment.OCOODQOCCC = 0f;
				points.Add(value);
			}
			else
			{
				Vector3 value = (Vector3)lastSegment.OCCCDCCOQC[lastSegment.OCCCDCCOQC.Count - 1];
				value.y += (float)lastSegment.rt;
				value = OOCOOQDQQC((Vector3)lastSegment.OCQQQQDQCC[lastSegment.OCCCDCCOQC.Count - 1], value, OOOOQOQOOD);
				lastSegment.OCOODQOCCC = 0f;
				points.Add(value);
			}
			// The second trailing point comes from end + 2, else from end + 1 again; when end is
			// the last index, bv takes segment 1's end point and otherwise the final segment is
			// repeated. With end at or beyond Count no second trailing point is added.
			if (ODQDOCOCQQ.Count > end + 2)
			{
				OQQOQCDQQO afterNext = (OQQOQCDQQO)ODQDOCOCQQ[end + 2];
				Vector3 value = (Vector3)afterNext.OCCCDCCOQC[afterNext.OCCCDCCOQC.Count - 1];
				value.y += (float)afterNext.rt;
				value = OOCOOQDQQC((Vector3)afterNext.OCQQQQDQCC[afterNext.OCCCDCCOQC.Count - 1], value, OOOOQOQOOD);
				points.Add(value);
			}
			else if (ODQDOCOCQQ.Count > end + 1)
			{
				OQQOQCDQQO nextSegment = (OQQOQCDQQO)ODQDOCOCQQ[end + 1];
				Vector3 value = (Vector3)nextSegment.OCCCDCCOQC[nextSegment.OCCCDCCOQC.Count - 1];
				value.y += (float)nextSegment.rt;
				value = OOCOOQDQQC((Vector3)nextSegment.OCQQQQDQCC[nextSegment.OCCCDCCOQC.Count - 1], value, OOOOQOQOOD);
				nextSegment.OCOODQOCCC = 0f;
				points.Add(value);
			}
			else if (ODQDOCOCQQ.Count > end)
			{
				if (bv)
				{
					Vector3 value = (Vector3)second.OCCCDCCOQC[second.OCCCDCCOQC.Count - 1];
					value.y += (float)second.rt;
					value = OOCOOQDQQC((Vector3)second.OCQQQQDQCC[second.OCCCDCCOQC.Count - 1], value, OOOOQOQOOD);
					points.Add(value);
				}
				else
				{
					Vector3 value = (Vector3)lastSegment.OCCCDCCOQC[lastSegment.OCCCDCCOQC.Count - 1];
					value.y += (float)lastSegment.rt;
					value = OOCOOQDQQC((Vector3)lastSegment.OCQQQQDQCC[lastSegment.OCCCDCCOQC.Count - 1], value, OOOOQOQOOD);
					points.Add(value);
				}
			}
			ODOQCCDODO smoother = new ODOQCCDODO();
			// Mode 0 is passed here, and each returned entry is read as a float.
			ArrayList heights = smoother.i(points, distances, 0, this);
			int pointIndex = 0;
			int segmentOffset = 0;
			// Results are laid out segment after segment from start: pointIndex walks a segment's
			// OCCCDCCOQC list and, after its last index, moves to index 0 of the next segment.
			// With three points per segment and start 3, entries 0 to 2 land in segment 3 and
			// entry 3 in segment 4. The length of the returned list sets how many points are
			// written.
			for (int k = 0; k < heights.Count; k++)
			{
				OQQOQCDQQO target = (OQQOQCDQQO)ODQDOCOCQQ[start + segmentOffset];
				Vector3 value = (Vector3)target.OCCCDCCOQC[pointIndex];
				// Only y is replaced; x and z keep their values.
				value.y = (float)heights[k];
				target.OCCCDCCOQC[pointIndex] = value;
				if (pointIndex == target.OCCCDCCOQC.Count - 1)
				{
					segmentOffset++;
					pointIndex = 0;
				}
				else
				{
					pointIndex++;
				}
			}
		}

		/// <summary>
		/// Mirrors ODOCDQOOCO on the other side: control points are the last OCQQQQDQCC points
		/// raised by lt and passed through OOCOOQDQQC with the matching OCCCDCCOQC point, distances
		/// come from OCODCODDDD, OCOCQCCOQQ is set to 0 on contributing segments, and the returned
		/// floats replace y on OCQQQQDQCC points. Start must again be at least 1 and the list must
		/// hold at least two segments.
		/// </summary>
		private void OQQOQDODDO(int start, int end)
		{
			ArrayList points = new ArrayList();
			OQQOQCDQQO previous = (OQQOQCDQQO)ODQDOCOCQQ[start - 1];
			OQQOQCDQQO first = (OQQOQCDQQO)ODQDOCOCQQ[0];
			OQQOQCDQQO second = (OQQOQCDQQO)ODQDOCOCQQ[1];
			// Leading and trailing points follow the same start, end and bv cases as in
			// ODOCDQOOCO.
			if (start > 2)
			{
				OQQOQCDQQO beforePrevious = (OQQOQCDQQO)ODQDOCOCQQ[start - 2];
				Vector3 value = (Vector3)beforePrevious.OCQQQQDQCC[beforePrevious.OCQQQQDQCC.Count - 1];
				value.y += (float)beforePrevious.lt;
				value = OOCOOQDQQC((Vector3)beforePrevious.OCCCDCCOQC[beforePrevious.OCQQQQDQCC.Count - 1], value, OOOOQOQOOD);
				points.Add(value);
				value = (Vector3)previous.OCQQQQDQCC[previous.OCQQQQDQCC.Count - 1];
				value.y += (float)previous.lt;
				value = OOCOOQDQQC((Vector3)previous.OCCCDCCOQC[previous.OCQQQQDQCC.Count - 1], value, OOOOQOQOOD);
				points.Add(value);
			}
			else
			{
				if (bv)
				{
					OQQOQCDQQO wrapSegment = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count - 2];
					Vector3 value = (Vector3)wrapSegment.OCQQQQDQCC[wrapSegment.OCQQQQDQCC.Count - 1];
					value.y += (float)wrapSegment.lt;
					value = OOCOOQDQQC((Vector3)wrapSegment.OCCCDCCOQC[wrapSegment.OCQQQQDQCC.Count - 1], value, OOOOQOQOOD);
					points.Add(value);
				}
				else
				{
					Vector3 value = (Vector3)second.OCQQQQDQCC[0];
					value.y += (float)first.lt;
					value = OOCOOQDQQC((Vector3)second.OCCCDCCOQC[0], value, OOOOQOQOOD);
					points.Add(value);
				}
				if (start < 2)
				{
					Vector3 value = (Vector3)second.OCQQQQDQCC[0];
					value.y += (float)first.lt;
					value = OOCOOQDQQC((Vector3)second.OCCCDCCOQC[0], value, OOOOQOQOOD);
					points.Add(value);
				}
				else
				{
					Vector3 value = (Vector3)previous.OCQQQQDQCC[previous.OCCCDCCOQC.Count - 1];
					value.y += previous.lt;
					value = OOCOOQDQQC((Vector3)previous.OCCCDCCOQC[previous.OCCCDCCOQC.Count - 1], value, OOOOQOQOOD);
					points.Add(value);
				}
			}
			ArrayList distances = new ArrayList();
			float length = 0f;
			if (start == 0)
			{
				start = 1;
			}
			int last;
			// Same clamp as above, so last + 1 never passes Count - 1.
			if (end + 1 >= ODQDOCOCQQ.Count)
			{
				last = ODQDOCOCQQ.Count - 2;
			}
			else
			{
				last = end;
			}
			for (int i = start; i <= last + 1; i++)
			{
				OQQOQCDQQO segment = (OQQOQCDQQO)ODQDOCOCQQ[i];
				int lastIndex = segment.OCODCODDDD.Count - 1;
				length = (float)segment.OCODCODDDD[lastIndex];
				for (int j = 0; j < segment.OCODCODDDD.Count; j++)
				{
					// OCODCODDDD is the list paired with OCQQQQDQCC here and in OODDODCDCC, scaled
					// per segment so its final value becomes 1.
					distances.Add((float)segment.OCODCODDDD[j] / length);
				}
				if (i <= last)
				{
					Vector3 value = (Vector3)segment.OCQQQQDQCC[segment.OCQQQQDQCC.Count - 1];
					value.y += segment.lt;
					value = OOCOOQDQQC((Vector3)segment.OCCCDCCOQC[segment.OCQQQQDQCC.Count - 1], value, OOOOQOQOOD);
					segment.OCOCQCCOQQ = 0f;
					points.Add(value);
				}
				length = 0f;
			}
			OQQOQCDQQO lastSegment = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count - 1];
			if (ODQDOCOCQQ.Count > end + 1)
			{
				OQQOQCDQQO nextSegment = (OQQOQCDQQO)ODQDOCOCQQ[end + 1];
				Vector3 value = (Vector3)nextSegment.OCQQQQDQCC[nextSegment.OCQQQQDQCC.Count - 1];
				value.y += nextSegment.lt;
				value = OOCOOQDQQC((Vector3)nextSegment.OCCCDCCOQC[nextSegment.OCQQQQDQCC.Count - 1], value, OOOOQOQOOD);
				nextSegment.OCOCQCCOQQ = 0f;
				points.Add(value);
			}
			else if (ODQDOCOCQQ.Count > end)
			{
				Vector3 value = (Vector3)lastSegment.OCQQQQDQCC[lastSegment.OCQQQQDQCC.Count - 1];
				value.y += (float)lastSegment.lt;
				value = OOCOOQDQQC((Vector3)lastSegment.OCCCDCCOQC[lastSegment.OCQQQQDQCC.Count - 1], value, OOOOQOQOOD);
				lastSegment.OCOCQCCOQQ = 0f;
				points.Add(value);
			}
			else
			{
				Vector3 value = (Vector3)lastSegment.OCQQQQDQCC[lastSegment.OCQQQQDQCC.Count - 1];
				value.y += (float)lastSegment.lt;
				value = OOCOOQDQQC((Vector3)lastSegment.OCCCDCCOQC[lastSegment.OCQQQQDQCC.Count - 1], value, OOOOQOQOOD);
				lastSegment.OCOCQCCOQQ = 0f;
				points.Add(value);
			}
			if (ODQDOCOCQQ.Count > end + 2)
			{
				OQQOQCDQQO afterNext = (OQQOQCDQQO)ODQDOCOCQQ[end + 2];
				Vector3 value = (Vector3)afterNext.OCQQQQDQCC[afterNext.OCQQQQDQCC.Count - 1];
				value.y += (float)afterNext.lt;
				value = OOCOOQDQQC((Vector3)afterNext.OCCCDCCOQC[afterNext.OCQQQQDQCC.Count - 1], value, OOOOQOQOOD);
				points.Add(value);
			}
			else if (ODQDOCOCQQ.Count > end + 1)
			{
				OQQOQCDQQO nextSegment = (OQQOQCDQQO)ODQDOCOCQQ[end + 1];
				Vector3 value = (Vector3)nextSegment.OCQQQQDQCC[nextSegment.OCQQQQDQCC.Count - 1];
				value.y += (float)nextSegment.lt;
				value = OOCOOQDQQC((Vector3)nextSegment.OCCCDCCOQC[nextSegment.OCQQQQDQCC.Count - 1], value, OOOOQOQOOD);
				nextSegment.OCOCQCCOQQ = 0f;
				points.Add(value);
			}
			else if (ODQDOCOCQQ.Count > end)
			{
				// When end is the last index, bv takes the end point of segment 1 instead of
				// repeating the final segment.
				if (bv)
				{
					Vector3 value = (Vector3)second.OCQQQQDQCC[second.OCQQQQDQCC.Count - 1];
					value.y += (float)second.lt;
					value = OOCOOQDQQC((Vector3)second.OCCCDCCOQC[second.OCQQQQDQCC.Count - 1], value, OOOOQOQOOD);
					points.Add(value);
				}
				else
				{
					Vector3 value = (Vector3)lastSegment.OCQQQQDQCC[lastSegment.OCQQQQDQCC.Count - 1];
					value.y += (float)lastSegment.lt;
					value = OOCOOQDQQC((Vector3)lastSegment.OCCCDCCOQC[lastSegment.OCQQQQDQCC.Count - 1], value, OOOOQOQOOD);
					points.Add(value);
				}
			}
			ODOQCCDODO smoother = new ODOQCCDODO();
			ArrayList heights = smoother.i(points, distances, 0, this);
			int pointIndex = 0;
			int segmentOffset = 0;
			// Advancing to the next segment follows OCQQQQDQCC counts.
			for (int i = 0; i < heights.Count; i++)
			{
				OQQOQCDQQO target = (OQQOQCDQQO)ODQDOCOCQQ[start + segmentOffset];
				Vector3 value = (Vector3)target.OCQQQQDQCC[pointIndex];
				value.y = (float)heights[i];
				target.OCQQQQDQCC[pointIndex] = value;
				if (pointIndex == target.OCQQQQDQCC.Count - 1)
				{
					segmentOffset++;
					pointIndex = 0;
				}
				else
				{
					pointIndex++;
				}
			}
		}

		/// <summary>
		/// Replaces whole OCQCQQODDO points rather than heights. Each interior control point is the
		/// last OCQQQQDQCC point moved li units along the vector ODQDCODQDD returns for that
		/// segment. Mode 1 is passed and the result is read as Vector3 values.
		/// </summary>
		public void OODDODCDCC(int start, int end)
		{
			ArrayList points = new ArrayList();
			OQQOQCDQQO previous = (OQQOQCDQQO)ODQDOCOCQQ[start - 1];
			OQQOQCDQQO first = (OQQOQCDQQO)ODQDOCOCQQ[0];
			OQQOQCDQQO second = (OQQOQCDQQO)ODQDOCOCQQ[1];
			Vector3 point;
			// With start above 2 the leading points are the OCQCQQODDO end points already stored
			// on the two segments before start, not offsets rebuilt from OCQQQQDQCC.
			if (start > 2)
			{
				OQQOQCDQQO beforePrevious = (OQQOQCDQQO)ODQDOCOCQQ[start - 2];
				points.Add((Vector3)beforePrevious.OCQCQQODDO[beforePrevious.OCQCQQODDO.Count - 1]);
				points.Add((Vector3)previous.OCQCQQODDO[previous.OCQCQQODDO.Count - 1]);
			}
			else
			{
				// In the bv case the point added is the stored OCQCQQODDO end point of the segment
				// at Count - 2.
				if (bv)
				{
					OQQOQCDQQO wrapSegment = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count - 2];
					Vector3 direction = ODQDCODQDD(wrapSegment);
					point = (Vector3)wrapSegment.OCQQQQDQCC[wrapSegment.OCQQQQDQCC.Count - 1] + (float)wrapSegment.li * direction;
					point = (Vector3)wrapSegment.OCQCQQODDO[wrapSegment.OCQCQQODDO.Count - 1];
					points.Add(point);
				}
				else
				{
					Vector3 direction = ODQDCODQDD(second);
					point = (Vector3)second.OCQQQQDQCC[0] + (float)second.li * direction;
					points.Add(point);
				}
				// For start below 2 the offset starts from segment 1's first point but uses
				// segment 0's li.
				if (start < 2)
				{
					Vector3 direction = ODQDCODQDD(second);
					point = (Vector3)second.OCQQQQDQCC[0] + (float)first.li * direction;
					points.Add(point);
				}
				else
				{
					Vector3 direction = ODQDCODQDD(previous);
					point = (Vector3)previous.OCQQQQDQCC[previous.OCQQQQDQCC.Count - 1] + previous.li * direction;
					points.Add(point);
				}
			}
			ArrayList distances = new ArrayList();
			float length = 0f;
			if (start == 0)
			{
				start = 1;
			}
			int last;
			if (end + 1 >= ODQDOCOCQQ.Count)
			{
				last = ODQDOCOCQQ.Count - 2;
			}
			else
			{
				last = end;
			}
			for (int i = start; i <= last + 1; i++)
			{
				OQQOQCDQQO segment = (OQQOQCDQQO)ODQDOCOCQQ[i];
				int lastIndex = segment.OCODCODDDD.Count - 1;
				length = (float)segment.OCODCODDDD[lastIndex];
				for (int j = 0; j < segment.OCODCODDDD.Count; j++)
				{
					distances.Add((float)segment.OCODCODDDD[j] / length);
				}
				if (i <= last)
				{
					Vector3 direction = ODQDCODQDD(segment);
					point = (Vector3)segment.OCQQQQDQCC[segment.OCQQQQDQCC.Count - 1] + (float)segment.li * direction;
					points.Add(point);
				}
				length = 0f;
			}
			OQQOQCDQQO lastSegment = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count - 1];
			if (ODQDOCOCQQ.Count > end + 1)
			{
				OQQOQCDQQO nextSegment = (OQQOQCDQQO)ODQDOCOCQQ[end + 1];
				Vector3 direction = ODQDCODQDD(nextSegment);
				point = (Vector3)nextSegment.OCQQQQDQCC[nextSegment.OCQQQQDQCC.Count - 1] + (float)nextSegment.li * direction;
				points.Add(point);
			}
			else if (ODQDOCOCQQ.Count > end)
			{
				Vector3 direction = ODQDCODQDD(lastSegment);
				point = (Vector3)lastSegment.OCQQQQDQCC[lastSegment.OCQQQQDQCC.Count - 1] + (float)lastSegment.li * direction;
				points.Add(point);
			}
			else
			{
				Vector3 direction = ODQDCODQDD(lastSegment);
				point = (Vector3)lastSegment.OCQQQQDQCC[lastSegment.OCQQQQDQCC.Count - 1] + (float)lastSegment.li * direction;
				points.Add(point);
			}
			// The second trailing point is a plain OCQQQQDQCC point without an li offset, except
			// in the branch where end is the final index.
			if (ODQDOCOCQQ.Count > end + 2)
			{
				OQQOQCDQQO afterNext = (OQQOQCDQQO)ODQDOCOCQQ[end + 2];
				points.Add((Vector3)afterNext.OCQQQQDQCC[afterNext.OCQCQQODDO.Count - 1]);
			}
			else if (ODQDOCOCQQ.Count > end + 1)
			{
				OQQOQCDQQO nextSegment = (OQQOQCDQQO)ODQDOCOCQQ[end + 1];
				points.Add((Vector3)nextSegment.OCQQQQDQCC[nextSegment.OCQQQQDQCC.Count - 1]);
			}
			else if (ODQDOCOCQQ.Count > end)
			{
				if (bv)
				{
					Vector3 direction = ODQDCODQDD(second);
					point = (Vector3)second.OCQQQQDQCC[second.OCQQQQDQCC.Count - 1] + (float)second.li * direction;
					points.Add(point);
				}
				else
				{
					Vector3 direction = ODQDCODQDD(lastSegment);
					point = (Vector3)lastSegment.OCQQQQDQCC[lastSegment.OCQQQQDQCC.Count - 1] + (float)lastSegment.li * direction;
					points.Add(point);
				}
			}
			ODOQCCDODO smoother = new ODOQCCDODO();
			ArrayList smoothed = smoother.i(points, distances, 1, this);
			int pointIndex = 0;
			int segmentOffset = 0;
			for (int k = 0; k < smoothed.Count; k++)
			{
				OQQOQCDQQO target = (OQQOQCDQQO)ODQDOCOCQQ[start + segmentOffset];
				// OCCODQODQD stores how far the new point lies from its OCQQQQDQCC point; a point
				// moved 3 units along the offset stores 3.
				target.OCCODQODQD[pointIndex] = Vector3.Distance((Vector3)target.OCQQQQDQCC[pointIndex], (Vector3)smoothed[k]);
				target.OCQCQQODDO[pointIndex] = (Vector3)smoothed[k];
				// OQCCDCCOQD runs once per written index, after both stores for that index.
				OQCCDCCOQD(target, pointIndex);
				if (pointIndex == target.OCQCQQODDO.Count - 1)
				{
					segmentOffset++;
					pointIndex = 0;
				}
				else
				{
					pointIndex++;
				}
			}
		}

		/// <summary>
		/// Mirrors OODDODCDCC on the opposite side: offsets start from the last OCCCDCCOQC point
		/// and move ri units against the ODQDCODQDD vector, distances come from OOOQQCDQQQ, results
		/// replace ODDODOOODD points, and OOCOCQQQDQ records each new point's distance from its
		/// OCCCDCCOQC point.
		/// </summary>
		public void ODCQQCOODD(int start, int end)
		{
			ArrayList points = new ArrayList();
			OQQOQCDQQO previous = (OQQOQCDQQO)ODQDOCOCQQ[start - 1];
			OQQOQCDQQO first = (OQQOQCDQQO)ODQDOCOCQQ[0];
			OQQOQCDQQO second = (OQQOQCDQQO)ODQDOCOCQQ[1];
			Vector3 direction;
			Vector3 point;
			if (start > 2)
			{
				OQQOQCDQQO beforePrevious = (OQQOQCDQQO)ODQDOCOCQQ[start - 2];
				points.Add((Vector3)beforePrevious.ODDODOOODD[beforePrevious.ODDODOOODD.Count - 1]);
				points.Add((Vector3)previous.ODDODOOODD[previous.ODDODOOODD.Count - 1]);
			}
			else
			{
				if (bv)
				{
					OQQOQCDQQO wrapSegment = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count - 2];
					direction = ODQDCODQDD(wrapSegment);
					// As in OODDODCDCC, the bv case adds the stored ODDODOOODD end point of the
					// segment at Count - 2.
					point = (Vector3)wrapSegment.OCCCDCCOQC[wrapSegment.OCCCDCCOQC.Count - 1] + (float)wrapSegment.ri * -direction;
					point = (Vector3)wrapSegment.ODDODOOODD[wrapSegment.ODDODOOODD.Count - 1];
					points.Add(point);
				}
				else
				{
					direction = ODQDCODQDD(second);
					point = (Vector3)second.OCCCDCCOQC[0] + (float)second.ri * -direction;
					points.Add(point);
				}
				if (start < 2)
				{
					direction = ODQDCODQDD(second);
					point = (Vector3)second.OCCCDCCOQC[0] + (float)first.ri * -direction;
					points.Add(point);
				}
				else
				{
					direction = ODQDCODQDD(previous);
					point = (Vector3)previous.OCCCDCCOQC[previous.OCCCDCCOQC.Count - 1] + previous.ri * -direction;
					points.Add(point);
				}
			}
			ArrayList distances = new ArrayList();
			float length = 0f;
			if (start == 0)
			{
				start = 1;
			}
			int last;
			if (end + 1 >= ODQDOCOCQQ.Count)
			{
				last = ODQDOCOCQQ.Count - 2;
			}
			else
			{
				last = end;
			}
			for (int i = start; i <= last + 1; i++)
			{
				OQQOQCDQQO segment = (OQQOQCDQQO)ODQDOCOCQQ[i];
				int lastIndex = segment.OOOQQCDQQQ.Count - 1;
				length = (float)segment.OOOQQCDQQQ[lastIndex];
				for (int j = 0; j < segment.OOOQQCDQQQ.Count; j++)
				{
					distances.Add((float)segment.OOOQQCDQQQ[j] / length);
				}
				if (i <= last)
				{
					direction = ODQDCODQDD(segment);
					// The vector is negated, so ri offsets run the opposite way to the li offsets
					// in OODDODCDCC.
					point = (Vector3)segment.OCCCDCCOQC[segment.OCCCDCCOQC.Count - 1] + (float)segment.ri * -direction;
					points.Add(point);
				}
				length = 0f;
			}
			OQQOQCDQQO lastSegment = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count - 1];
			if (ODQDOCOCQQ.Count > end + 1)
			{
				OQQOQCDQQO nextSegment = (OQQOQCDQQO)ODQDOCOCQQ[end + 1];
				direction = ODQDCODQDD(nextSegment);
				point = (Vector3)nextSegment.OCCCDCCOQC[nextSegment.OCCCDCCOQC.Count - 1] + (float)nextSegment.ri * -direction;
				points.Add(point);
			}
			else if (ODQDOCOCQQ.Count > end)
			{
				direction = ODQDCODQDD(lastSegment);
				point = (Vector3)lastSegment.OCCCDCCOQC[lastSegment.OCCCDCCOQC.Count - 1] + (float)lastSegment.ri * -direction;
				points.Add(point);
			}
			else
			{
				direction = ODQDCODQDD(lastSegment);
				point = (Vector3)lastSegment.OCCCDCCOQC[lastSegment.OCCCDCCOQC.Count - 1] + (float)lastSegment.ri * -direction;
				points.Add(point);
			}
			if (ODQDOCOCQQ.Count > end + 2)
			{
				OQQOQCDQQO afterNext = (OQQOQCDQQO)ODQDOCOCQQ[end + 2];
				points.Add((Vector3)afterNext.OCCCDCCOQC[afterNext.ODDODOOODD.Count - 1]);
			}
			else if (ODQDOCOCQQ.Count > end + 1)
			{
				OQQOQCDQQO nextSegment = (OQQOQCDQQO)ODQDOCOCQQ[end + 1];
				points.Add((Vector3)nextSegment.OCCCDCCOQC[nextSegment.OCCCDCCOQC.Count - 1]);
			}
			else if (ODQDOCOCQQ.Count > end)
			{
				if (bv)
				{
					direction = ODQDCODQDD(second);
					point = (Vector3)second.OCCCDCCOQC[second.OCCCDCCOQC.Count - 1] + (float)second.ri * -direction;
					points.Add(point);
				}
				else
				{
					direction = ODQDCODQDD(lastSegment);
					point = (Vector3)lastSegment.OCCCDCCOQC[lastSegment.OCCCDCCOQC.Count - 1] + (float)lastSegment.ri * -direction;
					points.Add(point);
				}
			}
			ODOQCCDODO smoother = new ODOQCCDODO();
			ArrayList smoothed = smoother.i(points, distances, 1, this);
			int pointIndex = 0;
			int segmentOffset = 0;
			for (int k = 0; k < smoothed.Count; k++)
			{
				OQQOQCDQQO target = (OQQOQCDQQO)ODQDOCOCQQ[start + segmentOffset];
				// OOCOCQQQDQ gets the distance from the OCCCDCCOQC point to the new ODDODOOODD
				// point.
				target.OOCOCQQQDQ[pointIndex] = Vector3.Distance((Vector3)target.OCCCDCCOQC[pointIndex], (Vector3)smoothed[k]);
				target.ODDODOOODD[pointIndex] = (Vector3)smoothed[k];
				OQCCDCCOQD(target, pointIndex);
				// Advancing to the next segment follows ODDODOOODD counts.
				if (pointIndex == target.ODDODOOODD.Count - 1)
				{
					segmentOffset++;
					pointIndex = 0;
				}
				else
				{
					pointIndex++;
				}
			}
		}
	}
}
