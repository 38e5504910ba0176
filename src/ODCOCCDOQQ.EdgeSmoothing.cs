/*
 * Re-fits one per-point value along a run of road segments held in OCCQCQDOQC, with one method per
 * target value. Each of the four methods builds control points: two taken before start, one from
 * the end of each segment in range, and one or two after end. It then concatenates each segment's
 * cumulative distances, divided by that segment's total, into a parameter list. It passes both
 * lists with this instance to OCQOODQCDD.i and writes the returned values back point by point,
 * beginning at segment start and rolling into the following segments. The methods share only the
 * segment list and the OOQDOOQQ flag, and they change segments in place. Every method indexes
 * start - 1 and segments 0 and 1, so the list needs at least two segments and start must be at
 * least 1.
 */
using UnityEngine;
using System.Collections;

namespace EasyRoads3D
{
    public partial class ODCOCCDOQQ
    {
        /// <summary>
        /// Rewrites the y of each OQDCOCCQOO point from segment start onward. Each control point is
        /// a segment's last OQDCOCCQOO point raised by that segment's lt. That point is then passed
        /// through ODOODCCCQQ together with the matching ODCOCQODQQ point and OODDDDCDDC before it
        /// is added.
        /// </summary>
        private void OQOCQDCDOC(int start, int end)
        {
            System.Collections.ArrayList controlPoints = new System.Collections.ArrayList();
            // start - 1 is indexed before start is adjusted, so start must already be at least 1
            // when this method is called.
            ODOCODQDOO previousSegment = (ODOCODQDOO) this.OCCQCQDOQC[start - 1];
            // Segments 0 and 1 are read for every start. Segment 1's first point and segment 0's
            // lt feed the lead-in when OOQDOOQQ is off, and segment 1's end feeds the lead-out
            // when it is on.
            ODOCODQDOO firstSegment = (ODOCODQDOO) this.OCCQCQDOQC[0];
            ODOCODQDOO secondSegment = (ODOCODQDOO) this.OCCQCQDOQC[1];
            Vector3 point;
            ODOCODQDOO beforePreviousSegment;
            ODOCODQDOO closingSegment;
            // Lead-in with start above 2 uses the ends of segments start - 2 and start - 1, in
            // that order, so the curve enters the range along the two segments just before it.
            if (start > 2)
            {
                beforePreviousSegment = (ODOCODQDOO) this.OCCQCQDOQC[start - 2];
                point = (Vector3) beforePreviousSegment.OQDCOCCQOO[beforePreviousSegment.OQDCOCCQOO.Count - 1];
                point.y += (float) beforePreviousSegment.lt;
                // The index comes from the OQDCOCCQOO count but is applied to ODCOCQODQQ, so the
                // pair handed to ODOODCCCQQ is the last entry of each list only while both lists
                // have the same length.
                point = this.ODOODCCCQQ((Vector3)beforePreviousSegment.ODCOCQODQQ[beforePreviousSegment.OQDCOCCQOO.Count - 1], point, this.OODDDDCDDC);
                controlPoints.Add(point);
                point = (Vector3) previousSegment.OQDCOCCQOO[previousSegment.OQDCOCCQOO.Count - 1];
                point.y += (float) previousSegment.lt;
                point = this.ODOODCCCQQ((Vector3)previousSegment.ODCOCQODQQ[previousSegment.OQDCOCCQOO.Count - 1], point, this.OODDDDCDDC);
                controlPoints.Add(point);
            }
            else
            {
                // With OOQDOOQQ set, the first lead-in point comes from the segment second from
                // the end, so the profile continues across the ends of the list. Otherwise it is
                // segment 1's first point raised by segment 0's lt.
                if (this.OOQDOOQQ)
                {
                    closingSegment = (ODOCODQDOO) this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 2];
                    point = (Vector3) closingSegment.OQDCOCCQOO[closingSegment.OQDCOCCQOO.Count - 1];
                    point.y += (float) closingSegment.lt;
                    point = this.ODOODCCCQQ((Vector3)closingSegment.ODCOCQODQQ[closingSegment.OQDCOCCQOO.Count - 1], point, this.OODDDDCDDC);
                    controlPoints.Add(point);
                }
                else
                {
                    point = (Vector3) secondSegment.OQDCOCCQOO[0];
                    point.y += (float) firstSegment.lt;
                    point = this.ODOODCCCQQ((Vector3)secondSegment.ODCOCQODQQ[0], point, this.OODDDDCDDC);
                    controlPoints.Add(point);
                }
                // For start 1 this repeats the segment-1 point, so with OOQDOOQQ off both lead-in
                // points are identical. For start 2 the end of segment 1 is used instead.
                if (start < 2)
                {
                    point = (Vector3) secondSegment.OQDCOCCQOO[0];
                    point.y += (float) firstSegment.lt;
                    point = this.ODOODCCCQQ((Vector3)secondSegment.ODCOCQODQQ[0], point, this.OODDDDCDDC);
                    controlPoints.Add(point);
                }
                else
                {
                    point = (Vector3) previousSegment.OQDCOCCQOO[previousSegment.ODCOCQODQQ.Count - 1];
                    point.y += (float) previousSegment.lt;
                    point = this.ODOODCCCQQ((Vector3)previousSegment.ODCOCQODQQ[previousSegment.ODCOCQODQQ.Count - 1], point, this.OODDDDCDDC);
                    controlPoints.Add(point);
                }
            }
            // distances receives one parameter per point of every segment from start through
            // lastIndex + 1. That is one segment more than the loop's control points; the last
            // segment's end point is supplied by the lead-out below.
            System.Collections.ArrayList distances = new System.Collections.ArrayList();
            float segmentLength = 0f;
            // Both the distance loop and the write-back begin at start, so lifting 0 to 1 keeps
            // segment 0 out of both.
            if (start == 0)
            {
                start = 1;
            }
            int lastIndex;
            // lastIndex is the last segment that adds a control point inside the loop, while the
            // loop runs one further. Example: with 6 segments and end 5, end + 1 is not below 6,
            // so lastIndex is 4 and the loop covers start..5. With end 3 the loop covers start..4.
            if (end + 1 >= this.OCCQCQDOQC.Count)
            {
                lastIndex = this.OCCQCQDOQC.Count - 2;
            }
            else
            {
                lastIndex = end;
            }
            ODOCODQDOO segment;
            for (int i = start; i <= lastIndex + 1; i++)
            {
                segment = (ODOCODQDOO) this.OCCQCQDOQC[i];
                int lastDistanceIndex = segment.OOODODCOQQ.Count - 1;
                // The last cumulative distance is taken as the segment's total, and each entry is
                // divided by it. Example: [0, 2, 5, 10] becomes [0, 0.2, 0.5, 1]. A total of 0
                // makes the float division give NaN or infinity rather than throw.
                segmentLength = (float) segment.OOODODCOQQ[lastDistanceIndex];
                for (int j = 0; j < segment.OOODODCOQQ.Count; j++)
                {
                    distances.Add((float) segment.OOODODCOQQ[j] / segmentLength);
                }
                // Segment lastIndex + 1 only adds distances here. The first lead-out branch below
                // picks that same segment for its end point.
                if (i <= lastIndex)
                {
                    point = (Vector3)segment.OQDCOCCQOO[segment.OQDCOCCQOO.Count - 1];
                    point.y += segment.lt;
                    point = this.ODOODCCCQQ((Vector3) segment.ODCOCQODQQ[segment.OQDCOCCQOO.Count - 1], point, this.OODDDDCDDC);
                    // OOOQDDDQOQ is reset to 0 on each segment that adds a loop control point, and
                    // on the segment used for the first lead-out point.
                    segment.OOOQDDDQOQ = 0f;
                    controlPoints.Add(point);
                }
                segmentLength = 0f;
            }
            ODOCODQDOO lastSegment = (ODOCODQDOO) this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 1];
            ODOCODQDOO nextSegment;
            // First lead-out point is the end of segment end + 1 when it exists; otherwise it is
            // the last segment's end. The two remaining branches build the same point, so any end
            // at or past the last index gives the same result.
            if (this.OCCQCQDOQC.Count > end + 1)
            {
                nextSegment = (ODOCODQDOO) this.OCCQCQDOQC[end + 1];
                point = (Vector3) nextSegment.OQDCOCCQOO[nextSegment.OQDCOCCQOO.Count - 1];
                point.y += (float) nextSegment.lt;
                point = this.ODOODCCCQQ((Vector3)nextSegment.ODCOCQODQQ[nextSegment.OQDCOCCQOO.Count - 1], point, this.OODDDDCDDC);
                nextSegment.OOOQDDDQOQ = 0f;
                controlPoints.Add(point);
            }
            else if (this.OCCQCQDOQC.Count > end)
            {
                point = (Vector3) lastSegment.OQDCOCCQOO[lastSegment.OQDCOCCQOO.Count - 1];
                point.y += (float) lastSegment.lt;
                point = this.ODOODCCCQQ((Vector3) lastSegment.ODCOCQODQQ[lastSegment.OQDCOCCQOO.Count - 1], point, this.OODDDDCDDC);
                lastSegment.OOOQDDDQOQ = 0f;
                controlPoints.Add(point);
            }
            else
            {
                point = (Vector3) lastSegment.OQDCOCCQOO[lastSegment.OQDCOCCQOO.Count - 1];
                point.y += (float) lastSegment.lt;
                point = this.ODOODCCCQQ((Vector3) lastSegment.ODCOCQODQQ[lastSegment.OQDCOCCQOO.Count - 1], point, this.OODDDDCDDC);
                lastSegment.OOOQDDDQOQ = 0f;
                controlPoints.Add(point);
            }
            ODOCODQDOO afterNextSegment;
            ODOCODQDOO followingSegment;
            // Second lead-out point is the end of segment end + 2, or else of end + 1. When end is
            // the last index, OOQDOOQQ chooses between segment 1's end and a repeat of the last
            // segment's end. When end lies past the list, no second point is added.
            if (this.OCCQCQDOQC.Count > end + 2)
            {
                afterNextSegment = (ODOCODQDOO) this.OCCQCQDOQC[end + 2];
                point = (Vector3) afterNextSegment.OQDCOCCQOO[afterNextSegment.OQDCOCCQOO.Count - 1];
                point.y += (float) afterNextSegment.lt;
                point = this.ODOODCCCQQ((Vector3)afterNextSegment.ODCOCQODQQ[afterNextSegment.OQDCOCCQOO.Count - 1], point, this.OODDDDCDDC);
                controlPoints.Add(point);
            }
            else if (this.OCCQCQDOQC.Count > end + 1)
            {
                followingSegment = (ODOCODQDOO) this.OCCQCQDOQC[end + 1];
                point = (Vector3) followingSegment.OQDCOCCQOO[followingSegment.OQDCOCCQOO.Count - 1];
                point.y += (float) followingSegment.lt;
                point = this.ODOODCCCQQ((Vector3)followingSegment.ODCOCQODQQ[followingSegment.OQDCOCCQOO.Count - 1], point, this.OODDDDCDDC);
                followingSegment.OOOQDDDQOQ = 0f;
                controlPoints.Add(point);
            }
            else if (this.OCCQCQDOQC.Count > end)
            {
                if (this.OOQDOOQQ)
                {
                    point = (Vector3) secondSegment.OQDCOCCQOO[secondSegment.OQDCOCCQOO.Count - 1];
                    point.y += (float) secondSegment.lt;
                    point = this.ODOODCCCQQ((Vector3)secondSegment.ODCOCQODQQ[secondSegment.OQDCOCCQOO.Count - 1], point, this.OODDDDCDDC);
                    controlPoints.Add(point);
                }
                else
                {
                    point = (Vector3) lastSegment.OQDCOCCQOO[lastSegment.OQDCOCCQOO.Count - 1];
                    point.y += (float) lastSegment.lt;
                    point = this.ODOODCCCQQ((Vector3)lastSegment.ODCOCQODQQ[lastSegment.OQDCOCCQOO.Count - 1], point, this.OODDDDCDDC);
                    controlPoints.Add(point);
                }
            }
            OCQOODQCDD spline = new OCQOODQCDD();
            // The call receives the control points, the concatenated parameters, 0 and this
            // instance. The returned list is read below as one float per entry, in the same
            // segment-by-segment order as distances.
            System.Collections.ArrayList heights =  spline.i(controlPoints, distances, 0, this);
            int pointIndex = 0;
            int segmentOffset = 0;
            // pointIndex walks the current segment's points and moves to the next segment after
            // its last one. Example: with 3 points in segment start, results 0..2 go there and
            // result 3 lands on point 0 of segment start + 1.
            for (int i = 0; i < heights.Count; i++)
            {
                lastSegment = (ODOCODQDOO) this.OCCQCQDOQC[start + segmentOffset];
                point = (Vector3) lastSegment.OQDCOCCQOO[pointIndex];
                point.y = (float) heights[i];
                // Vector3 is a value type, so the changed copy has to be stored back into the list
                // for the new y to take effect.
                lastSegment.OQDCOCCQOO[pointIndex] = point;
                if (pointIndex == lastSegment.OQDCOCCQOO.Count - 1)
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
        /// Fits new values for rightSurfaceFloatArray. Inside the range, each control point is the
        /// end of a segment's OQDCOCCQOO list moved li units along the vector from OOQCOCDDDC, with
        /// y then replaced by li itself. The curve therefore passes through the li values placed
        /// beside the path.
        /// </summary>
        public void ODDCCDOCCD(int start, int end)
        {
            System.Collections.ArrayList controlPoints = new System.Collections.ArrayList();
            ODOCODQDOO previousSegment = (ODOCODQDOO) this.OCCQCQDOQC[start - 1];
            ODOCODQDOO firstSegment = (ODOCODQDOO) this.OCCQCQDOQC[0];
            ODOCODQDOO secondSegment = (ODOCODQDOO) this.OCCQCQDOQC[1];
            Vector3 point;
            Vector3 direction;
            ODOCODQDOO beforePreviousSegment;
            ODOCODQDOO closingSegment;
            // With start above 2, only segment start - 2 is sampled, at the end of its ODCDOQCCQQ
            // list and with no offset. The same point is added twice so that both lead-in slots
            // are filled.
            if (start > 2)
            {
                beforePreviousSegment = (ODOCODQDOO) this.OCCQCQDOQC[start - 2];
                point = (Vector3) beforePreviousSegment.ODCDOQCCQQ[beforePreviousSegment.ODCDOQCCQQ.Count - 1];
                point.y = beforePreviousSegment.li;
                controlPoints.Add(point);
                controlPoints.Add(point);
            }
            else
            {
                if (this.OOQDOOQQ)
                {
                    // With OOQDOOQQ set, the wrap-around lead-in point is the raw ODCDOQCCQQ end
                    // of the segment second from the end. The vector computed just before it does
                    // not shift this point.
                    closingSegment = (ODOCODQDOO) this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 2];
                    direction = this.OOQCOCDDDC(closingSegment);
                    point = (Vector3) closingSegment.ODCDOQCCQQ[closingSegment.ODCDOQCCQQ.Count - 1];
                    point.y = closingSegment.li;
                    controlPoints.Add(point);
                }
                else
                {
                    direction = this.OOQCOCDDDC(secondSegment);
                    // Segment 1's first point is offset by its own li. For start 1, the next
                    // lead-in point uses the same base but takes segment 0's li for both the
                    // offset and the height.
                    point = (Vector3) secondSegment.OQDCOCCQOO[0] + secondSegment.li * direction;
                    point.y = secondSegment.li;
                    controlPoints.Add(point);
                }
                if (start < 2)
                {
                    direction = this.OOQCOCDDDC(secondSegment);
                    point = (Vector3) secondSegment.OQDCOCCQOO[0] + firstSegment.li * direction;
                    point.y = firstSegment.li;
                    controlPoints.Add(point);
                }
                else
                {
                    direction = this.OOQCOCDDDC(previousSegment);
                    point = (Vector3) previousSegment.OQDCOCCQOO[previousSegment.OQDCOCCQOO.Count - 1] + previousSegment.li * direction;
                    point.y = previousSegment.li;
                    controlPoints.Add(point);
                }
            }
            System.Collections.ArrayList distances = new System.Collections.ArrayList();
            float segmentLength = 0f;
            if (start == 0)
            {
                start = 1;
            }
            int lastIndex;
            if (end + 1 >= this.OCCQCQDOQC.Count)
            {
                lastIndex = this.OCCQCQDOQC.Count - 2;
            }
            else
            {
                lastIndex = end;
            }
            ODOCODQDOO segment;
            for (int i = start; i <= lastIndex + 1; i++)
            {
                segment = (ODOCODQDOO) this.OCCQCQDOQC[i];
                int lastDistanceIndex = segment.OOODODCOQQ.Count - 1;
                segmentLength = (float) segment.OOODODCOQQ[lastDistanceIndex];
                for (int j = 0; j < segment.OOODODCOQQ.Count; j++)
                {
                    distances.Add((float) segment.OOODODCOQQ[j] / segmentLength);
                }
                if (i <= lastIndex)
                {
                    direction = this.OOQCOCDDDC(segment);
                    // The offset moves the point along the OOQCOCDDDC vector; whatever it added to
                    // y is discarded when y is overwritten with li on the next line.
                    point = (Vector3)segment.OQDCOCCQOO[segment.OQDCOCCQOO.Count - 1] + segment.li * direction;
                    point.y = segment.li;
                    controlPoints.Add(point);
                }
                segmentLength = 0f;
            }
            ODOCODQDOO lastSegment = (ODOCODQDOO) this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 1];
            ODOCODQDOO nextSegment;
            // The lead-out follows the same branch rules as in OQOCQDCDOC. The two fallbacks again
            // build an identical point from the last segment.
            if (this.OCCQCQDOQC.Count > end + 1)
            {
                nextSegment = (ODOCODQDOO) this.OCCQCQDOQC[end + 1];
                direction = this.OOQCOCDDDC(nextSegment);
                point = (Vector3) nextSegment.OQDCOCCQOO[nextSegment.OQDCOCCQOO.Count - 1] + nextSegment.li * direction;
                point.y = nextSegment.li;
                controlPoints.Add(point);
            }
            else if (this.OCCQCQDOQC.Count > end)
            {
                direction = this.OOQCOCDDDC(lastSegment);
                point = (Vector3) lastSegment.OQDCOCCQOO[lastSegment.OQDCOCCQOO.Count - 1] + lastSegment.li * direction;
                point.y = lastSegment.li;
                controlPoints.Add(point);
            }
            else
            {
                direction = this.OOQCOCDDDC(lastSegment);
                point = (Vector3) lastSegment.OQDCOCCQOO[lastSegment.OQDCOCCQOO.Count - 1] + lastSegment.li * direction;
                point.y = lastSegment.li;
                controlPoints.Add(point);
            }
            ODOCODQDOO afterNextSegment;
            ODOCODQDOO followingSegment;
            // When the second lead-out point comes from segment end + 2 or end + 1, it takes no
            // offset, only that segment's point with y set to its li. The OOQDOOQQ case uses
            // segment 1's offset end instead.
            if (this.OCCQCQDOQC.Count > end + 2)
            {
                afterNextSegment = (ODOCODQDOO) this.OCCQCQDOQC[end + 2];
                point = (Vector3) afterNextSegment.OQDCOCCQOO[afterNextSegment.ODCDOQCCQQ.Count - 1];
                point.y = afterNextSegment.li;
                controlPoints.Add(point);
            }
            else if (this.OCCQCQDOQC.Count > end + 1)
            {
                followingSegment = (ODOCODQDOO) this.OCCQCQDOQC[end + 1];
                point = (Vector3) followingSegment.OQDCOCCQOO[followingSegment.OQDCOCCQOO.Count - 1];
                point.y = followingSegment.li;
                controlPoints.Add(point);
            }
            else if (this.OCCQCQDOQC.Count > end)
            {
                if (this.OOQDOOQQ)
                {
                    direction = this.OOQCOCDDDC(secondSegment);
                    point = (Vector3) secondSegment.OQDCOCCQOO[secondSegment.OQDCOCCQOO.Count - 1] + secondSegment.li * direction;
                    point.y = secondSegment.li;
                    controlPoints.Add(point);
                }
                else
                {
                    direction = this.OOQCOCDDDC(lastSegment);
                    point = (Vector3) lastSegment.OQDCOCCQOO[lastSegment.OQDCOCCQOO.Count - 1] + lastSegment.li * direction;
                    point.y = lastSegment.li;
                    controlPoints.Add(point);
                }
            }

            OCQOODQCDD spline = new OCQOODQCDD();
            System.Collections.ArrayList heights = spline.i(controlPoints, distances, 0, this);
            int pointIndex = 0;
            int segmentOffset = 0;
            for (int i = 0; i < heights.Count; i++)
            {
                lastSegment = (ODOCODQDOO) this.OCCQCQDOQC[start + segmentOffset];
                // Each result replaces one rightSurfaceFloatArray entry. RecalculateRightIndent is
                // called for that same segment and index straight after the write, before the
                // index moves on.
                lastSegment.rightSurfaceFloatArray[pointIndex] = (float) heights[i];
                this.RecalculateRightIndent(lastSegment, pointIndex);
                // The move to the next segment is decided by the ODCDOQCCQQ count, not by the
                // length of the array being written.
                if (pointIndex == lastSegment.ODCDOQCCQQ.Count - 1)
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
        /// Works like ODDCCDOCCD for the other side. It builds points from ODCOCQODQQ, offsets them
        /// against the OOQCOCDDDC vector by ri, sets heights to ri and takes parameters from
        /// OCDOOCCQCC. Results go into leftSurfaceFloatArray, and RecalculateLeftIndents runs after
        /// each write.
        /// </summary>
        public void OCCDQODCDO(int start, int end)
        {
            System.Collections.ArrayList controlPoints = new System.Collections.ArrayList();
            ODOCODQDOO previousSegment = (ODOCODQDOO) this.OCCQCQDOQC[start - 1];
            ODOCODQDOO firstSegment = (ODOCODQDOO) this.OCCQCQDOQC[0];
            ODOCODQDOO secondSegment = (ODOCODQDOO) this.OCCQCQDOQC[1];
            Vector3 point;
            Vector3 direction;
            ODOCODQDOO beforePreviousSegment;
            ODOCODQDOO closingSegment;
            if (start > 2)
            {
                beforePreviousSegment = (ODOCODQDOO) this.OCCQCQDOQC[start - 2];
                point = (Vector3) beforePreviousSegment.ODOQOCCOOQ[beforePreviousSegment.ODOQOCCOOQ.Count - 1];
                point.y = beforePreviousSegment.ri;
                controlPoints.Add(point);
                controlPoints.Add(point);
            }
            else
            {
                if (this.OOQDOOQQ)
                {
                    closingSegment = (ODOCODQDOO) this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 2];
                    direction = this.OOQCOCDDDC(closingSegment);
                    point = (Vector3) closingSegment.ODOQOCCOOQ[closingSegment.ODOQOCCOOQ.Count - 1];
                    point.y = closingSegment.ri;
                    controlPoints.Add(point);
                }
                else
                {
                    direction = this.OOQCOCDDDC(secondSegment);
                    // Negating the vector places the point on the opposite side of its base from
                    // the li points in ODDCCDOCCD. Example: base (0,0,0), vector (1,0,0) and ri 2
                    // give (-2,0,0), and then y becomes 2.
                    point = (Vector3) secondSegment.ODCOCQODQQ[0] + secondSegment.ri * -direction;
                    point.y = secondSegment.ri;
                    controlPoints.Add(point);
                }
                if (start < 2)
                {
                    direction = this.OOQCOCDDDC(secondSegment);
                    point = (Vector3) secondSegment.ODCOCQODQQ[0] + firstSegment.ri * -direction;
                    point.y = firstSegment.ri;
                    controlPoints.Add(point);
                }
                else
                {
                    direction = this.OOQCOCDDDC(previousSegment);
                    point = (Vector3) previousSegment.ODCOCQODQQ[previousSegment.ODCOCQODQQ.Count - 1] + previousSegment.ri * -direction;
                    point.y = previousSegment.ri;
                    controlPoints.Add(point);
                }
            }
            System.Collections.ArrayList distances = new System.Collections.ArrayList();
            float segmentLength = 0f;
            if (start == 0)
            {
                start = 1;
            }
            int lastIndex;
            if (end + 1 >= this.OCCQCQDOQC.Count)
            {
                lastIndex = this.OCCQCQDOQC.Count - 2;
            }
            else
            {
                lastIndex = end;
            }
            ODOCODQDOO segment;
            for (int i = start; i <= lastIndex + 1; i++)
            {
                segment = (ODOCODQDOO) this.OCCQCQDOQC[i];
                // The parameters here come from OCDOOCCQCC rather than OOODODCOQQ, so this side is
                // spaced by its own cumulative distances. Each entry is still divided by that
                // list's last value.
                int lastDistanceIndex = segment.OCDOOCCQCC.Count - 1;
                segmentLength = (float) segment.OCDOOCCQCC[lastDistanceIndex];
                for (int j = 0; j < segment.OCDOOCCQCC.Count; j++)
                {
                    distances.Add((float) segment.OCDOOCCQCC[j] / segmentLength);
                }
                if (i <= lastIndex)
                {
                    direction = this.OOQCOCDDDC(segment);
                    // Each in-range segment adds its last ODCOCQODQQ point moved ri units against
                    // its vector, with y replaced by ri.
                    point = (Vector3) segment.ODCOCQODQQ[segment.ODCOCQODQQ.Count - 1] + segment.ri * -direction;
                    point.y = segment.ri;
                    controlPoints.Add(point);
                }
                segmentLength = 0f;
            }
            ODOCODQDOO lastSegment = (ODOCODQDOO) this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 1];
            ODOCODQDOO nextSegment;
            if (this.OCCQCQDOQC.Count > end + 1)
            {
                nextSegment = (ODOCODQDOO) this.OCCQCQDOQC[end + 1];
                direction = this.OOQCOCDDDC(nextSegment);
                point = (Vector3) nextSegment.ODCOCQODQQ[nextSegment.ODCOCQODQQ.Count - 1] + nextSegment.ri * -direction;
                point.y = nextSegment.ri;
                controlPoints.Add(point);
            }
            else if (this.OCCQCQDOQC.Count > end)
            {
                direction = this.OOQCOCDDDC(lastSegment);
                point = (Vector3) lastSegment.ODCOCQODQQ[lastSegment.ODCOCQODQQ.Count - 1] + lastSegment.ri * -direction;
                point.y = lastSegment.ri;
                controlPoints.Add(point);
            }
            else
            {
                direction = this.OOQCOCDDDC(lastSegment);
                point = (Vector3) lastSegment.ODCOCQODQQ[lastSegment.ODCOCQODQQ.Count - 1] + lastSegment.ri * -direction;
                point.y = lastSegment.ri;
                controlPoints.Add(point);
            }
            ODOCODQDOO afterNextSegment;
            ODOCODQDOO followingSegment;
            // When the second lead-out point comes from segment end + 2 or end + 1, it is that
            // segment's raw ODCOCQODQQ point with y = ri. Only the OOQDOOQQ case offsets segment
            // 1's end.
            if (this.OCCQCQDOQC.Count > end + 2)
            {
                afterNextSegment = (ODOCODQDOO) this.OCCQCQDOQC[end + 2];
                point = (Vector3) afterNextSegment.ODCOCQODQQ[afterNextSegment.ODOQOCCOOQ.Count - 1];
                point.y = afterNextSegment.ri;
                controlPoints.Add(point);
            }
            else if (this.OCCQCQDOQC.Count > end + 1)
            {
                followingSegment = (ODOCODQDOO) this.OCCQCQDOQC[end + 1];
                point = (Vector3) followingSegment.ODCOCQODQQ[followingSegment.ODCOCQODQQ.Count - 1];
                point.y = followingSegment.ri;
                controlPoints.Add(point);
            }
            else if (this.OCCQCQDOQC.Count > end)
            {
                if (this.OOQDOOQQ)
                {
                    direction = this.OOQCOCDDDC(secondSegment);
                    point = (Vector3) secondSegment.ODCOCQODQQ[secondSegment.ODCOCQODQQ.Count - 1] + secondSegment.ri * -direction;
                    point.y = secondSegment.ri;
                    controlPoints.Add(point);
                }
                else
                {
                    direction = this.OOQCOCDDDC(lastSegment);
                    point = (Vector3) lastSegment.ODCOCQODQQ[lastSegment.ODCOCQODQQ.Count - 1] + lastSegment.ri * -direction;
                    point.y = lastSegment.ri;
                    controlPoints.Add(point);
                }
            }
            OCQOODQCDD spline = new OCQOODQCDD();
            System.Collections.ArrayList heights = spline.i(controlPoints, distances, 0, this);
            int pointIndex = 0;
            int segmentOffset = 0;
            for (int i = 0; i < heights.Count; i++)
            {
                lastSegment = (ODOCODQDOO) this.OCCQCQDOQC[start + segmentOffset];
                // Each result replaces one leftSurfaceFloatArray entry, and RecalculateLeftIndents
                // is called for that index before pointIndex advances.
                lastSegment.leftSurfaceFloatArray[pointIndex] = (float) heights[i];
                this.RecalculateLeftIndents(lastSegment, pointIndex);
                // The move to the next segment follows the ODOQOCCOOQ count of the current
                // segment.
                if (pointIndex == lastSegment.ODOQOCCOOQ.Count - 1)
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
        /// Fits lsFloatArray values. Each control point is the ptsArray entry at the index of a
        /// segment's last OQDCOCCQOO point, with y set to li + ls. Example: li 1.5 and ls 0.5 give
        /// a control height of 2.0. Parameters come from OOODODCOQQ, as in OQOCQDCDOC.
        /// </summary>
        private void OCQCQDQCDC(int start, int end)
        {
            System.Collections.ArrayList controlPoints = new System.Collections.ArrayList();
            ODOCODQDOO previousSegment = (ODOCODQDOO) this.OCCQCQDOQC[start - 1];
            ODOCODQDOO firstSegment = (ODOCODQDOO) this.OCCQCQDOQC[0];
            ODOCODQDOO secondSegment = (ODOCODQDOO) this.OCCQCQDOQC[1];
            Vector3 point;
            Vector3 direction;
            ODOCODQDOO beforePreviousSegment;
            ODOCODQDOO closingSegment;
            if (start > 2)
            {
                beforePreviousSegment = (ODOCODQDOO) this.OCCQCQDOQC[start - 2];
                direction = this.OOQCOCDDDC(beforePreviousSegment);
                point = (Vector3) beforePreviousSegment.ptsArray[beforePreviousSegment.OQDCOCCQOO.Count - 1];
                // With start above 2, two distinct lead-in points are used, from segments start -
                // 2 and start - 1. The vectors computed alongside them are not applied to these
                // points.
                point.y = beforePreviousSegment.li + beforePreviousSegment.ls;
                controlPoints.Add(point);
                direction = this.OOQCOCDDDC(previousSegment);
                point = (Vector3) previousSegment.ptsArray[previousSegment.OQDCOCCQOO.Count - 1];
                point.y = previousSegment.li + previousSegment.ls;
                controlPoints.Add(point);
            }
            else
            {
                if (this.OOQDOOQQ)
                {
                    closingSegment = (ODOCODQDOO) this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 2];
                    direction = this.OOQCOCDDDC(closingSegment);
                    point = (Vector3) closingSegment.ptsArray[closingSegment.OQDCOCCQOO.Count - 1];
                    point.y = closingSegment.li + closingSegment.ls;
                    controlPoints.Add(point);
                }
                else
                {
                    direction = this.OOQCOCDDDC(secondSegment);
                    point = (Vector3) secondSegment.ptsArray[secondSegment.OQDCOCCQOO.Count - 1];
                    // With OOQDOOQQ off, the first lead-in point uses segment 1's end position but
                    // segment 0's li + ls. The start-1 branch below adds that same point again.
                    point.y = firstSegment.li + firstSegment.ls;
                    controlPoints.Add(point);
                }
                if (start < 2)
                {
                    direction = this.OOQCOCDDDC(secondSegment);
                    point = (Vector3) secondSegment.ptsArray[secondSegment.OQDCOCCQOO.Count - 1];
                    point.y = firstSegment.li + firstSegment.ls;
                    controlPoints.Add(point);
                }
                else
                {
                    direction = this.OOQCOCDDDC(previousSegment);
                    point = (Vector3) previousSegment.ptsArray[previousSegment.OQDCOCCQOO.Count - 1];
                    point.y = previousSegment.li + previousSegment.ls;
                    controlPoints.Add(point);
                }
            }
            System.Collections.ArrayList distances = new System.Collections.ArrayList();
            float segmentLength = 0f;
            if (start == 0)
            {
                start = 1;
            }
            int lastIndex;
            if (end + 1 >= this.OCCQCQDOQC.Count)
            {
                lastIndex = this.OCCQCQDOQC.Count - 2;
            }
            else
            {
                lastIndex = end;
            }
            ODOCODQDOO segment;
            for (int i = start; i <= lastIndex + 1; i++)
            {
                segment = (ODOCODQDOO) this.OCCQCQDOQC[i];
                int lastDistanceIndex = segment.OOODODCOQQ.Count - 1;
                segmentLength = (float) segment.OOODODCOQQ[lastDistanceIndex];
                for (int j = 0; j < segment.OOODODCOQQ.Count; j++)
                {
                    distances.Add((float) segment.OOODODCOQQ[j] / segmentLength);
                }
                if (i <= lastIndex)
                {
                    direction = this.OOQCOCDDDC(segment);
                    // The index comes from the OQDCOCCQOO count but is applied to ptsArray, so it
                    // picks ptsArray's last entry only while both have the same length.
                    point = (Vector3)segment.ptsArray[segment.OQDCOCCQOO.Count - 1];
                    point.y = segment.li + segment.ls;
                    controlPoints.Add(point);
                }
                segmentLength = 0f;
            }
            ODOCODQDOO lastSegment = (ODOCODQDOO) this.OCCQCQDOQC[this.OCCQCQDOQC.Count - 1];
            ODOCODQDOO nextSegment;
            // The lead-out follows the same branch rules as the other methods, with every point
            // drawn from ptsArray and its height set to li + ls.
            if (this.OCCQCQDOQC.Count > end + 1)
            {
                nextSegment = (ODOCODQDOO) this.OCCQCQDOQC[end + 1];
                direction = this.OOQCOCDDDC(nextSegment);
                point = (Vector3) nextSegment.ptsArray[nextSegment.OQDCOCCQOO.Count - 1];
                point.y = nextSegment.li + nextSegment.ls;
                controlPoints.Add(point);
            }
            else if (this.OCCQCQDOQC.Count > end)
            {
                direction = this.OOQCOCDDDC(lastSegment);
                point = (Vector3) lastSegment.ptsArray[lastSegment.OQDCOCCQOO.Count - 1];
                point.y = lastSegment.li + lastSegment.ls;
                controlPoints.Add(point);
            }
            else
            {
                direction = this.OOQCOCDDDC(lastSegment);
                point = (Vector3) lastSegment.ptsArray[lastSegment.OQDCOCCQOO.Count - 1];
                point.y = lastSegment.li + lastSegment.ls;
                controlPoints.Add(point);
            }
            ODOCODQDOO afterNextSegment;
            ODOCODQDOO followingSegment;
            if (this.OCCQCQDOQC.Count > end + 2)
            {
                afterNextSegment = (ODOCODQDOO) this.OCCQCQDOQC[end + 2];
                point = (Vector3) afterNextSegment.ptsArray[afterNextSegment.OQDCOCCQOO.Count - 1];
                point.y = afterNextSegment.li + afterNextSegment.ls;
                controlPoints.Add(point);
            }
            else if (this.OCCQCQDOQC.Count > end + 1)
            {
                followingSegment = (ODOCODQDOO) this.OCCQCQDOQC[end + 1];
                point = (Vector3) followingSegment.ptsArray[followingSegment.OQDCOCCQOO.Count - 1];
                point.y = followingSegment.li + followingSegment.ls;
                controlPoints.Add(point);
            }
            else if (this.OCCQCQDOQC.Count > end)
            {
                if (this.OOQDOOQQ)
                {
                    direction = this.OOQCOCDDDC(secondSegment);
                    point = (Vector3) secondSegment.ptsArray[secondSegment.OQDCOCCQOO.Count - 1];
                    point.y = secondSegment.li + secondSegment.ls;
                    controlPoints.Add(point);
                }
                else
                {
                    direction = this.OOQCOCDDDC(lastSegment);
                    point = (Vector3) lastSegment.ptsArray[lastSegment.OQDCOCCQOO.Count - 1];
                    point.y = lastSegment.li + lastSegment.ls;
                    controlPoints.Add(point);
                }
            }
            OCQOODQCDD spline = new OCQOODQCDD();
            System.Collections.ArrayList heights = spline.i(controlPoints, distances, 0, this);
            // An empty result returns before any write, leaving lsFloatArray and the surrounding
            // values unchanged.
            if (heights.Count == 0)
            {
                return;
            }
            int pointIndex = 0;
            int segmentOffset = 0;
            for (int i = 0; i < heights.Count; i++)
            {
                lastSegment =(ODOCODQDOO) this.OCCQCQDOQC[start + segmentOffset];
                // Each result replaces one lsFloatArray entry, and RecalculateRightSurrounding is
                // called for that index straight after the write.
                lastSegment.lsFloatArray[pointIndex] = (float) heights[i];
                this.RecalculateRightSurrounding(lastSegment, pointIndex);
                // The move to the next segment is decided by the current segment's lsArray count.
                if (pointIndex == lastSegment.lsArray.Count - 1)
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
