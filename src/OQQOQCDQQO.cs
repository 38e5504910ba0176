/*
 * Holds the state of one point in a chain of points kept in the owner's list ODQDOCOCQQ (owner
 * held in OOOODQOOOO), and lets an edit to this point spread to nearby points with a falloff.
 * ODCOOQCDOQ walks along the chain up to a distance, gives each point reached a share in
 * OCQDCQCDOOPerc, tints its scene object, and stores the indices in OCDDOQQCDC. Each setter then
 * clamps its own value, records the applied change in a companion field, and passes the input to
 * every listed point, which scales it by its share. Most setters finish by calling the owner's
 * ODCOCQODQO and OOQQQDCCQO. ODCOOQCDOQ must run first so the list and shares are current, and
 * OOOODQOOOO must be assigned before any method that uses it.
 */
using UnityEngine;
using System.Collections;

namespace EasyRoads3D
{
	public class OQQOQCDQQO {
		public float tension = 0.5f;
		//node data
		public int num;
		public bool selected;
		/// <summary>
		/// Looked up with GameObject.Find to reach the scene object, so it should match exactly one
		/// object in the scene.
		/// </summary>
		public string name;
		public Vector3 position;
		public Vector3 tempPosition;
		public float tempFloat;
		
		/// <summary>
		/// Indices into the owner's ODQDOCOCQQ of the points that follow this point's edits,
		/// rebuilt by ODCOOQCDOQ; the foreach loops unbox each item as an int.
		/// </summary>
		public ArrayList OCDDOQQCDC = new ArrayList();
		
		public float ri;
		public float li;
		
		/// <summary>
		/// Change last applied to ri and to li by the absolute setters, including the shortfall
		/// when the floor was hit.
		/// </summary>
		public float OQODCOCOCD;
		public float OQCCOODOQQ;
		
		public float rt;
		/// <summary>
		/// Change last applied to rt, after clamping to the range 0 to OOOODQOOOO.OOOOQOQOOD - 1.
		/// </summary>
		public float OCOODQOCCC;
		
		public float lt;
		public float OCOCQCCOQQ;
		
		public float rs;
		/// <summary>
		/// Floor for rs, kept per point rather than on the owner; OCQDCQOCDQ plays the same role
		/// for ls.
		/// </summary>
		public float OQOOCQQQQQ;
		
		public float ls;
		public float OCQDCQOCDQ;
		
		public bool OCQDCQCDOO;
		public float ODOCDOOCDO;
		/// <summary>
		/// Follow share set by OQOQOCCCOO as 1 - perc, so it lies in [0, 1) for points reached by a
		/// walk and is 0 after a reset.
		/// </summary>
		public float OCQDCQCDOOPerc;
		
		public Transform object1;
		public Transform object2;
		
		public ArrayList OOOQQCDQQQ = new ArrayList();
		public ArrayList OCODCODDDD = new ArrayList();
		public ArrayList OCCCDCCOQC = new ArrayList();
		public ArrayList OQCDQDOOCC = new ArrayList();
		public ArrayList OOCOCQQQDQ = new ArrayList();
		public ArrayList OCQQQQDQCC = new ArrayList();
		public ArrayList OODDQQDQOO = new ArrayList();
		public ArrayList OCCODQODQD = new ArrayList();
		public ArrayList ODDODOOODD = new ArrayList();
		public ArrayList OCQCQQODDO = new ArrayList();
		public ArrayList rsArray = new ArrayList();
		public ArrayList lsArray = new ArrayList();
		//objects
		public ArrayList lsNodeArray = new ArrayList();
		public ArrayList rsNodeArray = new ArrayList();
		
		public ArrayList OQCOQDCDCD = new ArrayList();
		public ArrayList ODDDQQCCOQ = new ArrayList();
		public ArrayList OCCCDCOOOO = new ArrayList();
		public ArrayList OCCQDDDCDD = new ArrayList();
		public ArrayList OCCQQOQOCO = new ArrayList();
		public ArrayList OQOQCDQDOD = new ArrayList();
		
		public ArrayList ptsArray = new ArrayList();
		
		public ArrayList OCCCDQODDC = new ArrayList();
		
		//selection vars
		public bool OQQQOOQCDQ;
		//vars for parameters
		public bool paramChanged;
		public bool paramAction;
		public bool renderFlag;
		public bool OODCODDQOO;
		/// <summary>
		/// Selection type string; OCDQCCQCOC copies it to the owner, whose copy picks which field
		/// the drag methods change.
		/// </summary>
		public string sT = "position";
		
		/// <summary>
		/// Owner whose ODQDOCOCQQ list holds every point of the chain, including this one at index
		/// num.
		/// </summary>
		public OCQOQOOQCO OOOODQOOOO;
		
		public bool newSegment;
		
		public OQQOQCDQQO()
		{
		}
		
		/// <summary>
		/// Overwrites arr item by item with the items of arr1; arr must have at least arr1.Count
		/// items, and any items past that count are kept.
		/// </summary>
		public void OOODDCDCDQ(ArrayList arr, ArrayList arr1){
			for(int i = 0; i<arr1.Count; i++){
				arr[i] = arr1[i];
			}
		}
		
		void RefreshNode(){
		}
		
		public void OQOODOCOCQ(Vector3 pos){
		// posDif is taken before position is overwritten, so listed points move by the same
		// offset, scaled by their own share.
		Vector3 posDif =  pos - position;
			position = pos;
			tempPosition = position;
			GameObject.Find(this.name).transform.position = position;
			RefreshNode();
			
		OQQOQCDQQO node;
		
			if(OCDDOQQCDC.Count > 0){
				foreach(int i in OCDDOQQCDC){
					node = (OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i];
					node.OCDQOCQCOO(posDif);
				}
			}
			OOOODQOOOO.OOOOCOQOCO(this.num, OCDDOQQCDC);
		}

		/// <summary>
		/// With lockFlag true the owner is not notified and tempPosition keeps the last committed
		/// position, so a later unlocked call can commit. The scene object is not moved here.
		/// </summary>
		public void OQOQCQDCCD(Vector3 pos, bool lockFlag){
		Vector3 posDif =  pos - position;
			position = pos;
			RefreshNode();
			
		OQQOQCDQQO node;
		
			if(OCDDOQQCDC.Count > 0){
				foreach(int i in OCDDOQQCDC){
					node = (OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i];
					node.OCDQOCQCOO(posDif);
				}
			}
			if(!lockFlag){
				OOOODQOOOO.OOOOCOQOCO(this.num, OCDDOQQCDC);
				tempPosition = position;
			}
		}
		
		public void OQCOCQDDOC(){
		}
		
		/// <summary>
		/// Commits a parameter edit: the owner is notified only if paramChanged was set, and both
		/// flags are cleared either way.
		/// </summary>
		public void ODDOODCQCC(){
			RefreshNode();
			if(paramChanged){
				OOOODQOOOO.OOOOCOQOCO(this.num, OCDDOQQCDC);
			}
			paramAction = false;
			paramChanged = false;
		}
		
		
		/// <summary>
		/// Drags one field by dist, chosen by the owner's OQCQCCOOCC. ri and li have a floor of
		/// OOOODQOOOO.OCQCQQOQQD, rs and ls their own floors, and rt and lt are clamped to 0
		/// through OOOODQOOOO.OOOOQOQOOD - 1.
		/// </summary>
		public void OQQQDODCDC(float dist){
			RefreshNode();
			
			if(OOOODQOOOO.OQCQCCOOCC == "OOCQCOCDCQ"){
				ri += dist;
				if(ri < OOOODQOOOO.OCQCQQOQQD){
					ri = OOOODQOOOO.OCQCQQOQQD;
				}
			}
			
			if(OOOODQOOOO.OQCQCCOOCC == "OCCCODQCCD"){
				li += dist;
				if(li < OOOODQOOOO.OCQCQQOQQD){
					li = OOOODQOOOO.OCQCQQOQQD;
				}
			}
			
			if(OOOODQOOOO.OQCQCCOOCC == "ODCQOOQQOQ"){
				if(rt + dist < 0 ){
					OCOODQOCCC = -rt;
					rt = 0;
				}else if(rt + dist < OOOODQOOOO.OOOOQOQOOD - 1 ){
					OCOODQOCCC = dist;
					rt += dist;
				}else{
					OCOODQOCCC = OOOODQOOOO.OOOOQOQOOD - 1 - rt;
					// Clamping also shrinks dist, so listed points get only the step actually
					// applied: with OOOOQOQOOD 10, rt 8 and dist 3, rt becomes 9 and dist becomes
					// 1.
					dist = OOOODQOOOO.OOOOQOQOOD - 1 - rt;
					rt = OOOODQOOOO.OOOOQOQOOD - 1;
				}
			}
			
			if(OOOODQOOOO.OQCQCCOOCC == "OOOQCCDQOQ"){
				if(lt + dist < 0 ){
					OCOCQCCOQQ = -lt;
					lt = 0;
				}else if(lt + dist < OOOODQOOOO.OOOOQOQOOD - 1 ){
					OCOCQCCOQQ = dist;
					lt += dist;
				}else{
					OCOCQCCOQQ = OOOODQOOOO.OOOOQOQOOD - 1 - lt;
					dist = OOOODQOOOO.OOOOQOQOOD - 1 - lt;
					lt = OOOODQOOOO.OOOOQOQOOD - 1;
				}
			}
			
			if(OOOODQOOOO.OQCQCCOOCC == "ODDDOQDCDQ"){
				rs += dist;
				if(rs < OQOOCQQQQQ){
					rs = OQOOCQQQQQ;
				}
			}
			
			if(OOOODQOOOO.OQCQCCOOCC == "OQDDQCQOOQ"){
				ls += dist;
				if(ls < OCQDCQOCDQ){
					ls = OCQDCQOCDQ;
				}
			}
			
		OQQOQCDQQO node;
		
			// For the rt and lt modes the owner is called before the listed points are updated.
			// For the other modes the owner is called after them.
			if(OOOODQOOOO.OQCQCCOOCC == "OOOQCCDQOQ"){
				OOOODQOOOO.ODCOCQODQO(this, OCDDOQQCDC, 0, 0);
				OQQODCDQOQ();
			}
			
			if(OOOODQOOOO.OQCQCCOOCC == "ODCQOOQQOQ"){
				OOOODQOOOO.ODCOCQODQO(this, OCDDOQQCDC, 0, 1);
				OQQODCDQOQ();
			}
			
			// Each listed point applies dist scaled by its share and calls nothing else, so the
			// edit spreads one level only.
			if(OCDDOQQCDC.Count > 0){
				foreach(int i in OCDDOQQCDC){
					node = (OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i];
					node.OOQQCQQCOO(dist);
				}
			}
			
			
			// The last two owner arguments pair 0 with rt and lt, 1 with ri and li, 2 with rs and
			// ls, and 1 with the r-named field, 0 with the l-named one.
			if(OOOODQOOOO.OQCQCCOOCC == "OOCQCOCDCQ"){
				OOOODQOOOO.ODCOCQODQO(this, OCDDOQQCDC, 1, 1);
			}
			
			if(OOOODQOOOO.OQCQCCOOCC == "OCCCODQCCD"){
				OOOODQOOOO.ODCOCQODQO(this, OCDDOQQCDC, 1, 0);
			}

			if(OOOODQOOOO.OQCQCCOOCC == "ODDDOQDCDQ"){
				OOOODQOOOO.ODCOCQODQO(this, OCDDOQQCDC, 2, 1);
			}
			
			if(OOOODQOOOO.OQCQCCOOCC == "OQDDQCQOOQ"){
				OOOODQOOOO.ODCOCQODQO(this, OCDDOQQCDC, 2, 0);
			}

			// Called once, after this point and all listed points hold their new values.
			OOOODQOOOO.OOQQQDCCQO();
		}
		
		/// <summary>
		/// Follower form of OQQQDODCDC: dist is scaled by this point's share, so with share 0.3 and
		/// dist 2, ri grows by 0.6. Nothing spreads further and the owner is not called.
		/// </summary>
		public void OOQQCQQCOO(float dist){
		//moveNodes
			RefreshNode();

			if(OOOODQOOOO.OQCQCCOOCC == "OOCQCOCDCQ"){
				ri += dist * OCQDCQCDOOPerc;
				if(ri < OOOODQOOOO.OCQCQQOQQD){
					ri = OOOODQOOOO.OCQCQQOQQD;
				}
			}
			
			if(OOOODQOOOO.OQCQCCOOCC == "OCCCODQCCD"){
				li += dist * OCQDCQCDOOPerc;
				if(li < OOOODQOOOO.OCQCQQOQQD){
					li = OOOODQOOOO.OCQCQQOQQD;
				}
			}
			
			if(OOOODQOOOO.OQCQCCOOCC == "ODCQOOQQOQ"){
				if(rt + dist * OCQDCQCDOOPerc < 0 ){
					OCOODQOCCC = -rt;
					rt = 0;
				}else if(rt + dist * OCQDCQCDOOPerc < OOOODQOOOO.OOOOQOQOOD - 1 ){
					OCOODQOCCC = dist * OCQDCQCDOOPerc;
					rt += dist * OCQDCQCDOOPerc;
				}else{
					OCOODQOCCC = OOOODQOOOO.OOOOQOQOOD - 1 - rt;
					rt = OOOODQOOOO.OOOOQOQOOD - 1;
					dist = OOOODQOOOO.OOOOQOQOOD - 1 - rt;
				}
			}
			
			if(OOOODQOOOO.OQCQCCOOCC == "OOOQCCDQOQ"){
				if(lt + dist * OCQDCQCDOOPerc < 0 ){
					OCOCQCCOQQ = -lt;
					lt = 0;
				}else if(lt + dist * OCQDCQCDOOPerc < OOOODQOOOO.OOOOQOQOOD - 1 ){
					OCOCQCCOQQ = dist * OCQDCQCDOOPerc;
					lt += dist * OCQDCQCDOOPerc;
				}else{
					OCOCQCCOQQ = OOOODQOOOO.OOOOQOQOOD - 1 - lt;
					lt = OOOODQOOOO.OOOOQOQOOD - 1;
					dist = OOOODQOOOO.OOOOQOQOOD - 1 - lt;
				}
			}
			
			if(OOOODQOOOO.OQCQCCOOCC == "ODDDOQDCDQ"){
				rs += dist * OCQDCQCDOOPerc;
				if(rs < OQOOCQQQQQ){
					rs = OQOOCQQQQQ;
				}
			}
			
			if(OOOODQOOOO.OQCQCCOOCC == "OQDDQCQOOQ"){
				ls += dist * OCQDCQCDOOPerc;
				if(ls < OCQDCQOCDQ){
					ls = OCQDCQOCDQ;
				}
			}
		}
		
		/// <summary>
		/// Offset scaled by the share; a point with share 0 keeps its position, but its scene
		/// object is still looked up and reset.
		/// </summary>
		public void OCDQOCQCOO(Vector3 pos){
		//moveNode
			position += pos * OCQDCQCDOOPerc;
			tempPosition = position;
			GameObject.Find(this.name).transform.position = position;
		}
		
		/// <summary>
		/// Sets ri absolutely and records the change. With a floor of 1 and l of 0.5, OQODCOCOCD
		/// becomes -0.5 and ri becomes 1. Listed points receive the unclamped l.
		/// </summary>
		public void ODQOCDQQQQ(float l){
			RefreshNode();
			
			float oldRi = ri;
			ri = l;
			if(l < OOOODQOOOO.OCQCQQOQQD){
				OQODCOCOCD = ri-OOOODQOOOO.OCQCQQOQQD;
				ri = OOOODQOOOO.OCQCQQOQQD;
			}else{
				OQODCOCOCD = l-oldRi;
				ri = l;
			}
			if(OCDDOQQCDC.Count>0){
				OQQOQCDQQO node;
				foreach(int i in OCDDOQQCDC){
					node = (OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i];
					node.OCOCCCODDC(l);
				}
			}
			OOOODQOOOO.ODCOCQODQO(this, OCDDOQQCDC, 1, 1);
			OOOODQOOOO.OOQQQDCCQO();
		}
		
		public void OQQOCODDDD(float r){
			RefreshNode();
			float oldLi = li;
			li = r;
			if(r < OOOODQOOOO.OCQCQQOQQD){
				Debug.Log("indent < 1 "+r);
				OQCCOODOQQ = li-OOOODQOOOO.OCQCQQOQQD;
				li = OOOODQOOOO.OCQCQQOQQD;
				Debug.Log("li "+li);
			}else{
				OQCCOODOQQ = r-oldLi;
				li = r;
			}
			if(OCDDOQQCDC.Count>0){
				OQQOQCDQQO node;
				foreach(int i in OCDDOQQCDC){
					node = (OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i];
					node.OQDQDOCDQC(r);
				}
			}
			OOOODQOOOO.ODCOCQODQO(this, OCDDOQQCDC, 1, 0);
			OOOODQOOOO.OOQQQDCCQO();
		}
		
		/// <summary>
		/// Follower form: the target is l times the share, so with share 0.5, l 4 and an old ri of
		/// 3, ri becomes 2 and OQODCOCOCD becomes -1.
		/// </summary>
		public void OCOCCCODDC(float l){
			float oldRi = ri;
			ri = l;
			if(l * OCQDCQCDOOPerc < OOOODQOOOO.OCQCQQOQQD){
				OQODCOCOCD = ri - OOOODQOOOO.OCQCQQOQQD;
				ri = OOOODQOOOO.OCQCQQOQQD;
			}else{
				OQODCOCOCD = l * OCQDCQCDOOPerc-oldRi;
				ri = l * OCQDCQCDOOPerc;
			}
		}
		
		public void OQDQDOCDQC(float r){
			float oldLi = li;
			li = r;
			if(r * OCQDCQCDOOPerc < OOOODQOOOO.OCQCQQOQQD){
				OQCCOODOQQ = li - OOOODQOOOO.OCQCQQOQQD;
				li = OOOODQOOOO.OCQCQQOQQD;
			}else{
				OQCCOODOQQ = r * OCQDCQCDOOPerc-oldLi;
				li = r * OCQDCQCDOOPerc;
			}
		}
		
		/// <summary>
		/// Sets rt absolutely, clamped to 0 through OOOODQOOOO.OOOOQOQOOD - 1, and records the
		/// change in OCOODQOCCC; listed points receive the unclamped l.
		/// </summary>
		public void ODCCQQQQQQ(float l){
			RefreshNode();
		OQQOQCDQQO node;
			if(l > OOOODQOOOO.OOOOQOQOOD - 1 ){
				OCOODQOCCC = OOOODQOOOO.OOOOQOQOOD - 1 - rt;
				rt = OOOODQOOOO.OOOOQOQOOD - 1;
			}else if(l < 0){
				OCOODQOCCC = -rt;
				rt = 0;
			}else{
				OCOODQOCCC = l-rt;
				rt = l;
			}
			if(OCDDOQQCDC.Count>0){
				foreach(int i in OCDDOQQCDC){
					node = (OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i];
					node.ODQCOQODDQ(l);
				}
			}
			OOOODQOOOO.ODCOCQODQO(this, OCDDOQQCDC, 0, 1);
			OOOODQOOOO.OOQQQDCCQO();
			OQQODCDQOQ();
		}
		
		/// <summary>
		/// Copies the current lt and rt into their change fields.
		/// </summary>
		public void OQCQQCDOCO(){
			OCOCQCCOQQ = lt;
			OCOODQOCCC = rt;
		}
		
		/// <summary>
		/// Left counterpart of ODCCQQQQQQ, setting lt and OCOCQCCOQQ.
		/// </summary>
		public void OOOQCOOCQD(float r){
			RefreshNode();
			if(r > OOOODQOOOO.OOOOQOQOOD - 1 ){
				OCOCQCCOQQ = OOOODQOOOO.OOOOQOQOOD - 1 - lt;
				lt = OOOODQOOOO.OOOOQOQOOD - 1;
			}else if(r < 0){
				OCOCQCCOQQ = -lt;
				lt = 0;
			}else{
				OCOCQCCOQQ = r-lt;
				lt = r;
			}
			if(OCDDOQQCDC.Count>0){
				OQQOQCDQQO node;
				foreach(int i in OCDDOQQCDC){
					node = (OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i];
					node.OCDQCDOODO(r);
				}
			}
			OOOODQOOOO.ODCOCQODQO(this, OCDDOQQCDC, 0, 0);
			OOOODQOOOO.OOQQQDCCQO();
			OQQODCDQOQ();
		}
		
		/// <summary>
		/// Follower form for rt: l is scaled by the share before the same clamp.
		/// </summary>
		public void ODQCOQODDQ(float l){
			if(l * OCQDCQCDOOPerc > OOOODQOOOO.OOOOQOQOOD - 1 ){
				OCOODQOCCC = OOOODQOOOO.OOOOQOQOOD - 1 - rt;
				rt = OOOODQOOOO.OOOOQOQOOD - 1;
			}else if(l * OCQDCQCDOOPerc < 0){
				OCOODQOCCC = -rt;
				rt = 0;
			}else{
				OCOODQOCCC = l * OCQDCQCDOOPerc - rt;
				rt = l * OCQDCQCDOOPerc;
			}
			OQQODCDQOQ();
		}
		
		public void OCDQCDOODO(float r){
			if(r * OCQDCQCDOOPerc > OOOODQOOOO.OOOOQOQOOD - 1 ){
				OCOCQCCOQQ = OOOODQOOOO.OOOOQOQOOD - 1 - lt;
				lt = OOOODQOOOO.OOOOQOQOOD - 1;
			}else if(r * OCQDCQCDOOPerc < 0){
				OCOCQCCOQQ = -lt;
				lt = 0;
			}else{
				OCOCQCCOQQ = r * OCQDCQCDOOPerc-lt;
				lt = r * OCQDCQCDOOPerc;
			}
			OQQODCDQOQ();
		}
		
		/// <summary>
		/// Sets rs with this point's own floor; listed points receive the raw l and apply their own
		/// share and floor.
		/// </summary>
		public void ODCQOQODQD(float l){
			RefreshNode();
			
			rs = l;
			if(rs < OQOOCQQQQQ){
				rs = OQOOCQQQQQ;
			}
			if(OCDDOQQCDC.Count>0){
				OQQOQCDQQO node;
				foreach(int i in OCDDOQQCDC){
					node = (OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i];
					node.OOQOQQQQCC(l);
				}
			}
			OOOODQOOOO.ODCOCQODQO(this, OCDDOQQCDC, 2, 1);
			OOOODQOOOO.OOQQQDCCQO();
		}
		
		public void OQDODQCCOD(float r){
			RefreshNode();
			ls = r;
			if(ls < OCQDCQOCDQ){
				ls = OCQDCQOCDQ;
			}
			if(OCDDOQQCDC.Count>0){
				OQQOQCDQQO node;
				foreach(int i in OCDDOQQCDC){
					node = (OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i];
					node.OQOOODOOQD(r);
				}
			}
			OOOODQOOOO.ODCOCQODQO(this, OCDDOQQCDC, 2, 0);
			OOOODQOOOO.OOQQQDCCQO();
		}
		
		/// <summary>
		/// Follower form: a share of 0 gives rs 0, which the floor then raises.
		/// </summary>
		public void OOQOQQQQCC(float l){
			rs = l * OCQDCQCDOOPerc;
			if(rs < OQOOCQQQQQ){
				rs = OQOOCQQQQQ;
			}
		}
		
		public void OQOOODOOQD(float r){
			ls = r*OCQDCQCDOOPerc;
			if(ls < OCQDCQOCDQ){
				ls = OCQDCQOCDQ;
			}
		}
		
		/// <summary>
		/// Sets the selection type on this point, the owner and every listed point, so later drags
		/// branch on it.
		/// </summary>
		public void OCDQCCQCOC(string selType){
		//UpdateSelectionType
			sT = selType;
			OOOODQOOOO.OQCQCCOOCC = selType;
			if(OCDDOQQCDC.Count > 0){
			OQQOQCDQQO midNode;
				foreach(int i in OCDDOQQCDC){
					midNode = (OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i];
					midNode.sT = selType;
				}
			}
		}
		
		/// <summary>
		/// Refreshes the tint of the listed points from their current shares.
		/// </summary>
		public void ODDCDCQOOD(){
			if(OCDDOQQCDC.Count>0){
				OQQOQCDQQO node;
				foreach(int i in OCDDOQQCDC){
					node = (OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i];
					node.ODQOQCDDQC();
				}
			}
		}
		
		Color nodeColor;
		
		public void ODQOQCDDQC(){
			// With share 0.25 the tint is red 1, green 0.75, blue 0.75; with share 0 nodeColor
			// keeps its previous value.
			if(OCQDCQCDOOPerc > 0){
				nodeColor.r = 1;
				nodeColor.b = 1 - OCQDCQCDOOPerc;
				nodeColor.g = 1 - OCQDCQCDOOPerc;
			}
		GameObject.Find(name).renderer.material.color = nodeColor;
		}
		
		/// <summary>
		/// perc is the distance fraction, so the share is 1 - perc and nearer points follow more:
		/// perc 0.3 gives share 0.7. A perc of 0 or less clears the share and, with updateColor,
		/// turns the tint white.
		/// </summary>
		public void OQOQOCCCOO(float perc, bool updateColor){
		 //TraversalIndentEffect
			if(perc > 0){
				if(updateColor){//hack to speed up traversaleffect. Because resetMaterials are called at the beginning...
					nodeColor.r = 1;
					nodeColor.b = perc;
					nodeColor.g = perc;
				}
				OCQDCQCDOOPerc = 1 - perc;
			}else{
				if(updateColor){
					nodeColor = Color.white;
				}
				OCQDCQCDOOPerc = 0;
			}
			if(updateColor)GameObject.Find(name).renderer.material.color = nodeColor;
		}
		
		RaycastHit raycastHit;
		
		/// <summary>
		/// When flag is false, the list is cleared and every other point is reset with colour
		/// updates, whatever updateMats says. When flag is true, direction 0 walks both ways, 1
		/// walks ahead only and 2 walks behind only, each walk stopping at the first point beyond
		/// maxDistance.
		/// </summary>
		public void ODCOOQCDOQ(bool flag, int direction, float maxDistance, bool updateMats){
		   ODOCDOOCDO = maxDistance;
		OQQOQCDQQO node;
		   OCQDCQCDOO = flag;
		   OCDDOQQCDC.Clear();
			if(!flag){
				for(int i=0; i<OOOODQOOOO.ODQDOCOCQQ.Count; i++){
					if(i != num){
						node = (OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i];
						node.OQOQOCCCOO(0, true);
					}
				}
			}else{
			   float dist = 0;
				if(direction < 2){//include ahead
					for(int i=num+1; i<OOOODQOOOO.ODQDOCOCQQ.Count; i++){
						node = (OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i];
						// dist adds up the straight-line gaps between each visited point and the
						// previous one, so it measures the length along the road from this point.
						// With maxDistance 10 and sums of 3 then 7, the shares are 0.7 and 0.3.
						dist += Vector3.Distance(((OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i - 1]).position, node.position);
						if(!(dist <= maxDistance))break;
						node.OQOQOCCCOO(dist/maxDistance, updateMats);
						OCDDOQQCDC.Add(i);
					}
				}
				// The backward walk measures its distance afresh from this point.
				dist = 0;
				if(direction == 0 || direction == 2){
					for(int i=num-1; i>=0; i--){
					   node = (OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i];
					   dist += Vector3.Distance(((OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i + 1]).position, node.position);
					   if(!(dist <= maxDistance))break;
					   node.OQOQOCCCOO(dist/maxDistance, updateMats);
					   OCDDOQQCDC.Add(i);
					}
				}
			}
			// Points just reached take this point's selection type so that their drags branch the
			// same way.
			if(OCDDOQQCDC.Count>0){
			OQQOQCDQQO midNode;
				foreach(int i in OCDDOQQCDC){
					midNode = (OQQOQCDQQO)OOOODQOOOO.ODQDOCOCQQ[i];
					midNode.sT=sT;
				}
			}
		}
		
		public void OQQODCDQOQ(){
		}
		
		public void ODOOQCOCDD(){
		}

	}

}
