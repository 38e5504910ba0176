namespace EasyRoads3D {
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// One control point of a road. Moving or resizing it can drag nearby points along, each by its
    /// own follow factor, and affected points are tinted by how strongly they follow.
    /// </summary>
    public class OCQQOCQOOC
    {
        /// <summary>
        /// This must equal the node's index in OOCQQQOOOC.OOQOQQDOOO. The follower walk starts next
        /// to it, and the reset skips it.
        /// </summary>
        public int num;
        public bool selected;
        public string name;
        public Vector3 position;
        public Vector3 tempPosition;
        public float tempFloat;
        public float ri;
        public float li;
        public float OQOQQCQQDD;
        public float OCQQQOQCOC;
        public float rt;
        public float OQDOOQOOCQ;
        public float lt;
        public float OQDOCCQQQQ;
        public float rs;
        public float ODDDODDDCO;
        public float ls;
        public float OQOQCDDCDD;
        public bool OOOCCQCDQO;
        public float OCCQCQOCQQ;
        /// <summary>
        /// Follow factor. It is 0 for a node that does not follow and below 1 for one that does.
        /// Every change a follower takes is multiplied by it.
        /// </summary>
        public float OOOCCQCDQOPerc;
        public Transform object1;
        public Transform object2;
        public bool OQCCDDQOCD;
        public bool paramChanged;
        public bool paramAction;
        public bool renderFlag;
        public bool OCCCQQCCDQ;
        public OQQDCCCQDQ OOCQQQOOOC;
        private Color nodeColor;
        private RaycastHit raycastHit;
        public bool newSegment;
        public bool tunnelFlag;
        public int objectType = 0;
        public bool sharpCorner;
        public float tension = 0.5f;
        public string sT = "position";
        /// <summary>
        /// Indices into OOCQQQOOOC.OOQOQQDOOO of the nodes that follow this one, rebuilt by
        /// OCQQQOQDOQ. Each method that changes this node replays the change on them.
        /// </summary>
        public List<int> OCDOCDCQCO = new List<int>();
        public List<float> ODDCQODQCC = new List<float>();
        public List<float> ODCDQQDCCD = new List<float>();
        public List<Vector3> OOQDCOCOCD = new List<Vector3>();
        public List<Vector3> OCDCDCOOOO = new List<Vector3>();
        public List<float> ODCDOQDCCQ = new List<float>();
        public List<Vector3> OCCDDCQQCO = new List<Vector3>();
        public List<Vector3> OOOOODDQCD = new List<Vector3>();
        public List<float> OCOCCOOODC = new List<float>();
        public List<Vector3> OOOODDQOOO = new List<Vector3>();
        public List<Vector3> OOQQDQOQQQ = new List<Vector3>();
        public List<Vector3> rsArray = new List<Vector3>();
        public List<Vector3> lsArray = new List<Vector3>();
        public List<float> lsNodeArray = new List<float>();
        public List<float> rsNodeArray = new List<float>();
        public List<float> rsFloatArray = new List<float>();
        public List<float> lsFloatArray = new List<float>();
        public List<float> rightSurfaceFloatArray = new List<float>();
        public List<float> leftSurfaceFloatArray = new List<float>();
        public List<Vector3> OCCDOOQCQQ = new List<Vector3>();
        public List<Vector3> OOQCQODOQQ = new List<Vector3>();
        public List<Vector3> OQDCCOCOOD = new List<Vector3>();
        public List<Vector3> ODQDCCQCCD = new List<Vector3>();
        public List<Vector3> OOQQCCDCOQ = new List<Vector3>();
        public List<Vector3> OQOQQDOQQD = new List<Vector3>();
        public List<Vector3> ptsArray = new List<Vector3>();
        public List<Vector3> OQCCDDDOQC = new List<Vector3>();
        public float floorDepth = 2f;
        public float waterLevel = -0.5f;
        public bool lockWaterLevel = true;

        private void OnBeforeChange() {



        }
        /// <summary>
        /// Moves this node to pos and drags each follower by the same offset scaled by its factor.
        /// It then passes this node and its followers to ODDODQQCDO.
        /// </summary>
        public void OQCQQDCCOQ(Vector3 pos) {
            Vector3 vector = pos - this.position;
            this.position = pos;
            this.tempPosition = this.position;
            // GameObject.Find looks the scene object up by name, so name must match an object in
            // the scene. If none matches, Find returns null and this line throws.
            GameObject.Find(this.name).transform.position = this.position;
            this.OnBeforeChange();
            if (this.OCDOCDCQCO.Count > 0)
            {
                foreach (int num in this.OCDOCDCQCO)
                {
                    OCQQOCQOOC node = this.OOCQQQOOOC.OOQOQQDOOO[num];
                    node.OQQQQQCCQD(vector);
                }
            }
            this.OOCQQQOOOC.ODDODQQCDO(this.num, this.OCDOCDCQCO);
        }
        /// <summary>
        /// Like OQCQQDCCOQ, but this node's own scene object is not moved. With lockFlag set,
        /// tempPosition keeps the old position and ODDODQQCDO is not called, though followers still
        /// move.
        /// </summary>
        public void OQCDOOOCCO(Vector3 pos, bool lockFlag) {
            Vector3 vector = pos - this.position;
            this.position = pos;
            this.OnBeforeChange();
            if (this.OCDOCDCQCO.Count > 0)
            {
                foreach (int num in this.OCDOCDCQCO)
                {
                    OCQQOCQOOC node = this.OOCQQQOOOC.OOQOQQDOOO[num];
                    node.OQQQQQCCQD(vector);
                }
            }
            if (!lockFlag)
            {
                this.OOCQQQOOOC.ODDODQQCDO(this.num, this.OCDOCDCQCO);
                this.tempPosition = this.position;
            }
        }
        public void OOCDDDDCQD() {
            
        }
        /// <summary>
        /// Passes the node on to ODDODQQCDO only when paramChanged is set, and clears both flags
        /// either way.
        /// </summary>
        public void OCQDQDDCDC() {
                       this.OnBeforeChange();
            if (this.paramChanged)
            {
                this.OOCQQQOOOC.ODDODQQCDO(this.num, this.OCDOCDCQCO);
            }
            this.paramAction = false;
            this.paramChanged = false;
        }
        
        /// <summary>
        /// Adds dist to the one field the road's selection type picks: ri, li, rt, lt, rs or ls. It
        /// then replays the step on the followers, scaled by their factors.
        /// </summary>
        public void OCQCDCCQCQ(float dist) {
            
            this.OnBeforeChange();
            // ri and li have a road-wide floor, ODQDCQCODC. rs and ls have per-node floors
            // instead, ODDDODDDCO and OQOQCDDCDD.
            if (this.OOCQQQOOOC.OOCQOQQOCD == "ODDQCOCCCO")
            {
                this.ri += dist;
                if (this.ri < this.OOCQQQOOOC.ODQDCQCODC)
                {
                    this.ri = this.OOCQQQOOOC.ODQDCQCODC;
                }
            }
            if (this.OOCQQQOOOC.OOCQOQQOCD == "OQCCDDDODC")
            {
                this.li += dist;
                if (this.li < this.OOCQQQOOOC.ODQDCQCODC)
                {
                    this.li = this.OOCQQQOOOC.ODQDCQCODC;
                }
            }
            // rt and lt stay within 0 to ODCQDOCCCQ - 1. OQDOOQOOCQ and OQDOCCQQQQ keep the change
            // that was actually applied.
            if (this.OOCQQQOOOC.OOCQOQQOCD == "OCCCQQODQC")
            {
                if (this.rt + dist < 0f)
                {
                    this.OQDOOQOOCQ = -this.rt;
                    this.rt = 0f;
                }
                else if (this.rt + dist < this.OOCQQQOOOC.ODCQDOCCCQ - 1f)
                {
                    this.OQDOOQOOCQ = dist;
                    this.rt += dist;
                }
                else
                {
                    // At the upper limit, dist is cut to the room that was left, so followers get
                    // the clamped step. With ODCQDOCCCQ 10, rt 8 and dist 3, rt becomes 9 and dist
                    // becomes 1.
                    this.OQDOOQOOCQ = this.OOCQQQOOOC.ODCQDOCCCQ - 1f - this.rt;
                    dist = this.OOCQQQOOOC.ODCQDOCCCQ - 1f - this.rt;
                    this.rt = this.OOCQQQOOOC.ODCQDOCCCQ - 1f;
                }
            }
            if (this.OOCQQQOOOC.OOCQOQQOCD == "OQQQCCQQQD")
            {
                if (this.lt + dist < 0f)
                {
                    this.OQDOCCQQQQ = -this.lt;
                    this.lt = 0f;
                }
                else if (this.lt + dist < this.OOCQQQOOOC.ODCQDOCCCQ - 1f)
                {
                    this.OQDOCCQQQQ = dist;
                    this.lt += dist;
                }
                else
                {
                    this.OQDOCCQQQQ = this.OOCQQQOOOC.ODCQDOCCCQ - 1f - this.lt;
                    dist = this.OOCQQQOOOC.ODCQDOCCCQ - 1f - this.lt;
                    this.lt = this.OOCQQQOOOC.ODCQDOCCCQ - 1f;
                }
            }
            if (this.OOCQQQOOOC.OOCQOQQOCD == "OOQDCCCQOC")
            {
                this.rs += dist;
                if (this.rs < this.ODDDODDDCO)
                {
                    this.rs = this.ODDDODDDCO;
                }
            }
            if (this.OOCQQQOOOC.OOCQOQQOCD == "OCDOCQDCOC")
            {
                this.ls += dist;
                if (this.ls < this.OQOQCDDCDD)
                {
                    this.ls = this.OQOQCDDCDD;
                }
            }
            // The last two arguments to ODOQOODODO pair with the field changed: (0,0) lt, (0,1)
            // rt, (1,1) ri, (1,0) li, (2,1) rs, (2,0) ls. For rt and lt the call comes before the
            // followers are updated; for the others it comes after.
            if (this.OOCQQQOOOC.OOCQOQQOCD == "OQQQCCQQQD")
            {
                this.OOCQQQOOOC.ODOQOODODO(this, this.OCDOCDCQCO, 0, 0);
                this.OCODCOOODQ();
            }
            if (this.OOCQQQOOOC.OOCQOQQOCD == "OCCCQQODQC")
            {
                this.OOCQQQOOOC.ODOQOODODO(this, this.OCDOCDCQCO, 0, 1);
                this.OCODCOOODQ();
            }
            if (this.OCDOCDCQCO.Count > 0)
            {
                foreach (int num in this.OCDOCDCQCO)
                {
                    OCQQOCQOOC node = this.OOCQQQOOOC.OOQOQQDOOO[num];
                    node.OQQCODQCOO(dist);
                }
            }
        
            
            if (this.OOCQQQOOOC.OOCQOQQOCD == "ODDQCOCCCO")
            {
                this.OOCQQQOOOC.ODOQOODODO(this, this.OCDOCDCQCO, 1, 1);
            }
            if (this.OOCQQQOOOC.OOCQOQQOCD == "OQCCDDDODC")
            {
                this.OOCQQQOOOC.ODOQOODODO(this, this.OCDOCDCQCO, 1, 0);
            }
            if (this.OOCQQQOOOC.OOCQOQQOCD == "OOQDCCCQOC")
            {
                this.OOCQQQOOOC.ODOQOODODO(this, this.OCDOCDCQCO, 2, 1);
            }
            if (this.OOCQQQOOOC.OOCQOQQOCD == "OCDOCQDCOC")
            {
                this.OOCQQQOOOC.ODOQOODODO(this, this.OCDOCDCQCO, 2, 0);
            }

            this.OOCQQQOOOC.ODODOCCCDQ();
            
        }
        /// <summary>
        /// Follower side of OCQCDCCQCQ. It uses the same field and limits, but the step is dist
        /// times this node's follow factor.
        /// </summary>
        public void OQQCODQCOO(float dist) {
            this.OnBeforeChange();
            if (this.OOCQQQOOOC.OOCQOQQOCD == "ODDQCOCCCO")
            {
                this.ri += dist * this.OOOCCQCDQOPerc;
                if (this.ri < this.OOCQQQOOOC.ODQDCQCODC)
                {
                    this.ri = this.OOCQQQOOOC.ODQDCQCODC;
                }
            }
            if (this.OOCQQQOOOC.OOCQOQQOCD == "OQCCDDDODC")
            {
                this.li += dist * this.OOOCCQCDQOPerc;
                if (this.li < this.OOCQQQOOOC.ODQDCQCODC)
                {
                    this.li = this.OOCQQQOOOC.ODQDCQCODC;
                }
            }
            if (this.OOCQQQOOOC.OOCQOQQOCD == "OCCCQQODQC")
            {
                if (this.rt + dist * this.OOOCCQCDQOPerc < 0f)
                {
                    this.OQDOOQOOCQ = -this.rt;
                    this.rt = 0f;
                }
                else if (this.rt + dist * this.OOOCCQCDQOPerc < this.OOCQQQOOOC.ODCQDOCCCQ - 1f)
                {
                    this.OQDOOQOOCQ = dist * this.OOOCCQCDQOPerc;
                    this.rt += dist * this.OOOCCQCDQOPerc;
                }
                else
                {
                    this.OQDOOQOOCQ = this.OOCQQQOOOC.ODCQDOCCCQ - 1f - this.rt;
                    this.rt = this.OOCQQQOOOC.ODCQDOCCCQ - 1f;
                    dist = this.OOCQQQOOOC.ODCQDOCCCQ - 1f - this.rt;
                }
            }
            if (this.OOCQQQOOOC.OOCQOQQOCD == "OQQQCCQQQD")
            {
                if (this.lt + dist * this.OOOCCQCDQOPerc < 0f)
                {
                    this.OQDOCCQQQQ = -this.lt;
                    this.lt = 0f;
                }
                else if (this.lt + dist * this.OOOCCQCDQOPerc < this.OOCQQQOOOC.ODCQDOCCCQ - 1f)
                {
                    this.OQDOCCQQQQ = dist * this.OOOCCQCDQOPerc;
                    this.lt += dist * this.OOOCCQCDQOPerc;
                }
                else
                {
                    this.OQDOCCQQQQ = this.OOCQQQOOOC.ODCQDOCCCQ - 1f - this.lt;
                    this.lt = this.OOCQQQOOOC.ODCQDOCCCQ - 1f;
                    dist = this.OOCQQQOOOC.ODCQDOCCCQ - 1f - this.lt;
                }
            }
            if (this.OOCQQQOOOC.OOCQOQQOCD == "OOQDCCCQOC")
            {
                this.rs += dist * this.OOOCCQCDQOPerc;
                if (this.rs < this.ODDDODDDCO)
                {
                    this.rs = this.ODDDODDDCO;
                }
            }
            if (this.OOCQQQOOOC.OOCQOQQOCD == "OCDOCQDCOC")
            {
                this.ls += dist * this.OOOCCQCDQOPerc;
                if (this.ls < this.OQOQCDDCDD)
                {
                    this.ls = this.OQOQCDDCDD;
                }
            }
        }
        /// <summary>
        /// pos is an offset, not a target. An offset of (2, 0, 0) with a factor of 0.25 moves this
        /// node by (0.5, 0, 0).
        /// </summary>
        public void OQQQQQCCQD(Vector3 pos) {
            this.position += pos * this.OOOCCQCDQOPerc;
            this.tempPosition = this.position;
            GameObject.Find(this.name).transform.position = this.position;
        }
        /// <summary>
        /// Sets ri to an absolute value. Followers get the raw l and scale it by their own factor,
        /// so they take a share of the width, not of the change. A follower with factor 0.5 and l
        /// of 6 ends at 3, unless that is below the floor.
        /// </summary>
        public void OOOQCCOQQD(float l) {
            this.OnBeforeChange();
            this.ri = l;
            if (l < this.OOCQQQOOOC.ODQDCQCODC)
            {
                this.OQOQQCQQDD = this.ri - this.OOCQQQOOOC.ODQDCQCODC;
                this.ri = this.OOCQQQOOOC.ODQDCQCODC;
            }
            else
            {
                this.OQOQQCQQDD = l - this.ri;
                this.ri = l;
            }
            if (this.OCDOCDCQCO.Count > 0)
            {
                foreach (int num in this.OCDOCDCQCO)
                {
                    OCQQOCQOOC node = this.OOCQQQOOOC.OOQOQQDOOO[num];
                    node.OOQOOCDDOQ(l);
                }
            }
            this.OOCQQQOOOC.ODOQOODODO(this, this.OCDOCDCQCO, 1, 1);
            this.OOCQQQOOOC.ODODOCCCDQ();
        }
        public void OQDDOOQODO(float r) {
            this.OnBeforeChange();
            this.li = r;
            if (r < this.OOCQQQOOOC.ODQDCQCODC)
            {
                Debug.Log("indent < 1 " + r);
                this.OCQQQOQCOC = this.li - this.OOCQQQOOOC.ODQDCQCODC;
                this.li = this.OOCQQQOOOC.ODQDCQCODC;
                Debug.Log("li " + this.li);
            }
            else
            {
                this.OCQQQOQCOC = r - this.li;
                this.li = r;
            }
            if (this.OCDOCDCQCO.Count > 0)
            {
                foreach (int num in this.OCDOCDCQCO)
                {
                    OCQQOCQOOC node = this.OOCQQQOOOC.OOQOQQDOOO[num];
                    node.OQCQCOQOQD(r);
                }
            }
            this.OOCQQQOOOC.ODOQOODODO(this, this.OCDOCDCQCO, 1, 0);
            this.OOCQQQOOOC.ODODOCCCDQ();
        }
        /// <summary>
        /// Follower side of OOOQCCOQQD. The floor is checked against the scaled value.
        /// </summary>
        public void OOQOOCDDOQ(float l) {
            this.ri = l;
            if (l * this.OOOCCQCDQOPerc < this.OOCQQQOOOC.ODQDCQCODC)
            {
                this.OQOQQCQQDD = this.ri - this.OOCQQQOOOC.ODQDCQCODC;
                this.ri = this.OOCQQQOOOC.ODQDCQCODC;
            }
            else
            {
                this.OQOQQCQQDD = l * this.OOOCCQCDQOPerc - this.ri;
                this.ri = l * this.OOOCCQCDQOPerc;
            }
        }
        public void OQCQCOQOQD(float r) {
            this.li = r;
            if (r * this.OOOCCQCDQOPerc < this.OOCQQQOOOC.ODQDCQCODC)
            {
                this.OCQQQOQCOC = this.li - this.OOCQQQOOOC.ODQDCQCODC;
                this.li = this.OOCQQQOOOC.ODQDCQCODC;
            }
            else
            {
                this.OCQQQOQCOC = r * this.OOOCCQCDQOPerc - this.li;
                this.li = r * this.OOOCCQCDQOPerc;
            }
        }
        /// <summary>
        /// Sets rt to an absolute value, clamped to 0 to ODCQDOCCCQ - 1. Followers clamp l times
        /// their factor to the same range.
        /// </summary>
        public void ODQQCQQDQD(float l) {
            this.OnBeforeChange();
            if (l > this.OOCQQQOOOC.ODCQDOCCCQ - 1f)
            {
                this.OQDOOQOOCQ = this.OOCQQQOOOC.ODCQDOCCCQ - 1f - this.rt;
                this.rt = this.OOCQQQOOOC.ODCQDOCCCQ - 1f;
            }
            else if (l < 0f)
            {
                this.OQDOOQOOCQ = -this.rt;
                this.rt = 0f;
            }
            else
            {
                this.OQDOOQOOCQ = l - this.rt;
                this.rt = l;
            }
            if (this.OCDOCDCQCO.Count > 0)
            {
                foreach (int num in this.OCDOCDCQCO)
                {
                    OCQQOCQOOC node = this.OOCQQQOOOC.OOQOQQDOOO[num];
                    node.OQOCOQDDOC(l);
                }
            }
            this.OOCQQQOOOC.ODOQOODODO(this, this.OCDOCDCQCO, 0, 1);
            this.OOCQQQOOOC.ODODOCCCDQ();
            this.OCODCOOODQ();
        }
        /// <summary>
        /// Records the current lt and rt as the change fields, as if each had risen from zero.
        /// </summary>
        public void OCCOOQDQDQ() {
            this.OQDOCCQQQQ = this.lt;
            this.OQDOOQOOCQ = this.rt;
        }
        public void OCOOOCCODQ(float r) {
            this.OnBeforeChange();
            if (r > this.OOCQQQOOOC.ODCQDOCCCQ - 1f)
            {
                this.OQDOCCQQQQ = this.OOCQQQOOOC.ODCQDOCCCQ - 1f - this.lt;
                this.lt = this.OOCQQQOOOC.ODCQDOCCCQ - 1f;
            }
            else if (r < 0f)
            {
                this.OQDOCCQQQQ = -this.lt;
                this.lt = 0f;
            }
            else
            {
                this.OQDOCCQQQQ = r - this.lt;
                this.lt = r;
            }
            if (this.OCDOCDCQCO.Count > 0)
            {
                foreach (int num in this.OCDOCDCQCO)
                {
                    OCQQOCQOOC node = this.OOCQQQOOOC.OOQOQQDOOO[num];
                    node.OQODOQDQOD(r);
                }
            }
            this.OOCQQQOOOC.ODOQOODODO(this, this.OCDOCDCQCO, 0, 0);
            this.OOCQQQOOOC.ODODOCCCDQ();
            this.OCODCOOODQ();
        }
        public void OQOCOQDDOC(float l) {
            if (l * this.OOOCCQCDQOPerc > this.OOCQQQOOOC.ODCQDOCCCQ - 1f)
            {
                this.OQDOOQOOCQ = this.OOCQQQOOOC.ODCQDOCCCQ - 1f - this.rt;
                this.rt = this.OOCQQQOOOC.ODCQDOCCCQ - 1f;
            }
            else if (l * this.OOOCCQCDQOPerc < 0f)
            {
                this.OQDOOQOOCQ = -this.rt;
                this.rt = 0f;
            }
            else
            {
                this.OQDOOQOOCQ = l * this.OOOCCQCDQOPerc - this.rt;
                this.rt = l * this.OOOCCQCDQOPerc;
            }
            this.OCODCOOODQ();
        }
        public void OQODOQDQOD(float r) {
            if (r * this.OOOCCQCDQOPerc > this.OOCQQQOOOC.ODCQDOCCCQ - 1f)
            {
                this.OQDOCCQQQQ = this.OOCQQQOOOC.ODCQDOCCCQ - 1f - this.lt;
                this.lt = this.OOCQQQOOOC.ODCQDOCCCQ - 1f;
            }
            else if (r * this.OOOCCQCDQOPerc < 0f)
            {
                this.OQDOCCQQQQ = -this.lt;
                this.lt = 0f;
            }
            else
            {
                this.OQDOCCQQQQ = r * this.OOOCCQCDQOPerc - this.lt;
                this.lt = r * this.OOOCCQCDQOPerc;
            }
            this.OCODCOOODQ();
        }
        /// <summary>
        /// rs can't go below this node's own ODDDODDDCO. Each follower floors l times its factor at
        /// its own value.
        /// </summary>
        public void OQDQQOQDCQ(float l) {
            this.OnBeforeChange();
            this.rs = l;
            if (this.rs < this.ODDDODDDCO)
            {
                this.rs = this.ODDDODDDCO;
            }
            if (this.OCDOCDCQCO.Count > 0)
            {
                foreach (int num in this.OCDOCDCQCO)
                {
                    OCQQOCQOOC node = this.OOCQQQOOOC.OOQOQQDOOO[num];
                    node.OQQOCCDQQQ(l);
                }
            }
            this.OOCQQQOOOC.ODOQOODODO(this, this.OCDOCDCQCO, 2, 1);
            this.OOCQQQOOOC.ODODOCCCDQ();
        }
        public void OQOOCQCOOO(float r) {
            this.OnBeforeChange();
            this.ls = r;
            if (this.ls < this.OQOQCDDCDD)
            {
                this.ls = this.OQOQCDDCDD;
            }
            if (this.OCDOCDCQCO.Count > 0)
            {
                foreach (int num in this.OCDOCDCQCO)
                {
                    OCQQOCQOOC node = this.OOCQQQOOOC.OOQOQQDOOO[num];
                    node.OOOQCCCQDO(r);
                }
            }
            this.OOCQQQOOOC.ODOQOODODO(this, this.OCDOCDCQCO, 2, 0);
            this.OOCQQQOOOC.ODODOCCCDQ();
        }
        public void OQQOCCDQQQ(float l) {
            this.rs = l * this.OOOCCQCDQOPerc;
            if (this.rs < this.ODDDODDDCO)
            {
                this.rs = this.ODDDODDDCO;
            }
        }
        public void OOOQCCCQDO(float r) {
            this.ls = r * this.OOOCCQCDQOPerc;
            if (this.ls < this.OQOQCDDCDD)
            {
                this.ls = this.OQOQCDDCDD;
            }
            
        }
        /// <summary>
        /// The road's selection type decides which field OCQCDCCQCQ and OQQCODQCOO change.
        /// Followers copy it into sT.
        /// </summary>
        public void OODCOOOOQD(string selType) {
            this.sT = selType;
            this.OOCQQQOOOC.OOCQOQQOCD = selType;
            if (this.OCDOCDCQCO.Count > 0)
            {
                foreach (int num in this.OCDOCDCQCO)
                {
                    OCQQOCQOOC node = this.OOCQQQOOOC.OOQOQQDOOO[num];
                    node.sT = selType;
                }
            }
        }
        public void ODQOOCODQC() {
            if (this.OCDOCDCQCO.Count > 0)
            {
                foreach (int num in this.OCDOCDCQCO)
                {
                    OCQQOCQOOC node = this.OOCQQQOOOC.OOQOQQDOOO[num];
                    node.ODCDDQCQDO();
                }
            }
        }
        /// <summary>
        /// Recolours from the stored factor: green and blue become 1 minus the factor, the same
        /// tint OODDODDOOD gives. A factor of 0 leaves the colour as it was.
        /// </summary>
        public void ODCDDQCQDO() {
            if (this.OOOCCQCDQOPerc > 0f)
            {
                this.nodeColor.r = 1f;
                this.nodeColor.b = 1f - this.OOOCCQCDQOPerc;
                this.nodeColor.g = 1f - this.OOOCCQCDQOPerc;
            }
            GameObject.Find(this.name).GetComponent<Renderer>().material.color = this.nodeColor;
        }
        /// <summary>
        /// perc is the summed distance over the follow range. Near nodes follow most: a perc of 0.2
        /// gives a factor of 0.8 and a red tint with green and blue at 0.2.
        /// </summary>
        public void OODDODDOOD(float perc, bool updateColor) {
            if (perc > 0f)
            {
                if (updateColor)
                {
                    this.nodeColor.r = 1f;
                    this.nodeColor.b = perc;
                    this.nodeColor.g = perc;
                }
                this.OOOCCQCDQOPerc = 1f - perc;
            }
            else
            {
                if (updateColor)
                {
                    this.nodeColor = Color.white;
                }
                // A perc of zero or less counts as not following, even for a node that sits on
                // this one with b of 0.
                this.OOOCCQCDQOPerc = 0f;
            }
            if (updateColor)
            {
                GameObject.Find(this.name).GetComponent<Renderer>().material.color = this.nodeColor;
            }
        }
        /// <summary>
        /// Rebuilds the follower list. A direction of 0 walks both ways, 1 walks only toward higher
        /// indices, and 2 walks only toward lower ones.
        /// </summary>
        public void OCQQQOQDOQ(bool flag, int direction, float maxDistance, bool updateMats) {
            this.OCCQCQOCQQ = maxDistance;
            this.OOOCCQCDQO = flag;
            this.OCDOCDCQCO.Clear();
            // Turning following off resets every other node to factor 0 and white, whatever
            // updateMats says.
            if (!flag)
            {
                for (int i = 0; i < this.OOCQQQOOOC.OOQOQQDOOO.Count; i++)
                {
                    if (i != this.num)
                    {
                        OCQQOCQOOC node = this.OOCQQQOOOC.OOQOQQDOOO[i];
                        node.OODDODDOOD(0f, true);
                    }
                }
            }
            else
            {
                float b = 0f;
                if (direction < 2)
                {
                    for (int j = this.num + 1; j < this.OOCQQQOOOC.OOQOQQDOOO.Count; j++)
                    {
                        OCQQOCQOOC node = this.OOCQQQOOOC.OOQOQQDOOO[j];
                        // b adds up the distances between neighbours along the road. Gaps of 2
                        // and 4 with maxDistance 10 give b of 2 and then 6, so follow factors of
                        // 0.8 and 0.4.
                        b += Vector3.Distance(this.OOCQQQOOOC.OOQOQQDOOO[j - 1].position, node.position);
                        // The first node past the range ends the walk, so it and every node beyond
                        // it are left out.
                        if (b > maxDistance)
                        {
                            break;
                        }
                        node.OODDODDOOD(b / maxDistance, updateMats);
                        this.OCDOCDCQCO.Add(j);
                    }
                }
                // The backward walk starts its sum again from zero.
                b = 0f;
                if (direction == 0 || direction == 2)
                {
                    for (int j = this.num - 1; j >= 0; j--)
                    {
                        OCQQOCQOOC node = this.OOCQQQOOOC.OOQOQQDOOO[j];
                        b += Vector3.Distance(this.OOCQQQOOOC.OOQOQQDOOO[j + 1].position, node.position);
                        if (b > maxDistance)
                        {
                            break;
                        }
                        node.OODDODDOOD(b / maxDistance, updateMats);
                        this.OCDOCDCQCO.Add(j);

                    }
                }
            }
            
            if (this.OCDOCDCQCO.Count > 0)
            {
                foreach (int num in this.OCDOCDCQCO)
                {
                    OCQQOCQOOC node = this.OOCQQQOOOC.OOQOQQDOOO[num];
                    node.sT = this.sT;
                }
            }
            
        }
        public void OCODCOOODQ() {

        }
        public void OOQCQQODDC() {

        }
    }
}
