/*
 * Fits curves through control points taken from the end points of entries in OCCOCCODDO, then
 * resamples them to rewrite per-entry point data for the entries from start up to last + 1. Each
 * method collects two leading control points, one per entry from start to last, and one or two
 * trailing points, builds a list of positions normalized to 0..1 within each entry, and passes
 * both to OQCQDQDDCC.i. OQOODOCCQC and OQQQOOCOQQ use mode 0 and write the returned floats back as
 * y values of OCCDQOCCOQ and ODDCCDCOOC. ODQQCCOCDO and ODCCQQOQDC use mode 1, store the returned
 * Vector3 values in ODCDOCQCDO and ODQQQOOOCQ together with their distance from the matching edge
 * point, and call OQQOQQCCDO for each point. When start is above 2, those two methods read the
 * stored ODCDOCQCDO or ODQQQOOOCQ of the two entries before start, so those lists must already
 * hold results.
 */
using UnityEngine;
using System.Collections;

namespace EasyRoads3D
{
	public partial class ODDOOQOCCD {
		
		/// <summary>
		/// Computes new heights for the OCCDQOCCOQ points of entries start through last + 1. Each
		/// control point is an entry's final OCCDQOCCOQ point raised by its rt and passed through
		/// OOQOQOQDQQ together with the ODDCCDCOOC point at the same index. Example: start 3 and
		/// end 4 with eight entries give control points from entries 1, 2, 3, 4, 5 and 6, and
		/// entries 3 through 5 are resampled.
		/// </summary>
		private void OQOODOCCQC(int start, int end) {
			ArrayList points = new ArrayList();
			OCQCQDOQOQ previous = (OCQCQDOQOQ)OCCOCCODDO[start - 1];
			OCQCQDOQOQ first = (OCQCQDOQOQ)OCCOCCODDO[0];
			OCQCQDOQOQ second = (OCQCQDOQOQ)OCCOCCODDO[1];
			Vector3 point;
			// With start above 2, the two leading control points come from entries start - 2 and
			// start - 1. Otherwise they come from the head of the list. The first is entry Count -
			// 2's last point when OOQDOOQQ is set, else entry 1's first point raised by entry 0's
			// rt. The second is that same entry 1 point when start is below 2, else entry start -
			// 1's last point.
			if (start > 2) {
				OCQCQDOQOQ beforePrevious = (OCQCQDOQOQ)OCCOCCODDO[start - 2];
				ODQCOQOQDD(beforePrevious);
				point = (Vector3)beforePrevious.OCCDQOCCOQ[beforePrevious.OCCDQOCCOQ.Count - 1];
				point.y += beforePrevious.rt;
				point = OOQOQOQDQQ((Vector3)beforePrevious.ODDCCDCOOC[beforePrevious.ODDCCDCOOC.Count - 1], point, OCOCQCCDCC);
				points.Add(point);
				point = (Vector3)previous.OCCDQOCCOQ[previous.OCCDQOCCOQ.Count - 1];
				point.y += previous.rt;
				point = OOQOQOQDQQ((Vector3)previous.ODDCCDCOOC[previous.OCCDQOCCOQ.Count - 1], point, OCOCQCCDCC);
				points.Add(point);
			} else {
				if (OOQDOOQQ) {
					OCQCQDOQOQ closing = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count - 2];
					point = (Vector3)closing.OCCDQOCCOQ[closing.OCCDQOCCOQ.Count - 1];
					point.y += closing.rt;
					point = OOQOQOQDQQ((Vector3)closing.ODDCCDCOOC[closing.OCCDQOCCOQ.Count - 1], point, OCOCQCCDCC);
					points.Add(point);
				} else {
					point = (Vector3)second.OCCDQOCCOQ[0];
					point.y += first.rt;
					point = OOQOQOQDQQ((Vector3)second.ODDCCDCOOC[0], point, OCOCQCCDCC);
					points.Add(point);
				}
				if (start < 2) {
					point = (Vector3)second.OCCDQOCCOQ[0];
					point.y += first.rt;
					point = OOQOQOQDQQ((Vector3)second.ODDCCDCOOC[0], point, OCOCQCCDCC);
					points.Add(point);
				} else {
					point = (Vector3)previous.OCCDQOCCOQ[previous.OCCDQOCCOQ.Count - 1];
					point.y += previous.rt;
					point = OOQOQOQDQQ((Vector3)previous.ODDCCDCOOC[previous.OCCDQOCCOQ.Count - 1], point, OCOCQCCDCC);
					points.Add(point);
				}
			}
			ArrayList distances = new ArrayList();
			float totalLength = 0;
			// A start of 0 is treated as 1 from here on, so position building and write-back begin
			// at entry 1.
			if (start == 0) start = 1;
			int last;
			// last is the final entry that adds its own end point as a control point; it is capped
			// at Count - 2 so that last + 1 in the loop stays a valid index. Example: Count 6 and
			// end 5 give last 4, so the loop runs to entry 5.
			if (end + 1 >= OCCOCCODDO.Count) {
				last = OCCOCCODDO.Count - 2;
			} else {
				last = end;
			}
			OCQCQDOQOQ current;
			// Each iteration adds one position per OOQCODDOQO value divided by that list's final
			// value, so [0, 2, 4] gives 0, 0.5 and 1, and positions restart at 0 for every entry.
			// Only entries up to last also add an end-point control point and have ODQQCDDDOO
			// zeroed.
			for (int segmentIndex = start; segmentIndex <= last + 1; segmentIndex++) {
				current = (OCQCQDOQOQ)OCCOCCODDO[segmentIndex];
				int lastIndex = current.OOQCODDOQO.Count - 1;
				totalLength = (float)current.OOQCODDOQO[lastIndex];
				for (int index = 0; index < current.OOQCODDOQO.Count; index++) {
					distances.Add((float)current.OOQCODDOQO[index] / totalLength);
				}
				if (segmentIndex <= last) {
					point = (Vector3)current.OCCDQOCCOQ[current.OCCDQOCCOQ.Count - 1];
					point.y += current.rt;
					point = OOQOQOQDQQ((Vector3)current.ODDCCDCOOC[current.OCCDQOCCOQ.Count - 1], point, OCOCQCCDCC);
					current.ODQQCDDDOO = 0;
					points.Add(point);
				}
				totalLength = 0;
			}
			// The first trailing control point is the end point of entry end + 1 when it exists
			// and of the final entry otherwise; ODQQCDDDOO is zeroed on whichever entry supplies
			// it.
			OCQCQDOQOQ lastSegment = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count - 1];
			if (OCCOCCODDO.Count > end + 1) {
				OCQCQDOQOQ nextSegment = (OCQCQDOQOQ)OCCOCCODDO[end + 1];
				point = (Vector3)nextSegment.OCCDQOCCOQ[nextSegment.OCCDQOCCOQ.Count - 1];
				point.y += nextSegment.rt;
				point = OOQOQOQDQQ((Vector3)nextSegment.ODDCCDCOOC[nextSegment.OCCDQOCCOQ.Count - 1], point, OCOCQCCDCC);
				nextSegment.ODQQCDDDOO = 0;
				points.Add(point);
			} else if (OCCOCCODDO.Count > end) {
				point = (Vector3)lastSegment.OCCDQOCCOQ[lastSegment.OCCDQOCCOQ.Count - 1];
				point.y += lastSegment.rt;
				point = OOQOQOQDQQ((Vector3)lastSegment.ODDCCDCOOC[lastSegment.OCCDQOCCOQ.Count - 1], point, OCOCQCCDCC);
				lastSegment.ODQQCDDDOO = 0;
				points.Add(point);
			} else {
				point = (Vector3)lastSegment.OCCDQOCCOQ[lastSegment.OCCDQOCCOQ.Count - 1];
				point.y += lastSegment.rt;
				point = OOQOQOQDQQ((Vector3)lastSegment.ODDCCDCOOC[lastSegment.OCCDQOCCOQ.Count - 1], point, OCOCQCCDCC);
				lastSegment.ODQQCDDDOO = 0;
				points.Add(point);
			}
			// The second trailing point comes from entry end + 2 if present, else from entry end +
			// 1. Failing both, and while end is below Count, it comes from entry 1's last point
			// when OOQDOOQQ is set, or from the final entry's last point when it is not. When end
			// is Count or more, no second trailing point is added.
			OCQCQDOQOQ afterNext, following;
			if (OCCOCCODDO.Count > end + 2) {
				afterNext = (OCQCQDOQOQ)OCCOCCODDO[end + 2];
				point = (Vector3)afterNext.OCCDQOCCOQ[afterNext.OCCDQOCCOQ.Count - 1];
				point.y += afterNext.rt;
				point = OOQOQOQDQQ((Vector3)afterNext.ODDCCDCOOC[afterNext.OCCDQOCCOQ.Count - 1], point, OCOCQCCDCC);
				points.Add(point);
			} else if (OCCOCCODDO.Count > end + 1) {
				following = (OCQCQDOQOQ)OCCOCCODDO[end + 1];
				point = (Vector3)following.OCCDQOCCOQ[following.OCCDQOCCOQ.Count - 1];
				point.y += following.rt;
				point = OOQOQOQDQQ((Vector3)following.ODDCCDCOOC[following.OCCDQOCCOQ.Count - 1], point, OCOCQCCDCC);
				following.ODQQCDDDOO = 0;
				points.Add(point);
			} else if (OCCOCCODDO.Count > end) {
				if (OOQDOOQQ) {
					point = (Vector3)second.OCCDQOCCOQ[second.OCCDQOCCOQ.Count - 1];
					point.y += second.rt;
					point = OOQOQOQDQQ((Vector3)second.ODDCCDCOOC[second.OCCDQOCCOQ.Count - 1], point, OCOCQCCDCC);
					points.Add(point);
				} else {
					point = (Vector3)lastSegment.OCCDQOCCOQ[lastSegment.OCCDQOCCOQ.Count - 1];
					point.y += lastSegment.rt;
					point = OOQOQOQDQQ((Vector3)lastSegment.ODDCCDCOOC[lastSegment.OCCDQOCCOQ.Count - 1], point, OCOCQCCDCC);
					points.Add(point);
				}
			}
			OQCQDQDDCC interpolator = new OQCQDQDDCC();
			// Mode 0 results are read back as floats, one per write-back step below.
			ArrayList heights = interpolator.i(points, distances, 0, this);
			int pointIndex = 0;
			int segmentOffset = 0;
			// Results are consumed in order: pointIndex walks the OCCDQOCCOQ list of entry start +
			// segmentOffset and moves on to the next entry after writing its last index. Only y is
			// replaced; x and z are kept. Example: with three points per entry, results 0 to 2 go
			// to entry start and results 3 to 5 go to entry start + 1.
			for (int h = 0; h < heights.Count; h++) {
				OCQCQDOQOQ target = (OCQCQDOQOQ)OCCOCCODDO[start + segmentOffset];
				point = (Vector3)target.OCCDQOCCOQ[pointIndex];
				point.y = (float)heights[h];
				target.OCCDQOCCOQ[pointIndex] = point;
				if (pointIndex == target.OCCDQOCCOQ.Count - 1) {
					segmentOffset += 1;
					pointIndex = 0;
				} else {
					pointIndex += 1;
				}
			}
		}
	
		/// <summary>
		/// Builds the same curve as OQOODOCCQC on the other list. Control points are final
		/// ODDCCDCOOC points raised by lt and paired with the OCCDQOCCOQ point at the same index.
		/// Positions come from ODDOCCCODO, OQOQOCCQOC is zeroed on the contributing entries, and
		/// the results become y values of ODDCCDCOOC.
		/// </summary>
		private void OQQQOOCOQQ(int start, int end) {
			ArrayList points = new ArrayList();
			OCQCQDOQOQ previous = (OCQCQDOQOQ)OCCOCCODDO[start - 1];
			OCQCQDOQOQ first = (OCQCQDOQOQ)OCCOCCODDO[0];
			OCQCQDOQOQ second = (OCQCQDOQOQ)OCCOCCODDO[1];
			Vector3 point;
			if (start > 2) {
				OCQCQDOQOQ beforePrevious = (OCQCQDOQOQ)OCCOCCODDO[start - 2];
				point = (Vector3)beforePrevious.ODDCCDCOOC[beforePrevious.ODDCCDCOOC.Count - 1];
				point.y += beforePrevious.lt;
				point = OOQOQOQDQQ((Vector3)beforePrevious.OCCDQOCCOQ[beforePrevious.ODDCCDCOOC.Count - 1], point, OCOCQCCDCC);
				points.Add(point);
				
				point = (Vector3)previous.ODDCCDCOOC[previous.ODDCCDCOOC.Count - 1];
				point.y += previous.lt;
				// Each raised left edge point is pushed outward, away from the matching right edge
				// point, before becoming a control point.
				point = OOQOQOQDQQ((Vector3)previous.OCCDQOCCOQ[previous.ODDCCDCOOC.Count -1], point, OCOCQCCDCC);
				points.Add(point);
			} else {
				
				// When start is 2 or less and OOQDOOQQ is set, the first leading point is taken
				// from entry Count - 2, so the curve continues from the far end of the list.
				if (OOQDOOQQ) {
					OCQCQDOQOQ closing = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count - 2];
					point = (Vector3)closing.ODDCCDCOOC[closing.ODDCCDCOOC.Count - 1];
					point.y += closing.lt;
					point = OOQOQOQDQQ((Vector3)closing.OCCDQOCCOQ[closing.ODDCCDCOOC.Count - 1], point, OCOCQCCDCC);
					points.Add(point);
				} else {
					point = (Vector3)second.ODDCCDCOOC[0];
					point.y += first.lt;
					point = OOQOQOQDQQ((Vector3)second.OCCDQOCCOQ[0], point, OCOCQCCDCC);
					points.Add(point);
				}
				// Below 2 the second leading point is entry 1's first ODDCCDCOOC point raised by
				// entry 0's lt; otherwise it is the last point of entry start - 1.
				if (start < 2) {
					point = (Vector3)second.ODDCCDCOOC[0];
					point.y += first.lt;
					point = OOQOQOQDQQ((Vector3)second.OCCDQOCCOQ[0], point, OCOCQCCDCC);
					points.Add(point);
				} else {
					point = (Vector3)previous.ODDCCDCOOC[previous.OCCDQOCCOQ.Count - 1];
					point.y += previous.lt;
					point = OOQOQOQDQQ((Vector3)previous.OCCDQOCCOQ[previous.OCCDQOCCOQ.Count - 1], point, OCOCQCCDCC);
					points.Add(point);
				}
			}
			
			ArrayList distances = new ArrayList();
			float totalLength = 0;
			if (start == 0) start = 1;
			int last;
			if (end + 1 >= OCCOCCODDO.Count) {
				last = OCCOCCODDO.Count - 2;
			} else {
				last = end;
			}
			OCQCQDOQOQ current;
			// Positions come from each entry's ODDOCCCODO, normalized by its final value as in
			// OQOODOCCQC, and entries up to last also add their raised end point.
			for (int segmentIndex = start; segmentIndex <= last + 1; segmentIndex++) {
				current = (OCQCQDOQOQ)OCCOCCODDO[segmentIndex];
				int lastIndex = current.ODDOCCCODO.Count - 1;
				totalLength = (float)current.ODDOCCCODO[lastIndex];
				for (int index = 0; index < current.ODDOCCCODO.Count; index++) {
					distances.Add((float)current.ODDOCCCODO[index] / totalLength);
				}
				if (segmentIndex <= last) {
					point = (Vector3)current.ODDCCDCOOC[current.ODDCCDCOOC.Count - 1];
					point.y += current.lt;
					point = OOQOQOQDQQ((Vector3)current.OCCDQOCCOQ[current.ODDCCDCOOC.Count - 1], point, OCOCQCCDCC);
					current.OQOQOCCQOC = 0;
					points.Add(point);
				}
				totalLength = 0;
			}
			
			OCQCQDOQOQ lastSegment = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count - 1];
			if (OCCOCCODDO.Count > end + 1) {
				OCQCQDOQOQ nextSegment = (OCQCQDOQOQ)OCCOCCODDO[end + 1];
				point = (Vector3)nextSegment.ODDCCDCOOC[nextSegment.ODDCCDCOOC.Count - 1];
				point.y += nextSegment.lt;
				point = OOQOQOQDQQ((Vector3)nextSegment.OCCDQOCCOQ[nextSegment.ODDCCDCOOC.Count - 1], point, OCOCQCCDCC);
				nextSegment.OQOQOCCQOC = 0;
				points.Add(point);
			} else if (OCCOCCODDO.Count > end) {
				point = (Vector3)lastSegment.ODDCCDCOOC[lastSegment.ODDCCDCOOC.Count - 1];
				point.y += lastSegment.lt;
				point = OOQOQOQDQQ((Vector3)lastSegment.OCCDQOCCOQ[lastSegment.ODDCCDCOOC.Count - 1], point, OCOCQCCDCC);
				lastSegment.OQOQOCCQOC = 0;
				points.Add(point);
			} else {
				point = (Vector3)lastSegment.ODDCCDCOOC[lastSegment.ODDCCDCOOC.Count - 1];
				point.y += lastSegment.lt;
				point = OOQOQOQDQQ((Vector3)lastSegment.OCCDQOCCOQ[lastSegment.ODDCCDCOOC.Count - 1], point, OCOCQCCDCC);
				lastSegment.OQOQOCCQOC = 0;
				points.Add(point);
			}
			
			OCQCQDOQOQ afterNext, following;
			// The fallback chain matches OQOODOCCQC, with entry 1's last ODDCCDCOOC point used
			// when OOQDOOQQ is set.
			if (OCCOCCODDO.Count > end + 2) {
				afterNext = (OCQCQDOQOQ)OCCOCCODDO[end + 2];
				point = (Vector3)afterNext.ODDCCDCOOC[afterNext.ODDCCDCOOC.Count - 1];
				point.y += afterNext.lt;
				point = OOQOQOQDQQ((Vector3)afterNext.OCCDQOCCOQ[afterNext.ODDCCDCOOC.Count - 1], point, OCOCQCCDCC);
				points.Add(point);
			} else if (OCCOCCODDO.Count > end + 1) {
				following = (OCQCQDOQOQ)OCCOCCODDO[end + 1];
				point = (Vector3)following.ODDCCDCOOC[following.ODDCCDCOOC.Count - 1];
				point.y += following.lt;
				point = OOQOQOQDQQ((Vector3)following.OCCDQOCCOQ[following.ODDCCDCOOC.Count - 1], point, OCOCQCCDCC);
				following.OQOQOCCQOC = 0;
				points.Add(point);
			} else if (OCCOCCODDO.Count > end) {
				if (OOQDOOQQ) {
					point = (Vector3)second.ODDCCDCOOC[second.ODDCCDCOOC.Count - 1];
					point.y += second.lt;
					point = OOQOQOQDQQ((Vector3)second.OCCDQOCCOQ[second.ODDCCDCOOC.Count - 1], point, OCOCQCCDCC);
					points.Add(point);
				} else {
					point = (Vector3)lastSegment.ODDCCDCOOC[lastSegment.ODDCCDCOOC.Count - 1];
					point.y += lastSegment.lt;
					point = OOQOQOQDQQ((Vector3)lastSegment.OCCDQOCCOQ[lastSegment.ODDCCDCOOC.Count - 1], point, OCOCQCCDCC);
					points.Add(point);
				}
			}
			
			OQCQDQDDCC interpolator = new OQCQDQDDCC();
			ArrayList heights = interpolator.i(points, distances, 0, this);
			int pointIndex = 0;
			int segmentOffset = 0;
			// Writes each returned float as the y of the next ODDCCDCOOC point, moving to entry
			// start + segmentOffset + 1 after the last index of the current list.
			for (int h = 0; h < heights.Count; h++) {
				OCQCQDOQOQ target = (OCQCQDOQOQ)OCCOCCODDO[start + segmentOffset];
				point = (Vector3)target.ODDCCDCOOC[pointIndex];
				point.y = (float)heights[h];
				target.ODDCCDCOOC[pointIndex] = point;
				if (pointIndex == target.ODDCCDCOOC.Count - 1) {
					segmentOffset += 1;
					pointIndex = 0;
				} else {
					pointIndex += 1;
				}
			}
		}

		/// <summary>
		/// Computes ODCDOCQCDO points for entries start through last + 1. Each control point is an
		/// entry's final ODDCCDCOOC point moved by li along the vector that ODQCOQOQDD returns for
		/// that entry. The curve is sampled at ODDOCCCODO positions, and each result is stored with
		/// its distance to the ODDCCDCOOC point at the same index.
		/// </summary>
		public void ODQQCCOCDO(int start, int end) {
			// start - 1 is previous segment
			// start is first of segment
			// end + 1 last of segment
			ArrayList points = new ArrayList();
			OCQCQDOQOQ previous = (OCQCQDOQOQ)OCCOCCODDO[start - 1];
			OCQCQDOQOQ first = (OCQCQDOQOQ)OCCOCCODDO[0];
			OCQCQDOQOQ second = (OCQCQDOQOQ)OCCOCCODDO[1];
			Vector3 point;
			Vector3 direction;
			// Above 2, the leading points are the last stored ODCDOCQCDO points of entries start -
			// 2 and start - 1, reused as they are, so the new curve starts from results already
			// written for those entries.
			if (start > 2) {
				OCQCQDOQOQ beforePrevious = (OCQCQDOQOQ)OCCOCCODDO[start - 2];
				points.Add((Vector3)beforePrevious.ODCDOCQCDO[beforePrevious.ODCDOCQCDO.Count-1]);
				points.Add((Vector3)previous.ODCDOCQCDO[previous.ODCDOCQCDO.Count-1]);
			} else {
				// When OOQDOOQQ is set, the first leading point is the last stored ODCDOCQCDO
				// point of entry Count - 2. Otherwise it is entry 1's first ODDCCDCOOC point moved
				// by entry 1's li.
				if (OOQDOOQQ) {
					OCQCQDOQOQ closing = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count - 2];
					direction = ODQCOQOQDD(closing);
					point = (Vector3)closing.ODDCCDCOOC[closing.ODDCCDCOOC.Count - 1] + closing.li * direction;
					point = (Vector3)closing.ODCDOCQCDO[closing.ODCDOCQCDO.Count-1];
					points.Add(point);
				} else {
					direction = ODQCOQOQDD(second);
					point = (Vector3)second.ODDCCDCOOC[0] + second.li * direction;
					points.Add(point);
				}
				// The second leading point uses entry 0's li on entry 1's first point when start
				// is below 2, and otherwise uses entry start - 1's last point and li.
				if (start < 2) {
					direction = ODQCOQOQDD(second);
					point = (Vector3)second.ODDCCDCOOC[0] + first.li * direction;
					points.Add(point);
				} else {
					direction = ODQCOQOQDD(previous);
					point = (Vector3)previous.ODDCCDCOOC[previous.ODDCCDCOOC.Count - 1] + previous.li * direction;
					points.Add(point);
				}
			}
			ArrayList distances = new ArrayList();
			float totalLength = 0;
			if (start == 0) start = 1;
			int last;
			if (end + 1 >= OCCOCCODDO.Count) {
				last = OCCOCCODDO.Count - 2;
			} else {
				last = end;
			}
			OCQCQDOQOQ current;
			for (int segmentIndex = start; segmentIndex <= last + 1; segmentIndex++) {
				current = (OCQCQDOQOQ)OCCOCCODDO[segmentIndex];
				int lastIndex = current.ODDOCCCODO.Count - 1;
				totalLength = (float)current.ODDOCCCODO[lastIndex];
				for (int index = 0; index < current.ODDOCCCODO.Count; index++) {
					distances.Add((float)current.ODDOCCCODO[index] / totalLength);
				}
				if (segmentIndex <= last) {
					direction = ODQCOQOQDD(current);
					point = (Vector3)current.ODDCCDCOOC[current.ODDCCDCOOC.Count - 1] + current.li * direction;
					points.Add(point);
				}
				totalLength = 0;
			}
			OCQCQDOQOQ lastSegment = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count - 1];
			// The first trailing point is offset by li from the end point of entry end + 1, or of
			// the final entry when end + 1 is past the list.
			if (OCCOCCODDO.Count > end + 1) {
				OCQCQDOQOQ nextSegment = (OCQCQDOQOQ)OCCOCCODDO[end + 1];
				direction = ODQCOQOQDD(nextSegment);
				point = (Vector3)nextSegment.ODDCCDCOOC[nextSegment.ODDCCDCOOC.Count - 1] + nextSegment.li * direction;
				points.Add(point);
			} else if (OCCOCCODDO.Count > end) {
				direction = ODQCOQOQDD(lastSegment);
				point = (Vector3)lastSegment.ODDCCDCOOC[lastSegment.ODDCCDCOOC.Count - 1] + lastSegment.li * direction;
				points.Add(point);
			} else {
				direction = ODQCOQOQDD(lastSegment);
				point = (Vector3)lastSegment.ODDCCDCOOC[lastSegment.ODDCCDCOOC.Count - 1] + lastSegment.li * direction;
				points.Add(point);
			}
			
			OCQCQDOQOQ afterNext, following;
			// Entries end + 2 and end + 1 supply a raw ODDCCDCOOC point with no li offset; only
			// the fallback cases apply the offset.
			if (OCCOCCODDO.Count > end + 2) {
				afterNext = (OCQCQDOQOQ)OCCOCCODDO[end + 2];
				points.Add((Vector3)afterNext.ODDCCDCOOC[afterNext.ODCDOCQCDO.Count-1]);
			} else if (OCCOCCODDO.Count > end + 1) {
				following = (OCQCQDOQOQ)OCCOCCODDO[end + 1];
				points.Add((Vector3)following.ODDCCDCOOC[following.ODDCCDCOOC.Count-1]);
			} else if (OCCOCCODDO.Count > end) {
				if (OOQDOOQQ) {
					direction = ODQCOQOQDD(second);
					point = (Vector3)second.ODDCCDCOOC[second.ODDCCDCOOC.Count - 1] + second.li * direction;
					points.Add(point);
				} else {
					direction = ODQCOQOQDD(lastSegment);
					point = (Vector3)lastSegment.ODDCCDCOOC[lastSegment.ODDCCDCOOC.Count - 1] + lastSegment.li * direction;
					points.Add(point);
				}
			}
			OQCQDQDDCC interpolator = new OQCQDQDDCC();
			// Mode 1 results are read back as Vector3 values.
			ArrayList results = interpolator.i(points, distances, 1, this);
			int pointIndex = 0;
			int segmentOffset = 0;
			// Each result's distance from the ODDCCDCOOC point at the same index goes into
			// ODQQOCDQDQ, the result replaces ODCDOCQCDO at that index, and OQQOQQCCDO is then
			// called with the entry and index. Example: an edge point at (0,0,0) and a result at
			// (3,0,4) store 5. The walk advances by ODCDOCQCDO.Count.
			for (int h = 0; h < results.Count; h++) {
				OCQCQDOQOQ target = (OCQCQDOQOQ)OCCOCCODDO[start + segmentOffset];
				target.ODQQOCDQDQ[pointIndex] = Vector3.Distance((Vector3)target.ODDCCDCOOC[pointIndex], (Vector3)results[h]);
				target.ODCDOCQCDO[pointIndex] = (Vector3)results[h];
				OQQOQQCCDO(target, pointIndex);
				if (pointIndex == target.ODCDOCQCDO.Count - 1) {
					segmentOffset += 1;
					pointIndex = 0;
				} else {
					pointIndex += 1;
				}
			}
		}

		/// <summary>
		/// Mirrors ODQQCCOCDO on OCCDQOCCOQ. Control points are offset by ri along the negated
		/// ODQCOQOQDD vector, positions come from OOQCODDOQO, results are stored in ODQQQOOOCQ, and
		/// their distances to the OCCDQOCCOQ points go into ODCCQCDQOQ.
		/// </summary>
		public void ODCCQQOQDC(int start, int end) {
			ArrayList points = new ArrayList();
			OCQCQDOQOQ previous = (OCQCQDOQOQ)OCCOCCODDO[start - 1];
			OCQCQDOQOQ first = (OCQCQDOQOQ)OCCOCCODDO[0];
			OCQCQDOQOQ second = (OCQCQDOQOQ)OCCOCCODDO[1];
			Vector3 point;
			Vector3 direction;
			// Above 2, the leading points are the last stored ODQQQOOOCQ points of entries start -
			// 2 and start - 1.
			if (start > 2) {
				OCQCQDOQOQ beforePrevious = (OCQCQDOQOQ)OCCOCCODDO[start - 2];
				points.Add((Vector3)beforePrevious.ODQQQOOOCQ[beforePrevious.ODQQQOOOCQ.Count-1]);
				points.Add((Vector3)previous.ODQQQOOOCQ[previous.ODQQQOOOCQ.Count-1]);
			} else {
				// When OOQDOOQQ is set, the first leading point is entry Count - 2's last stored
				// ODQQQOOOCQ point. Otherwise it is entry 1's first OCCDQOCCOQ point moved by ri
				// against the direction.
				if (OOQDOOQQ) {
					OCQCQDOQOQ closing = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count - 2];
					direction = ODQCOQOQDD(closing);
					point = (Vector3)closing.OCCDQOCCOQ[closing.OCCDQOCCOQ.Count - 1] + closing.ri * -direction;
					point = (Vector3)closing.ODQQQOOOCQ[closing.ODQQQOOOCQ.Count-1];
					points.Add(point);
				} else {
					direction = ODQCOQOQDD(second);
					point = (Vector3)second.OCCDQOCCOQ[0] + second.ri * -direction;
					points.Add(point);
				}
				if (start < 2) {
					direction = ODQCOQOQDD(second);
					point = (Vector3)second.OCCDQOCCOQ[0] + first.ri * -direction;
					points.Add(point);
				} else {
					direction = ODQCOQOQDD(previous);
					point = (Vector3)previous.OCCDQOCCOQ[previous.OCCDQOCCOQ.Count - 1] + previous.ri * -direction;
					points.Add(point);
				}
			}
			ArrayList distances = new ArrayList();
			float totalLength = 0;
			if (start == 0) start = 1;
			int last;
			if (end + 1 >= OCCOCCODDO.Count) {
				last = OCCOCCODDO.Count - 2;
			} else {
				last = end;
			}
			OCQCQDOQOQ current;
			// Positions come from OOQCODDOQO, and each entry up to last adds its final OCCDQOCCOQ
			// point moved by ri against its direction.
			for (int segmentIndex = start; segmentIndex <= last + 1; segmentIndex++) {
				current = (OCQCQDOQOQ)OCCOCCODDO[segmentIndex];
				int lastIndex = current.OOQCODDOQO.Count - 1;
				totalLength = (float)current.OOQCODDOQO[lastIndex];
				for (int index = 0; index < current.OOQCODDOQO.Count; index++) {
					distances.Add((float)current.OOQCODDOQO[index] / totalLength);
				}
				if (segmentIndex <= last) {
					direction = ODQCOQOQDD(current);
					point = (Vector3)current.OCCDQOCCOQ[current.OCCDQOCCOQ.Count - 1] + current.ri * -direction;
					points.Add(point);
				}
				totalLength = 0;
			}
			
			OCQCQDOQOQ lastSegment = (OCQCQDOQOQ)OCCOCCODDO[OCCOCCODDO.Count - 1];
			if (OCCOCCODDO.Count > end + 1) {
				OCQCQDOQOQ nextSegment = (OCQCQDOQOQ)OCCOCCODDO[end + 1];
				direction = ODQCOQOQDD(nextSegment);
				point = (Vector3)nextSegment.OCCDQOCCOQ[nextSegment.OCCDQOCCOQ.Count - 1] + nextSegment.ri * -direction;
				points.Add(point);
			} else if (OCCOCCODDO.Count > end) {
				direction = ODQCOQOQDD(lastSegment);
				point = (Vector3)lastSegment.OCCDQOCCOQ[lastSegment.OCCDQOCCOQ.Count - 1] + lastSegment.ri * -direction;
				points.Add(point);
			} else {
				direction = ODQCOQOQDD(lastSegment);
				point = (Vector3)lastSegment.OCCDQOCCOQ[lastSegment.OCCDQOCCOQ.Count - 1] + lastSegment.ri * -direction;
				points.Add(point);
			}
			OCQCQDOQOQ afterNext, following;
			// Entries end + 2 and end + 1 supply raw OCCDQOCCOQ points; the ri offset applies only
			// in the fallback cases.
			if (OCCOCCODDO.Count > end + 2) {
				afterNext = (OCQCQDOQOQ)OCCOCCODDO[end + 2];
				points.Add((Vector3)afterNext.OCCDQOCCOQ[afterNext.ODQQQOOOCQ.Count-1]);
			} else if (OCCOCCODDO.Count > end + 1) {
				following = (OCQCQDOQOQ)OCCOCCODDO[end + 1];
				points.Add((Vector3)following.OCCDQOCCOQ[following.OCCDQOCCOQ.Count-1]);
			} else if (OCCOCCODDO.Count > end) {
				if (OOQDOOQQ) {
					direction = ODQCOQOQDD(second);
					point = (Vector3)second.OCCDQOCCOQ[second.OCCDQOCCOQ.Count - 1] + second.ri * -direction;
					points.Add(point);
				} else {
					direction = ODQCOQOQDD(lastSegment);
					point = (Vector3)lastSegment.OCCDQOCCOQ[lastSegment.OCCDQOCCOQ.Count - 1] + lastSegment.ri * -direction;
					points.Add(point);
				}
			}
			OQCQDQDDCC interpolator = new OQCQDQDDCC();
			ArrayList results = interpolator.i(points, distances, 1, this);
			int pointIndex = 0;
			int segmentOffset = 0;
			// For each result, the distance to the OCCDQOCCOQ point at the same index is stored in
			// ODCCQCDQOQ before the result is written into ODQQQOOOCQ and OQQOQQCCDO is called.
			for (int h = 0; h < results.Count; h++) {
				OCQCQDOQOQ target = (OCQCQDOQOQ)OCCOCCODDO[start + segmentOffset];
				target.ODCCQCDQOQ[pointIndex] = Vector3.Distance((Vector3)target.OCCDQOCCOQ[pointIndex], (Vector3)results[h]);
				target.ODQQQOOOCQ[pointIndex] = (Vector3)results[h];
				OQQOQQCCDO(target, pointIndex);
				if (pointIndex == target.ODQQQOOOCQ.Count - 1) {
					segmentOffset += 1;
					pointIndex = 0;
				} else {
					pointIndex += 1;
				}
			}
		}
	}
}
