/*
 * Computes the cross-section geometry of a road built from the key nodes held in ODQDOCOCQQ:
 * per-sample edge points, side points and outer points, smoothed outer outlines, and triangle
 * index lists. CalcSidewalkPositions runs once per sample. It derives points from pos, from
 * lastPos and from the node's widths, then appends them, along with running edge lengths, to the
 * node's parallel lists. CalcLeftSideVectors and CalcRightSideVectors read those lists later. They
 * push each node's last side point outward along GetFrontVector2 and turn the running lengths into
 * per-node percentages. They interpolate with ODOQCCDODO and write the resulting offsets back
 * through CalcRightSidewalkPos, which sets the outer points' height from the active terrain.
 * OODDQQODCQ runs the same kind of interpolation over ptsArray with caller-given offsets and
 * returns the result, and OOQQQDCCQO rebuilds the index lists from the sample count.
 */
using UnityEngine;
using System;
using System.Collections;

namespace EasyRoads3D
{
	public partial class OCQOQOOQCO : System.Object
	{
        // Calculate directional vector of span.
        private void CalcLeftSideVectors(int startingSpline, int currentSpline)
        {
            // Builds control points from each node's last OCQCQQODDO point moved outward by ls,
            // turns OCODCODDDD into per-node percentages, interpolates, and then rewrites
            // lsNodeArray and the outer points sample by sample. It reads
            // ODQDOCOCQQ[startingSpline - 1] and ODQDOCOCQQ[1] first, so it needs startingSpline
            // of at least 1 and at least two nodes. The node lists must already have been filled
            // by CalcSidewalkPositions.
            ArrayList positions = new ArrayList();

            OQQOQCDQQO keyNode = (OQQOQCDQQO)ODQDOCOCQQ[startingSpline - 1];
            OQQOQCDQQO keyNode2 = (OQQOQCDQQO)ODQDOCOCQQ[0];
            OQQOQCDQQO keyNode3 = (OQQOQCDQQO)ODQDOCOCQQ[1];

            Vector3 pos;
            Vector3 frontvector;

            // For startingSpline 3 the two lead points come from nodes 1 and 2. OCQCQQODDO is
            // indexed with OCQQQQDQCC.Count - 1, which hits its last entry because
            // CalcSidewalkPositions appends to both lists together.
            if (startingSpline > 2)
            {
                OQQOQCDQQO keyNode_1 = (OQQOQCDQQO)ODQDOCOCQQ[startingSpline - 2];
                frontvector = GetFrontVector2(keyNode_1);
                pos = (Vector3)keyNode_1.OCQCQQODDO[keyNode_1.OCQQQQDQCC.Count - 1] + ((float)keyNode_1.ls * frontvector);
                positions.Add(pos);

                frontvector = GetFrontVector2(keyNode);
                pos = (Vector3)keyNode.OCQCQQODDO[keyNode.OCQQQQDQCC.Count - 1] + ((float)keyNode.ls * frontvector);
                positions.Add(pos);
            }
            else
            {
                OQQOQCDQQO kn;
                // With startingSpline 1 or 2, the first lead point is the second-to-last node's
                // end when bv is set. Otherwise it is node 1's first OCQCQQODDO point offset by
                // node 0's ls.
                if (bv)
                {
                    kn = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count - 2];
                    frontvector = GetFrontVector2(kn);
                    pos = (Vector3)kn.OCQCQQODDO[kn.OCQCQQODDO.Count - 1] + (kn.ls * frontvector);
                    positions.Add(pos);
                }
                else
                {
                    frontvector = GetFrontVector2(keyNode3);
                    pos = (Vector3)keyNode3.OCQCQQODDO[0] + ((float)keyNode2.ls * frontvector);
                    positions.Add(pos);
                }
                // With startingSpline 1 this repeats node 1's first point, so when bv is false the
                // first two control points are identical. With startingSpline 2 it uses node 1's
                // last point instead.
                if (startingSpline < 2)
                {
                    frontvector = GetFrontVector2(keyNode3);
                    pos = (Vector3)keyNode3.OCQCQQODDO[0] + ((float)keyNode2.ls * frontvector);
                    positions.Add(pos);
                }
                else
                {
                    frontvector = GetFrontVector2(keyNode);
                    pos = (Vector3)keyNode.OCQCQQODDO[keyNode.OCQCQQODDO.Count - 1] + keyNode.ls * frontvector;
                    positions.Add(pos);
                }

            }

            ArrayList percentage = new ArrayList();
            float add = 0;

            // A zero start is moved to 1, so node 0 never contributes percentages in this pass.
            if (startingSpline == 0)
            {
                startingSpline = 1;
            }
            int end;
            // When currentSpline is the last index or beyond, end is pinned to Count - 2 so the j
            // <= end + 1 loop stops at the last node. For example, Count 5 and currentSpline 4
            // give end 3, and j runs from startingSpline to 4.
            if (currentSpline + 1 >= ODQDOCOCQQ.Count)
            {
                end = ODQDOCOCQQ.Count - 2;
            }
            else
            {
                end = currentSpline;
            }

            // Each node divides its running lengths by its own last entry, so its percentages rise
            // to 1. For example, OCODCODDDD [2, 5, 10] gives 0.2, 0.5, 1. The division is in
            // float, so a last entry of 0 yields NaN or infinity rather than an exception.
            for (int j = startingSpline; j <= end + 1; j++)
            {
                keyNode = (OQQOQCDQQO)ODQDOCOCQQ[j];
                int lastArray = keyNode.OCODCODDDD.Count - 1;
                add = (float)keyNode.OCODCODDDD[lastArray];

                for (int k = 0; k < keyNode.OCODCODDDD.Count; k++)
                {
                    percentage.Add((float)keyNode.OCODCODDDD[k] / add);
                }

                // Only nodes up to end add a control point; node end + 1 adds percentages only,
                // and its end point comes from the trailing block below.
                if (j <= end)
                {
                    frontvector = GetFrontVector2(keyNode);
                    pos = (Vector3)keyNode.OCQCQQODDO[keyNode.OCQQQQDQCC.Count - 1] + (float)keyNode.ls * frontvector;
                    positions.Add(pos);
                }

                add = 0;
            }

            OQQOQCDQQO kn_2 = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count - 1];
            // The trailing point is the end of node currentSpline + 1 moved outward by ls when
            // that node exists. Both other branches use the last node's end and compute the same
            // point.
            if (ODQDOCOCQQ.Count > currentSpline + 1)
            {
                keyNode = (OQQOQCDQQO)ODQDOCOCQQ[currentSpline + 1];
                frontvector = GetFrontVector2(keyNode);
                pos = (Vector3)keyNode.OCQCQQODDO[keyNode.OCQQQQDQCC.Count - 1] + (float)keyNode.ls * frontvector;
                positions.Add(pos);
            }
            else if (ODQDOCOCQQ.Count > currentSpline)
            {
                frontvector = GetFrontVector2(kn_2);
                pos = (Vector3)kn_2.OCQCQQODDO[kn_2.OCQQQQDQCC.Count - 1] + (float)kn_2.ls * frontvector;
                positions.Add(pos);
            }
            else
            {
                frontvector = GetFrontVector2(kn_2);
                pos = (Vector3)kn_2.OCQCQQODDO[kn_2.OCQQQQDQCC.Count - 1] + (float)kn_2.ls * frontvector;
                positions.Add(pos);
            }

            // Additional points for directional vectors!
            OQQOQCDQQO keyNode_2;
            OQQOQCDQQO keyNode_3;
            // One more point is added past the end. In order of preference it is the lsArray end
            // already stored for node currentSpline + 2, then the one for node currentSpline + 1,
            // then (with bv set) node 1's end pushed out, and finally the last node's end. Nothing
            // is added when Count is not above currentSpline.
            if (ODQDOCOCQQ.Count > currentSpline + 2)
            {
                keyNode_2 = (OQQOQCDQQO)ODQDOCOCQQ[currentSpline + 2];
                positions.Add((Vector3)keyNode_2.lsArray[keyNode_2.lsArray.Count - 1]);
            }
            else if (ODQDOCOCQQ.Count > currentSpline + 1)
            {
                keyNode_3 = (OQQOQCDQQO)ODQDOCOCQQ[currentSpline + 1];
                positions.Add((Vector3)keyNode_3.lsArray[keyNode_3.lsArray.Count - 1]);
            }
            else if (ODQDOCOCQQ.Count > currentSpline)
            {
                if (bv)
                {
                    frontvector = GetFrontVector2(keyNode3);
                    pos = (Vector3)keyNode3.OCQCQQODDO[keyNode3.OCQQQQDQCC.Count - 1] + (float)keyNode3.ls * frontvector;
                    positions.Add(pos);
                }
                else
                {
                    frontvector = GetFrontVector2(kn_2);
                    pos = (Vector3)kn_2.OCQCQQODDO[kn_2.OCQQQQDQCC.Count - 1] + (float)kn_2.ls * frontvector;
                    positions.Add(pos);
                }
            }

            ODOQCCDODO interpolator = new ODOQCCDODO();
            // The result is read below as Vector3 values and walked in step with the samples of
            // node startingSpline onward. It is therefore expected to hold one point per sample in
            // node order; extra entries would run swCount past the node list.
            ArrayList interpol = interpolator.i(positions, percentage, 1, this);

            int sCount = 0;
            int swCount = 0;
            Vector3 kPt = Vector3.zero;
            Vector3 cvPt = Vector3.zero;
            Vector3 xAxis = Vector3.zero;

            // sCount is the sample index inside the current node and swCount the node offset from
            // startingSpline; the walk moves to the next node after that node's last lsArray
            // entry.
            for (int j = 0; j < interpol.Count; j++)
            {

                Vector3 pt2 = (Vector3)interpol[j];
                OQQOQCDQQO kn3 = (OQQOQCDQQO)ODQDOCOCQQ[startingSpline + swCount];
                pos = (Vector3)kn3.OCQCQQODDO[sCount];
                // Only x and z of the interpolated point are kept and y is copied from the side
                // point, so the stored lsNodeArray value is a horizontal distance. For example,
                // side point (5,1,0) and interpolated (8,4,0) become (8,1,0), giving a distance of
                // 3.
                pt2.y = pos.y;
                interpol[j] = pt2;
                kn3.lsNodeArray[sCount] = Vector3.Distance((Vector3)kn3.OCQCQQODDO[sCount], (Vector3)interpol[j]);
                // CalcRightSidewalkPos rebuilds both the lsArray and rsArray entries of this
                // sample. It uses the new lsNodeArray value and the existing rsNodeArray value and
                // takes y from the terrain.
                CalcRightSidewalkPos(kn3, sCount);
                cvPt = (Vector3)kn3.lsArray[sCount];
                // v2 is the direction from the previously kept outer point to the new one. On the
                // first entry kPt is still zero, so the angle check is skipped.
                Vector3 v2 = (cvPt - kPt).normalized;

                if (j > 0)
                {
                    float angle = Vector3.Angle(v2, xAxis);

                    // Snapping a point that turns back by more than 90 degrees keeps a backward
                    // step out of the left outline. xAxis still takes v2 as computed before the
                    // snap.
                    if (angle > 90)
                        kn3.lsArray[sCount] = kPt;
                }

                xAxis = v2;
                kPt = (Vector3)kn3.lsArray[sCount];

                // The node switch uses lsArray.Count, while OCQCQQODDO and lsNodeArray are indexed
                // with the same sCount. All three get one entry per sample in
                // CalcSidewalkPositions.
                if (sCount == kn3.lsArray.Count - 1)
                {
                    swCount++;
                    sCount = 0;
                }
                else
                {
                    sCount++;
                }
            }
        }

        // Calculate directional vector of span.
        private void CalcRightSideVectors(int startingSpline, int currentSpline)
        {

            // Mirrors CalcLeftSideVectors for the other side. The side points are ODDODOOODD, the
            // offset is rs, the outward direction is -frontvector and the running lengths are
            // OOOQQCDQQQ; the results go to rsNodeArray and rsArray. The preconditions are the
            // same: startingSpline of at least 1, at least two nodes, and lists already filled.
            ArrayList positions = new ArrayList();

            OQQOQCDQQO keyNode = (OQQOQCDQQO)ODQDOCOCQQ[startingSpline - 1];
            OQQOQCDQQO keyNode2 = (OQQOQCDQQO)ODQDOCOCQQ[0];
            OQQOQCDQQO keyNode3 = (OQQOQCDQQO)ODQDOCOCQQ[1];

            Vector3 pos;
            Vector3 frontvector;

            if (startingSpline > 2)
            {
                OQQOQCDQQO keyNode_1 = (OQQOQCDQQO)ODQDOCOCQQ[startingSpline - 2];
                frontvector = GetFrontVector2(keyNode_1);
                // GetFrontVector2 points from the OCCCDCCOQC edge toward the OCQQQQDQCC edge.
                // ODDODOOODD lies beyond the OCCCDCCOQC edge, so the negated vector points away
                // from the road on this side.
                pos = (Vector3)keyNode_1.ODDODOOODD[keyNode_1.OCCCDCCOQC.Count - 1] + ((float)keyNode_1.rs * -frontvector);
                positions.Add(pos);

                frontvector = GetFrontVector2(keyNode);
                pos = (Vector3)keyNode.ODDODOOODD[keyNode.OCCCDCCOQC.Count - 1] + ((float)keyNode.rs * -frontvector);
                positions.Add(pos);
            }
            else
            {
                OQQOQCDQQO kn;
                if (bv)
                {
                    kn = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count - 2];
                    frontvector = GetFrontVector2(kn);
                    pos = (Vector3)kn.ODDODOOODD[kn.ODDODOOODD.Count - 1] + kn.rs * -frontvector;
                    positions.Add(pos);
                }
                else
                {
                    frontvector = GetFrontVector2(keyNode3);
                    pos = (Vector3)keyNode3.ODDODOOODD[0] + (float)keyNode2.rs * -frontvector;
                    positions.Add(pos);
                }
                // As on the left, startingSpline 1 repeats node 1's first point and startingSpline
                // 2 takes node 1's last point.
                if (startingSpline < 2)
                {
                    frontvector = GetFrontVector2(keyNode3);
                    pos = (Vector3)keyNode3.ODDODOOODD[0] + (float)keyNode2.rs * -frontvector;
                    positions.Add(pos);
                }
                else
                {
                    frontvector = GetFrontVector2(keyNode);
                    pos = (Vector3)keyNode.ODDODOOODD[keyNode.ODDODOOODD.Count - 1] + keyNode.rs * -frontvector;
                    positions.Add(pos);
                }

            }

            ArrayList percentage = new ArrayList();
            float add = 0;

            if (startingSpline == 0)
            {
                startingSpline = 1;
            }

            int end;

            if (currentSpline + 1 >= ODQDOCOCQQ.Count)
            {
                end = ODQDOCOCQQ.Count - 2;
            }
            else
            {
                end = currentSpline;
            }

            // Percentages come from OOOQQCDQQQ, the running lengths along the OCCCDCCOQC edge,
            // with each node scaled to end at 1, for example [4, 8] becomes 0.5, 1.
            for (int j = startingSpline; j <= end + 1; j++)
            {
                keyNode = (OQQOQCDQQO)ODQDOCOCQQ[j];
                int lastArray = keyNode.OOOQQCDQQQ.Count - 1;
                add = (float)keyNode.OOOQQCDQQQ[lastArray];

                for (int k = 0; k < keyNode.OOOQQCDQQQ.Count; k++)
                {
                    percentage.Add((float)keyNode.OOOQQCDQQQ[k] / add);
                }

                if (j <= end)
                {
                    frontvector = GetFrontVector2(keyNode);
                    pos = (Vector3)keyNode.ODDODOOODD[keyNode.OCCCDCCOQC.Count - 1] + (float)keyNode.rs * -frontvector;
                    positions.Add(pos);
                }

                add = 0;
            }

            OQQOQCDQQO kn_2 = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count - 1];

            // The trailing point is chosen as in the left pass: node currentSpline + 1 if it
            // exists, otherwise the last node.
            if (ODQDOCOCQQ.Count > currentSpline + 1)
            {
                keyNode = (OQQOQCDQQO)ODQDOCOCQQ[currentSpline + 1];
                frontvector = GetFrontVector2(keyNode);
                pos = (Vector3)keyNode.ODDODOOODD[keyNode.OCCCDCCOQC.Count - 1] + (float)keyNode.rs * -frontvector;
                positions.Add(pos);
            }
            else if (ODQDOCOCQQ.Count > currentSpline)
            {
                frontvector = GetFrontVector2(kn_2);
                pos = (Vector3)kn_2.ODDODOOODD[kn_2.OCCCDCCOQC.Count - 1] + (float)kn_2.rs * -frontvector;
                positions.Add(pos);
            }
            else
            {
                frontvector = GetFrontVector2(kn_2);
                pos = (Vector3)kn_2.ODDODOOODD[kn_2.OCCCDCCOQC.Count - 1] + (float)kn_2.rs * -frontvector;
                positions.Add(pos);
            }

            // Additional points for directional vectors!
            OQQOQCDQQO keyNode_2;
            OQQOQCDQQO keyNode_3;
            // The extra point prefers the stored rsArray ends of the next nodes and falls back to
            // a computed point only when currentSpline is the last index.
            if (ODQDOCOCQQ.Count > currentSpline + 2)
            {
                keyNode_2 = (OQQOQCDQQO)ODQDOCOCQQ[currentSpline + 2];
                positions.Add((Vector3)keyNode_2.rsArray[keyNode_2.rsArray.Count - 1]);
            }
            else if (ODQDOCOCQQ.Count > currentSpline + 1)
            {
                keyNode_3 = (OQQOQCDQQO)ODQDOCOCQQ[currentSpline + 1];
                positions.Add((Vector3)keyNode_3.rsArray[keyNode_3.rsArray.Count - 1]);
            }
            else if (ODQDOCOCQQ.Count > currentSpline)
            {
                if (bv)
                {
                    frontvector = GetFrontVector2(keyNode3);
                    pos = (Vector3)keyNode3.ODDODOOODD[keyNode3.OCCCDCCOQC.Count - 1] + (float)keyNode3.rs * -frontvector;
                    positions.Add(pos);
                }
                else
                {
                    frontvector = GetFrontVector2(kn_2);
                    pos = (Vector3)kn_2.ODDODOOODD[kn_2.OCCCDCCOQC.Count - 1] + (float)kn_2.rs * -frontvector;
                    positions.Add(pos);
                }
            }

            ODOQCCDODO interpolator = new ODOQCCDODO();
            ArrayList interpol = interpolator.i(positions, percentage, 1, this);

            int sCount = 0;
            int swCount = 0;
            Vector3 kPt = Vector3.zero;
            Vector3 cvPt = Vector3.zero;
            Vector3 xAxis = Vector3.zero;

            for (int j = 0; j < interpol.Count; j++)
            {

                Vector3 pt2 = (Vector3)interpol[j];
                OQQOQCDQQO kn3 = (OQQOQCDQQO)ODQDOCOCQQ[startingSpline + swCount];
                pos = (Vector3)kn3.ODDODOOODD[sCount];
                // y is taken from the side point so rsNodeArray holds a horizontal distance, as in
                // the left pass.
                pt2.y = pos.y;
                interpol[j] = pt2;
                kn3.rsNodeArray[sCount] = Vector3.Distance((Vector3)kn3.ODDODOOODD[sCount], (Vector3)interpol[j]);
                // This same call also refreshes the lsArray entry of the sample, using the
                // lsNodeArray value set by the left pass.
                CalcRightSidewalkPos(kn3, sCount);
                cvPt = (Vector3)kn3.rsArray[sCount];
                Vector3 v2 = (cvPt - kPt).normalized;

                if (j > 0)
                {
                    float angle = Vector3.Angle(v2, xAxis);

                    // Here the point is put back on the previous one when the turn is over 90
                    // degrees.
                    if (angle > 90)
                        kn3.rsArray[sCount] = kPt;
                }

                xAxis = v2;
                kPt = (Vector3)kn3.rsArray[sCount];

                // When sCount reaches the node's last rsArray entry the walk moves on to the next
                // node.
                if (sCount == kn3.rsArray.Count - 1)
                {
                    swCount++;
                    sCount = 0;
                }
                else
                {
                    sCount++;
                }
            }

        }

        public ArrayList OODDQQODCQ(float[] distances, bool[] splineActive)
        {
            // Calculate directional vector of span.
            int startingSpline = 1;
            // Interpolates through every node's last ptsArray point moved outward along
            // GetFrontVector2 by the caller's per-node distance, and returns the curve without
            // changing any node. distances needs an entry for each node index, and splineActive
            // needs one for indices 1 to Count - 2. With startingSpline 1 and currentSpline Count
            // - 1, the lead points come from the else branch below, end becomes Count - 2, and the
            // trailing point comes from the last node. At least two nodes are required.
            int currentSpline = ODQDOCOCQQ.Count - 1;
            ArrayList positions = new ArrayList();

            OQQOQCDQQO keyNode = (OQQOQCDQQO)ODQDOCOCQQ[startingSpline - 1];
            OQQOQCDQQO keyNode_3 = (OQQOQCDQQO)ODQDOCOCQQ[1];
            OQQOQCDQQO keyNode_4 = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count - 1];

            Vector3 pos;
            Vector3 frontvector;
            OQQOQCDQQO kn;
            OQQOQCDQQO kn2;

            if (startingSpline > 2)
            {
                kn = (OQQOQCDQQO)ODQDOCOCQQ[startingSpline - 2];
                positions.Add((Vector3)kn.ptsArray[kn.ptsArray.Count - 1]);
                positions.Add((Vector3)keyNode.ptsArray[keyNode.ptsArray.Count - 1]);
            }

            else
            {
                // With bv set, the first lead point is the second-to-last node's end with no
                // offset. Otherwise it is node 1's first point pushed out by distances[1].
                if (bv)
                {
                    kn2 = (OQQOQCDQQO)ODQDOCOCQQ[ODQDOCOCQQ.Count - 2];
                    pos = (Vector3)kn2.ptsArray[kn2.ptsArray.Count - 1];
                    positions.Add(pos);
                }
                else
                {
                    frontvector = GetFrontVector2(keyNode_3);
                    pos = (Vector3)keyNode_3.ptsArray[0] + distances[1] * frontvector;
                    positions.Add(pos);
                }

                // Because startingSpline is 1, the second lead point is the last node's end when
                // bv is set, or node 1's first point pushed out by distances[0].
                if (startingSpline < 2 && bv)
                {
                    frontvector = GetFrontVector2(keyNode_4);
                    pos = (Vector3)keyNode_4.ptsArray[keyNode_4.ptsArray.Count - 1] + distances[ODQDOCOCQQ.Count - 1] * frontvector;
                    positions.Add(pos);
                }
                else if (startingSpline < 2)
                {
                    frontvector = GetFrontVector2(keyNode_3);
                    pos = (Vector3)keyNode_3.ptsArray[0] + distances[0] * frontvector;
                    positions.Add(pos);
                }
                else
                {
                    frontvector = GetFrontVector2(keyNode);
                    pos = (Vector3)keyNode.ptsArray[keyNode.ptsArray.Count - 1] + distances[startingSpline - 1] * frontvector;
                    positions.Add(pos);
                }
            }

            ArrayList percentage = new ArrayList();

            float add = 0;

            if (startingSpline == 0)
            {
                startingSpline = 1;
            }
            int end;

            if (currentSpline + 1 >= ODQDOCOCQQ.Count)
            {
                end = ODQDOCOCQQ.Count - 2;
            }
            else
            {
                end = currentSpline;
            }

            for (int j = startingSpline; j <= end + 1; j++)
            {
                keyNode = (OQQOQCDQQO)ODQDOCOCQQ[j];
                // The loop runs over the ptsArray entries but reads OOOQQCDQQQ, which needs at
                // least as many entries. CalcSidewalkPositions appends to OOOQQCDQQQ on every call
                // but to ptsArray only when ᙃ has items.
                int lastArray = keyNode.ptsArray.Count - 1;
                add = (float)keyNode.OOOQQCDQQQ[lastArray];

                for (int k = 0; k < keyNode.ptsArray.Count; k++)
                {
                    percentage.Add((float)keyNode.OOOQQCDQQQ[k] / add);
                }

                // A node with splineActive false still adds its percentages but no control point.
                // The && stops splineActive from being read for the last node.
                if (j <= end && splineActive[j] == true)
                {
                    frontvector = GetFrontVector2(keyNode);
                    pos = (Vector3)keyNode.ptsArray[keyNode.ptsArray.Count - 1] + distances[j] * frontvector;
                    positions.Add(pos);
                }

                add = 0;
            }

            OQQOQCDQQO kn_2;
            // Since currentSpline + 1 equals Count, the first branch does not run and the trailing
            // point is the last node's end pushed out by distances[Count - 1].
            if (ODQDOCOCQQ.Count > currentSpline + 1)
            {
                kn_2 = (OQQOQCDQQO)ODQDOCOCQQ[currentSpline + 1];
                frontvector = GetFrontVector2(kn_2);
                pos = (Vector3)kn_2.ptsArray[kn_2.ptsArray.Count - 1] + distances[currentSpline + 1] * frontvector;
                positions.Add(pos);
            }

            else if (ODQDOCOCQQ.Count > currentSpline)
            {
                frontvector = GetFrontVector2(keyNode_4);
                pos = (Vector3)keyNode_4.ptsArray[keyNode_4.ptsArray.Count - 1] + distances[ODQDOCOCQQ.Count - 1] * frontvector;
                positions.Add(pos);
            }

            else
            {
                frontvector = GetFrontVector2(keyNode_4);
                pos = (Vector3)keyNode_4.ptsArray[keyNode_4.ptsArray.Count - 1] + distances[ODQDOCOCQQ.Count - 1] * frontvector;
                positions.Add(pos);
            }

            // Additional points for directional vectors!
            OQQOQCDQQO kn_3;
            // With currentSpline at Count - 1, the extra point is node 1's end pushed out by
            // distances[1] when bv is set, or otherwise the last node's end pushed out again.
            if (ODQDOCOCQQ.Count > currentSpline + 2)
            {
                kn_3 = (OQQOQCDQQO)ODQDOCOCQQ[currentSpline + 2];
                positions.Add((Vector3)kn_3.ptsArray[kn_3.ptsArray.Count - 1]);
            }
            else if (ODQDOCOCQQ.Count > currentSpline + 1)
            {
                kn = (OQQOQCDQQO)ODQDOCOCQQ[currentSpline + 1];
                positions.Add((Vector3)kn.ptsArray[kn.ptsArray.Count - 1]);
            }

            else if (ODQDOCOCQQ.Count > currentSpline)
            {
                if (bv)
                {
                    frontvector = GetFrontVector2(keyNode_3);
                    pos = (Vector3)keyNode_3.ptsArray[keyNode_3.ptsArray.Count - 1] + distances[1] * frontvector;
                    positions.Add(pos);
                }
                else
                {
                    frontvector = GetFrontVector2(keyNode_4);
                    pos = (Vector3)keyNode_4.ptsArray[keyNode_4.ptsArray.Count - 1] + distances[ODQDOCOCQQ.Count - 1] * frontvector;
                    positions.Add(pos);
                }
            }

            ODOQCCDODO interpolator = new ODOQCCDODO();
            ArrayList interpol = interpolator.i(positions, percentage, 1, this);

            return interpol;
        }

        private Vector3 GetFrontVector2(OQQOQCDQQO keyNode)
        {

            // Gives a horizontal unit vector from a node's last OCCCDCCOQC point to its last
            // OCQQQQDQCC point. Both lists are indexed with OCQQQQDQCC.Count - 1, so they must be
            // equal in length and non-empty. For example, (-3,0,0) and (3,2,0) give (6,0,0),
            // normalized to (1,0,0). If the points differ only in height, Vector3.Normalize leaves
            // zero and every offset built on it collapses.
            Vector3 v = ((Vector3)keyNode.OCQQQQDQCC[keyNode.OCQQQQDQCC.Count - 1] - (Vector3)keyNode.OCCCDCCOQC[keyNode.OCQQQQDQCC.Count - 1]);
            v.y = 0.0f;
            v.Normalize();
            return v;

        }

        private Vector3 GetFrontVector3(OQQOQCDQQO keyNode)
        {

            // Same as GetFrontVector2 but uses the node's first entries of the two lists.
            Vector3 v = ((Vector3)keyNode.OCQQQQDQCC[0] - (Vector3)keyNode.OCCCDCCOQC[0]);
            v.y = 0.0f;
            v.Normalize();
            return v;

        }

        private Vector3 ExtremeVector(Vector3 outerPos, Vector3 centerPos, float dist)
        {
            // Returns the point dist beyond centerPos on the line from outerPos. For example,
            // outer (0,0,0), center (2,0,0) and dist 3 give (5,0,0); if the two points coincide
            // the direction is zero and centerPos comes back.
            Vector3 v = centerPos - outerPos;
            v.Normalize();
            return (centerPos + v * dist);
        }

        // Calculate sidewalk positions of span.
        private void CalcLeftSidewalkPos(OQQOQCDQQO keyNode, int nodeNum)
        {

            // Recomputes one sample's side points from its two edge points. OCQCQQODDO goes
            // OCCODQODQD[nodeNum] beyond the OCQQQQDQCC edge and ODDODOOODD goes
            // OOCOCQQQDQ[nodeNum] beyond the OCCCDCCOQC edge. For example, edges (-3,0,0) and
            // (3,0,0) with widths 2 and 1 give (5,0,0) and (-4,0,0). v is not flattened, so a
            // height difference between the edges tilts both offsets.
            Vector3 v = (Vector3)keyNode.OCQQQQDQCC[nodeNum] - (Vector3)keyNode.OCCCDCCOQC[nodeNum];
            v.Normalize();
            keyNode.OCQCQQODDO[nodeNum] = (Vector3)keyNode.OCQQQQDQCC[nodeNum] + ((float)keyNode.OCCODQODQD[nodeNum] * v);
            keyNode.ODDODOOODD[nodeNum] = (Vector3)keyNode.OCCCDCCOQC[nodeNum] + ((float)keyNode.OOCOCQQQDQ[nodeNum] * -v);
        }

        // Calculate outer side positions of span on the terrain.
        private void CalcRightSidewalkPos(OQQOQCDQQO keyNode, int nodeNum)
        {

            // Nodes without lsArray entries are skipped. Otherwise nodeNum must be valid in every
            // list read and written here, including rsArray and rsNodeArray.
            if (keyNode.lsArray.Count > 0)
            {
                Vector3 v = (Vector3)keyNode.OCQQQQDQCC[nodeNum] - (Vector3)keyNode.OCCCDCCOQC[nodeNum];
                v.Normalize();

                // These component-wise products equal v scaled by lsNodeArray[nodeNum]. The outer
                // point then takes its y from Terrain.activeTerrain, so an active terrain must
                // exist.
                Vector3 tempVector3;
                tempVector3.x = v.x * (float)keyNode.lsNodeArray[nodeNum];
                tempVector3.y = v.y * (float)keyNode.lsNodeArray[nodeNum];
                tempVector3.z = v.z * (float)keyNode.lsNodeArray[nodeNum];
                Vector3 tempVector = (Vector3)keyNode.OCQCQQODDO[nodeNum] + tempVector3;
                tempVector.y = Terrain.activeTerrain.SampleHeight(tempVector);
                keyNode.lsArray[nodeNum] = tempVector;

                tempVector3.x = -v.x * (float)keyNode.rsNodeArray[nodeNum];
                tempVector3.y = -v.y * (float)keyNode.rsNodeArray[nodeNum];
                tempVector3.z = -v.z * (float)keyNode.rsNodeArray[nodeNum];
                tempVector = (Vector3)keyNode.ODDODOOODD[nodeNum] + tempVector3;
                tempVector.y = Terrain.activeTerrain.SampleHeight(tempVector);
                keyNode.rsArray[nodeNum] = tempVector;
            }
        }

        // Calculate left and right sidewalk positions.
        private Vector3 CalcSidewalkPositions(Vector3 pos, int keyNodeElement, Vector3 lastPos, int curveFlag, int count, bool tiltingLeftFlag, bool tiltingRightFlag)
        {
            // Builds one cross-section sample at pos for node keyNodeElement and appends it to
            // that node's lists. It uses OOOOQOQOOD, ce, OOQDDDQCDQ, ODCDQOOQQD and the node's li,
            // ri, ls and rs, and it returns pos. The running lengths are appended on every call,
            // but the geometry only when ᙃ has items.
            OQQOQCDQQO keyNode = (OQQOQCDQQO)ODQDOCOCQQ[keyNodeElement];

            Vector3 left;
            Vector3 right;

            // v is the flattened direction from pos to lastPos; left and right are its horizontal
            // perpendiculars with left equal to -right. If lastPos equals pos, v is zero and all
            // side points collapse onto pos.
            Vector3 v = lastPos - pos;
            v.y = 0;
            v.Normalize();

            // This case needs count 0 and bh not 0, and it swaps the two perpendiculars. For
            // example, v (0,0,1) gives left (-1,0,0) here and (1,0,0) in the else branch.
            if (bh != count && count == 0)
            {
                left.x = -v.z;
                left.y = v.y;
                left.z = v.x;

                right.x = v.z;
                right.y = v.y;
                right.z = -v.x;
            }
            else
            {
                left.x = v.z;
                left.y = v.y;
                left.z = -v.x;

                right.x = -v.z;
                right.y = v.y;
                right.z = v.x;
            }

            // lsP lies li past half of OOOOQOQOOD on the right side and rsP lies ri past it on the
            // left. lshP and rshP go a further ls and rs out and take their height from the
            // terrain, while lsP and rsP are set to pos.y below.
            Vector3 lsP = pos + right * (keyNode.li + OOOOQOQOOD * 0.5f);
            Vector3 lshP = pos + right * (keyNode.li + OOOOQOQOOD * 0.5f + keyNode.ls);
            lshP.y = Terrain.activeTerrain.SampleHeight(lshP);
            Vector3 rsP = pos + left * (keyNode.ri + OOOOQOQOOD * 0.5f);
            Vector3 rshP = pos + left * (keyNode.ri + OOOOQOQOOD * 0.5f + keyNode.rs);
            rshP.y = Terrain.activeTerrain.SampleHeight(rshP);

            bp = keyNodeElement + 1;
            lsP.y = pos.y;
            rsP.y = pos.y;


            Vector3 a;

            // a runs from lsP toward rsP, so stepping li along it puts temp on the edge half of
            // OOOOQOQOOD from pos, and y on the opposite edge. For example, pos (0,0,0), right
            // (1,0,0), li 2 and OOOOQOQOOD 6 give lsP (5,0,0), temp (3,0,0) and y (-3,0,0).
            a = rsP - lsP;
            a.Normalize();


            Vector3 temp;
            Vector3 y;
            Vector3 z;
            Vector3 s1;
            Vector3 s2;
            Vector3 s3;
            Vector3 s4;
            Vector3 s5;

            temp = lsP + a * keyNode.li;
            y = lsP + a * (keyNode.li + OOOOQOQOOD);

            // Each pair steps outward from the two edges by the same amount, mirrored across the
            // road: 0.8 * ce for z and s1, OOQDDDQCDQ for s2 and s3, and ODCDQOOQQD for s4 and s5.
            z = temp + -a * ce * 0.8f;
            s1 = y + a * ce * 0.8f;

            s2 = temp + -a * OOQDDDQCDQ;
            s3 = y + a * OOQDDDQCDQ;

            s4 = temp + -a * ODCDQOOQQD;
            s5 = y + a * ODCDQOOQQD;

            // Within a node, bj and bk grow by the distance from the node's previous y and temp.
            // The first sample of a later node resets them to the gap from the previous node's
            // last sample. If neither case applies, they keep their incoming values.
            if (keyNode.OCCCDCCOQC.Count != 0)
            {
                bj += Vector3.Distance(y, (Vector3)keyNode.OCCCDCCOQC[keyNode.OCCCDCCOQC.Count - 1]);
                bk += Vector3.Distance(temp, (Vector3)keyNode.OCQQQQDQCC[keyNode.OCQQQQDQCC.Count - 1]);
            }
            else if (keyNodeElement > 0)
            {
                if (ODQDOCOCQQ.Count > 1)
                {
                    OQQOQCDQQO kn = (OQQOQCDQQO)ODQDOCOCQQ[keyNodeElement - 1];

                    if (kn.OCCCDCCOQC.Count > 0)
                    {
                        bj = Vector3.Distance(y, (Vector3)kn.OCCCDCCOQC[kn.OCCCDCCOQC.Count - 1]);
                        bk = Vector3.Distance(temp, (Vector3)kn.OCQQQQDQCC[kn.OCQQQQDQCC.Count - 1]);
                    }
                }
            }

            keyNode.OOOQQCDQQQ.Add(bj);
            keyNode.OCODCODDDD.Add(bk);

            // Every per-sample list gets exactly one entry here, in the same order. The
            // index-based reads in GetFrontVector2, CalcLeftSidewalkPos and CalcRightSidewalkPos
            // depend on this.
            if (ᙃ.Count > 0)
            {
                keyNode.OCCCDCCOQC.Add(y);
                keyNode.OQCDQDOOCC.Add(y);
                keyNode.OCQQQQDQCC.Add(temp);
                keyNode.OODDQQDQOO.Add(temp);

                keyNode.ODDODOOODD.Add(rsP);
                keyNode.OCQCQQODDO.Add(lsP);

                keyNode.rsArray.Add(rshP);
                keyNode.lsArray.Add(lshP);

                keyNode.OCCCDQODDC.Add(right);

                // The node's current li, ri, ls and rs are copied for each sample, so later passes
                // can change one sample's widths without touching the others.
                keyNode.OOCOCQQQDQ.Add(keyNode.ri);
                keyNode.OCCODQODQD.Add(keyNode.li);
                keyNode.lsNodeArray.Add(keyNode.ls);
                keyNode.rsNodeArray.Add(keyNode.rs);

                keyNode.OQCOQDCDCD.Add(z);
                keyNode.ODDDQQCCOQ.Add(s1);

                keyNode.OCCCDCOOOO.Add(s2);
                keyNode.OCCQDDDCDD.Add(s3);

                keyNode.OCCQQOQOCO.Add(s4);
                keyNode.OQOQCDQDOD.Add(s5);

                keyNode.ptsArray.Add(pos);

                keyNode.OQQQOOQCDQ = true;
            }

            ᙄ = pos;
            cs = 7;
            return ᙄ;
        }

        // Builds the triangle index lists of the road mesh.
        public void OOQQQDCCQO()
        {

            // Clear lists.
            ak.Clear();
            al.Clear();
            am.Clear();
            an.Clear();
            aq.Clear();
            au.Clear();

            // Initialize variables.
            int aCount = 0;
            // index is the step to the next sample's vertex block, and division is the number of
            // vertices per sample in the an and aw grids.
            int index = 1;
            int division = 4;

            // aCount numbers the samples of all nodes in sequence by counting OCQQQQDQCC entries.
            // Triangles start at the second sample, and each one joins sample aCount - 1 or aCount
            // to its neighbour.
            ah = ODQDOCOCQQ.Count;

            for (int i = 0; i < ODQDOCOCQQ.Count; i++)
            {

                OQQOQCDQQO keyNode = (OQQOQCDQQO)ODQDOCOCQQ[i];

                for (int j = 0; j < keyNode.OCQQQQDQCC.Count; j++)
                {
                    if (aCount > 0)
                    {
                        bool inLoop = true;

                        // The extra lists are filled only for nodes with renderFlag false, for
                        // nodes with OODCODDQOO set, or whenever dd is set.
                        if (keyNode.renderFlag == false || keyNode.OODCODDQOO == true || dd == true)
                        {
                            if (keyNode.OODCODDQOO == true && dd == false)
                            {
                                // When dd is false, a node with OODCODDQOO set must have
                                // neighbours on both sides. Its last sample is skipped if the
                                // previous node has renderFlag false, and its first sample if the
                                // next node has.
                                OQQOQCDQQO prevKeyNode = (OQQOQCDQQO)ODQDOCOCQQ[i - 1];
                                OQQOQCDQQO nextKeyNode = (OQQOQCDQQO)ODQDOCOCQQ[i + 1];

                                if ((prevKeyNode.renderFlag == false && j == keyNode.OCQQQQDQCC.Count - 1) ||
                                (nextKeyNode.renderFlag == false && j == 0))
                                {
                                    inLoop = false;
                                }
                            }

                            if (inLoop == true)
                            {
                                if (keyNode.OODCODDQOO == false)
                                {
                                    // This uses the same two-vertex strip as ak; for example,
                                    // aCount 3 gives 4,5,6 and 7,6,5.
                                    am.Add(aCount * 2 - 2);
                                    am.Add(aCount * 2 - 1);
                                    am.Add(aCount * 2);

                                    am.Add(aCount * 2 + 1);
                                    am.Add(aCount * 2);
                                    am.Add(aCount * 2 - 1);

                                    // OdQODQOD is set to 2 further down in this same loop. Before
                                    // that assignment first runs, this loop uses the field's
                                    // incoming value; after it, the loop makes two quads.
                                    for (int m = 0; m < OdQODQOD; m++)
                                    {
                                        an.Add(aCount * division + m);
                                        an.Add(aCount * division + m + 1);
                                        an.Add((aCount + index) * division + m + 1);

                                        an.Add((aCount + index) * division + m);
                                        an.Add(aCount * division + m);
                                        an.Add((aCount + index) * division + m + 1);
                                    }
                                }

                                au.Add(aCount * 2 - 2);
                                au.Add(aCount * 2 - 1);
                                au.Add(aCount * 2);

                                au.Add(aCount * 2 + 1);
                                au.Add(aCount * 2);
                                au.Add(aCount * 2 - 1);

                                aq.Add(aCount * 2 - 2);
                                aq.Add(aCount * 2 - 1);
                                aq.Add(aCount * 2);

                                aq.Add(aCount * 2 + 1);
                                aq.Add(aCount * 2);
                                aq.Add(aCount * 2 - 1);

                                // aw uses four vertices per sample and three quads between samples
                                // aCount and aCount + 1; for example, aCount 1 and m 0 give 4,5,9
                                // and 8,4,9.
                                for (int m = 0; m < 3; m++)
                                {
                                    aw.Add(aCount * division + m);
                                    aw.Add(aCount * division + m + 1);
                                    aw.Add((aCount + index) * division + m + 1);

                                    aw.Add((aCount + index) * division + m);
                                    aw.Add(aCount * division + m);
                                    aw.Add((aCount + index) * division + m + 1);
                                }
                            }
                        }

                        // Add road mesh and road backsides.
                        ak.Add(aCount * 2 - 2);
                        // With aCount 1 the triangles are 0,1,2 and 3,2,1, so sample k owns
                        // vertices 2k and 2k + 1.
                        ak.Add(aCount * 2 - 1);
                        ak.Add(aCount * 2);

                        ak.Add(aCount * 2 + 1);
                        ak.Add(aCount * 2);
                        ak.Add(aCount * 2 - 1);

                        // With OdQODQOD at 2, al gets one quad between samples aCount and aCount +
                        // 1; for example, aCount 1 gives 2,3,5 and 4,2,5.
                        OdQODQOD = 2;
                        for (int m = 0; m < OdQODQOD - 1; m++)
                        {
                            al.Add(aCount * OdQODQOD + m);
                            al.Add(aCount * OdQODQOD + m + 1);
                            al.Add((aCount + index) * OdQODQOD + m + 1);

                            al.Add((aCount + index) * OdQODQOD + m);
                            al.Add(aCount * OdQODQOD + m);
                            al.Add((aCount + index) * OdQODQOD + m + 1);
                        }

                    }
                    aCount++;
                }
            }

            // OOCOQCCCDQ is called only when more than two samples were counted.
            if (aCount > 2)
            {
                OOCOQCCCDQ();
            }
        }

    }
}
