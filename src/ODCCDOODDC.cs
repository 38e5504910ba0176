/*
 * Holds the state of one node in the node list kept by the OOQDQODODO object in OQCODQOQOO. That
 * state is the position, right and left indents, tangent positions along the spline and surface
 * heights, each with a temp field that records the last applied change. OCCQCCCCDC picks the
 * neighbouring nodes within a distance along the chain, gives each a weight that falls towards 0
 * with distance, and stores their indices in OQDQCCQOCQ. The setters change this node, pass the
 * same edit scaled by each neighbour's weight to those nodes, and ask the owner to rebuild through
 * OCCOQQQOQC and ODQOOQQQCQ. The owner's OQDQCQCQDD string, set through OCDCDDQCQD, picks which
 * value the relative edits change, and the GameObject found by the node's name mirrors its
 * position and colour.
 */
using System.Collections;
using UnityEngine;

namespace EasyRoads3D
{
    /// <summary>
    /// Instances are reached through the owner's list, so num and OQCODQOQOO must be set before any
    /// method that reads that list or its bounds runs.
    /// </summary>
    public class ODCCDOODDC
    {
        [HideInInspector]
        public int num;			// index of node in every array
        public bool selected;
        /// <summary>
        /// GameObject.Find uses this to reach the scene object; if no object has the name, the
        /// property access on the null result throws, and if several share it Find returns only
        /// one.
        /// </summary>
        public string name;

        public Vector3 position;		// position of node
        /// <summary>
        /// Copied from position after each committed move; OOOQDCCQOO leaves it at the previous
        /// value while lockFlag is true.
        /// </summary>
        public Vector3 tempPosition;
        public float tempFloat;

        // indent values
        public float ri;						// right indent
        public float li;						// left indent
        /// <summary>
        /// Set to the change in ri, or to the requested value minus the owner's minimum when that
        /// minimum clamps it.
        /// </summary>
        public float OQOQQDDOCO = 0.0f;			// temp indent distance
        public float OQQDQDOCQO = 0.0f;			// temp indent distance

        // country style values
        public float tension = 0.5f;
        /// <summary>
        /// Every setter in this class keeps it within 0 to OQCODQOQOO.OCOOCCCCDD - 1.
        /// </summary>
        public float rt;						// right tangent position along spline
        /// <summary>
        /// Holds the step actually applied to rt after clamping, e.g. rt 8, step 3 and bound 10
        /// give 1; OODCCCQOCQ instead copies rt itself in.
        /// </summary>
        public float OQQDQQDDDQ = 0.0f;			// temp country style distance
        public float lt;						// left tangent position along spline
        public float OQDOQDCODC = 0.0f;			// temp country style distance

        // shoulder values
        public float rs;
        /// <summary>
        /// Also acts as the floor for rs: every rs setter raises a smaller result up to this value.
        /// </summary>
        public float OCDDCCDQDO = 0.0f;			// temp shoulder distance
        public float ls;
        public float OQQQQOOCCC = 0.0f;			// temp shoulder distance
        public string sT = "position";			// set mode

        /// <summary>
        /// Holds int indices into OQCODQOQOO.OQQCQCOOCD, rebuilt by OCCQCCCCDC; forward neighbours
        /// come first in ascending order, then backward ones in descending order.
        /// </summary>
        public ArrayList OQDQCCQOCQ = new ArrayList();					// connected nodes with this node

        /// <summary>
        /// Last flag passed to OCCQCCCCDC.
        /// </summary>
        public bool OOQQDQDDOO = false;
        /// <summary>
        /// Last maxDistance passed to OCCQCCCCDC.
        /// </summary>
        public float ODDQDCDQCC = 0.0f;
        /// <summary>
        /// Weight by which this node scales edits passed on from the node that listed it: 1 - dist
        /// / maxDistance when in range, 0 when reset. A node 2 along the chain with maxDistance 8
        /// gets 0.75.
        /// </summary>
        public float OOQQDQDDOOPerc = 0.0f;

        // docked nodes
        public Transform object1;
        public Transform object2;

        // spline update vars
        public bool OOOCDCQDOC = false;
        public ArrayList OCDDQQOCDC = new ArrayList();
        public ArrayList OOQCDCOQQQ = new ArrayList();
        public ArrayList OODCQQQQQC = new ArrayList();
        public ArrayList OQDQDCOQCQ = new ArrayList();
        public ArrayList ODCCODDODQ = new ArrayList();
        public ArrayList OCCCOQDQDQ = new ArrayList();
        public ArrayList OOCDCDDDOC = new ArrayList();
        public ArrayList ODOQDDDQDD = new ArrayList();
        public ArrayList ODQCDCQQQC = new ArrayList();
        public ArrayList OCOCCCQQQD = new ArrayList();

        // shoulder update
        public ArrayList rsArray = new ArrayList();
        public ArrayList lsArray = new ArrayList();
        public ArrayList lsNodeArray = new ArrayList();
        public ArrayList rsNodeArray = new ArrayList();
        public ArrayList lsFloatArray = new ArrayList();
        public ArrayList rsFloatArray = new ArrayList();
        public ArrayList rightSurfaceFloatArray = new ArrayList();
        public ArrayList leftSurfaceFloatArray = new ArrayList();

        // for updates
        public bool paramChanged = false;
        public bool paramAction = false;
        public bool renderFlag = false;
        public bool OQOODQDDDO = false;
        public ArrayList OQDQCCQDQQ = new ArrayList();
        public ArrayList OQDDOOQDOD = new ArrayList();
        public ArrayList ptsArray = new ArrayList();
        public ArrayList OOODDODQDC = new ArrayList();
        public ArrayList OCCOOOOCOD = new ArrayList();
        public ArrayList OCCQQOQQCC = new ArrayList();
        public ArrayList ODODCQOCOD = new ArrayList();
        public ArrayList OOOQODQQQC = new ArrayList();
        
        /// <summary>
        /// Owner holding the node list, the edit-mode string and the indent and tangent bounds;
        /// must be assigned before any setter runs.
        /// </summary>
        public OOQDQODODO OQCODQOQOO;        

        /// <summary>
        /// The default Color has all channels zero until OQQQDQDDCD sets it; OCDQDCQQCQ applies it
        /// as stored when the weight is zero.
        /// </summary>
        Color nodeColor;							// node color
        RaycastHit hitInfo;

        /// <summary>
        /// Copies arr1 into the first arr1.Count slots of arr by index and leaves later slots
        /// unchanged; arr must already hold that many elements, since the ArrayList indexer cannot
        /// grow the list and throws instead.
        /// </summary>
        public void OQCOQODQCD(ArrayList arr, ArrayList arr1)
        {
            for (int i = 0; i < arr1.Count; i++)
            {
                arr[i] = arr1[i];
            }
        }

        /// <summary>
        /// Has an empty body, so the calls to it from the setters have no effect here.
        /// </summary>
        void PrepareUpdate()
        {
        }

        /// <summary>
        /// Commits a move: each listed neighbour shifts by the same delta times its weight, then
        /// the owner gets this node's index and the neighbour list. Moving from (0,0,0) to (0,4,0)
        /// raises a neighbour of weight 0.5 by 2.
        /// </summary>
        public void OCCODOOCQO(Vector3 pos)
        {
            Vector3 delta = pos - position;
            position = pos;
            tempPosition = position;
            GameObject.Find(name).transform.position = position;
            PrepareUpdate();
            if (OQDQCCQOCQ.Count > 0)
            {
                foreach (int I in OQDQCCQOCQ)
                {
                    ODCCDOODDC node = (ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[I];
                    node.OCDQQCCQCQ(delta);
                }
            }
            OQCODQOQOO.OOOQCCOOCO(num, OQDQCCQOCQ);
        }

        /// <summary>
        /// Shifts neighbours like OCCODOOCQO but does not move this node's scene object. With
        /// lockFlag true the owner is not notified and tempPosition keeps the last committed
        /// position.
        /// </summary>
        public void OOOQDCCQOO(Vector3 pos, bool lockFlag)
        {
            Vector3 delta = pos - position;
            position = pos;
            PrepareUpdate();
            if (OQDQCCQOCQ.Count > 0)
            {
                foreach (int I in OQDQCCQOCQ)
                {
                    ODCCDOODDC node = (ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[I];
                    node.OCDQQCCQCQ(delta);
                }
            }
            if (!lockFlag)
            {
                OQCODQOQOO.OOOQCCOOCO(num, OQDQCCQOCQ);
                tempPosition = position;
            }
        }

        public void OCCDQQOQOO()
        {
        }

        /// <summary>
        /// Notifies the owner only when paramChanged was set, then clears both flags either way.
        /// </summary>
        public void OODDCQOODD()
        {
            PrepareUpdate();
            if (paramChanged) OQCODQOQOO.OOOQCCOOCO(num, OQDQCCQOCQ);
            paramAction = false;
            paramChanged = false;
        }

        // for every param
        public void OODOQQOQCQ(float dist)
        {
            // Applies a relative step to the value the owner's mode string selects, clamps it,
            // passes the step to the neighbours and asks the owner to rebuild. For tangents the
            // owner call with codes 0,0 or 0,1 comes before the neighbours change; for indents and
            // shoulders it comes after, with first code 1 or 2.
            PrepareUpdate();
            // Indents have only a lower bound, the owner's OOQCCOOQQQ; a step that goes below it
            // sets the indent to that value.
            if (OQCODQOQOO.OQDQCQCQDD == "ODDCCQOCCC") { ri += dist; if (ri < OQCODQOQOO.OOQCCOOQQQ) { ri = OQCODQOQOO.OOQCCOOQQQ; } }
            if (OQCODQOQOO.OQDQCQCQDD == "OCQOQOQOCC") { li += dist; if (li < OQCODQOQOO.OOQCCOOQQQ) { li = OQCODQOQOO.OOQCCOOQQQ; } }
            // With bound OCOOCCCCDD 10, rt 8 and dist 3, the upper branch sets the temp step and
            // dist to 1 and rt to 9, so neighbours receive only the part that fit; the lower
            // branch records -rt and leaves dist as it was.
            if (OQCODQOQOO.OQDQCQCQDD == "OCCCCCDOCC") { if (rt + dist < 0) { OQQDQQDDDQ = -rt; rt = 0; } else if (rt + dist < OQCODQOQOO.OCOOCCCCDD - 1) { OQQDQQDDDQ = dist; rt += dist; } else { OQQDQQDDDQ = OQCODQOQOO.OCOOCCCCDD - 1 - rt; dist = OQCODQOQOO.OCOOCCCCDD - 1 - rt; rt = OQCODQOQOO.OCOOCCCCDD - 1; } }
            if (OQCODQOQOO.OQDQCQCQDD == "OCODDCCCQC") { if (lt + dist < 0) { OQDOQDCODC = -lt; lt = 0; } else if (lt + dist < OQCODQOQOO.OCOOCCCCDD - 1) { OQDOQDCODC = dist; lt += dist; } else { OQDOQDCODC = OQCODQOQOO.OCOOCCCCDD - 1 - lt; dist = OQCODQOQOO.OCOOCCCCDD - 1 - lt; lt = OQCODQOQOO.OCOOCCCCDD - 1; } }
            // Shoulder values are floored by this node's own OCDDCCDQDO and OQQQQOOCCC, not by an
            // owner bound.
            if (OQCODQOQOO.OQDQCQCQDD == "OCDQCODCOD") { rs += dist; if (rs < OCDDCCDQDO) { rs = OCDDCCDQDO; } }
            if (OQCODQOQOO.OQDQCQCQDD == "OOOQOOQQOQ") { ls += dist; if (ls < OQQQQOOCCC) { ls = OQQQQOOCCC; } }
            // OQODCCDQQC has an empty body here, so only the owner call acts.
            if (OQCODQOQOO.OQDQCQCQDD == "OCODDCCCQC") { OQCODQOQOO.OCCOQQQOQC(this, OQDQCCQOCQ, 0, 0); OQODCCDQQC(); }
            if (OQCODQOQOO.OQDQCQCQDD == "OCCCCCDOCC") { OQCODQOQOO.OCCOQQQOQC(this, OQDQCCQOCQ, 0, 1); OQODCCDQQC(); }
            // Each neighbour applies the possibly reduced dist through OCQCQODDDC, which reads the
            // same mode string and scales by its own weight.
            if (OQDQCCQOCQ.Count > 0)
            {
                foreach (int I in OQDQCCQOCQ)
                {
                    ODCCDOODDC node = (ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[I];
                    node.OCQCQODDDC(dist);
                }
            }
            if (OQCODQOQOO.OQDQCQCQDD == "ODDCCQOCCC") { OQCODQOQOO.OCCOQQQOQC(this, OQDQCCQOCQ, 1, 1); }
            if (OQCODQOQOO.OQDQCQCQDD == "OCQOQOQOCC") { OQCODQOQOO.OCCOQQQOQC(this, OQDQCCQOCQ, 1, 0); }
            if (OQCODQOQOO.OQDQCQCQDD == "OCDQCODCOD") { OQCODQOQOO.OCCOQQQOQC(this, OQDQCCQOCQ, 2, 1); }
            if (OQCODQOQOO.OQDQCQCQDD == "OOOQOOQQOQ") { OQCODQOQOO.OCCOQQQOQC(this, OQDQCCQOCQ, 2, 0); }
            // Runs after every step, even when the mode string matched none of the cases above.
            OQCODQOQOO.ODQOOQQQCQ();
        }

        // for every param of connected nodes
        public void OCQCQODDDC(float dist)
        {
            // Neighbour version of OODOQQOQCQ: every case scales dist by this node's weight, so a
            // weight of 0 changes nothing beyond clamping. It touches no other node and makes no
            // owner call.
            PrepareUpdate();
            if (OQCODQOQOO.OQDQCQCQDD == "ODDCCQOCCC") { ri += dist * OOQQDQDDOOPerc; if (ri < OQCODQOQOO.OOQCCOOQQQ) ri = OQCODQOQOO.OOQCCOOQQQ; }
            if (OQCODQOQOO.OQDQCQCQDD == "OCQOQOQOCC") { li += dist * OOQQDQDDOOPerc; if (li < OQCODQOQOO.OOQCCOOQQQ) li = OQCODQOQOO.OOQCCOOQQQ; }
            // The bounds test uses the scaled step. Inside the range, rt grows by the scaled
            // step, which the temp value also records.
            if (OQCODQOQOO.OQDQCQCQDD == "OCCCCCDOCC") { if (rt + (dist * OOQQDQDDOOPerc) < 0) { OQQDQQDDDQ = -rt; rt = 0; } else if (rt + (dist * OOQQDQDDOOPerc) < OQCODQOQOO.OCOOCCCCDD - 1) { OQQDQQDDDQ = dist * OOQQDQDDOOPerc; rt += dist * OOQQDQDDOOPerc; } else { OQQDQQDDDQ = OQCODQOQOO.OCOOCCCCDD - 1 - rt; rt = OQCODQOQOO.OCOOCCCCDD - 1; dist = OQCODQOQOO.OCOOCCCCDD - 1 - rt; } }
            if (OQCODQOQOO.OQDQCQCQDD == "OCODDCCCQC") { if (lt + (dist * OOQQDQDDOOPerc) < 0) { OQDOQDCODC = -lt; lt = 0; } else if (lt + (dist * OOQQDQDDOOPerc) < OQCODQOQOO.OCOOCCCCDD - 1) { OQDOQDCODC = dist * OOQQDQDDOOPerc; lt += dist * OOQQDQDDOOPerc; } else { OQDOQDCODC = OQCODQOQOO.OCOOCCCCDD - 1 - lt; lt = OQCODQOQOO.OCOOCCCCDD - 1; dist = OQCODQOQOO.OCOOCCCCDD - 1 - lt; } }
            // A step of 2 at weight 0.25 raises rs by 0.5, then the floor applies.
            if (OQCODQOQOO.OQDQCQCQDD == "OCDQCODCOD") { rs += dist * OOQQDQDDOOPerc; if (rs < OCDDCCDQDO) rs = OCDDCCDQDO; }
            if (OQCODQOQOO.OQDQCQCQDD == "OOOQOOQQOQ") { ls += dist * OOQQDQDDOOPerc; if (ls < OQQQQOOCCC) ls = OQQQQOOCCC; }
        }

        // position
        public void OCDQQCCQCQ(Vector3 pos)
        {
            // Adds only the weighted share of the delta, so a node of weight 0 stays put, though
            // its scene object is still set to the unchanged position.
            position += pos * OOQQDQDDOOPerc;
            tempPosition = position;
            GameObject.Find(name).transform.position = position;
        }

        // right indent
        public void OCCOOCCQQO(float l)
        {
            // Sets an absolute right indent, clamped below by OOQCCOOQQQ, and passes the same
            // absolute l to each neighbour, which scales it by its weight instead of adding the
            // change.
            PrepareUpdate();
            float oldRi = ri;
            ri = l;
            if (l < OQCODQOQOO.OOQCCOOQQQ)
            {
                // Here ri still equals l, so the temp value records how far l fell below the
                // minimum, e.g. l 0.5 with minimum 1 gives -0.5, not the change from oldRi.
                OQOQQDDOCO = ri - OQCODQOQOO.OOQCCOOQQQ;
                ri = OQCODQOQOO.OOQCCOOQQQ;
            }
            else
            {
                OQOQQDDOCO = l - oldRi;
                ri = l;
            }
            if (OQDQCCQOCQ.Count > 0)
            {
                foreach (int I in OQDQCCQOCQ)
                {
                    ODCCDOODDC node = (ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[I];
                    node.OOCQQDOCCO(l);
                }
            }
            // Called after the neighbours with codes 1,1, the same codes a right-indent step in
            // OODOQQOQCQ uses.
            OQCODQOQOO.OCCOQQQOQC(this, OQDQCCQOCQ, 1, 1);
            OQCODQOQOO.ODQOOQQQCQ();
        }

        // left indent
        public void OQODQCQCCQ(float r)
        {
            // Mirror of OCCOOCCQQO for li with owner codes 1,0; a clamped value also writes the
            // requested and the clamped indent to the Unity log.
            PrepareUpdate();
            float oldLi = li;
            li = r;
            if (r < OQCODQOQOO.OOQCCOOQQQ)
            {
                Debug.Log("indent < 1 " + r);
                OQQDQDOCQO = li - OQCODQOQOO.OOQCCOOQQQ;
                li = OQCODQOQOO.OOQCCOOQQQ;
                Debug.Log("li " + li);
            }
            else
            {
                OQQDQDOCQO = r - oldLi;
                li = r;
            }
            if (OQDQCCQOCQ.Count > 0)
            {
                foreach (int I in OQDQCCQOCQ)
                {
                    ODCCDOODDC node = (ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[I];
                    node.ODCCDCQCCQ(r);
                }
            }
            OQCODQOQOO.OCCOQQQOQC(this, OQDQCCQOCQ, 1, 0);
            OQCODQOQOO.ODQOOQQQCQ();
        }

        // right indent for connected nodes
        public void OOCQQDOCCO(float l)
        {
            // The clamp test and result use l times the weight, so l 6 at weight 0.5 sets ri to 3
            // when 3 is not below the minimum. When the value is clamped, ri briefly holds the
            // unscaled l, so the temp value is l minus the minimum.
            float oldRi = ri;
            ri = l;
            if (l * OOQQDQDDOOPerc < OQCODQOQOO.OOQCCOOQQQ)
            {
                OQOQQDDOCO = ri - OQCODQOQOO.OOQCCOOQQQ;
                ri = OQCODQOQOO.OOQCCOOQQQ;
            }
            else
            {
                OQOQQDDOCO = l * OOQQDQDDOOPerc - oldRi;
                ri = l * OOQQDQDDOOPerc;
            }
        }

        // left indent for connected nodes
        public void ODCCDCQCCQ(float r)
        {
            // Same scaling and clamping as OOCQQDOCCO, applied to li and OQQDQDOCQO.
            float oldLi = li;
            li = r;
            if (r * OOQQDQDDOOPerc < OQCODQOQOO.OOQCCOOQQQ)
            {
                OQQDQDOCQO = li - OQCODQOQOO.OOQCCOOQQQ;
                li = OQCODQOQOO.OOQCCOOQQQ;
            }
            else
            {
                OQQDQDOCQO = r * OOQQDQDDOOPerc - oldLi;
                li = r * OOQQDQDDOOPerc;
            }
        }

        // right tangent
        public void OQCOCCCCDC(float l)
        {
            // Sets an absolute right tangent clamped to 0 through OCOOCCCCDD - 1 and records the
            // change from the old rt. Neighbours get the unclamped l, so with bound 10 and l 12
            // this node stops at 9 while a neighbour of weight 0.5 goes to 6.
            PrepareUpdate();
            if (l > OQCODQOQOO.OCOOCCCCDD - 1) { OQQDQQDDDQ = OQCODQOQOO.OCOOCCCCDD - 1 - rt; rt = OQCODQOQOO.OCOOCCCCDD - 1; }
            else if (l < 0) { OQQDQQDDDQ = -rt; rt = 0; }
            else { OQQDQQDDDQ = l - rt; rt = l; }
            if (OQDQCCQOCQ.Count > 0)
            {
                foreach (int I in OQDQCCQOCQ)
                {
                    ODCCDOODDC node = (ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[I];
                    node.OCQODDDDCQ(l);
                }
            }
            // Unlike OODOQQOQCQ, the owner is called only after the neighbours have been updated.
            OQCODQOQOO.OCCOQQQOQC(this, OQDQCCQOCQ, 0, 1);
            OQCODQOQOO.ODQOOQQQCQ();
            OQODCCDQQC();
        }

        /// <summary>
        /// Loads the current tangent positions themselves into the temp fields, which the setters
        /// otherwise use for the last change.
        /// </summary>
        public void OODCCCQOCQ()
        {
            OQDOQDCODC = lt;
            OQQDQQDDDQ = rt;
        }

        // left tangent
        public void OCODDOOQDC(float r)
        {
            // Mirror of OQCOCCCCDC for lt, with owner codes 0,0.
            PrepareUpdate();
            if (r > OQCODQOQOO.OCOOCCCCDD - 1) { OQDOQDCODC = OQCODQOQOO.OCOOCCCCDD - 1 - lt; lt = OQCODQOQOO.OCOOCCCCDD - 1; }
            else if (r < 0) { OQDOQDCODC = -lt; lt = 0; }
            else { OQDOQDCODC = r - lt; lt = r; }
            if (OQDQCCQOCQ.Count > 0)
            {
                foreach (int I in OQDQCCQOCQ)
                {
                    ODCCDOODDC node = (ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[I];
                    node.OODCQOQDCC(r);
                }
            }
            OQCODQOQOO.OCCOQQQOQC(this, OQDQCCQOCQ, 0, 0);
            OQCODQOQOO.ODQOOQQQCQ();
            OQODCCDQQC();
        }

        // right tangent for connected nodes
        public void OCQODDDDCQ(float l)
        {
            // Every bound test uses l times this node's weight; at weight 0 the product is 0, so
            // rt becomes 0 whatever l is, provided the bound is at least 1.
            if (l * OOQQDQDDOOPerc > OQCODQOQOO.OCOOCCCCDD - 1) { OQQDQQDDDQ = OQCODQOQOO.OCOOCCCCDD - 1 - rt; rt = OQCODQOQOO.OCOOCCCCDD - 1; }
            else if (l * OOQQDQDDOOPerc < 0) { OQQDQQDDDQ = -rt; rt = 0; }
            else { OQQDQQDDDQ = l * OOQQDQDDOOPerc - rt; rt = l * OOQQDQDDOOPerc; }
            OQODCCDQQC();
        }

        // left tangent for connected nodes
        public void OODCQOQDCC(float r)
        {
            // Same as OCQODDDDCQ for lt and OQDOQDCODC.
            if (r * OOQQDQDDOOPerc > OQCODQOQOO.OCOOCCCCDD - 1) { OQDOQDCODC = OQCODQOQOO.OCOOCCCCDD - 1 - lt; lt = OQCODQOQOO.OCOOCCCCDD - 1; }
            else if (r * OOQQDQDDOOPerc < 0) { OQDOQDCODC = -lt; lt = 0; }
            else { OQDOQDCODC = r * OOQQDQDDOOPerc - lt; lt = r * OOQQDQDDOOPerc; }
            OQODCCDQQC();
        }

        // right surface height
        public void OQOCDCODDD(float l)
        {
            // Absolute right surface height, floored by OCDDCCDQDO; neighbours get the unfloored l
            // and scale it themselves.
            PrepareUpdate();
            rs = l;
            if (rs < OCDDCCDQDO)
            {
                rs = OCDDCCDQDO;
            }
            if (OQDQCCQOCQ.Count > 0)
            {
                foreach (int I in OQDQCCQOCQ)
                {
                    ODCCDOODDC node = (ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[I];
                    node.OQOCCDOOCD(l);
                }
            }
            OQCODQOQOO.OCCOQQQOQC(this, OQDQCCQOCQ, 2, 1);
            OQCODQOQOO.ODQOOQQQCQ();
        }

        // left surface height
        public void OCQQCDODOO(float r)
        {
            // Mirror of OQOCDCODDD for ls, floored by OQQQQOOCCC, with owner codes 2,0.
            PrepareUpdate();
            ls = r;
            if (ls < OQQQQOOCCC)
            {
                ls = OQQQQOOCCC;
            }
            if (OQDQCCQOCQ.Count > 0)
            {
                foreach (int I in OQDQCCQOCQ)
                {
                    ODCCDOODDC node = (ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[I];
                    node.ODDCQODQOO(r);
                }
            }
            OQCODQOQOO.OCCOQQQOQC(this, OQDQCCQOCQ, 2, 0);
            OQCODQOQOO.ODQOOQQQCQ();
        }

        // right surface height for connected nodes
        public void OQOCCDOOCD(float l)
        {
            // l 4 at weight 0.25 gives 1 before the floor; weight 0 gives 0, which the floor then
            // lifts.
            rs = l * OOQQDQDDOOPerc;
            if (rs < OCDDCCDQDO)
            {
                rs = OCDDCCDQDO;
            }
        }

        // left surface height for connected nodes
        public void ODDCQODQOO(float r)
        {
            // Same as OQOCCDOOCD for ls, with OQQQQOOCCC as the floor.
            ls = r * OOQQDQDDOOPerc;
            if (ls < OQQQQOOCCC)
            {
                ls = OQQQQOOCCC;
            }
        }

        public void OCDCDDQCQD(string selType)
        {
            // Every param method compares against the owner's OQDQCQCQDD, so edits reach the
            // intended value only after this has run; sT on the nodes is just a copy.
            sT = selType;
            OQCODQOQOO.OQDQCQCQDD = selType;
            if (OQDQCCQOCQ.Count > 0)
            {
                foreach (int I in OQDQCCQOCQ)
                {
                    ODCCDOODDC node = (ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[I];
                    node.sT = selType;
                }
            }
        }

        public void OODOCQDDDQ()
        {
            // Recolours each listed neighbour from its current weight; nodes outside the list keep
            // their colour.
            if (OQDQCCQOCQ.Count > 0)
            {
                foreach (int I in OQDQCCQOCQ)
                {
                    ODCCDOODDC node = (ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[I];
                    node.OCDQDCQQCQ();
                }
            }
        }

        public void OCDQDCQQCQ()
        {
            // Red with green and blue at 1 - weight, the same tint OQQQDQDDCD gives from perc, so
            // nearer nodes look redder; at weight 0 the stored nodeColor is applied unchanged.
            if (OOQQDQDDOOPerc > 0)
            {
                nodeColor.r = 1f;
                nodeColor.b = 1 - OOQQDQDDOOPerc;
                nodeColor.g = 1 - OOQQDQDDOOPerc;
            }
            // Uses the legacy renderer property of GameObject.
            GameObject.Find(name).renderer.material.color = nodeColor;
        }

        public void OQQQDQDDCD(float perc, bool updateColor)
        {
            // perc is dist / maxDistance from OCCQCCCCDC, at most 1 there; perc 0.25 gives weight
            // 0.75 and colour (1, 0.25, 0.25).
            if (perc > 0)
            {
                if (updateColor)
                {
                    nodeColor.r = 1f;
                    nodeColor.b = perc;
                    nodeColor.g = perc;
                }
                OOQQDQDDOOPerc = 1 - perc;
            }
            else
            {
                // A perc of zero or less, as from a reset or a neighbour at the same position,
                // gives weight 0 and, if asked, white.
                if (updateColor)
                {
                    nodeColor = Color.white;
                }
                OOQQDQDDOOPerc = 0;
            }
            if (updateColor)
            {
                GameObject.Find(name).renderer.material.color = nodeColor;
            }
        }

        // set nodes in range for color change
        public void OCCQCCCCDC(bool flag, int direction, float maxDistance, bool updateMats)
        {
            // Rebuilds the neighbour list from scratch. direction 0 walks both ways, 1 and any
            // negative value only forward, 2 only backward, and values above 2 neither way.
            ODDQDCDQCC = maxDistance;
            OOQQDQDDOO = flag;
            OQDQCCQOCQ.Clear();
            
            if (flag == false)
            {
                // With flag false every other node gets weight 0 and turns white whatever
                // updateMats is; this node's own weight is not changed.
                for (int i = 0; i < OQCODQOQOO.OQQCQCOOCD.Count; i++)
                {
                    if (i != num)
                    {
                        ODCCDOODDC node = (ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[i];
                        node.OQQQDQDDCD(0, true);
                    }
                }
            }
            else
            {
                // to next node
                float dist = 0;
                if (direction < 2)
                {
                    for (int i = num + 1; i < OQCODQOQOO.OQQCQCOOCD.Count; i++)
                    {
                        ODCCDOODDC node = (ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[i];
                        // The distance is summed along the chain, from each visited node's
                        // neighbour. With maxDistance 10 and gaps of 3 and 5, the second one
                        // ends at 8, so its weight is 1 - 0.8 = 0.2.
                        dist += Vector3.Distance(((ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[i - 1]).position, node.position);
                        
                        // The walk stops at the first node whose summed distance exceeds
                        // maxDistance; since the sum only grows, no later node could be in range.
                        if (dist <= maxDistance)
                        {
                            node.OQQQDQDDCD(dist / maxDistance, updateMats);
                            OQDQCCQOCQ.Add(i);
                        }
                        else
                        {
                            break;
                        }
                    }

                }
                // The sum restarts so the backward walk measures from this node again.
                dist = 0;
                // to previous node
                if (direction == 0 || direction == 2)
                {
                    for (int i = num - 1; i >= 0; i--)
                    {
                        ODCCDOODDC node = (ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[i];
                        // The backward walk adds the gap from node i + 1 down to node i.
                        dist += Vector3.Distance(((ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[i + 1]).position, node.position);
                        
                        if (dist <= maxDistance)
                        {
                            node.OQQQDQDDCD(dist / maxDistance, updateMats);
                            OQDQCCQOCQ.Add(i);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            // update set parameter
            if (OQDQCCQOCQ.Count > 0)
            {
                // Gives every listed neighbour this node's sT.
                foreach (int I in OQDQCCQOCQ)
                {
                    ODCCDOODDC node = (ODCCDOODDC)OQCODQOQOO.OQQCQCOOCD[I];
                    node.sT = sT;
                }
            }
            
        }

        /// <summary>
        /// Has an empty body; the tangent setters call it with no effect here.
        /// </summary>
        public void OQODCCDQQC()
        {
        }

        /// <summary>
        /// Has an empty body.
        /// </summary>
        public void OOOQQQCDCO()
        {
        }

        // params
        [HideInInspector]
        public int objectType;
        public bool newSegment = false;
        public bool sharpCorner = false;
        public float floorDepth = 2f;  // default terrain floor depth
        public float waterLevel = -0.5f;  // default terrain flood level
        public bool lockWaterLevel = true; // water level lock when changing height of terrain and no modification to road
    }
}
