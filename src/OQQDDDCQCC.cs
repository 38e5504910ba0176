/*
 * Holds the editable state of one node in a chain of road markers: its position, its bank, indent,
 * terrain and surface widths, and a list of nearby nodes that follow its edits with falloff.
 * ODDOCOQDDQ fills OCDDQCODCD with indices into the owner's node list OCOOQQQQQC. It walks
 * forward, backward or both along the chain until the summed distance passes a limit, and gives
 * each node it reaches a weight OCQOQQCDCQPerc. The move and width methods change this node
 * directly and then call a weighted variant on each listed neighbour, which scales the same input
 * by its own weight. The main methods then report to the owner through OQCCQOCQCO, OCCODCOQCO or
 * ODDOCCQCQD. The list changes only when the search runs, so neighbours always come from its last
 * run.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EasyRoads3D
{
    public class OQQDDDCQCC
    {
        /// <summary>
        /// Index of this node in the owner's OCOOQQQQQC list; the search starts walking from here
        /// and skips this index when resetting other nodes.
        /// </summary>
        public int num = 0;
        public float tension = 0.5f;
        public bool selected = false;
        /// <summary>
        /// Used with GameObject.Find to reach the scene object whose transform and renderer colour
        /// mirror this node, so it must match that object's name.
        /// </summary>
        public string name;
        /// <summary>
        /// Selection mode string; OODCCDDDOD copies it to the owner's OQODODCCDO, which the width
        /// methods test to decide which width to change.
        /// </summary>
        public string sT = "position";
        public Vector3 position;
        /// <summary>
        /// Copy of position taken after a committed move; ODCOQCCOCQ leaves it alone while lockFlag
        /// is true.
        /// </summary>
        public Vector3 tempPosition;
        public float tempFloat;
        /// <summary>
        /// ri and li never go below the owner's ODCCDQOQQD after any method here sets them.
        /// </summary>
        public float ri;
        public float li; // indent
        /// <summary>
        /// Indices of neighbour nodes found by the last ODDOCOQDDQ call. Forward and backward walks
        /// cover disjoint ranges and skip num, so an index appears at most once.
        /// </summary>
        public List<int> OCDDQCODCD = new List<int>();
        /// <summary>
        /// Change in ri recorded by the decal-width sliders.
        /// </summary>
        public float ODQOCQCCQD;
        public List<float> OOCOCDDOOQ = new List<float>();
        /// <summary>
        /// Change in li recorded by the indent-width sliders.
        /// </summary>
        public float OOQDQCCCQC;
        public List<float> OOOQQQDCOQ = new List<float>();
        public List<Vector3> ODODOQODOQ = new List<Vector3>();
        public List<Vector3> OCQOQQOOOO = new List<Vector3>();
        public List<float> OCQQQCCDOO = new List<float>();
        public List<Vector3> OOQDCDDOOQ = new List<Vector3>();
        public List<Vector3> OCOODODQDD = new List<Vector3>();
        public List<float> ODDCCQODCO = new List<float>();
        public List<Vector3> OCCDCODQQD = new List<Vector3>();
        public List<Vector3> ODCOOCCCQC = new List<Vector3>();
        public List<Vector3> rsArray = new List<Vector3>();
        public List<Vector3> lsArray = new List<Vector3>();
        public List<float> lsNodeArray = new List<float>();
        public List<float> rsNodeArray = new List<float>();
        public List<float> rsFloatArray = new List<float>();
        public List<float> lsFloatArray = new List<float>();
        /// <summary>
        /// rt and lt are held within 0 to the owner's OQDQQDDCQQ minus 1 by the terrain methods.
        /// </summary>
        public float rt; // terrain width
        /// <summary>
        /// Last change applied to rt; ODCQDOQCOC sets it to the whole rt instead.
        /// </summary>
        public float OCQQOCODQC;
        public float lt; // terrain width
        /// <summary>
        /// Last change applied to lt; ODCQDOQCOC sets it to the whole lt instead.
        /// </summary>
        public float OCOQQOOODO;
        public float rs; // surface width
        /// <summary>
        /// Lower bound for rs in every surface-right method.
        /// </summary>
        public float OCQCDOQDQO;
        public float ls; // surface width
        /// <summary>
        /// Lower bound for ls in every surface-left method.
        /// </summary>
        public float OCDOQQCCCD;
        /// <summary>
        /// Flag passed to the last search; false means no neighbours were collected.
        /// </summary>
        public bool OCQOQQCDCQ = false;
        /// <summary>
        /// maxDistance passed to the last search.
        /// </summary>
        public float OQCCQQCCQQ = 0f;
        /// <summary>
        /// Falloff weight from 0 to 1 set by ODQQOOCDDD as 1 minus the fraction of the search
        /// distance; the weighted methods multiply their input by it.
        /// </summary>
        public float OCQOQQCDCQPerc = 0f;
        public Transform object1;
        public Transform object2;
        public bool OQQDQDCCOO = false;
        public List<float> rightSurfaceFloatArray = new List<float>();
        public List<float> leftSurfaceFloatArray = new List<float>();
        public List<Vector3> OQCQQCCQQD = new List<Vector3>();
        public List<Vector3> OOOCCDQDQD = new List<Vector3>();
        public List<Vector3> OOOODDDDQD = new List<Vector3>();
        public List<Vector3> OCQQDOOQOO = new List<Vector3>();
        public List<Vector3> OOOOQDODCO = new List<Vector3>();
        public List<Vector3> OQQQDQCCOD = new List<Vector3>();
        public List<Vector3> ptsArray = new List<Vector3>();
        public List<Vector3> OCOQCCOCQO = new List<Vector3>();
        public float floorDepth = 2f;
        public float waterLevel = -0.5F;
        public bool lockWaterLevel = true;
        public bool paramChanged = false;
        public bool paramAction = false;
        public bool renderFlag;
        public bool OQOQQDQOQC = false;

        /// <summary>
        /// Owner that holds the node list, the mode string and the limits these methods read.
        /// </summary>
        public OQQOQDQOQD OQDOOCCQDO;
        /// <summary>
        /// Colour built by ODQQOOCDDD or OODDOOOQCD and assigned to the handle object's material.
        /// </summary>
        Color handleColor;
        RaycastHit hitInfo;

        public bool newSegment = false;
        public bool tunnelFlag = false;
        public int objectType = 0;
        public bool sharpCorner = false;

        void PrepareChange()
        {
            
        }

        /// <summary>
        /// Moves this node and its scene object to pos, then moves each neighbour by the same
        /// offset times its weight. For example, offset (2,0,0) moves a neighbour of weight 0.25 by
        /// (0.5,0,0). Finally it reports this node and the list to the owner.
        /// </summary>
        public void OQDCOQCCOD(Vector3 pos)
        {
            // The offset must be taken before position is overwritten, or it would always be zero.
            Vector3 offset = pos - position;
            position = pos;
            tempPosition = position;
            GameObject.Find(name).transform.position = position;
            PrepareChange();

            if (OCDDQCODCD.Count > 0)
            {
                OQQDDDCQCC thisNode;
                foreach (int numIndice in OCDDQCODCD)
                {
                    thisNode = OQDOOCCQDO.OCOOQQQQQC[numIndice];
                    thisNode.ODQDQQDDOQ(offset);
                }
            }
            OQDOOCCQDO.OQCCQOCQCO(num, OCDDQCODCD);
        }

        /// <summary>
        /// Same move as OQDCOQCCOD but the node's own scene object is not moved. While lockFlag is
        /// true the owner is not told and tempPosition keeps its earlier value.
        /// </summary>
        public void ODCOQCCOCQ(Vector3 pos, bool lockFlag)
        {
            Vector3 offset = pos - position;
            position = pos;
            PrepareChange();

            if (OCDDQCODCD.Count > 0)
            {
                OQQDDDCQCC thisNode;
                foreach (int numIndice in OCDDQCODCD)
                {
                    thisNode = OQDOOCCQDO.OCOOQQQQQC[numIndice];
                    thisNode.ODQDQQDDOQ(offset);
                }
            }
            if (!lockFlag)
            {
                OQDOOCCQDO.OQCCQOCQCO(num, OCDDQCODCD);
                tempPosition = position;
            }
        }

        public void OQDDDCOQQC()
        {
        }

        /// <summary>
        /// Commits a parameter edit: the owner is told only if paramChanged is set, and both flags
        /// are cleared either way.
        /// </summary>
        public void ODOODCQDDC()
        {
            PrepareChange();
            if (paramChanged)
            {
                OQDOOCCQDO.OQCCQOCQCO(num, OCDDQCODCD);
            }
            paramAction = false;
            paramChanged = false;
        }

        // widen the road for riverbank or surface
        public void OQOQOCDOOD(float dist)
        {
            // Each block tests the owner's mode string against a different literal, so at most one
            // width changes per call.
            PrepareChange();

            if (OQDOOCCQDO.OQODODCCDO == "OQCOOOOOQC")
            {
                // river bank
                ri += dist;
                // Floor at the owner's minimum, so a shrink by a large negative dist stops there.
                if (ri < OQDOOCCQDO.ODCCDQOQQD)
                {
                    ri = OQDOOCCQDO.ODCCDQOQQD;
                }
            }
            if (OQDOOCCQDO.OQODODCCDO == "OODDODQCQD")
            {
                // river indent
                li += dist;
                if (li < OQDOOCCQDO.ODCCDQOQQD)
                {
                    li = OQDOOCCQDO.ODCCDQOQQD;
                }
            }
            // Terrain right is held between 0 and OQDQQDDCQQ minus 1. With limit 20 and rt 18,
            // dist 3 gives 21, so the last branch sets rt to 19 and trims dist to 1, and
            // neighbours below then receive the trimmed 1.
            if (OQDOOCCQDO.OQODODCCDO == "OQODCQOQQO")
            {
                // terrain right
                if (rt + dist < 0)
                { // +dist because dist is negative
                    OCQQOCODQC = -rt;
                    rt = 0f;
                }
                else if (rt + dist < OQDOOCCQDO.OQDQQDDCQQ - 1)
                {
                    OCQQOCODQC = dist;
                    rt = rt + dist;
                }
                else
                {
                    OCQQOCODQC = OQDOOCCQDO.OQDQQDDCQQ - 1 - rt;
                    dist = OQDOOCCQDO.OQDQQDDCQQ - 1 - rt;
                    rt = OQDOOCCQDO.OQDQQDDCQQ - 1;
                }
            }
            // Terrain left follows the same three cases as terrain right, on lt and OCOQQOOODO.
            if (OQDOOCCQDO.OQODODCCDO == "OOOQQDQODC")
            {
                // terrain left
                if (lt + dist < 0)
                { // +dist because dist is negative
                    OCOQQOOODO = -lt;
                    lt = 0f;
                }
                else if (lt + dist < OQDOOCCQDO.OQDQQDDCQQ - 1)
                {
                    OCOQQOOODO = dist;
                    lt = lt + dist;
                }
                else
                {
                    OCOQQOOODO = OQDOOCCQDO.OQDQQDDCQQ - 1 - lt;
                    dist = OQDOOCCQDO.OQDQQDDCQQ - 1 - lt;
                    lt = OQDOOCCQDO.OQDQQDDCQQ - 1;
                }
            }
            if (OQDOOCCQDO.OQODODCCDO == "OCODCCQOQQ")
            {
                // surface right
                rs += dist;
                if (rs < OCQCDOQDQO) { rs = OCQCDOQDQO; };
            }
            if (OQDOOCCQDO.OQODODCCDO == "OODOQDCODQ")
            {
                // surface left
                ls += dist;
                if (ls < OCDOQQCCCD) { ls = OCDOQQCCCD; };
            }

            // In the terrain modes the owner is notified before the neighbours are updated; the
            // other modes notify after the neighbour loop below.
            if (OQDOOCCQDO.OQODODCCDO == "OOOQQDQODC")
            {
                OQDOOCCQDO.OCCODCOQCO(this, OCDDQCODCD, 0, 0);
                OOOOOOQQQQ();
            }
            if (OQDOOCCQDO.OQODODCCDO == "OQODCQOQQO")
            {
                OQDOOCCQDO.OCCODCOQCO(this, OCDDQCODCD, 0, 1);
                OOOOOOQQQQ();
            }

            // Each neighbour applies dist scaled by its own weight through OCOOCQCDOC.
            if (OCDDQCODCD.Count > 0)
            {
                OQQDDDCQCC thisNode;
                foreach (int numIndice in OCDDQCODCD)
                {
                    thisNode = OQDOOCCQDO.OCOOQQQQQC[numIndice];
                    thisNode.OCOOCQCDOC(dist);
                }
            }

            if (OQDOOCCQDO.OQODODCCDO == "OQCOOOOOQC") OQDOOCCQDO.OCCODCOQCO(this, OCDDQCODCD, 1, 1); // river right
            if (OQDOOCCQDO.OQODODCCDO == "OODDODQCQD") OQDOOCCQDO.OCCODCOQCO(this, OCDDQCODCD, 1, 0); // river left
            if (OQDOOCCQDO.OQODODCCDO == "OCODCCQOQQ") OQDOOCCQDO.OCCODCOQCO(this, OCDDQCODCD, 2, 1); // surface right
            if (OQDOOCCQDO.OQODODCCDO == "OODOQDCODQ") OQDOOCCQDO.OCCODCOQCO(this, OCDDQCODCD, 2, 0); // surface left

            // Runs at the end of every call, whatever the mode.
            OQDOOCCQDO.ODDOCCQCQD();
        }

        // widen the road for riverbank or surface, only for affected roads
        public void OCOOCQCDOC(float dist)
        {
            // Neighbour version of OQOQOCDOOD: each change is dist times this node's weight, with
            // the same floors and limits. For example, dist 4 and weight 0.5 add 2 to ri. It
            // neither walks its own list nor notifies the owner.
            PrepareChange();

            if (OQDOOCCQDO.OQODODCCDO == "OQCOOOOOQC")
            {
                // river bank
                ri += dist * OCQOQQCDCQPerc;
                if (ri < OQDOOCCQDO.ODCCDQOQQD)
                {
                    ri = OQDOOCCQDO.ODCCDQOQQD;
                }
            }
            if (OQDOOCCQDO.OQODODCCDO == "OODDODQCQD")
            {
                // river indent
                li += dist * OCQOQQCDCQPerc;
                if (li < OQDOOCCQDO.ODCCDQOQQD)
                {
                    li = OQDOOCCQDO.ODCCDQOQQD;
                }
            }
            // Same terrain bounds as in OQOQOCDOOD, but tested against the weighted amount.
            if (OQDOOCCQDO.OQODODCCDO == "OQODCQOQQO")
            {
                // terrain right
                if (rt + dist * OCQOQQCDCQPerc < 0)
                { // +dist because dist is negative
                    OCQQOCODQC = -rt;
                    rt = 0f;
                }
                else if (rt + dist * OCQOQQCDCQPerc < OQDOOCCQDO.OQDQQDDCQQ - 1)
                {
                    OCQQOCODQC = dist * OCQOQQCDCQPerc;
                    rt = rt + dist * OCQOQQCDCQPerc;
                }
                else
                {
                    OCQQOCODQC = OQDOOCCQDO.OQDQQDDCQQ - 1 - rt;
                    rt = OQDOOCCQDO.OQDQQDDCQQ - 1;
                    dist = OQDOOCCQDO.OQDQQDDCQQ - 1 - rt;
                }
            }

            if (OQDOOCCQDO.OQODODCCDO == "OOOQQDQODC")
            {
                // terrain left
                if (lt + dist * OCQOQQCDCQPerc < 0)
                { // +dist because dist is negative
                    OCOQQOOODO = -lt;
                    lt = 0f;
                }
                else if (lt + dist * OCQOQQCDCQPerc < OQDOOCCQDO.OQDQQDDCQQ - 1)
                {
                    OCOQQOOODO = dist * OCQOQQCDCQPerc;
                    lt = lt + dist * OCQOQQCDCQPerc;
                }
                else
                {
                    OCOQQOOODO = OQDOOCCQDO.OQDQQDDCQQ - 1 - lt;
                    lt = OQDOOCCQDO.OQDQQDDCQQ - 1;
                    dist = OQDOOCCQDO.OQDQQDDCQQ - 1 - lt;
                }
            }

            if (OQDOOCCQDO.OQODODCCDO == "OCODCCQOQQ")
            {
                // surface right
                rs += dist * OCQOQQCDCQPerc;
                if (rs < OCQCDOQDQO) { rs = OCQCDOQDQO; };
            }
            if (OQDOOCCQDO.OQODODCCDO == "OODOQDCODQ")
            {
                // surface left
                ls += dist * OCQOQQCDCQPerc;
                if (ls < OCDOQQCCCD) { ls = OCDOQQCCCD; };
            }
        }

        // move roadsegment for edit mode or affected roads
        public void ODQDQQDDOQ(Vector3 pos)
        {
            // pos is an offset, not a target: weight 0 leaves the node in place, weight 1 moves it
            // the full offset.
            position = position + (pos * OCQOQQCDCQPerc);
            tempPosition = position;
            GameObject.Find(name).transform.position = position;
        }

        // slider for decal width
        public void OOQDOCCOQD(float l)
        {
            PrepareChange();
            float oldRi = ri;
            ri = l;
            if (l < OQDOOCCQDO.ODCCDQOQQD)
            {
                ODQOCQCCQD = ri - OQDOOCCQDO.ODCCDQOQQD;
                ri = OQDOOCCQDO.ODCCDQOQQD;
            }
            else
            {
                ODQOCQCCQD = l - oldRi;
                ri = l;
            }

            if (OCDDQCODCD.Count > 0)
            {
                OQQDDDCQCC thisNode;
                foreach (int numIndice in OCDDQCODCD)
                {
                    thisNode = OQDOOCCQDO.OCOOQQQQQC[numIndice];
                    // Neighbours receive the raw slider value and scale it by their own weight.
                    thisNode.OOODQCQQCD(l);
                }
            }

            OQDOOCCQDO.OCCODCOQCO(this, OCDDQCODCD, 1, 1);
            OQDOOCCQDO.ODDOCCQCQD();
        }

        // slider for indent width
        public void OCCOCQOCQD(float r)
        {
            // Indent counterpart of OOQDOCCOQD: it sets li, floors it at the same minimum, records
            // the change in OOQDQCCCQC and logs when the floor is hit.
            PrepareChange();
            float oldLi = li;
            li = r;
            if (r < OQDOOCCQDO.ODCCDQOQQD)
            {
                Debug.Log("indent < 1 " + r);
                OOQDQCCCQC = li - OQDOOCCQDO.ODCCDQOQQD;
                li = OQDOOCCQDO.ODCCDQOQQD;
                Debug.Log("li " + li);
            }
            else
            {
                OOQDQCCCQC = r - oldLi;
                li = r;
            }
            if (OCDDQCODCD.Count > 0)
            {
                OQQDDDCQCC thisNode;
                foreach (int numIndice in OCDDQCODCD)
                {
                    thisNode = OQDOOCCQDO.OCOOQQQQQC[numIndice];
                    thisNode.OQODCQODQO(r);
                }
            }
            OQDOOCCQDO.OCCODCOQCO(this, OCDDQCODCD, 1, 0);
            OQDOOCCQDO.ODDOCCQCQD();
        }

        // slider for decal width, only affected roads
        public void OOODQCQQCD(float l)
        {
            // Target for a neighbour is l times its weight; with l 6 and weight 0.5, ri becomes 3.
            // The floor test uses the scaled value.
            float oldRi = ri;
            ri = l;
            if (l * OCQOQQCDCQPerc < OQDOOCCQDO.ODCCDQOQQD)
            {
                ODQOCQCCQD = ri - OQDOOCCQDO.ODCCDQOQQD;
                ri = OQDOOCCQDO.ODCCDQOQQD;
            }
            else
            {
                ODQOCQCCQD = ((l * OCQOQQCDCQPerc) - oldRi);
                ri = l * OCQOQQCDCQPerc;
            }
        }

        // slider for indent width, only affected roads
        public void OQODCQODQO(float r)
        {
            // Indent version of OOODQCQQCD: the target is r times the weight, floored at the same
            // minimum.
            float oldLi = li;
            li = r;
            if (r * OCQOQQCDCQPerc < OQDOOCCQDO.ODCCDQOQQD)
            {
                OOQDQCCCQC = li - OQDOOCCQDO.ODCCDQOQQD;
                li = OQDOOCCQDO.ODCCDQOQQD;
            }
            else
            {
                OOQDQCCCQC = (r * OCQOQQCDCQPerc) - oldLi;
                li = r * OCQOQQCDCQPerc;
            }
        }

        // slider for terrain width
        public void OQDCQDDQOC(float l)
        {
            // Clamps l to 0 through OQDQQDDCQQ minus 1 and records the change. With limit 20, rt 5
            // and l 25, rt becomes 19 and OCQQOCODQC becomes 14. Neighbours get the unclamped l
            // and clamp their own scaled value.
            PrepareChange();
            if (l > OQDOOCCQDO.OQDQQDDCQQ - 1)
            {
                OCQQOCODQC = (OQDOOCCQDO.OQDQQDDCQQ - 1) - rt;
                rt = OQDOOCCQDO.OQDQQDDCQQ - 1;
            }
            else if (l < 0f)
            {
                OCQQOCODQC = -rt;
                rt = 0;
            }
            else
            {
                OCQQOCODQC = l - rt;
                rt = l;
            }

            if (OCDDQCODCD.Count > 0)
            {
                OQQDDDCQCC thisNode;
                foreach (int numIndice in OCDDQCODCD)
                {
                    thisNode = OQDOOCCQDO.OCOOQQQQQC[numIndice];
                    thisNode.ODODCQCCCO(l);
                }
            }

            OQDOOCCQDO.OCCODCOQCO(this, OCDDQCODCD, 0, 1);
            OQDOOCCQDO.ODDOCCQCQD();
            OOOOOOQQQQ();
        }

        public void ODCQDOQCOC()
        {
            // Records the full current widths as the change amounts, as if both had grown from
            // zero.
            OCOQQOOODO = lt;
            OCQQOCODQC = rt;
        }

        // slider for terrain width
        public void OCDDDDDDCQ(float r)
        {
            // Left-side counterpart of OQDCQDDQOC, working on lt and OCOQQOOODO with the same
            // limits.
            PrepareChange();
            if (r > OQDOOCCQDO.OQDQQDDCQQ - 1)
            {
                OCOQQOOODO = (OQDOOCCQDO.OQDQQDDCQQ - 1) - lt;
                lt = OQDOOCCQDO.OQDQQDDCQQ - 1;
            }
            else if (r < 0f)
            {
                OCOQQOOODO = -lt;
                lt = 0;
            }
            else
            {
                OCOQQOOODO = r - lt;
                lt = r;
            }

            if (OCDDQCODCD.Count > 0)
            {
                OQQDDDCQCC thisNode;
                foreach (int numIndice in OCDDQCODCD)
                {
                    thisNode = OQDOOCCQDO.OCOOQQQQQC[numIndice];
                    thisNode.OOCDQQQOQC(r);
                }
            }

            OQDOOCCQDO.OCCODCOQCO(this, OCDDQCODCD, 0, 0);
            OQDOOCCQDO.ODDOCCQCQD();
            OOOOOOQQQQ();
        }

        // slider for terrain width, only affected roads
        public void ODODCQCCCO(float l)
        {
            // Weighted terrain-right set for a neighbour: l 10 with weight 0.3 gives rt 3, within
            // the same 0 to limit-minus-1 range.
            if ((l * OCQOQQCDCQPerc) > OQDOOCCQDO.OQDQQDDCQQ - 1)
            {
                OCQQOCODQC = (OQDOOCCQDO.OQDQQDDCQQ - 1) - rt;
                rt = OQDOOCCQDO.OQDQQDDCQQ - 1;
            }
            else if ((l * OCQOQQCDCQPerc) < 0f)
            {
                OCQQOCODQC = -rt;
                rt = 0;
            }
            else
            {
                OCQQOCODQC = (l * OCQOQQCDCQPerc) - rt;
                rt = l * OCQOQQCDCQPerc;
            }

            OOOOOOQQQQ();
        }

        // slider for terrain width, only affected roads
        public void OOCDQQQOQC(float r)
        {
            // Weighted terrain-left set, with the same range as ODODCQCCCO.
            if ((r * OCQOQQCDCQPerc) > OQDOOCCQDO.OQDQQDDCQQ - 1)
            {
                OCOQQOOODO = (OQDOOCCQDO.OQDQQDDCQQ - 1) - lt;
                lt = OQDOOCCQDO.OQDQQDDCQQ - 1;
            }
            else if ((r * OCQOQQCDCQPerc) < 0f)
            {
                OCOQQOOODO = -lt;
                lt = 0;
            }
            else
            {
                OCOQQOOODO = (r * OCQOQQCDCQPerc) - lt;
                lt = r * OCQOQQCDCQPerc;
            }

            OOOOOOQQQQ();
        }

        // slider for road surface width
        public void ODCCCODODQ(float l)
        {
            // Surface width has only a lower bound here; there is no upper limit.
            PrepareChange();
            rs = l;
            if (rs < OCQCDOQDQO) { rs = OCQCDOQDQO; }

            if (OCDDQCODCD.Count > 0)
            {
                OQQDDDCQCC thisNode;
                foreach (int numIndice in OCDDQCODCD)
                {
                    thisNode = OQDOOCCQDO.OCOOQQQQQC[numIndice];
                    thisNode.OOCOOODOOQ(l);
                }
            }

            OQDOOCCQDO.OCCODCOQCO(this, OCDDQCODCD, 2, 1);
            OQDOOCCQDO.ODDOCCQCQD();
        }

        // slider for road surface width
        public void ODODOODOCD(float r)
        {
            // Left surface counterpart of ODCCCODODQ, floored at OCDOQQCCCD.
            PrepareChange();
            ls = r;
            if (ls < OCDOQQCCCD) { ls = OCDOQQCCCD; }

            if (OCDDQCODCD.Count > 0)
            {
                OQQDDDCQCC thisNode;
                foreach (int numIndice in OCDDQCODCD)
                {
                    thisNode = OQDOOCCQDO.OCOOQQQQQC[numIndice];
                    thisNode.OCQCCDCOCC(r);
                }
            }

            OQDOOCCQDO.OCCODCOQCO(this, OCDDQCODCD, 2, 0);
            OQDOOCCQDO.ODDOCCQCQD();
        }

        public void OOCOOODOOQ(float l)
        {
            // Small weights pull rs toward the floor: l 4 with weight 0.1 gives 0.4, which is
            // raised to OCQCDOQDQO if that is larger.
            rs = l * OCQOQQCDCQPerc;
            if (rs < OCQCDOQDQO) { rs = OCQCDOQDQO; }
        }

        public void OCQCCDCOCC(float r)
        {
            // Same weighting and floor as OOCOOODOOQ, applied to ls.
            ls = r * OCQOQQCDCQPerc;
            if (ls < OCDOQQCCCD) { ls = OCDOQQCCCD; }
        }

        public void OODCCDDDOD(string selType)
        {
            // Sets the mode on this node, on the owner and on each current neighbour, so later
            // width edits all act on the same width.
            sT = selType;
            OQDOOCCQDO.OQODODCCDO = selType;
            if (OCDDQCODCD.Count > 0)
            {
                OQQDDDCQCC thisNode;
                foreach (int numIndice in OCDDQCODCD)
                {
                    thisNode = OQDOOCCQDO.OCOOQQQQQC[numIndice];
                    thisNode.sT = selType;
                }
            }
        }

        public void OQDDDQDCOD()
        {
            // Recolours each current neighbour from its stored weight.
            if (OCDDQCODCD.Count > 0)
            {
                OQQDDDCQCC thisNode;
                foreach (int numIndice in OCDDQCODCD)
                {
                    thisNode = OQDOOCCQDO.OCOOQQQQQC[numIndice];
                    thisNode.OODDOOOQCD();
                }
            }
        }

        // color affected handle
        public void OODDOOOQCD()
        {
            // Red stays 1 while green and blue drop with the weight; weight 0.75 gives (1, 0.25,
            // 0.25). Weight 0 leaves handleColor as it was, but it is still assigned.
            if (OCQOQQCDCQPerc > 0)
            {
                handleColor.r = 1f;
                handleColor.b = 1f - OCQOQQCDCQPerc;
                handleColor.g = 1f - OCQOQQCDCQPerc;
            }
            GameObject.Find(name).GetComponent<Renderer>().material.color = handleColor;
        }

        public void ODQQOOCDDD(float perc, bool updateColor)
        {
            // perc is the fraction of the search distance reached; weight becomes 1 - perc. perc
            // 0.25 gives weight 0.75 and colour (1, 0.25, 0.25), the same colour OODDOOOQCD would
            // build. Only r, g and b are set, so alpha keeps its earlier value.
            if (perc > 0f)
            {
                if (updateColor)
                {
                    handleColor.r = 1f;
                    handleColor.b = perc;
                    handleColor.g = perc;
                }
                OCQOQQCDCQPerc = 1f - perc;
            }
            else
            {
                // perc of zero or less gives weight 0 and, if colouring, plain white.
                if (updateColor){handleColor = Color.white;}
                OCQOQQCDCQPerc = 0f;
            }
            if (updateColor) GameObject.Find(name).GetComponent<Renderer>().material.color = handleColor;
        }

        // search handles
        public void ODDOCOQDDQ(bool flag, int direction, float maxDistance, bool updateMats)
        {
            // The list is cleared first, so neighbours from an earlier search stay listed only if
            // found again.
            OQCCQQCCQQ = maxDistance;
            OCQOQQCDCQ = flag;
            OCDDQCODCD.Clear();

            OQQDDDCQCC thisNode;
            // With flag false, every other node is reset to weight 0 and white, and the list stays
            // empty.
            if (!flag)
            {
                for (int i = 0; i < OQDOOCCQDO.OCOOQQQQQC.Count; i++)
                {
                    if (i != num)
                    {
                        thisNode = OQDOOCCQDO.OCOOQQQQQC[i];
                        thisNode.ODQQOOCDDD(0f, true);
                    }
                }
            }
            else
            {
                float totalLength = 0f;

                // only one or multiple forward
                if (direction < 2)
                {
                    for (int i = num + 1; i < OQDOOCCQDO.OCOOQQQQQC.Count; i++)
                    {
                        thisNode = OQDOOCCQDO.OCOOQQQQQC[i];
                        // totalLength adds up the gaps between consecutive nodes, so it measures the
                        // length along the road from this node.
                        totalLength += Vector3.Distance(OQDOOCCQDO.OCOOQQQQQC[i - 1].position, thisNode.position);
                        // Stops at the first node past the limit, so farther nodes are not visited
                        // and keep their old weights. With nodes 5 apart and a limit of 12, the
                        // next two get weights of about 0.58 and 0.17, and the third, at 15, stops
                        // the walk.
                        if (!(totalLength <= maxDistance)) { break; }
                        thisNode.ODQQOOCDDD(totalLength / maxDistance, updateMats);
                        OCDDQCODCD.Add(i);
                    }
                }
                // only one or multiple backwards
                totalLength = 0f;
                if (direction == 0 || direction == 2)
                {
                    for (int i = num - 1; i >= 0; i--)
                    {
                        thisNode = OQDOOCCQDO.OCOOQQQQQC[i];
                        totalLength += Vector3.Distance(OQDOOCCQDO.OCOOQQQQQC[i + 1].position, thisNode.position);
                        if (!(totalLength <= maxDistance)) { break; }
                        thisNode.ODQQOOCDDD(totalLength / maxDistance, updateMats);
                        OCDDQCODCD.Add(i);
                    }
                }
            }

            // Found neighbours take this node's mode so they respond to the same width edits.
            if (OCDDQCODCD.Count > 0)
            {
                foreach (int numIndice in OCDDQCODCD)
                {
                    thisNode = OQDOOCCQDO.OCOOQQQQQC[numIndice];
                    thisNode.sT = sT;
                }
            }
        }
        public void OOOOOOQQQQ()
        {
        }

        public void ODCDCCCOOD()
        {
        }
    }
}
