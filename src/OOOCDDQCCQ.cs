/*
 * Holds the editable state of one item in an ordered list owned by ODDDQQOOOQ, whose list
 * OQCOODQOQC stores every item at the index kept in num. OOQQOCOQDC walks that list outward from
 * num, collects the indices of items within a cumulative path distance into OQOQCDCODD, and gives
 * each a falloff weight in OCQQQOCDDOPerc. The setters then change this item's position or one of
 * its ri, li, rt, lt, rs or ls values in full, pass the change to each collected item, which
 * scales it by its own weight, and finally call the owner's OOCDCOCQDC and OOQDCCCDOO. OOQQOCOQDC
 * must run before these setters, or they work from a stale or empty index list.
 */
using UnityEngine;
using System.Collections;

namespace EasyRoads3D
{
	public class OOOCDDQCCQ
	{
		/// <summary>
		/// Index of this instance in ODDDQQOOOQ.OQCOODQOQC; OOQQOCOQDC skips it and starts its
		/// outward walks from it.
		/// </summary>
		public int num;
		public bool selected;
		public string name;
		public Vector3 position;
		public Vector3 tempPosition;
		public float tempFloat;
		public float tension = 0.5f;
		public string sT="position";
		
		/// <summary>
		/// Indices into ODDDQQOOOQ.OQCOODQOQC of the items that follow this one's changes; rebuilt
		/// by OOQQOCOQDC and read by every propagating setter.
		/// </summary>
		public ArrayList OQOQCDCODD = new ArrayList();
		public ArrayList OQDCQCCDOD = new ArrayList();
		public ArrayList OOOCCQCCOO = new ArrayList();
		public ArrayList ODOOQQQOOO = new ArrayList();
		public ArrayList OOOQOODQCO = new ArrayList();
		public ArrayList ODDCQDCDQD = new ArrayList();	
		public ArrayList OQOCCDOODD = new ArrayList();
		public ArrayList OCCQCOCOCC = new ArrayList();
		public ArrayList ODOQCDDCCD = new ArrayList();
		public ArrayList OCOCOOCDQQ = new ArrayList();
		public ArrayList OQCQDDDDCD = new ArrayList();
		public ArrayList rsArray = new ArrayList();
		public ArrayList lsArray = new ArrayList();
		public ArrayList lsNodeArray = new ArrayList();
		public ArrayList rsNodeArray = new ArrayList();
		public ArrayList lsFloatArray = new ArrayList();
		public ArrayList rsFloatArray = new ArrayList();
		public ArrayList rightSurfaceFloatArray = new ArrayList();
		public ArrayList leftSurfaceFloatArray = new ArrayList();
		public ArrayList OCQDQOQCOC = new ArrayList();
		public ArrayList OCDQDQDCQQ = new ArrayList();
		public ArrayList OCDDQCOOCD = new ArrayList();
		public ArrayList ODQQDCCDQO = new ArrayList();
		public ArrayList ODCDDQQCDQ = new ArrayList();
		public ArrayList OOCDQQCCQQ = new ArrayList();
		public ArrayList ptsArray = new ArrayList();
		public ArrayList OOOCCCDOOC = new ArrayList();
		/// <summary>
		/// These four fields record the last change applied to ri, li, lt and rt in that order, set
		/// by the setters alongside the value itself.
		/// </summary>
		public float OQDQCOQDQC;
		public float OQOOODDDCO;
		public float OQOQOCCODC;
		public float ODCQCCQQDO;
		public float floorDepth = 2f;
		public float waterLevel = -0.5f;
		public bool lockWaterLevel = true;
		public float ri=0.0f, li=0.0f;
		public float rt, lt, rs, ls;
		/// <summary>
		/// Lower bounds for rs and ls respectively.
		/// </summary>
		public float OOCDOOQQDO, OQOCCQCCOD;
		public bool OCQQQOCDDO;
		public float OQODCQQQOQ;
		/// <summary>
		/// Falloff weight set by OODQODOQDQ; every receiving method multiplies incoming values by
		/// it, so a weight of 0 turns a propagated change into zero.
		/// </summary>
		public float OCQQQOCDDOPerc = 0f;
		public Transform object1;
		public Transform object2;
		private Color color;
		private RaycastHit hit;
		/// <summary>
		/// Copies arr1 into arr slot by slot; arr must already hold at least arr1.Count elements,
		/// since ArrayList's indexer cannot grow the list and throws past Count. Extra elements of
		/// arr stay untouched.
		/// </summary>
		public void ODDQQCOOOO(ArrayList arr, ArrayList arr1)
		{
			for (int i = 0; i < arr1.Count; i++)
			{
				arr[i] = arr1[i];
			}
		}
		
		void BeforeChange()
		{

		}
		
		/// <summary>
		/// The offset is taken before position is overwritten, so each listed item moves by the
		/// same offset times its weight; e.g. moving from (0,0,0) to (0,2,0) shifts an item of
		/// weight 0.5 by (0,1,0).
		/// </summary>
		public void OQCQOQDDCD(Vector3 pos)
		{
			Vector3 vector3 = pos - this.position;
			this.position = pos;
			this.tempPosition = this.position;
			// The scene object is looked up by this item's name, so name must match a GameObject
			// in the scene.
			GameObject.Find(this.name).transform.position = this.position;
			this.BeforeChange();
			if (OQOQCDCODD.Count > 0)
			{
				foreach (int i in OQOQCDCODD)
				{
					OOOCDDQCCQ obj;
					obj = (OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i];
					obj.ODDDDCOQCD(vector3);
				}
			}
			this.ODDDQQOOOQ.ODDCDQDCDC(this.num, this.OQOQCDCODD);
		}
		
		/// <summary>
		/// Same move as OQCQOQDDCD but leaves this item's GameObject alone; with lockFlag true,
		/// tempPosition is kept and the owner is not notified, while listed items still move their
		/// own GameObjects.
		/// </summary>
		public void ODQOOQCQOO(Vector3 pos, bool lockFlag)
		{
			Vector3 vector3 = pos - this.position;
			this.position = pos;
			this.BeforeChange();

			if (OQOQCDCODD.Count > 0)
			{
				foreach (int i in OQOQCDCODD)
				{
					OOOCDDQCCQ obj;
					obj = (OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i];
					obj.ODDDDCOQCD(vector3);
				}
			}
			if (!lockFlag)
			{
				this.ODDDQQOOOQ.ODDCDQDCDC(this.num, this.OQOQCDCODD);
				this.tempPosition = this.position;
			}
		}
		
		public void ODDOQQDODO()
		{
		}
		
		/// <summary>
		/// Notifies the owner only when paramChanged is set, then clears both flags, so a repeat
		/// call does nothing until they are raised again.
		/// </summary>
		public void OODDQODQOQ()
		{
			this.BeforeChange();
			if(this.paramChanged)
			{
				this.ODDDQQOOOQ.ODDCDQDCDC(this.num, this.OQOQCDCODD);
			}
			this.paramAction = false;
			this.paramChanged = false;
		}
		
		/// <summary>
		/// Adds dist to whichever value the owner's OQOCQODCOD string selects, clamps it, then
		/// passes the change to listed items through ODOODCOQQO.
		/// </summary>
		public void OODQCQDQCO(float dist)
		{
			BeforeChange();
			if (this.ODDDQQOOOQ.OQOCQODCOD == "OCOOOCCQCD")
			{
				ri+=dist;
				if (ri < ODDDQQOOOQ.OCDCQOCCCC)
				{
					ri = ODDDQQOOOQ.OCDCQOCCCC;
				}
			}
			if (this.ODDDQQOOOQ.OQOCQODCOD == "OQQODODQCD")
			{
				li+=dist;
				if (li < ODDDQQOOOQ.OCDCQOCCCC)
				{
					li = ODDDQQOOOQ.OCDCQOCCCC;
				}
			}
			if (this.ODDDQQOOOQ.OQOCQODCOD == "OCOOOQDCOD")
			{
				// rt is kept within 0 to ODQCDCOQQD - 1, and ODCQCCQQDO records the step actually
				// taken. E.g. ODQCDCOQQD 5, rt 3, dist 2: 5 is not below 4, so ODCQCCQQDO and dist
				// become 1 and rt becomes 4.
				if (rt + dist < 0)
				{
					ODCQCCQQDO = -rt;
					rt = 0;
				}
				else if (rt + dist < (this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f))
				{
					ODCQCCQQDO = dist;
					rt += dist;
				}
				else 
				{
					ODCQCCQQDO = this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f - rt;
					// dist is cut to the clamped step here, so the listed items below receive only
					// the amount this item could move.
					dist = this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f - rt;
					rt = this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f;
				}
			}
			if (this.ODDDQQOOOQ.OQOCQODCOD == "OOQQCQCDCQ")
			{
				if (lt + dist < 0)
				{
					OQOQOCCODC = -lt;
					lt = 0;
				}
				else if (lt + dist < (this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f))
				{
					OQOQOCCODC = dist;
					lt += dist;
				}
				else 
				{
					OQOQOCCODC = this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f - lt;
					dist = this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f - lt;
					lt = this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f;
				}
			}
			if (this.ODDDQQOOOQ.OQOCQODCOD == "OOCDDDQOCD")
			{
				rs += dist;
				if (rs < OOCDOOQQDO)
				{
					rs = OOCDOOQQDO;
				}
			}
			if (this.ODDDQQOOOQ.OQOCQODCOD == "OCCQDOCCQC")
			{
				ls += dist;
				if (ls < OQOCCQCCOD)
				{
					ls = OQOCCQCCOD;
				}
			}
			// For lt and rt the owner's OOCDCOCQDC runs before the listed items change; for ri,
			// li, rs and ls it runs after. The last two arguments pair with the value: rt (0,1),
			// lt (0,0), ri (1,1), li (1,0), rs (2,1), ls (2,0), matching the single-value setters
			// below.
			if(ODDDQQOOOQ.OQOCQODCOD=="OOQQCQCDCQ")
			{
				ODDDQQOOOQ.OOCDCOCQDC(this,OQOQCDCODD,0,0);
				ODDDCCOOOO();
			}
			if(ODDDQQOOOQ.OQOCQODCOD=="OCOOOQDCOD")
			{
				ODDDQQOOOQ.OOCDCOCQDC(this,OQOQCDCODD,0,1);
				ODDDCCOOOO();
			}
			if (OQOQCDCODD.Count > 0)
			{
				foreach (int i in OQOQCDCODD)
				{
					OOOCDDQCCQ obj;
					obj = (OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i];
					obj.ODOODCOQQO(dist);			
				}
			}
			if(ODDDQQOOOQ.OQOCQODCOD=="OCOOOCCQCD")
			{
				ODDDQQOOOQ.OOCDCOCQDC(this,OQOQCDCODD,1,1);
			}
			if(ODDDQQOOOQ.OQOCQODCOD=="OQQODODQCD")
			{
				ODDDQQOOOQ.OOCDCOCQDC(this,OQOQCDCODD,1,0);
			}
			if(ODDDQQOOOQ.OQOCQODCOD=="OOCDDDQOCD")
			{
				ODDDQQOOOQ.OOCDCOCQDC(this,OQOQCDCODD,2,1);
			}
			if(ODDDQQOOOQ.OQOCQODCOD=="OCCQDOCCQC")
			{
				ODDDQQOOOQ.OOCDCOCQDC(this,OQOQCDCODD,2,0);
			}
			ODDDQQOOOQ.OOQDCCCDOO();
		}
		
		/// <summary>
		/// Receiving side of OODQCQDQCO: applies the same clamps to dist scaled by this item's
		/// weight, e.g. weight 0.25 and dist 4 add 1 to ri. It neither notifies the owner nor
		/// passes the change on.
		/// </summary>
		public void ODOODCOQQO(float dist)
		{
			BeforeChange();
			if (this.ODDDQQOOOQ.OQOCQODCOD == "OCOOOCCQCD")
			{
				ri += dist*OCQQQOCDDOPerc;
				if (ri < ODDDQQOOOQ.OCDCQOCCCC)
				{
					ri = ODDDQQOOOQ.OCDCQOCCCC;
				}
			}
			if (this.ODDDQQOOOQ.OQOCQODCOD == "OQQODODQCD")
			{
				li += dist*OCQQQOCDDOPerc;
				if (li < ODDDQQOOOQ.OCDCQOCCCC)
				{
					li = ODDDQQOOOQ.OCDCQOCCCC;
				}
			}
			if (this.ODDDQQOOOQ.OQOCQODCOD == "OCOOOQDCOD")
			{
				if (rt + dist * OCQQQOCDDOPerc < 0)
				{
					ODCQCCQQDO = -rt;
					rt = 0;
				}
				else if (rt + dist * OCQQQOCDDOPerc < (this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f))
				{
					ODCQCCQQDO = dist * OCQQQOCDDOPerc;
					rt += dist * OCQQQOCDDOPerc;
				}
				else 
				{
					ODCQCCQQDO = this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f - rt;
					rt = this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f;
					dist = this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f - rt;
				}
			}
			if (this.ODDDQQOOOQ.OQOCQODCOD == "OOQQCQCDCQ")
			{
				if (lt + dist * OCQQQOCDDOPerc < 0)
				{
					OQOQOCCODC = -lt;
					lt = 0;
				}
				else if (lt + dist * OCQQQOCDDOPerc < (this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f))
				{
					OQOQOCCODC = dist * OCQQQOCDDOPerc;
					lt += dist * OCQQQOCDDOPerc;
				}
				else 
				{
					OQOQOCCODC = this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f - lt;
					lt = this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f;
					dist = this.ODDDQQOOOQ.ODQCDCOQQD - 1.0f - lt;
				}
			}
			if (this.ODDDQQOOOQ.OQOCQODCOD == "OOCDDDQOCD")
			{
				rs += dist * OCQQQOCDDOPerc;
				if (rs < OOCDOOQQDO)
				{
					rs = OOCDOOQQDO;
				}
			}
			if (this.ODDDQQOOOQ.OQOCQODCOD == "OCCQDOCCQC")
			{
				ls += dist * OCQQQOCDDOPerc;
				if (ls < OQOCCQCCOD)
				{
					ls = OQOCCQCCOD;
				}
			}
		}

		/// <summary>
		/// Shifts by the offset scaled by weight, e.g. offset (0,2,0) at weight 0.25 moves 0.5 up,
		/// and keeps tempPosition and the named GameObject in step.
		/// </summary>
		public void ODDDDCOQCD(Vector3 pos)
		{
			position += pos*OCQQQOCDDOPerc;
			tempPosition = position;
			GameObject.Find(name).transform.position = position;
		}

		/// <summary>
		/// Sets ri to l, raising it to the owner's OCDCQOCCCC when below; e.g. l 0.5 with a minimum
		/// of 1 leaves ri at 1 and OQDQCOQDQC at -0.5. Each listed item receives the absolute l,
		/// not a difference, and scales it itself.
		/// </summary>
		public void OQODQOQCQQ(float l)
		{
			BeforeChange();
			ri = l;
			if (l < ODDDQQOOOQ.OCDCQOCCCC)
			{
				OQDQCOQDQC = ri - ODDDQQOOOQ.OCDCQOCCCC;
				ri = ODDDQQOOOQ.OCDCQOCCCC;
			}
			else
			{
				OQDQCOQDQC = l-ri;
				ri = l;
			}
			if (OQOQCDCODD.Count > 0)
			{
				foreach (int i in OQOQCDCODD)
				{
					OOOCDDQCCQ obj;
					obj = (OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i];
					obj.ODCODQDOOD(l);
				}
			}
			ODDDQQOOOQ.OOCDCOCQDC(this,OQOQCDCODD,1,1);
			ODDDQQOOOQ.OOQDCCCDOO();
		}

		public void ODCCDOOOCC(float r)
		{
			BeforeChange();
			li = r;
			if (r < ODDDQQOOOQ.OCDCQOCCCC)
			{
				Debug.Log("indent < 1 " + r);
				OQOOODDDCO = li - ODDDQQOOOQ.OCDCQOCCCC;
				li = ODDDQQOOOQ.OCDCQOCCCC;
				Debug.Log("li " + li);
			}
			else
			{
				OQOOODDDCO = r-li;
				li = r;
			}
			if (OQOQCDCODD.Count > 0)
			{
				foreach (int i in OQOQCDCODD)
				{
					OOOCDDQCCQ obj;
					obj = (OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i];
					obj.ODQCDOCQOD(r);
				}
			}
			ODDDQQOOOQ.OOCDCOCQDC(this,OQOQCDCODD,1,0);
			ODDDQQOOOQ.OOQDCCCDOO();
		}

		/// <summary>
		/// Receiving side of OQODQOQCQQ: ri becomes l times weight, e.g. l 4 at weight 0.5 gives ri
		/// 2 whatever ri held before, unless that falls below OCDCQOCCCC.
		/// </summary>
		public void ODCODQDOOD(float l)
		{
			ri = l;
			if (l*OCQQQOCDDOPerc < ODDDQQOOOQ.OCDCQOCCCC)
			{
				OQDQCOQDQC = ri - ODDDQQOOOQ.OCDCQOCCCC;
				ri = ODDDQQOOOQ.OCDCQOCCCC;
			}
			else
			{
				OQDQCOQDQC = l*OCQQQOCDDOPerc-ri;
				ri = l*OCQQQOCDDOPerc;
			}
		}
		
		public void ODQCDOCQOD(float r)
		{
			li = r;
			if (r*OCQQQOCDDOPerc < ODDDQQOOOQ.OCDCQOCCCC)
			{
				OQOOODDDCO = li - ODDDQQOOOQ.OCDCQOCCCC;
				li = ODDDQQOOOQ.OCDCQOCCCC;
			}
			else
			{
				OQOOODDDCO = r*OCQQQOCDDOPerc-li;
				li = r*OCQQQOCDDOPerc;
			}
		}
		
		/// <summary>
		/// Clamps l into 0 to ODQCDCOQQD - 1 for rt, but listed items receive the unclamped l and
		/// clamp their scaled copy in OQOQOQODCQ.
		/// </summary>
		public void ODCDDDCDOO(float l)
		{
			BeforeChange();
			if (l > ODDDQQOOOQ.ODQCDCOQQD -1)
			{
				ODCQCCQQDO = ODDDQQOOOQ.ODQCDCOQQD - 1.0f - rt;
				rt = ODDDQQOOOQ.ODQCDCOQQD - 1.0f;
			}
			else if (l < 0)
			{
			  	ODCQCCQQDO = -rt;
			  	rt = 0;
			}
			else
			{
				ODCQCCQQDO = l-rt;
				rt = l;
			}	
			if (OQOQCDCODD.Count > 0)
			{
				foreach (int i in OQOQCDCODD)
				{
					OOOCDDQCCQ obj;
					obj=(OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i];
					obj.OQOQOQODCQ(l);
				}
			}
			ODDDQQOOOQ.OOCDCOCQDC(this, this.OQOQCDCODD, 0, 1);
			ODDDQQOOOQ.OOQDCCCDOO();

			ODDDCCOOOO();
		}
		
		/// <summary>
		/// Sets the lt and rt change fields to the full current values, as if each had moved from
		/// zero.
		/// </summary>
		public void ODDOQODOOQ()
		{
			this.OQOQOCCODC = this.lt;
			this.ODCQCCQQDO = this.rt;
		}
		
		public void ODCDQQOODC(float r)
		{
			BeforeChange();
			if (r > ODDDQQOOOQ.ODQCDCOQQD -1)
			{
				OQOQOCCODC = ODDDQQOOOQ.ODQCDCOQQD - 1.0f - lt;
				lt = ODDDQQOOOQ.ODQCDCOQQD - 1.0f;
			}
			else if (r < 0)
			{
			  	OQOQOCCODC = -lt;
			  	lt = 0;
			}
			else
			{
				OQOQOCCODC = r-lt;
				lt = r;
			}		
			if (OQOQCDCODD.Count > 0)
			{
				foreach (int i in OQOQCDCODD)
				{
					OOOCDDQCCQ obj;
					obj=(OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i];
					obj.OQCCOOQQCQ(r);
				}
			}
			ODDDQQOOOQ.OOCDCOCQDC(this,OQOQCDCODD,0,0);
			ODDDQQOOOQ.OOQDCCCDOO();
			ODDDCCOOOO();
		}
		
		/// <summary>
		/// Scaled copy of ODCDDDCDOO's clamp: with weight 0.5 and l 6 where ODQCDCOQQD is 5, the
		/// scaled 3 is within 0 to 4, so rt becomes 3.
		/// </summary>
		public void OQOQOQODCQ(float l)
		{
			if (l*OCQQQOCDDOPerc > ODDDQQOOOQ.ODQCDCOQQD -1)
			{
				ODCQCCQQDO = ODDDQQOOOQ.ODQCDCOQQD - 1.0f - rt;
				rt = ODDDQQOOOQ.ODQCDCOQQD - 1.0f;
			}
			else if (l*OCQQQOCDDOPerc < 0)
			{
			  	ODCQCCQQDO = -rt;
			  	rt = 0;
			}
			else
			{
				ODCQCCQQDO = l*OCQQQOCDDOPerc-rt;
				rt = l*OCQQQOCDDOPerc;
			}	
		ODDDCCOOOO();
		}
		
		public void OQCCOOQQCQ(float r)
		{
			if (r*OCQQQOCDDOPerc > ODDDQQOOOQ.ODQCDCOQQD -1)
			{
				OQOQOCCODC = ODDDQQOOOQ.ODQCDCOQQD - 1.0f - lt;
				lt = ODDDQQOOOQ.ODQCDCOQQD - 1.0f;
			}
			else if (r*OCQQQOCDDOPerc < 0)
			{
			  	OQOQOCCODC = -lt;
			  	lt = 0;
			}
			else
			{
				OQOQOCCODC = r*OCQQQOCDDOPerc-lt;
				lt = r*OCQQQOCDDOPerc;
			}		
			ODDDCCOOOO();
		}
		
		/// <summary>
		/// Sets rs with a floor of OOCDOOQQDO; listed items take l scaled by their weight through
		/// OCOQDQQODQ, each against its own floor.
		/// </summary>
		public void ODCOOOCDOQ(float l)
		{
			BeforeChange();
			rs = l;
			if (rs < OOCDOOQQDO)
			{
				rs = OOCDOOQQDO;
			}
			if (OQOQCDCODD.Count > 0)
			{
				foreach (int i in OQOQCDCODD)
				{
					OOOCDDQCCQ obj;
					obj = (OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i];
					obj.OCOQDQQODQ(l);
				}
			}
			ODDDQQOOOQ.OOCDCOCQDC(this, OQOQCDCODD, 2, 1);
			ODDDQQOOOQ.OOQDCCCDOO();
		}
		
		public void ODCDCOCOOD(float r)
		{
			BeforeChange();
			ls = r;
			if (ls < OQOCCQCCOD)
			{
				ls = OQOCCQCCOD;
			}
			if (OQOQCDCODD.Count > 0)
			{
				foreach (int i in OQOQCDCODD)
				{
					OOOCDDQCCQ obj;
					obj = (OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i];
					obj.OQQCQCCCOD(r);
				}
			}
			ODDDQQOOOQ.OOCDCOCQDC(this, OQOQCDCODD, 2, 0);
			ODDDQQOOOQ.OOQDCCCDOO();
		}
		
		public void OCOQDQQODQ(float l)
		{
			rs = l*OCQQQOCDDOPerc;
			if (rs < OOCDOOQQDO)
			{
				rs = OOCDOOQQDO;
			}
		}
		
		public void OQQCQCCCOD(float r)
		{
			ls = r*OCQQQOCDDOPerc;
			if (ls < OQOCCQCCOD)
			{
				ls = OQOCCQCCOD;
			}
		}
		
		/// <summary>
		/// Stores the selection string on this item, on the owner and on each listed item, so the
		/// string comparisons in OODQCQDQCO and ODOODCOQQO take the matching branch.
		/// </summary>
		public void OODQQDODQO(string selType)
		{
			sT = selType;
			ODDDQQOOOQ.OQOCQODCOD = selType;
			if (OQOQCDCODD.Count > 0)
			{
				foreach (int i in OQOQCDCODD)
				{
					OOOCDDQCCQ obj;
					obj = (OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i];
					obj.sT = selType;				
				}
			}
		}
		
		/// <summary>
		/// Repaints every listed item from its own weight through ODCQQOQOCD.
		/// </summary>
		public void OCQQCDCDQC()
		{
			if (OQOQCDCODD.Count > 0)
			{
				foreach (int i in OQOQCDCODD)
				{
					OOOCDDQCCQ obj;
					obj = (OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i];
					obj.ODCQQOQOCD();				
				
				}
			}
		}
		
		/// <summary>
		/// Red stays 1 while green and blue drop as the weight rises, e.g. weight 0.6 gives (1,
		/// 0.4, 0.4). At weight 0 the stored color is reused unchanged.
		/// </summary>
		public void ODCQQOQOCD()
		{
			if (OCQQQOCDDOPerc > 0)
			{
				color.r = 1;
				color.b = 1- OCQQQOCDDOPerc;
				color.g = 1- OCQQQOCDDOPerc;
			}
			GameObject.Find(name).GetComponent<Renderer>().material.color = color;
		}
		
		/// <summary>
		/// perc is the item's path distance divided by the search range, and the weight is 1 -
		/// perc: with range 10 an item 4 away gets weight 0.6 and tint (1, 0.4, 0.4). Only a perc
		/// above 0 sets a weight this way; perc 0 yields weight 0 and white.
		/// </summary>
		public void OODQODOQDQ(float perc, bool updateColor)
		{
			if (perc >0)
			{
				if (updateColor)
				{
					color.r = 1;
					color.b = perc;
					color.g = perc;
				}
				OCQQQOCDDOPerc = 1 - perc;
			}
			else 
			{
				if (updateColor)
					color = Color.white;
				OCQQQOCDDOPerc = 0;
			}
			if (updateColor) GameObject.Find(name).GetComponent<Renderer>().material.color = color;
		}
		
		/// <summary>
		/// Rebuilds OQOQCDCODD. With flag false the list stays empty and every other item gets
		/// weight 0 and white. With flag true it walks forward for direction below 2 and backward
		/// for direction 0 or 2, so 0 covers both sides, 1 only forward and 2 only backward.
		/// </summary>
		public void OOQQOCOQDC(bool flag, int direction, float maxDistance, bool updateMats)
		{
				OQODCQQQOQ = maxDistance;
				OCQQQOCDDO = flag;
				
				OQOQCDCODD.Clear();
				OOOCDDQCCQ obj;
				if (flag == false)
				{
					for (int i = 0; i < ODDDQQOOOQ.OQCOODQOQC.Count; i++)
					{
						if (i != num)
						{
							obj = (OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i];
							obj.OODQODOQDQ(0, true);
						}
					}
				}
				else 
				{
					float dist = 0;
					if (direction <2)
					{
						for (int i = num + 1; i < ODDDQQOOOQ.OQCOODQOQC.Count; i++)
						{
							obj = (OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i];
							// Distance is summed along the chain of positions, not measured
							// straight from this item, and the walk stops at the first item past
							// maxDistance, so nothing beyond that item is collected.
							dist += Vector3.Distance(((OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i - 1]).position, obj.position);
							if (dist <= maxDistance)
							{
								obj.OODQODOQDQ(dist/maxDistance, updateMats);
								OQOQCDCODD.Add(i);
							}
							else break;
						}
					}
					// Reset so the backward walk measures from this item again.
					dist = 0;
					if (direction ==0 || direction ==2)
					{
						for (int i = num-1; i >=0; i--)
						{
							obj = (OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i];
							dist += Vector3.Distance(((OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i + 1]).position, obj.position);
							if (dist <= maxDistance)
							{
								obj.OODQODOQDQ(dist/maxDistance, updateMats);
								OQOQCDCODD.Add(i);
							}
							else break;
						}
					}
				}
				// Gives each collected item this item's selection string.
				if (OQOQCDCODD.Count > 0)
				{
					foreach (int i in OQOQCDCODD)
					{
						obj = (OOOCDDQCCQ)ODDDQQOOOQ.OQCOODQOQC[i];
						obj.sT = sT;				
					}
				}
				
		}

		public void ODDDCCOOOO()
		{
		}
		
		public void ODCDCDDCDQ()
		{
		}
		public bool newSegment;
		public bool sharpCorner;
		public int objectType;
		public bool OQCCOQDOQO;
		public bool paramChanged;
		public bool paramAction;
		public bool renderFlag;
		public bool ODODODOQCD;
		/// <summary>
		/// Owner holding the shared list OQCOODQOQC, the selection string OQOCQODCOD and the limits
		/// OCDCQOCCCC and ODQCDCOQQD read by these methods.
		/// </summary>
		public OQQODCQODQ ODDDQQOOOQ;
	}
}
