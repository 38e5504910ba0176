/*
 * Holds one marker in a chain of markers kept by its owner OQQDCQOQOQ, whose OQQCDQCOOC list
 * indexes every marker by num. OODDDCQQQC walks neighbouring markers along the chain and gives
 * each a weight OCCDCDCCQOPerc that drops linearly with accumulated distance, recording their
 * indices in ODQCDCOCQD. Edits made on this marker (moves and changes to ri, li, rt, lt, rs, ls)
 * are applied here and forwarded to each recorded marker, which applies them scaled by its own
 * weight. The owner's OCOCQCCQOQ string selects which value a drag changes. After forwarding, the
 * edit methods hand this marker or its index and the list to the owner through OODQCDODQD or
 * OOQQQOQQCD.
 */
using UnityEngine;
using System.Collections;

namespace EasyRoads3D
{

	public class ODCCDODCOD 
	{
		/// <summary>
		/// Current selection mode string; OOQQQQCOQD and OODDDCQQQC copy it onto the linked
		/// markers.
		/// </summary>
		public string sT = "position";

		/// <summary>
		/// Indices into OQQDCQOQOQ.OQQCDQCOOC of the markers that follow this marker's edits;
		/// rebuilt by OODDDCQQQC and read by every forwarding loop below.
		/// </summary>
		public ArrayList ODQCDCOCQD = new ArrayList();

		/// <summary>
		/// This marker's own index in OQQDCQOQOQ.OQQCDQCOOC; OODDDCQQQC starts its walks on either
		/// side of it and skips it when clearing weights.
		/// </summary>
		public int num;
		public bool selected;
		/// <summary>
		/// Passed to GameObject.Find to move and recolour the scene object, so it must match that
		/// object's name; if no object matches, Find returns null and the following member access
		/// throws.
		/// </summary>
		public string name;
		public Vector3 position;
		/// <summary>
		/// Copy of position taken after committed moves; OCCQOODDOD leaves it at the old value
		/// while lockFlag is set.
		/// </summary>
		public Vector3 tempPosition;
		public float tempFloat;
		public ArrayList OCQCCDQQOQ = new ArrayList();
		public ArrayList OCDDDQCCOQ = new ArrayList();
		public ArrayList OQCDQOCOCQ = new ArrayList();
		public ArrayList OCCCODDQDO = new ArrayList();
		public ArrayList OCOCOOCCOO = new ArrayList();
		public ArrayList OCOOOOOODQ = new ArrayList();
		public ArrayList OQCODCQDQD = new ArrayList();
		public ArrayList OQQDDQQCQQ = new ArrayList();
		public ArrayList OCCQQCQCQQ = new ArrayList();
		public ArrayList OCDOCQQOCQ = new ArrayList();

		public float tension = 0.5f;

		/// <summary>
		/// Every method here keeps ri and li at or above the owner's OODCOOQQDO; ODCQQCCCOO and
		/// OCDDDCQDOO hold the value stored by the last change.
		/// </summary>
		public float ri;
		public float li;
		public float ODCQQCCCOO;
		public float OCDDDCQDOO;
		/// <summary>
		/// rt and lt are kept within 0 to OQQDCQOQOQ.OQQOOCCOCQ-1; ODDOOQQCDD and ODQDOCQOQQ record
		/// the change actually applied after clamping, except that OCQQCOOOQC loads the full rt and
		/// lt into them.
		/// </summary>
		public float rt;
		public float ODDOOQQCDD;
		public float lt;
		public float ODQDOCQOQQ;

		/// <summary>
		/// rs and ls never go below this marker's own OOQCOCQCCO and OODQOODDQD, unlike ri and li
		/// whose floor comes from the owner.
		/// </summary>
		public float rs;
		public float OOQCOCQCCO;
		public float ls;
		public float OODQOODDQD;

		/// <summary>
		/// Whether falloff is on and how far it reaches, as last passed to OODDDCQQQC.
		/// </summary>
		public bool OCCDCDCCQO;
		public float OCDCCCQQOO;
		/// <summary>
		/// Weight from 0 to 1 with which this marker follows forwarded edits: 1 minus its distance
		/// fraction, or 0 when falloff is cleared.
		/// </summary>
		public float OCCDCDCCQOPerc;

		public ArrayList rsArray = new ArrayList();
		public ArrayList lsArray = new ArrayList();

		public ArrayList lsNodeArray = new ArrayList();
		public ArrayList rsNodeArray = new ArrayList();

		public ArrayList lsFloatArray = new ArrayList();
		public ArrayList rsFloatArray = new ArrayList();

		public ArrayList rightSurfaceFloatArray = new ArrayList();
		public ArrayList leftSurfaceFloatArray = new ArrayList();

		public ArrayList OQCDCCDDQD = new ArrayList();
		public ArrayList ODOQDOODCC = new ArrayList();
		public ArrayList OODDQQOCQD = new ArrayList();
		public ArrayList ODODDCCOOQ = new ArrayList();
		public ArrayList ODODOQCDCO = new ArrayList();
		public ArrayList ODCDCDQQQD = new ArrayList();
		public ArrayList ptsArray = new ArrayList();
		public ArrayList OOCCDDCCCQ = new ArrayList();

		public float floorDepth = 2.0f;
		public float waterLevel = -0.5f;
		public bool lockWaterLevel = true;

		public Transform object1;
		public Transform object2;

		public bool OOCQDDOCOQ;

		public bool paramChanged;

		public bool paramAction;

		public bool renderFlag;
		public bool OQOCDDQDOQ;

		/// <summary>
		/// Owner whose OQQCDQCOOC list holds the markers of the chain; every forwarding loop casts
		/// its entries back to this class.
		/// </summary>
		public OQQCOCDCCO OQQDCQOQOQ;

		/// <summary>
		/// Colour pushed to the scene object's material; red stays full while green and blue fall
		/// as the weight rises.
		/// </summary>
		private Color markerColor;
		
		private RaycastHit raycastHit;
		public bool newSegment;
		
		public int objectType;
		public bool sharpCorner;

		/// <summary>
		/// Copies arr1 onto the same indices of arr; arr must already hold at least arr1.Count
		/// entries, since the ArrayList indexer does not grow the list.
		/// </summary>
		public void OOQQQODCOC( ArrayList arr, ArrayList arr1 )
		{
			for( int i=0;i<arr1.Count;i++ )
			{
				arr[i] = arr1[i];
			}
		}

		private void OnPositionChanged()
		{
		}

		/// <summary>
		/// Moves this marker and its scene object to pos, then shifts each linked marker by the
		/// same offset scaled by its weight; e.g. moving from (0,0,0) to (2,0,0) moves a linked
		/// marker of weight 0.5 by 1 unit. The offset must be taken before position is overwritten.
		/// </summary>
		public void OODOOCCQDO(Vector3 pos)
		{
			Vector3 offset = pos-position;
			position = pos;
			tempPosition = position;

			GameObject obj = GameObject.Find(name);
			obj.transform.position = position;

			OnPositionChanged();

			if( ODQCDCOCQD.Count > 0 )
			{
				ODCCDODCOD marker;
				foreach(int i in ODQCDCOCQD)
				{
					marker = (ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i];
					marker.ODCDOOOCOO(offset);
				}
			}
			OQQDCQOQOQ.OOQQQOQQCD(num, ODQCDCOCQD);
		}

		/// <summary>
		/// Like OODOOCCQDO but leaves this marker's scene object alone, and with lockFlag set
		/// neither informs the owner nor updates tempPosition, so tempPosition keeps the last
		/// committed place.
		/// </summary>
		public void OCCQOODDOD(Vector3 pos, bool lockFlag)
		{
			Vector3 offset = pos-position;
			position = pos;
			OnPositionChanged();

			if( ODQCDCOCQD.Count > 0 )
			{
				ODCCDODCOD marker;
				foreach(int i in ODQCDCOCQD)
				{
					marker = (ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i];
					marker.ODCDOOOCOO(offset);
				}
			}
			if( !lockFlag )
			{
				OQQDCQOQOQ.OOQQQOQQCD(num, ODQCDCOCQD);
				tempPosition = position;
			}
		}

		public void OCCQODQQOC()
		{
		}

		/// <summary>
		/// Reports to the owner only when paramChanged is set, then clears both flags so a change
		/// is reported once.
		/// </summary>
		public void OOODDCDCQO()
		{
			OnPositionChanged();

			if (paramChanged )
			{
				OQQDCQOQOQ.OOQQQOQQCD(num, ODQCDCOCQD);
			}

			paramAction = false;
			paramChanged = false;
		}

		/// <summary>
		/// Applies a drag of dist to the value selected by the owner's OCOCQCCQOQ, forwards dist to
		/// each linked marker through OQCCCOQCDO, reports to the owner and then calls OQDQCOOQQC.
		/// </summary>
		public void OOODODDOOC(float dist)
		{
			OnPositionChanged();

			if( OQQDCQOQOQ.OCOCQCCQOQ == "OOOCDDCQQO" )
			{
				ri += dist;
				if(ri < OQQDCQOQOQ.OODCOOQQDO) ri = OQQDCQOQOQ.OODCOOQQDO;
			}

			if( OQQDCQOQOQ.OCOCQCCQOQ == "ODCOCOQDOD" )
			{
				li += dist;
				if(li < OQQDCQOQOQ.OODCOOQQDO) li = OQQDCQOQOQ.OODCOOQQDO;
			}

			if( OQQDCQOQOQ.OCOCQCCQOQ == "OCQDDOQCQO" )
			{
				// Clamp rt into 0 to OQQOOCCOCQ-1 and keep the change actually applied in
				// ODDOOQQCDD.
				if((rt + dist) < 0.0f)
				{
					ODDOOQQCDD = -rt;
					rt = 0.0f;
				}
				else if((rt + dist) < OQQDCQOQOQ.OQQOOCCOCQ-1)
				{
					ODDOOQQCDD = dist;
					rt += dist;
				}
				else
				{
					ODDOOQQCDD = OQQDCQOQOQ.OQQOOCCOCQ-1-rt;
					// Linked markers receive this trimmed dist; e.g. OQQOOCCOCQ 10, rt 8, dist 3
					// gives rt 9, ODDOOQQCDD 1, and forwards 1.
					dist = OQQDCQOQOQ.OQQOOCCOCQ-1-rt;

					rt = OQQDCQOQOQ.OQQOOCCOCQ-1;
				}
			}

			if( OQQDCQOQOQ.OCOCQCCQOQ == "OOQDCDDODQ" )
			{
				if((lt + dist) < 0.0f)
				{
					ODQDOCQOQQ = -lt;
					lt = 0.0f;
				}
				else if((lt + dist) < OQQDCQOQOQ.OQQOOCCOCQ-1)
				{
					ODQDOCQOQQ = dist;
					lt += dist;
				}
				else
				{
					ODQDOCQOQQ = OQQDCQOQOQ.OQQOOCCOCQ-1-lt;
					dist = OQQDCQOQOQ.OQQOOCCOCQ-1-lt;
					lt = OQQDCQOQOQ.OQQOOCCOCQ-1;
				}
			}
			
			if( OQQDCQOQOQ.OCOCQCCQOQ == "OQCDQOOOOD" )
			{
				rs += dist;
				if(rs < OOQCOCQCCO) rs = OOQCOCQCCO;
			}

			if( OQQDCQOQOQ.OCOCQCCQOQ == "ODQDDOCQQO" )
			{
				ls += dist;
				if(ls < OODQOODDQD) ls = OODQOODDQD;
			}

			// For the two modes acting on rt and lt the owner is told before the linked markers
			// change; for the other four, after, in the calls below.
			if( OQQDCQOQOQ.OCOCQCCQOQ == "OOQDCDDODQ" )
			{
				OQQDCQOQOQ.OODQCDODQD(this, ODQCDCOCQD, 0, 0);
				ODDCCOQCCD();
			}

			if( OQQDCQOQOQ.OCOCQCCQOQ == "OCQDDOQCQO" )
			{
				OQQDCQOQOQ.OODQCDODQD(this, ODQCDCOCQD, 0, 1);
				ODDCCOQCCD();
			}

			if( ODQCDCOCQD.Count > 0 )
			{
				ODCCDODCOD marker;
				foreach(int i in ODQCDCOCQD)
				{
					marker = (ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i];
					marker.OQCCCOQCDO(dist);
				}
			}

			if( OQQDCQOQOQ.OCOCQCCQOQ == "OOOCDDCQQO" )
			{
				OQQDCQOQOQ.OODQCDODQD(this, ODQCDCOCQD, 1, 1);
			}

			if( OQQDCQOQOQ.OCOCQCCQOQ == "ODCOCOQDOD" )
			{
				OQQDCQOQOQ.OODQCDODQD(this, ODQCDCOCQD, 1, 0);
			}

			if( OQQDCQOQOQ.OCOCQCCQOQ == "OQCDQOOOOD" )
			{
				OQQDCQOQOQ.OODQCDODQD(this, ODQCDCOCQD, 2, 1);
			}

			if( OQQDCQOQOQ.OCOCQCCQOQ == "ODQDDOCQQO" )
			{
				OQQDCQOQOQ.OODQCDODQD(this, ODQCDCOCQD, 2, 0);
			}
			OQQDCQOQOQ.OQDQCOOQQC();
		}

		/// <summary>
		/// Receiving side of OOODODDOOC: applies the same mode-selected change scaled by this
		/// marker's weight, with the same clamps, and reports nothing to the owner.
		/// </summary>
		public void OQCCCOQCDO(float dist)
		{
			OnPositionChanged();
			if( OQQDCQOQOQ.OCOCQCCQOQ == "OOOCDDCQQO" )
			{
				ri += dist * OCCDCDCCQOPerc;
				if(ri < OQQDCQOQOQ.OODCOOQQDO) ri = OQQDCQOQOQ.OODCOOQQDO;
			}

			if( OQQDCQOQOQ.OCOCQCCQOQ == "ODCOCOQDOD" )
			{
				li += dist * OCCDCDCCQOPerc;
				if(li < OQQDCQOQOQ.OODCOOQQDO) li = OQQDCQOQOQ.OODCOOQQDO;
			}

			if( OQQDCQOQOQ.OCOCQCCQOQ == "OCQDDOQCQO" )
			{
				if((rt + dist * OCCDCDCCQOPerc) < 0.0f)
				{
					ODDOOQQCDD = -rt;
					rt = 0.0f;
				}
				else if((rt + dist * OCCDCDCCQOPerc) < OQQDCQOQOQ.OQQOOCCOCQ-1)
				{
					ODDOOQQCDD = dist * OCCDCDCCQOPerc;
					rt += dist * OCCDCDCCQOPerc;
				}
				else
				{
					ODDOOQQCDD = OQQDCQOQOQ.OQQOOCCOCQ-1 - rt;
					rt = OQQDCQOQOQ.OQQOOCCOCQ-1;
					dist = OQQDCQOQOQ.OQQOOCCOCQ-1-rt;
				}
			}

			if( OQQDCQOQOQ.OCOCQCCQOQ == "OOQDCDDODQ" )
			{
				if((lt + dist * OCCDCDCCQOPerc) < 0.0f)
				{
					ODQDOCQOQQ = -lt;
					lt = 0.0f;
				}
				else if((lt + dist * OCCDCDCCQOPerc) < OQQDCQOQOQ.OQQOOCCOCQ-1)
				{
					ODQDOCQOQQ = dist * OCCDCDCCQOPerc;
					lt += dist * OCCDCDCCQOPerc;
				}
				else
				{
					ODQDOCQOQQ = OQQDCQOQOQ.OQQOOCCOCQ-1 - lt;
					lt = OQQDCQOQOQ.OQQOOCCOCQ-1;
					dist = OQQDCQOQOQ.OQQOOCCOCQ-1-lt;
				}
			}
			
			if( OQQDCQOQOQ.OCOCQCCQOQ == "OQCDQOOOOD" )
			{
				rs += dist * OCCDCDCCQOPerc;
				if(rs < OOQCOCQCCO) rs = OOQCOCQCCO;
			}

			if( OQQDCQOQOQ.OCOCQCCQOQ == "ODQDDOCQQO" )
			{
				ls += dist * OCCDCDCCQOPerc;
				if(ls < OODQOODDQD) ls = OODQOODDQD;
			}
		}

		/// <summary>
		/// Receiving side of a move: adds the offset scaled by this marker's weight and moves its
		/// scene object, so a weight of 0 leaves it in place.
		/// </summary>
		public void ODCDOOOCOO(Vector3 pos)
		{
			position += pos * OCCDCDCCQOPerc;

			tempPosition = position;
			GameObject obj = GameObject.Find(name);
			obj.transform.position = position;
		}

		/// <summary>
		/// Sets ri to l, floored at the owner's OODCOOQQDO, and forwards the unclamped l. When
		/// clamped, ODCQQCCCOO holds l minus the floor; e.g. floor 1 and l 0.4 give -0.6.
		/// </summary>
		public void ODOQDOCCQD( float l )
		{
			OnPositionChanged();

			float oldRi = ri;
			ri = l;
			if (l < OQQDCQOQOQ.OODCOOQQDO)
			{
				ODCQQCCCOO = ri - OQQDCQOQOQ.OODCOOQQDO;
				ri = OQQDCQOQOQ.OODCOOQQDO;
			}
			else
			{
				ODCQQCCCOO = l - oldRi;
				ri = l;
			}

			if( ODQCDCOCQD.Count > 0 )
			{
				ODCCDODCOD marker;
				foreach(int i in ODQCDCOCQD)
				{
					marker = (ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i];		
					marker.ODCCQOQDCD(l);
				}
			}
			
			OQQDCQOQOQ.OODQCDODQD(this, ODQCDCOCQD, 1, 1);
			OQQDCQOQOQ.OQDQCOOQQC();		
		}

		/// <summary>
		/// Mirror of ODOQDOCCQD for li and OCDDDCQDOO, logging when r falls below the floor and
		/// passing 1, 0 to the owner instead of 1, 1.
		/// </summary>
		public void ODQQQOCCCO( float r )
		{
			OnPositionChanged();

			float oldLi = li;
			li = r;
			if(r < OQQDCQOQOQ.OODCOOQQDO)
			{
				Debug.Log("indent < 1 "+r);
				OCDDDCQDOO = li - OQQDCQOQOQ.OODCOOQQDO;
				li = OQQDCQOQOQ.OODCOOQQDO;
				Debug.Log("li "+li);
			}
			else
			{
				OCDDDCQDOO = r-oldLi;
				li = r;
			}

			if( ODQCDCOCQD.Count > 0 )
			{
				ODCCDODCOD marker;
				foreach(int i in ODQCDCOCQD)
				{
					marker = (ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i];
					marker.OODCCOCCOQ(r);
				}
			}
			
			OQQDCQOQOQ.OODQCDODQD(this, ODQCDCOCQD, 1, 0);
			OQQDCQOQOQ.OQDQCOOQQC();		
		}

		/// <summary>
		/// Receiving side of ODOQDOCCQD, targeting l times this marker's weight; e.g. l 4, weight
		/// 0.25, floor 1, old ri 2: the target 1 is not below 1, so ri becomes 1 and ODCQQCCCOO -1.
		/// </summary>
		public void ODCCQOQDCD( float l )
		{
			float oldRi = ri;
			ri = l;

			if( l * OCCDCDCCQOPerc < OQQDCQOQOQ.OODCOOQQDO )
			{
				ODCQQCCCOO = ri - OQQDCQOQOQ.OODCOOQQDO;
				ri = OQQDCQOQOQ.OODCOOQQDO;
			}
			else
			{
				ODCQQCCCOO = l*OCCDCDCCQOPerc - oldRi;
				ri = l*OCCDCDCCQOPerc;
			}
		}

		/// <summary>
		/// Same as ODCCQOQDCD for li and OCDDDCQDOO.
		/// </summary>
		public void OODCCOCCOQ( float r )
		{
			float oldLi = li;
			li = r;
			if( r * OCCDCDCCQOPerc < OQQDCQOQOQ.OODCOOQQDO)
			{
				OCDDDCQDOO = li - OQQDCQOQOQ.OODCOOQQDO;
				li = OQQDCQOQOQ.OODCOOQQDO;
			}
			else
			{
				OCDDDCQDOO = r*OCCDCDCCQOPerc-oldLi;
				li = r*OCCDCDCCQOPerc;
			}
		}

		/// <summary>
		/// Clamps l into 0 to OQQOOCCOCQ-1 for rt, forwards the unclamped l, then reports with 0,
		/// 1; e.g. OQQOOCCOCQ 5, rt 1, l 7 give rt 4 and ODDOOQQCDD 3.
		/// </summary>
		public void OCDOODCDQQ( float l )
		{
			OnPositionChanged();

			if( l > OQQDCQOQOQ.OQQOOCCOCQ-1){
				ODDOOQQCDD = OQQDCQOQOQ.OQQOOCCOCQ-1-rt;
				rt = OQQDCQOQOQ.OQQOOCCOCQ-1;
			}
			else if(l < 0){
				ODDOOQQCDD = -rt;
				rt = 0;
			}else {
				ODDOOQQCDD = l-rt;
				rt = l;
			}

			if( ODQCDCOCQD.Count > 0 )
			{
				ODCCDODCOD marker;
				foreach(int i in ODQCDCOCQD)
				{
					marker = (ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i];
					marker.OOODQQCOOD(l);
				}
			}
			
			OQQDCQOQOQ.OODQCDODQD(this, ODQCDCOCQD, 0, 1);
			OQQDCQOQOQ.OQDQCOOQQC();		
			
			ODDCCOQCCD();
		}

		/// <summary>
		/// Overwrites the last recorded changes with the current lt and rt.
		/// </summary>
		public void OCQQCOOOQC()
		{
			ODQDOCQOQQ = lt;
			ODDOOQQCDD = rt;
		}

		/// <summary>
		/// Same as OCDOODCDQQ for lt and ODQDOCQOQQ, reporting with 0, 0.
		/// </summary>
		public void OOOQQDOCQQ( float r )
		{
			OnPositionChanged();
			if( r > OQQDCQOQOQ.OQQOOCCOCQ-1){
				ODQDOCQOQQ = OQQDCQOQOQ.OQQOOCCOCQ-1-lt;
				lt = OQQDCQOQOQ.OQQOOCCOCQ-1;
			}
			else if( r < 0 ){
				ODQDOCQOQQ = -lt;
				lt = 0;
			}else {
				ODQDOCQOQQ = r-lt;
				lt = r;
			}

			if( ODQCDCOCQD.Count > 0 )
			{
				ODCCDODCOD marker;
				foreach(int i in ODQCDCOCQD)
				{
					marker = (ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i];
					marker.ODCDDOCCCO(r);
				}
			}
			
			OQQDCQOQOQ.OODQCDODQD(this, ODQCDCOCQD, 0, 0);
			OQQDCQOQOQ.OQDQCOOQQC();
			
			ODDCCOQCCD();
		}

		/// <summary>
		/// Receiving side of OCDOODCDQQ: clamps l times this marker's weight into the same range.
		/// </summary>
		public void OOODQQCOOD( float l )
		{
			if( l * OCCDCDCCQOPerc > OQQDCQOQOQ.OQQOOCCOCQ-1){
				ODDOOQQCDD = OQQDCQOQOQ.OQQOOCCOCQ-1-rt;
				rt = OQQDCQOQOQ.OQQOOCCOCQ-1;
			}
			else if( l * OCCDCDCCQOPerc < 0 ){
				ODDOOQQCDD = -rt;
				rt = 0;
			}else {
				ODDOOQQCDD = l*OCCDCDCCQOPerc-rt;
				rt = l*OCCDCDCCQOPerc;
			}

			ODDCCOQCCD();
		}

		/// <summary>
		/// Receiving side of OOOQQDOCQQ, clamping r times the weight for lt.
		/// </summary>
		public void ODCDDOCCCO( float r )
		{
			if( r * OCCDCDCCQOPerc > OQQDCQOQOQ.OQQOOCCOCQ-1){
				ODQDOCQOQQ = OQQDCQOQOQ.OQQOOCCOCQ-1-lt;
				lt = OQQDCQOQOQ.OQQOOCCOCQ-1;
			}
			else if( r * OCCDCDCCQOPerc < 0 ){
				ODQDOCQOQQ = -lt;
				lt = 0;
			}else {
				ODQDOCQOQQ = r*OCCDCDCCQOPerc-lt;
				lt = r*OCCDCDCCQOPerc;
			}

			ODDCCOQCCD();
		}

		public void ODDCCOQCCD()
		{
		}

		/// <summary>
		/// Sets rs to l, floored at OOQCOCQCCO, forwards the unclamped l and reports with 2, 1.
		/// </summary>
		public void OODDQDDQQO( float l )
		{
			OnPositionChanged();

			rs = l;
			if (rs < OOQCOCQCCO)
			{
				rs = OOQCOCQCCO;
			}

			if( ODQCDCOCQD.Count > 0 )
			{
				ODCCDODCOD marker;
				foreach(int i in ODQCDCOCQD)
				{
					marker = (ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i];		
					marker.OOQQDQCDDC(l);
				}
			}
			
			OQQDCQOQOQ.OODQCDODQD(this, ODQCDCOCQD, 2, 1);
			OQQDCQOQOQ.OQDQCOOQQC();		
		}

		/// <summary>
		/// Same as OODDQDDQQO for ls, floored at OODQOODDQD, reporting with 2, 0.
		/// </summary>
		public void ODQOQDCQQQ( float r )
		{
			
			OnPositionChanged();

			ls = r;
			if(ls < OODQOODDQD)
			{
				ls = OODQOODDQD;
			}
			
			if( ODQCDCOCQD.Count > 0 )
			{
				ODCCDODCOD marker;
				foreach(int i in ODQCDCOCQD)
				{
					marker = (ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i];
					marker.OCQQCCDQCQ(r);
				}
			}
			
			OQQDCQOQOQ.OODQCDODQD(this, ODQCDCOCQD, 2, 0);
			OQQDCQOQOQ.OQDQCOOQQC();		
		}

		/// <summary>
		/// rs becomes l times the weight, then floored; with weight 0 it drops to 0, or to
		/// OOQCOCQCCO if that is higher.
		/// </summary>
		public void OOQQDQCDDC( float l )
		{
			rs = l * OCCDCDCCQOPerc;
			if (rs < OOQCOCQCCO)
			{
				rs = OOQCOCQCCO;
			}
		}

		public void OCQQCCDQCQ( float r )
		{
			ls = r * OCCDCDCCQOPerc;
			if(ls < OODQOODDQD)
			{
				ls = OODQOODDQD;
			}
		}

		/// <summary>
		/// Sets the selection mode on this marker, the owner and each linked marker, so later drags
		/// through OOODODDOOC act on the chosen value.
		/// </summary>
		public void OOQQQQCOQD( string selType )
		{
			sT = selType;

			OQQDCQOQOQ.OCOCQCCQOQ = selType;

			if( ODQCDCOCQD.Count > 0 )
			{
				ODCCDODCOD marker;
				foreach(int i in ODQCDCOCQD)
				{
					marker = (ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i];
					marker.sT = selType;
				}
			}
		}

		/// <summary>
		/// Recolours each linked marker from its current weight.
		/// </summary>
		public void OQQCCOOCQD()
		{
			if( ODQCDCOCQD.Count > 0 )
			{
				ODCCDODCOD marker;
				foreach(int i in ODQCDCOCQD)
				{
					marker = (ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i];
					marker.OCQDOCDQOC();
				}
			}
		}

		/// <summary>
		/// Gives green and blue 1 minus the weight, the same colour OODCDDOCCO sets; with weight 0
		/// the stored colour is left as it was.
		/// </summary>
		public void OCQDOCDQOC()
		{
			if( OCCDCDCCQOPerc > 0 )
			{
				markerColor.r = 1.0f;
				markerColor.b = 1-OCCDCDCCQOPerc;
				markerColor.g = 1-OCCDCDCCQOPerc;
			}
			GameObject gameObject = GameObject.Find(name);
			gameObject.renderer.material.color = markerColor;
		}

		/// <summary>
		/// perc is the marker's fraction of the falloff distance and the weight becomes 1 minus it;
		/// perc of 0 or below sets weight 0 and white, so a marker at zero distance also gets
		/// weight 0. With updateColor false only the weight changes.
		/// </summary>
		public void OODCDDOCCO( float perc, bool updateColor )
		{
			if( perc > 0 )
			{
				if( updateColor )
				{
					markerColor.r = 1.0f;
					markerColor.b = perc;
					markerColor.g = perc;
				}
				OCCDCDCCQOPerc = 1-perc;
			}
			else
			{
				if( updateColor )
				{
					markerColor = Color.white;
				}
				OCCDCDCCQOPerc = 0;
			}
			if( updateColor )
			{
				GameObject gameObject =  GameObject.Find(name);
				gameObject.renderer.material.color = markerColor;
			}
		}

		/// <summary>
		/// With flag false every other marker is reset to weight 0 and white and the list stays
		/// empty. With flag true it walks forward when direction is 0 or 1 and backward when it is
		/// 0 or 2, stopping at the first marker past maxDistance; markers beyond that keep their
		/// old weight.
		/// </summary>
		public void OODDDCQQQC( 
		                      bool flag, 
		                      int direction,
		                      float maxDistance, 
		                      bool updateMats )
		{
			OCDCCCQQOO = maxDistance;
			OCCDCDCCQO = flag;

			ODQCDCOCQD.Clear();

			ODCCDODCOD marker;

			if( !flag )
			{
				for( int i=0;i<OQQDCQOQOQ.OQQCDQCOOC.Count;i++ )
				{
					if( i != num )
					{
						marker = (ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i];
						marker.OODCDDOCCO( 0.0f, true );
					}
				}
			}
			else
			{
				float dist = 0;
				if( direction < 2 )
				{
					for( int i=num+1;i<OQQDCQOQOQ.OQQCDQCOOC.Count;i++ )
					{
						marker = (ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i];
						// The running distance is a sum of the gaps between neighbouring markers
						// along the road. For example, with maxDistance 10 and gaps of 3 and 4,
						// dist is 3 and then 7, which gives weights 0.7 and 0.3.
						dist += Vector3.Distance( ((ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i-1]).position, marker.position );
						if( dist <= maxDistance )
						{
							marker.OODCDDOCCO( dist/maxDistance, updateMats );
							ODQCDCOCQD.Add( i );
						}
						else
						{
							break;
						}
						
					}
				}
				// The backward walk restarts its distance at zero, so each side gets the full
				// maxDistance.
				dist = 0;
				if( direction == 0 || direction == 2 )
				{
					for( int i=num-1;i>=0;i-- )
					{
						marker = (ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i];
						dist += Vector3.Distance( ((ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i+1]).position, marker.position );
						if( dist <= maxDistance )
						{
							marker.OODCDDOCCO( dist/maxDistance, updateMats );
							ODQCDCOCQD.Add( i );
						}
						else
						{
							break;
						}
					}					
				}
			}

			// Linked markers take this marker's selection mode so forwarded drags change the same
			// value.
			if( ODQCDCOCQD.Count > 0 )
			{
				foreach(int i in ODQCDCOCQD)
				{
					marker = (ODCCDODCOD)OQQDCQOQOQ.OQQCDQCOOC[i];
					marker.sT = sT;
				}
			}
		}


		public void OCQOQOQDDO()
		{
		}
	}

}
