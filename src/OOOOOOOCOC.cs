/*
 * Holds one control point of a chain whose points are kept in the list OQDDDQOCCO of a shared
 * OQOQDOOCQD object, along with its position and the floats ri, li, rt, lt, rs and ls that the
 * editing methods change. OOOOCCQQCD first gathers the indices of nearby points along the chain
 * into ODDODQDCCQ and gives each of them a falloff weight. The setters then change this point and
 * pass the same change to each listed neighbour, scaled by that neighbour's weight. For
 * incremental edits, the value that changes is chosen by the shared mode string OCDQOOOCDO, which
 * OCCQODQOOD sets. After an edit, the shared object is notified through ODOQODQQQC, OCCDOCQCOD or
 * OQOQCOQODQ.
 */
namespace EasyRoads3D {
	using System.Collections;
	using UnityEngine;

	public class OOOOOOOCOC
	{
		public float tension = 0.5f;

		/// <summary>
		/// Index of this point in OQOQDOOCQD.OQDDDQOCCO; OOOOCCQQCD starts its walks from here and
		/// skips this index.
		/// </summary>
		public int num;

		public bool selected;

		public string name;

		public string sT = "position";

		public Vector3 position;

		public Vector3 tempPosition;

		public float tempFloat;

		/// <summary>
		/// Indices into OQOQDOOCQD.OQDDDQOCCO of the neighbours chosen by OOOOCCQQCD; every method
		/// that propagates an edit loops over it.
		/// </summary>
		public ArrayList ODDODQDCCQ = new ArrayList();

		public ArrayList ODCQQQOQOO = new ArrayList();

		public ArrayList OQOCQOQODQ = new ArrayList();

		public ArrayList ODOQODODQD = new ArrayList();

		public ArrayList OCDDDCQCCD = new ArrayList();

		public ArrayList ODODDDDCOC = new ArrayList();

		public ArrayList OCQOOCCOQD = new ArrayList();

		public ArrayList OCCDQCCDQQ = new ArrayList();

		public ArrayList ODQOCCOOCD = new ArrayList();

		public ArrayList OCQCDODCQQ = new ArrayList();

		public ArrayList OCOQCOOODD = new ArrayList();

		public ArrayList rsArray = new ArrayList();

		public ArrayList lsArray = new ArrayList();

		public ArrayList lsNodeArray = new ArrayList();

		public ArrayList rsNodeArray = new ArrayList();

		public ArrayList lsFloatArray = new ArrayList();

		public ArrayList rsFloatArray = new ArrayList();

		public ArrayList rightSurfaceFloatArray = new ArrayList();

		public ArrayList leftSurfaceFloatArray = new ArrayList();

		public ArrayList OOQOOOCCDQ = new ArrayList();

		public ArrayList ODOOQQDQCD = new ArrayList();

		public ArrayList OCOOCQOQOC = new ArrayList();

		public ArrayList OQOCCOOQDD = new ArrayList();

		public ArrayList OOOCQOQQDO = new ArrayList();

		public ArrayList OCDCDQQDDO = new ArrayList();

		public ArrayList ptsArray = new ArrayList();

		public ArrayList OOQDDOOODC = new ArrayList();

		public float ri;

		public float li;

		public float ODOCOCQQCO;

		/// <summary>
		/// ODOCOCQQCO, OCCCQCDDDD, OOCCODQOOC and ODCQOCODCC record the change last applied to ri,
		/// li, rt and lt.
		/// </summary>
		public float OCCCQCDDDD;

		public float rt;

		public float OOCCODQOOC;

		public float lt;

		public float ODCQOCODCC;

		public float rs;

		/// <summary>
		/// ODQQOCCCDO and OCCQCODOQQ are the lower bounds that rs and ls are clamped to; each point
		/// keeps its own pair.
		/// </summary>
		public float ODQQOCCCDO;

		public float ls;

		public float OCCQCODOQQ;

		public float floorDepth = 2f;

		public float waterLevel = -0.5f;

		public bool lockWaterLevel = true;

		public bool OOCDQDQCCQ;

		public float OQOOODCCOD;

		/// <summary>
		/// Falloff weight of this point, from 0 to 1, set by OOQDCCOOOQ; neighbour updates multiply
		/// every change by it.
		/// </summary>
		public float OOCDQDQCCQPerc;

		public Transform object1;

		public Transform object2;

		public bool OCQCODQDCO;

		public bool paramChanged;

		public bool paramAction;

		public bool renderFlag;

		public bool OCQDCOCOOO;

		public OQCDOQQODO OQOQDOOCQD;

		private UnityEngine.Color markerColor;

		private RaycastHit raycastHit;

		public bool newSegment;

		public int objectType;

		public bool sharpCorner;

		/// <summary>
		/// Copies arr1 into arr slot by slot; arr must hold at least arr1.Count items, because the
		/// ArrayList indexer cannot grow the list.
		/// </summary>
		public void OODDQODOQC(ArrayList arr, ArrayList arr1)
		{
			for (int i = 0; i < arr1.Count; i +=  1) {
				arr[i] = arr1[i];
			}
		}

		private void BeforeChange()
		{
		}

		public void OODQOQOQQD(Vector3 pos)
		{
			// The offset is taken before position is overwritten, so neighbours move by the step
			// this point made. For example, moving from (0,0,0) to (2,0,0) shifts a neighbour of
			// weight 0.5 by 1.
			Vector3 offset = pos - position;
			position = pos;
			tempPosition = position;
			// Looks up the scene object by this point's name each time and moves it to match.
			GameObject.Find(name).transform.position = position;
			BeforeChange();
			if (ODDODQDCCQ.Count > 0) {
				OOOOOOOCOC node;
				foreach (int index in ODDODQDCCQ) {
					node = (OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[index];
					node.OODDDQQDOC(offset);
				}
			}
			OQOQDOOCQD.OCCDOCQCOD(num, ODDODQDCCQ);
		}

		/// <summary>
		/// Works like OODQOQOQQD but leaves the scene object in place. When lockFlag is true it
		/// also skips notifying OQOQDOOCQD and leaves tempPosition stale.
		/// </summary>
		public void OCDCCDOCCC(Vector3 pos, bool lockFlag)
		{
			Vector3 offset = pos - position;
			position = pos;
			BeforeChange();
			if (ODDODQDCCQ.Count > 0) {
				OOOOOOOCOC node;
				foreach (int index in ODDODQDCCQ) {
					node = (OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[index];
					node.OODDDQQDOC(offset);
				}
			}
			if (lockFlag == false) {
				OQOQDOOCQD.OCCDOCQCOD(num, ODDODQDCCQ);
				tempPosition = position;
			}
		}

		public void ODDDDCCOQQ()
		{
		}

		/// <summary>
		/// Notifies OQOQDOOCQD only if paramChanged is set, then clears both flags so the next edit
		/// starts fresh.
		/// </summary>
		public void OODQQDQCCQ()
		{
			BeforeChange();
			if (paramChanged == true) {
				OQOQDOOCQD.OCCDOCQCOD(num, ODDODQDCCQ);
			}
			paramAction = false;
			paramChanged = false;
		}

		/// <summary>
		/// Applies a relative change to the value picked by the shared mode string. At most one
		/// branch in each group matches, because all of them compare the same string.
		/// </summary>
		public void OCQDOQDQOD(float dist)
		{
			BeforeChange();
			// ri may rise freely but never drops below the shared bound ODCDQCOQDQ.
			if (OQOQDOOCQD.OCDQOOOCDO == "OODDCOCCDO") {
				ri += dist;
				if (ri < OQOQDOOCQD.ODCDQCOQDQ) {
					ri = OQOQDOOCQD.ODCDQCOQDQ;
				}
			}
			if (OQOQDOOCQD.OCDQOOOCDO == "OQODCDQDDC") {
				li += dist;
				if (li < OQOQDOOCQD.ODCDQCOQDQ) {
					li = OQOQDOOCQD.ODCDQCOQDQ;
				}
			}
			// rt is kept within 0 to OQDDODQCOQ - 1. Take OQDDODQCOQ 5, rt 3 and dist 2: the limit
			// is 4, so OOCCODQOOC becomes 1, dist is cut to 1 and rt becomes 4. Neighbours then
			// follow by 1.
			if (OQOQDOOCQD.OCDQOOOCDO == "OQCDDDQDOQ") {
				if (rt + dist < 0) {
					OOCCODQOOC = -rt;
					rt = 0;
				} else if (rt + dist < OQOQDOOCQD.OQDDODQCOQ - 1) {
					OOCCODQOOC = dist;
					rt += dist;
				} else {
					OOCCODQOOC = OQOQDOOCQD.OQDDODQCOQ - 1 - rt;
					dist = OQOQDOOCQD.OQDDODQCOQ - 1 - rt;
					rt = OQOQDOOCQD.OQDDODQCOQ - 1;
				}
			}
			if (OQOQDOOCQD.OCDQOOOCDO == "OOOQQDOQQD") {
				if (lt + dist < 0) {
					ODCQOCODCC = -lt;
					lt = 0;
				} else if (lt + dist < OQOQDOOCQD.OQDDODQCOQ - 1) {
					ODCQOCODCC = dist;
					lt += dist;
				} else {
					ODCQOCODCC = OQOQDOOCQD.OQDDODQCOQ - 1 - lt;
					dist = OQOQDOOCQD.OQDDODQCOQ - 1 - lt;
					lt = OQOQDOOCQD.OQDDODQCOQ - 1;
				}
			}
			if (OQOQDOOCQD.OCDQOOOCDO == "OQDDCCQCDD") {
				rs += dist;
				if (rs < ODQQOCCCDO) {
					rs = ODQQOCCCDO;
				}
			}
			if (OQOQDOOCQD.OCDQOOOCDO == "OCCDCDQDQQ") {
				ls += dist;
				if (ls < OCCQCODOQQ) {
					ls = OCCQCODOQQ;
				}
			}
			// For the lt and rt modes, OQOQDOOCQD is told before the neighbours change; for the
			// other modes, it is told after.
			if (OQOQDOOCQD.OCDQOOOCDO == "OOOQQDOQQD") {
				OQOQDOOCQD.ODOQODQQQC(this, ODDODQDCCQ, 0, 0);
				ODOQDQCOOC();
			}
			if (OQOQDOOCQD.OCDQOOOCDO == "OQCDDDQDOQ") {
				OQOQDOOCQD.ODOQODQQQC(this, ODDODQDCCQ, 0, 1);
				ODOQDQCOOC();
			}
			// Each neighbour receives the same dist and scales it by its own weight in ODCOCOCOOD.
			if (ODDODQDCCQ.Count > 0) {
				OOOOOOOCOC node;
				foreach (int index in ODDODQDCCQ) {
					node = (OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[index];
					node.ODCOCOCOOD(dist);
				}
			}
			if (OQOQDOOCQD.OCDQOOOCDO == "OODDCOCCDO") {
				OQOQDOOCQD.ODOQODQQQC(this, ODDODQDCCQ, 1, 1);
			}
			if (OQOQDOOCQD.OCDQOOOCDO == "OQODCDQDDC") {
				OQOQDOOCQD.ODOQODQQQC(this, ODDODQDCCQ, 1, 0);
			}
			if (OQOQDOOCQD.OCDQOOOCDO == "OQDDCCQCDD") {
				OQOQDOOCQD.ODOQODQQQC(this, ODDODQDCCQ, 2, 1);
			}
			if (OQOQDOOCQD.OCDQOOOCDO == "OCCDCDQDQQ") {
				OQOQDOOCQD.ODOQODQQQC(this, ODDODQDCCQ, 2, 0);
			}
			OQOQDOOCQD.OQOQCOQODQ();
		}

		/// <summary>
		/// The neighbour version of OCQDOQDQOD: every change is multiplied by OOCDQDQCCQPerc, with
		/// the same bounds. It neither propagates further nor notifies OQOQDOOCQD.
		/// </summary>
		public void ODCOCOCOOD(float dist)
		{
			BeforeChange();
			if (OQOQDOOCQD.OCDQOOOCDO == "OODDCOCCDO") {
				ri += dist * OOCDQDQCCQPerc;
				if (ri < OQOQDOOCQD.ODCDQCOQDQ) {
					ri = OQOQDOOCQD.ODCDQCOQDQ;
				}
			}
			if (OQOQDOOCQD.OCDQOOOCDO == "OQODCDQDDC") {
				li += dist * OOCDQDQCCQPerc;
				if (li < OQOQDOOCQD.ODCDQCOQDQ) {
					li = OQOQDOOCQD.ODCDQCOQDQ;
				}
			}
			if (OQOQDOOCQD.OCDQOOOCDO == "OQCDDDQDOQ") {
				if (rt + dist * OOCDQDQCCQPerc < 0) {
					OOCCODQOOC = -rt;
					rt = 0;
				} else if (rt + dist * OOCDQDQCCQPerc < OQOQDOOCQD.OQDDODQCOQ - 1) {
					OOCCODQOOC = dist * OOCDQDQCCQPerc;
					rt += dist * OOCDQDQCCQPerc;
				} else {
					OOCCODQOOC = OQOQDOOCQD.OQDDODQCOQ - 1 - rt;
					rt = OQOQDOOCQD.OQDDODQCOQ - 1;
					dist = OQOQDOOCQD.OQDDODQCOQ - 1 - rt;
				}
			}
			if (OQOQDOOCQD.OCDQOOOCDO == "OOOQQDOQQD") {
				if (lt + dist * OOCDQDQCCQPerc < 0) {
					ODCQOCODCC = -lt;
					lt = 0;
				} else if (lt + dist * OOCDQDQCCQPerc < OQOQDOOCQD.OQDDODQCOQ - 1) {
					ODCQOCODCC = dist * OOCDQDQCCQPerc;
					lt += dist * OOCDQDQCCQPerc;
				} else {
					ODCQOCODCC = OQOQDOOCQD.OQDDODQCOQ - 1 - lt;
					lt = OQOQDOOCQD.OQDDODQCOQ - 1;
					dist = OQOQDOOCQD.OQDDODQCOQ - 1 - lt;
				}
			}
			if (OQOQDOOCQD.OCDQOOOCDO == "OQDDCCQCDD") {
				rs += dist * OOCDQDQCCQPerc;
				if (rs < ODQQOCCCDO) {
					rs = ODQQOCCCDO;
				}
			}
			if (OQOQDOOCQD.OCDQOOOCDO == "OCCDCDQDQQ") {
				ls += dist * OOCDQDQCCQPerc;
				if (ls < OCCQCODOQQ) {
					ls = OCCQCODOQQ;
				}
			}
		}

		/// <summary>
		/// Shifts a neighbour by the given offset scaled by its weight and keeps its scene object
		/// in step.
		/// </summary>
		public void OODDDQQDOC(Vector3 pos)
		{
			position += pos * OOCDQDQCCQPerc;
			tempPosition = position;
			GameObject.Find(name).transform.position = position;
		}

		/// <summary>
		/// Sets ri to an absolute value with the lower bound ODCDQCOQDQ. With a bound of 1 and l
		/// 0.4, ODOCOCQQCO becomes -0.6 and ri becomes 1.
		/// </summary>
		public void ODQDQODCQQ(float l)
		{
			BeforeChange();
			float oldRi = ri;
			ri = l;
			if (l < OQOQDOOCQD.ODCDQCOQDQ) {
				ODOCOCQQCO = ri - OQOQDOOCQD.ODCDQCOQDQ;
				ri = OQOQDOOCQD.ODCDQCOQDQ;
			} else {
				ODOCOCQQCO = l - oldRi;
				ri = l;
			}
			if (ODDODQDCCQ.Count > 0) {
				OOOOOOOCOC node;
				foreach (int index in ODDODQDCCQ) {
					node = (OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[index];
					// Passes the unscaled l to each neighbour; OCCCDODDOC applies the weight
					// there.
					node.OCCCDODDOC(l);
				}
			}
			OQOQDOOCQD.ODOQODQQQC(this, ODDODQDCCQ, 1, 1);
			OQOQDOOCQD.OQOQCOQODQ();
		}

		/// <summary>
		/// Mirror of ODQDQODCQQ for li, recorded in OCCCQCDDDD; it also logs the value when it
		/// falls below the bound.
		/// </summary>
		public void ODOCDODCOQ(float r)
		{
			BeforeChange();
			float oldLi = li;
			li = r;
			if (r < OQOQDOOCQD.ODCDQCOQDQ) {
				Debug.Log("indent < 1 " + r);
				OCCCQCDDDD = li - OQOQDOOCQD.ODCDQCOQDQ;
				li = OQOQDOOCQD.ODCDQCOQDQ;
				Debug.Log("li " + li);
			} else {
				OCCCQCDDDD = r - oldLi;
				li = r;
			}
			if (ODDODQDCCQ.Count > 0) {
				OOOOOOOCOC node;
				foreach (int index in ODDODQDCCQ) {
					node = (OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[index];
					node.ODDCCQQQQD(r);
				}
			}
			OQOQDOOCQD.ODOQODQQQC(this, ODDODQDCCQ, 1, 0);
			OQOQDOOCQD.OQOQCOQODQ();
		}

		/// <summary>
		/// Sets ri to l times this point's weight unless that result falls below ODCDQCOQDQ. For
		/// example, weight 0.5, l 3 and bound 1 give ri 1.5.
		/// </summary>
		public void OCCCDODDOC(float l)
		{
			float oldRi = ri;
			ri = l;
			if (l * OOCDQDQCCQPerc < OQOQDOOCQD.ODCDQCOQDQ) {
				ODOCOCQQCO = ri - OQOQDOOCQD.ODCDQCOQDQ;
				ri = OQOQDOOCQD.ODCDQCOQDQ;
			} else {
				ODOCOCQQCO = l * OOCDQDQCCQPerc - oldRi;
				ri = l * OOCDQDQCCQPerc;
			}
		}

		public void ODDCCQQQQD(float r)
		{
			float oldLi = li;
			li = r;
			if (r * OOCDQDQCCQPerc < OQOQDOOCQD.ODCDQCOQDQ) {
				OCCCQCDDDD = li - OQOQDOOCQD.ODCDQCOQDQ;
				li = OQOQDOOCQD.ODCDQCOQDQ;
			} else {
				OCCCQCDDDD = r * OOCDQDQCCQPerc - oldLi;
				li = r * OOCDQDQCCQPerc;
			}
		}

		/// <summary>
		/// Sets rt to an absolute value clamped to 0 through OQDDODQCOQ - 1, storing the applied
		/// change in OOCCODQOOC, then passes l to neighbours for scaling.
		/// </summary>
		public void OQCCCQQCOD(float l)
		{
			BeforeChange();
			if (l > OQOQDOOCQD.OQDDODQCOQ - 1) {
				OOCCODQOOC = OQOQDOOCQD.OQDDODQCOQ - 1 - rt;
				rt = OQOQDOOCQD.OQDDODQCOQ - 1;
			} else if (l < 0) {
				OOCCODQOOC = -rt;
				rt = 0;
			} else {
				OOCCODQOOC = l - rt;
				rt = l;
			}
			if (ODDODQDCCQ.Count > 0) {
				OOOOOOOCOC node;
				foreach (int index in ODDODQDCCQ) {
					node = (OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[index];
					node.OQCDDCCDCO(l);
				}
			}
			OQOQDOOCQD.ODOQODQQQC(this, ODDODQDCCQ, 0, 1);
			OQOQDOOCQD.OQOQCOQODQ();
			ODOQDQCOOC();
		}

		/// <summary>
		/// Records the current lt and rt as the changes, as if both had moved up from zero.
		/// </summary>
		public void ODQQCCCOOD()
		{
			ODCQOCODCC = lt;
			OOCCODQOOC = rt;
		}

		/// <summary>
		/// Mirror of OQCCCQQCOD for lt, recorded in ODCQOCODCC.
		/// </summary>
		public void OQQCOODCOO(float r)
		{
			BeforeChange();
			if (r > OQOQDOOCQD.OQDDODQCOQ - 1) {
				ODCQOCODCC = OQOQDOOCQD.OQDDODQCOQ - 1 - lt;
				lt = OQOQDOOCQD.OQDDODQCOQ - 1;
			} else if (r < 0) {
				ODCQOCODCC = -lt;
				lt = 0;
			} else {
				ODCQOCODCC = r - lt;
				lt = r;
			}
			if (ODDODQDCCQ.Count > 0) {
				OOOOOOOCOC node;
				foreach (int index in ODDODQDCCQ) {
					node = (OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[index];
					node.OCCDCDODDO(r);
				}
			}
			OQOQDOOCQD.ODOQODQQQC(this, ODDODQDCCQ, 0, 0);
			OQOQDOOCQD.OQOQCOQODQ();
			ODOQDQCOOC();
		}

		/// <summary>
		/// Neighbour form of OQCCCQQCOD: l is scaled by the weight before the same clamping.
		/// </summary>
		public void OQCDDCCDCO(float l)
		{
			if (l * OOCDQDQCCQPerc > OQOQDOOCQD.OQDDODQCOQ - 1) {
				OOCCODQOOC = OQOQDOOCQD.OQDDODQCOQ - 1 - rt;
				rt = OQOQDOOCQD.OQDDODQCOQ - 1;
			} else if (l * OOCDQDQCCQPerc < 0) {
				OOCCODQOOC = -rt;
				rt = 0;
			} else {
				OOCCODQOOC = l * OOCDQDQCCQPerc - rt;
				rt = l * OOCDQDQCCQPerc;
			}
			ODOQDQCOOC();
		}

		public void OCCDCDODDO(float r)
		{
			if (r * OOCDQDQCCQPerc > OQOQDOOCQD.OQDDODQCOQ - 1) {
				ODCQOCODCC = OQOQDOOCQD.OQDDODQCOQ - 1 - lt;
				lt = OQOQDOOCQD.OQDDODQCOQ - 1;
			} else if (r * OOCDQDQCCQPerc < 0) {
				ODCQOCODCC = -lt;
				lt = 0;
			} else {
				ODCQOCODCC = r * OOCDQDQCCQPerc - lt;
				lt = r * OOCDQDQCCQPerc;
			}
			ODOQDQCOOC();
		}

		/// <summary>
		/// Sets rs, raised to this point's own bound ODQQOCCCDO if needed; neighbours scale l and
		/// clamp to their own bounds.
		/// </summary>
		public void ODDQDDDCQO(float l)
		{
			BeforeChange();
			rs = l;
			if (rs < ODQQOCCCDO) {
				rs = ODQQOCCCDO;
			}
			if (ODDODQDCCQ.Count > 0) {
				OOOOOOOCOC node;
				foreach (int index in ODDODQDCCQ) {
					node = (OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[index];
					node.ODCCQQQQDC(l);
				}
			}
			OQOQDOOCQD.ODOQODQQQC(this, ODDODQDCCQ, 2, 1);
			OQOQDOOCQD.OQOQCOQODQ();
		}

		public void OCOQDCDDQO(float r)
		{
			BeforeChange();
			ls = r;
			if (ls < OCCQCODOQQ) {
				ls = OCCQCODOQQ;
			}
			if (ODDODQDCCQ.Count > 0) {
				OOOOOOOCOC node;
				foreach (int index in ODDODQDCCQ) {
					node = (OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[index];
					node.OOCDCOQOQQ(r);
				}
			}
			OQOQDOOCQD.ODOQODQQQC(this, ODDODQDCCQ, 2, 0);
			OQOQDOOCQD.OQOQCOQODQ();
		}

		public void ODCCQQQQDC(float l)
		{
			rs = l * OOCDQDQCCQPerc;
			if (rs < ODQQOCCCDO) {
				rs = ODQQOCCCDO;
			}
		}

		public void OOCDCOQOQQ(float r)
		{
			ls = r * OOCDQDQCCQPerc;
			if (ls < OCCQCODOQQ) {
				ls = OCCQCODOQQ;
			}
		}

		/// <summary>
		/// Sets the shared mode that OCQDOQDQOD and ODCOCOCOOD dispatch on, so it must be called
		/// before an incremental edit; listed neighbours get the same sT.
		/// </summary>
		public void OCCQODQOOD(string selType)
		{
			sT = selType;
			OQOQDOOCQD.OCDQOOOCDO = selType;
			if (ODDODQDCCQ.Count > 0) {
				OOOOOOOCOC node;
				foreach (int index in ODDODQDCCQ) {
					node = (OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[index];
					node.sT = selType;
				}
			}
		}

		public void ODCDQOCQOD()
		{
			if (ODDODQDCCQ.Count > 0) {
				OOOOOOOCOC node;
				foreach (int index in ODDODQDCCQ) {
					node = (OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[index];
					node.OCOCDDQCDQ();
				}
			}
		}

		/// <summary>
		/// With weight 0.7 this sets red to 1 and green and blue to 0.3. With weight 0, the colour
		/// set earlier is applied unchanged.
		/// </summary>
		public void OCOCDDQCDQ()
		{
			if (OOCDQDQCCQPerc > 0) {
				markerColor.r = 1;
				markerColor.b = 1 - OOCDQDQCCQPerc;
				markerColor.g = 1 - OOCDQDQCCQPerc;
			}
			GameObject.Find(name).renderer.material.color = markerColor;
		}

		/// <summary>
		/// perc is the distance ratio, and the weight is 1 minus it. For example, a ratio of 0.3
		/// gives weight 0.7 and colour (1, 0.3, 0.3). A ratio of 0, or anything not above 0, gives
		/// weight 0 and, when colouring, white.
		/// </summary>
		public void OOQDCCOOOQ(float perc, bool updateColor)
		{
			if (perc > 0) {
				if (updateColor == true) {
					markerColor.r = 1;
					markerColor.b = perc;
					markerColor.g = perc;
				}
				OOCDQDQCCQPerc = 1 - perc;
			} else {
				if (updateColor == true) {
					markerColor = Color.white;
				}
				OOCDQDQCCQPerc = 0;
			}
			if (updateColor == true) {
				GameObject.Find(name).renderer.material.color = markerColor;
			}
		}

		/// <summary>
		/// Rebuilds ODDODQDCCQ from scratch. direction 0 walks both ways, 1 only toward higher
		/// indices and 2 only toward lower. When flag is false, the list stays empty and every
		/// other point is reset to weight 0 and coloured white.
		/// </summary>
		public void OOOOCCQQCD(bool flag, int direction, float maxDistance, bool updateMats)
		{
			OQOOODCCOD = maxDistance;
			OOCDQDQCCQ = flag;
			ODDODQDCCQ.Clear();
			OOOOOOOCOC node;
			if (flag == false) {
				for (int i = 0; i < OQOQDOOCQD.OQDDDQOCCO.Count; i +=  1) {
					if (i != num) {
						node = (OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[i];
						node.OOQDCCOOOQ(0f, true);
					}
				}
			} else {
				float distance = 0;
				if (direction < 2) {
					for (int i = num + 1; i < OQOQDOOCQD.OQDDDQOCCO.Count; i +=  1) {
						node = (OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[i];
						// The distance adds up the straight-line gaps between each point and the
						// previous one, so it measures the length along the road from this point.
						// For example, gaps of 3 and then 5 give 3 and 8. With maxDistance 10, the
						// next point is included only if 8 plus its gap stays at 10 or less.
						distance += Vector3.Distance(((OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[i - 1]).position, node.position);
						if (distance <= maxDistance) {
							node.OOQDCCOOOQ(distance / maxDistance, updateMats);
							ODDODQDCCQ.Add(i);
						} else {
							// The walk stops at the first point past maxDistance, so later points
							// are never listed even if the chain turns back.
							break;
						}
					}
				}
				distance = 0;
				if (direction == 0 || direction == 2) {
					for (int i = num - 1; i >= 0; i -=  1) {
						node = (OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[i];
						// Mirrors the forward walk toward index 0; distance was reset so each
						// direction is measured from this point.
						distance += Vector3.Distance(((OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[i + 1]).position, node.position);
						if (distance <= maxDistance) {
							node.OOQDCCOOOQ(distance / maxDistance, updateMats);
							ODDODQDCCQ.Add(i);
						} else {
							break;
						}
					}
				}
			}
			// Listed neighbours take this point's sT so that they respond to the same mode.
			if (ODDODQDCCQ.Count > 0) {
				foreach (int index in ODDODQDCCQ) {
					node = (OOOOOOOCOC)OQOQDOOCQD.OQDDDQOCCO[index];
					node.sT = sT;
				}
			}
		}

		public void ODOQDQCOOC()
		{
		}

		public void OCDDQDCDQD()
		{
		}
	}
}
