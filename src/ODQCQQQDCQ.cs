/*
 * Finds where roads cross, packs each crossing into an OCDQDOODOC intersection, and cuts and
 * rebuilds road and surface meshes around those intersections. OCCCOQOOOQ resets the static state
 * and can run the marker search OCCOOCOCDC; ODDQOOOOCO searches overlapping roads without markers.
 * Each crossing goes to OOQOQQDDOC or to its road-start and road-end variants, which fill the
 * static corner indices, points and angles. OQDCCCDCQO then checks those values, appends the
 * intersection to ODQCDDCDOC and resets them. OQCDCOCCDC later orders a road's intersections,
 * removes the strip triangles between their corners, appends their geometry and rebuilds the
 * surface. Corner state is static and shared, so searches must run one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EasyRoads3D
{
    public class ODQCQQQDCQ : MonoBehaviour
    {
        /// <summary>
        /// Passed as the second argument to SplineUtility.CalculatePoints in OQOOQOQDCD, and twice
        /// this value is the search radius in OQOQQCDCQD. OCDOCQQOCD overwrites it with 1.2 times
        /// each segment length, and that value stays in the field after the call, so later users
        /// see the last segment's value.
        /// </summary>
        public static float faceDist = 6f;
        /// <summary>
        /// Full width of the strip OQOOQOQDCD builds: each edge point is offset by half of it from
        /// the centre point, so the default 5 puts the edges 2.5 units to each side. The road
        /// scripts carry their own roadWidth, and the intersection code reads that instead.
        /// </summary>
        public static float roadWidth = 5f;
        /// <summary>
        /// Centre points of the second road passed to OQDCCCDCQO (the "other" road), cleared and
        /// refilled from that road's ptsArray through OQDCCQOOOQ for each intersection packed.
        /// </summary>
        public static List<Vector3> ODQCDQQCQD = new List<Vector3>();
        public static ArrayList OQDCCDCOOQ1 = new ArrayList();
        public static ArrayList ODQOQCCQOO1 = new ArrayList();
        /// <summary>
        /// UV lists copied from the other road's script, filled together with its centre points in
        /// OQDCCCDCQO.
        /// </summary>
        public static List<Vector2> ODCOCQOQCD1 = new List<Vector2>();
        public static List<Vector2> OOOOOODDDO1 = new List<Vector2>();
        public static ArrayList leftWall1Road1 = new ArrayList();
        public static ArrayList leftWall2Road1 = new ArrayList();
        public static ArrayList rightWall1Road1 = new ArrayList();
        public static ArrayList rightWall2Road1 = new ArrayList();
        /// <summary>
        /// Centre points of the first road passed to OQDCCCDCQO, refilled for each intersection;
        /// ODCOCQOQCD2 and OOOOOODDDO2 receive that road's UV lists.
        /// </summary>
        public static List<Vector3> ODCCDQOQCO = new List<Vector3>();
        /// <summary>
        /// Copies of the current road's two edge lists, taken in OCCCOQOOOQ. OQDCCCDCQO reads them
        /// for the default end indices and the road-side midpoints, and OCCOOCOCDC receives them as
        /// its edge arguments, so endpoint edits made during that search land on these copies
        /// rather than on the road script.
        /// </summary>
        public static List<Vector3> OQDCCDCOOQ2 = new List<Vector3>();
        public static List<Vector3> ODQOQCCQOO2 = new List<Vector3>();
        public static List<Vector2> ODCOCQOQCD2 = new List<Vector2>();
        public static List<Vector2> OOOOOODDDO2 = new List<Vector2>();
        public static ArrayList leftWall1Road2 = new ArrayList();
        public static ArrayList leftWall2Road2 = new ArrayList();
        public static ArrayList rightWall1Road2 = new ArrayList();
        public static ArrayList rightWall2Road2 = new ArrayList();
        private Vector3 cornerPoint1 = new Vector3();
        private Vector3 cornerPoint2 = new Vector3();
        private Vector3 cornerPoint3 = new Vector3();
        private Vector3 cornerPoint4 = new Vector3();
        private Vector3 cornerPoint5 = new Vector3();
        private Vector3 cornerPoint6 = new Vector3();
        private Vector3 cornerPoint7 = new Vector3();
        private Vector3 cornerPoint8 = new Vector3();
        private Vector3 cornerPoint9 = new Vector3();
        private Vector3 cornerPoint10 = new Vector3();
        private Vector3 cornerPoint11 = new Vector3();
        private Vector3 cornerPoint12 = new Vector3();
        /// <summary>
        /// Corner positions of the intersection being built: four on the road and four on the other
        /// road. Vector3.zero means not found. OOQOQQDDOC packs an intersection only when all eight
        /// are non-zero, and OQOQQCDCQD refuses a zero corner.
        /// </summary>
        private static Vector3 roadLeftStartPoint = new Vector3();
        private static Vector3 roadLeftEndPoint = new Vector3();
        private static Vector3 roadRightStartPoint = new Vector3();
        private static Vector3 roadRightEndPoint = new Vector3();
        private static Vector3 otherLeftStartPoint = new Vector3();
        private static Vector3 otherLeftEndPoint = new Vector3();
        private static Vector3 otherRightStartPoint = new Vector3();
        private static Vector3 otherRightEndPoint = new Vector3();
        /// <summary>
        /// Vertex indices into the edge lists that match the corner positions above; -1 means not
        /// set. OQDCCCDCQO substitutes the first or last vertex for -1 when it builds midpoints,
        /// and resets all of them to -1 when it has finished.
        /// </summary>
        private static int roadLeftStart = -1;
        private static int roadRightStart = -1;
        private static int roadLeftEnd = -1;
        private static int roadRightEnd = -1;
        private static int otherLeftStart = -1;
        private static int otherRightStart = -1;
        private static int otherLeftEnd = -1;
        private static int otherRightEnd = -1;
        /// <summary>
        /// Half the angle, in degrees, between the two segments that met at each corner:
        /// Vector3.Angle of the flattened directions divided by 2. OQDCCCDCQO hands them to the
        /// intersection in road/other pairs.
        /// </summary>
        private static float roadLeftStartAngle = -1f;
        private static float roadRightStartAngle = -1f;
        private static float roadLeftEndAngle = -1f;
        private static float roadRightEndAngle = -1f;
        private static float otherLeftStartAngle = -1f;
        private static float otherRightStartAngle = -1f;
        private static float otherLeftEndAngle = -1f;
        private static float otherRightEndAngle = -1f;
        public static bool attachWallRenderer = false;
        /// <summary>
        /// Last object hit by the left and right casts in OCDOCQQOCD. OCQDOCDCCC ignores a repeat
        /// hit on this object unless the end flag passed with it is set.
        /// </summary>
        public static GameObject currentColliderLeft;
        public static GameObject currentColliderRight;
        /// <summary>
        /// Incremented for each intersection packed and in OCDOCQQOCD; OCCCOQOOOQ sets it back to 0
        /// at the start of a pass.
        /// </summary>
        private static int intersectionCounter = 0;
        /// <summary>
        /// Intersections produced in the current pass, in the order they were packed; OCCCOQOOOQ
        /// clears it.
        /// </summary>
        public static List<OCDQDOODOC> ODQCDDCDOC = new List<OCDQDOODOC>();
        /// <summary>
        /// Height of the upper wall vertices OQOOQOQDCD writes; the lower wall vertices sit at y 0.
        /// </summary>
        public static float terrainheight;
        private static int[,,,] intersectionGrid = new int[10, 10, 10, 10];
        /// <summary>
        /// Vertical offset taken from OCCCOQOOOQ's last argument. OQQODCDDCO lifts the rebuilt road
        /// by raise / 100, so a value of 5 places the road 0.05 units up.
        /// </summary>
        public static float raise = 0f;
        /// <summary>
        /// Centres of intersections where a road crossed itself, cleared when a search starts. A
        /// later self-crossing whose segment start lies within two road widths of one of these is
        /// not packed again.
        /// </summary>
        private static List<Vector3> selfIntersections = new List<Vector3>();
        public static Transform dir1_1;
        public static Transform dir1_2;
        public static Transform dir2_1;
        public static Transform dir2_2;
        public static Transform dir1_0;
        public static Transform dir1_3;
        public static Transform dir2_0;
        public static Transform dir2_3;
        public static Transform dir1_4;
        public static Transform dir1_5;
        public static Transform dir2_4;
        public static Transform dir2_5;
        /// <summary>
        /// Set to the transform of the road being scanned in the search loops. It is also passed by
        /// reference into OCQDOCDCCC, which can reassign it through OQQDDCCDCC.
        /// </summary>
        public static Transform road1;
        public static Transform road2;
        public static GameObject leftWall1;
        public static GameObject rightWall1;
        public static GameObject leftWall2;
        public static GameObject rightWall2;
        /// <summary>
        /// Set by OCCOOCOCDC before OQDCCCDCQO runs; null in the automatic search (ODDQOOOOCO),
        /// whose intersections have no marker.
        /// </summary>
        private static InterSectionMarkerScript intersectionMarker;
        /// <summary>
        /// One-based marker positions (marker index + 1) on the current road and on the road its
        /// marker is snapped to. OCCOOCOCDC sets them, and the next intersection OQDCCCDCQO packs
        /// stores them in markerIndexes. They are not reset, so the automatic search reuses
        /// whatever values were set last.
        /// </summary>
        private static int markerNumber = 0;
        private static int snappedMarkerNumber = 0;

        void Start()
        {
        }

        /// <summary>
        /// Starts a search pass for road scr. It clears every shared index, marker and list, stores
        /// the raise offset, and copies scr's two edge lists into OQDCCDCOOQ2 and ODQOQCCQOO2. When
        /// OCCOCCDOCO is true it then runs the marker-driven search OCCOOCOCDC over scr's centre
        /// line and those copies, against the scripts in scrpts. Corner positions are not cleared
        /// here; each search step zeroes them before use.
        /// </summary>
        public static void OCCCOQOOOQ(
          bool OCCOCCDOCO,
          RoadObjectScript scr,
          List<RoadObjectScript> scrpts,
          float OQQOQQCQDO)
        {
            raise = OQQOQQCQDO;
            ODQCDDCDOC.Clear();
            roadLeftStart = -1;
            roadRightStart = -1;
            roadLeftEnd = -1;
            roadRightEnd = -1;
            otherLeftStart = -1;
            otherRightStart = -1;
            otherLeftEnd = -1;
            otherRightEnd = -1;
            intersectionCounter = 0;
            // Cleared so that an intersection packed in this pass cannot take the marker of an
            // earlier pass before OCCOOCOCDC sets a new one.
            intersectionMarker = (InterSectionMarkerScript)null;
            currentColliderLeft = (GameObject)null;
            currentColliderRight = (GameObject)null;
            ODQCDQQCQD.Clear();
            OQDCCDCOOQ1.Clear();
            ODQOQCCQOO1.Clear();
            leftWall1Road1.Clear();
            leftWall2Road1.Clear();
            rightWall1Road1.Clear();
            rightWall2Road1.Clear();
            OQDCCDCOOQ2.Clear();
            ODQOQCCQOO2.Clear();
            // AddRange fills these lists as copies, so the endpoint extensions applied to the edge
            // lists during this pass do not change scr's own lists.
            OQDCCDCOOQ2.AddRange((IEnumerable<Vector3>)scr.OOOQOOOODO);
            ODQOQCCQOO2.AddRange((IEnumerable<Vector3>)scr.OCCDOQDDOD);
            if (OCCOCCDOCO)
            {
                OCCOOCOCDC(
                  scr.OOOCOCOQDD.road.transform,
                  scr.ptsArray,
                  OQDCCDCOOQ2,
                  ODQOQCCQOO2,
                  scr,
                  scrpts);
            }
        }

        /// <summary>
        /// Finds the script in scrpts whose road object is `road` and loads its data into the
        /// caller's lists: the two edge lists, the two UV lists and the centre points, each cleared
        /// and refilled as a copy. The matching script is returned through tmpscr. When nothing
        /// matches, the lists and tmpscr keep their previous contents; when several scripts match,
        /// the last one in scrpts wins.
        /// </summary>
        public static void OQDCCQOOOQ(
          GameObject road,
          ref List<Vector3> OOOQOOOODOtmp,
          ref List<Vector3> OCCDOQDDODtmp,
          ref List<Vector2> ODCOCQOQCD1,
          ref List<Vector2> OOOOOODDDO1,
          ref List<Vector3> ODQCDQQCQD,
          List<RoadObjectScript> scrpts,
          ref RoadObjectScript tmpscr)
        {
            for (int index = 0; index < scrpts.Count; ++index)
            {
                RoadObjectScript roadScript = scrpts[index];
                if ((UnityEngine.Object)road == (UnityEngine.Object)roadScript.OOOCOCOQDD.road)
                {
                    OOOQOOOODOtmp.Clear();
                    OOOQOOOODOtmp.AddRange((IEnumerable<Vector3>)roadScript.OOOQOOOODO);
                    OCCDOQDDODtmp.Clear();
                    OCCDOQDDODtmp.AddRange((IEnumerable<Vector3>)roadScript.OCCDOQDDOD);
                    ODCOCQOQCD1.Clear();
                    ODCOCQOQCD1.AddRange((IEnumerable<Vector2>)roadScript.ODCOCQOQCD);
                    OOOOOODDDO1.Clear();
                    OOOOOODDDO1.AddRange((IEnumerable<Vector2>)roadScript.OOOOOODDDO);
                    ODQCDQQCQD.Clear();
                    ODQCDQQCQD.AddRange((IEnumerable<Vector3>)roadScript.ptsArray);
                    tmpscr = roadScript;
                }
            }
        }

        /// <summary>
        /// Reverse of OQDCCQOOOQ: replaces the two edge lists of every script in scrpts whose road
        /// object is `road` with the given lists. The UV and centre-point arguments are not read.
        /// </summary>
        public static void OODQCDDOQD(
          GameObject road,
          List<Vector3> OOOQOOOODOtmp,
          List<Vector3> OCCDOQDDODtmp,
          List<Vector2> ODCOCQOQCD1,
          List<Vector2> OOOOOODDDO1,
          List<Vector3> ODQCDQQCQD,
          List<RoadObjectScript> scrpts)
        {
            for (int index = 0; index < scrpts.Count; ++index)
            {
                RoadObjectScript roadScript = scrpts[index];
                if ((UnityEngine.Object)road == (UnityEngine.Object)roadScript.OOOCOCOQDD.road)
                {
                    roadScript.OOOQOOOODO.Clear();
                    roadScript.OOOQOOOODO.AddRange((IEnumerable<Vector3>)OOOQOOOODOtmp);
                    roadScript.OCCDOQDDOD.Clear();
                    roadScript.OCCDOQDDOD.AddRange((IEnumerable<Vector3>)OCCDOQDDODtmp);
                }
            }
        }

        /// <summary>
        /// Packs the corners found by the last search step into a new intersection. OCCCQQDQDQ is
        /// the road and OCCCOCQOOD the other road; both are loaded through OQDCCQOOOQ. The static
        /// indices are then trimmed at road ends and corrected by side tests, and indices, points,
        /// angles, priorities and widths are handed to the new object. The result is appended to
        /// ODQCDDCDOC and linked to the current marker, and all static corners are reset for the
        /// next step.
        /// </summary>
        public static void OQDCCCDCQO(
          GameObject OCCCQQDQDQ,
          GameObject OCCCOCQOOD,
          RoadObjectScript scr,
          List<RoadObjectScript> scrpts,
          OCDQDOODOC intersection)
        {
            // The search methods also increment this just before calling here, so each
            // intersection packed from them advances the counter by two.
            ++intersectionCounter;
            List<Vector3> otherLeftPoints = new List<Vector3>();
            List<Vector3> otherRightPoints = new List<Vector3>();
            ODQCDQQCQD.Clear();
            List<Vector3> roadLeftPoints = new List<Vector3>();
            List<Vector3> roadRightPoints = new List<Vector3>();
            ODCCDQOQCO.Clear();
            RoadObjectScript otherScript = (RoadObjectScript)null;
            RoadObjectScript roadScript = (RoadObjectScript)null;
            // The other road's edges go to the local "other" lists and its UVs and centre points
            // to the fields ending in 1; the road's edges go to the local "road" lists and the
            // fields ending in 2. otherScript and roadScript stay null when a road object has no
            // script in scrpts.
            OQDCCQOOOQ(OCCCOCQOOD, ref otherLeftPoints, ref otherRightPoints, ref ODCOCQOQCD1, ref OOOOOODDDO1, ref ODQCDQQCQD, scrpts, ref otherScript);
            OQDCCQOOOQ(OCCCQQDQDQ, ref roadLeftPoints, ref roadRightPoints, ref ODCOCQOQCD2, ref OOOOOODDDO2, ref ODCCDQOQCO, scrpts, ref roadScript);
            // A new object is built every time. The value passed in as intersection is not read;
            // settings from an existing intersection reach the new one only through
            // intersectionMarker below.
            intersection = new OCDQDOODOC();
            int index1 = -1;
            int index2 = -1;
            // Element 0 of the intersection belongs to the other road and element 1 to the road,
            // so the snapped marker's number goes first, matching the order of every pair passed
            // below.
            intersection.markerIndexes[0] = snappedMarkerNumber;
            intersection.markerIndexes[1] = markerNumber;
            intersection.OCDQDQQOCQ(OCCCOCQOOD, OCCCQQDQDQ, ref index1, ref index2);
            intersection.OQDCDOODDO(otherScript, roadScript);
            // A start at vertex 0 or 1 counts as touching the road's beginning, and an end within
            // the last two vertices counts as touching its end; either way the corner is dropped
            // together with its partner. For a 40-vertex list an end of 38 or 39 becomes -1.
            // Dropped corners fall back to the first or last vertex when the midpoints are built
            // below.
            if (roadLeftStart <= 1 || roadRightStart <= 1)
            {
                roadLeftStart = -1;
                roadRightStart = -1;
            }
            if (roadLeftEnd >= roadLeftPoints.Count - 2 || roadRightEnd >= roadLeftPoints.Count - 2)
            {
                roadLeftEnd = -1;
                roadRightEnd = -1;
            }
            // The other road's starts and ends are trimmed in the same way, using its own left
            // edge count.
            if (otherLeftStart <= 1 || otherRightStart <= 1)
            {
                otherLeftStart = -1;
                otherRightStart = -1;
            }
            if (otherLeftEnd >= otherLeftPoints.Count - 2 || otherRightEnd >= otherLeftPoints.Count - 2)
            {
                otherLeftEnd = -1;
                otherRightEnd = -1;
            }
            if (otherLeftStart != -1 && otherRightStart != -1)
            {
                if (otherLeftStart == -1)
                    otherLeftStart = OQOQQCDCQD(otherLeftStartPoint, otherLeftPoints);
                if (otherRightStart == -1)
                    otherRightStart = OQOQQCDCQD(otherRightStartPoint, otherRightPoints);
                // Both other-road start vertices must lie on the "left" of the line from the right
                // start point toward the left start point, as OQODOQOOOC judges it. A vertex that
                // fails is walked back toward vertex 0 by OCOOODQDDC until a vertex passes or the
                // list start is reached.
                Vector3 pCheck1 = otherLeftPoints[otherLeftStart];
                Vector3 pCheck2 = otherRightPoints[otherRightStart];
                if (!OQODOQOOOC(otherLeftStartPoint, otherRightStartPoint, pCheck1, "left"))
                    otherLeftStart = OCOOODQDDC(otherLeftPoints, otherLeftStart, otherLeftStartPoint, otherRightStartPoint, "left", "start");
                if (!OQODOQOOOC(otherLeftStartPoint, otherRightStartPoint, pCheck2, "left"))
                    otherRightStart = OCOOODQDDC(otherRightPoints, otherRightStart, otherLeftStartPoint, otherRightStartPoint, "left", "start");
            }
            if (otherLeftEnd != -1 && otherRightEnd != -1)
            {
                if (otherLeftEnd == -1)
                    otherLeftEnd = OQOQQCDCQD(otherLeftEndPoint, otherLeftPoints);
                if (otherRightEnd == -1)
                    otherRightEnd = OQOQQCDCQD(otherRightEndPoint, otherRightPoints);
                // End corners use the same test with the "right" side and walk forward toward the
                // last vertex instead.
                Vector3 pCheck1 = otherLeftPoints[otherLeftEnd];
                Vector3 pCheck2 = otherRightPoints[otherRightEnd];
                if (!OQODOQOOOC(otherLeftEndPoint, otherRightEndPoint, pCheck1, "right"))
                    otherLeftEnd = OCOOODQDDC(otherLeftPoints, otherLeftEnd, otherLeftEndPoint, otherRightEndPoint, "right", "end");
                if (!OQODOQOOOC(otherLeftEndPoint, otherRightEndPoint, pCheck2, "right"))
                    otherRightEnd = OCOOODQDDC(otherRightPoints, otherRightEnd, otherLeftEndPoint, otherRightEndPoint, "right", "end");
            }
            // The road's own start and end vertices get the same left/back and right/forward
            // correction. Each side is checked on its own, so a set start index is corrected even
            // when its partner is -1.
            if (roadLeftStart != -1)
            {
                Vector3 pCheck = roadLeftPoints[roadLeftStart];
                if (!OQODOQOOOC(roadLeftStartPoint, roadRightStartPoint, pCheck, "left"))
                    roadLeftStart = OCOOODQDDC(roadLeftPoints, roadLeftStart, roadLeftStartPoint, roadRightStartPoint, "left", "start");
            }
            if (roadRightStart != -1)
            {
                Vector3 pCheck = roadRightPoints[roadRightStart];
                if (!OQODOQOOOC(roadLeftStartPoint, roadRightStartPoint, pCheck, "left"))
                    roadRightStart = OCOOODQDDC(roadRightPoints, roadRightStart, roadLeftStartPoint, roadRightStartPoint, "left", "start");
            }
            if (roadLeftEnd != -1)
            {
                Vector3 pCheck = roadLeftPoints[roadLeftEnd];
                if (!OQODOQOOOC(roadLeftEndPoint, roadRightEndPoint, pCheck, "right"))
                    roadLeftEnd = OCOOODQDDC(roadLeftPoints, roadLeftEnd, roadLeftEndPoint, roadRightEndPoint, "right", "end");
            }
            if (roadRightEnd != -1)
            {
                Vector3 pCheck = roadRightPoints[roadRightEnd];
                if (!OQODOQOOOC(roadLeftEndPoint, roadRightEndPoint, pCheck, "right"))
                    roadRightEnd = OCOOODQDDC(roadRightPoints, roadRightEnd, roadLeftEndPoint, roadRightEndPoint, "right", "end");
            }
            // Corner data goes to the intersection as (other, road) pairs in a fixed order: start
            // indices, end indices, start points and end points. The half-angles then follow in
            // (road, other) order, each with a tag string the intersection receives unchanged.
            // Priorities and tuw values are passed other road first, like the indices.
            intersection.OODDDOOOQQ(otherLeftStart, roadLeftStart);
            intersection.OCCDOQCQOO(otherRightStart, roadRightStart);
            intersection.ODCOOQCDQD(otherLeftEnd, roadLeftEnd);
            intersection.OODQDOOCQO(otherRightEnd, roadRightEnd);
            intersection.OODOOCOCCD(otherLeftStartPoint, roadLeftStartPoint);
            intersection.ODODQDQQOQ(otherRightStartPoint, roadRightStartPoint);
            intersection.ODOQCCDQQC(otherLeftEndPoint, roadLeftEndPoint);
            intersection.ODDODQODOC(otherRightEndPoint, roadRightEndPoint);
            intersection.OCQCQQOCCO(roadLeftStartAngle, otherLeftStartAngle, "OCCCOQCCQO");
            intersection.OCQCQQOCCO(roadRightStartAngle, otherRightStartAngle, "OQOQQDODOO");
            intersection.OCQCQQOCCO(roadLeftEndAngle, otherLeftEndAngle, "OOCCOQDQOD");
            intersection.OCQCQQOCCO(roadRightEndAngle, otherRightEndAngle, "OQOCDOQQOD");
            intersection.OQQCODDQDO();
            intersection.OOCQDOQOQQ(otherScript.roadPriority, roadScript.roadPriority);
            intersection.ODQOQQOQQO(otherScript.tuw, roadScript.tuw);
            intersection.OOCCDQCDQC();
            // -1 means the corner was not found, so the midpoint falls back to the first vertex
            // for starts and the last vertex for ends; with 50 road vertices an unset end becomes
            // 49. Road-side defaults and midpoints read the copies made in OCCCOQOOOQ, not the
            // lists loaded above.
            int startRoadLeft = roadLeftStart == -1 ? 0 : roadLeftStart;
            int startRoadRight = roadRightStart == -1 ? 0 : roadRightStart;
            int startOtherLeft = otherLeftStart == -1 ? 0 : otherLeftStart;
            int startOtherRight = otherRightStart == -1 ? 0 : otherRightStart;
            int endRoadLeft = roadLeftEnd == -1 ? OQDCCDCOOQ2.Count - 1 : roadLeftEnd;
            int endRoadRight = roadRightEnd == -1 ? ODQOQCCQOO2.Count - 1 : roadRightEnd;
            int endOtherLeft = otherLeftEnd == -1 ? otherLeftPoints.Count - 1 : otherLeftEnd;
            int endOtherRight = otherRightEnd == -1 ? otherRightPoints.Count - 1 : otherRightEnd;
            // Each midpoint sits halfway between the matching left and right edge vertices, other
            // road first. This call gives the centre of each road at the start corners, and the
            // next call gives it at the end corners.
            intersection.ODODOQCCOQ(Vector3.Lerp(otherLeftPoints[startOtherLeft], otherRightPoints[startOtherRight], 0.5f), Vector3.Lerp(OQDCCDCOOQ2[startRoadLeft], ODQOQCCQOO2[startRoadRight], 0.5f));
            intersection.OCQQCODOOQ(Vector3.Lerp(otherLeftPoints[endOtherLeft], otherRightPoints[endOtherRight], 0.5f), Vector3.Lerp(OQDCCDCOOQ2[endRoadLeft], ODQOQCCQOO2[endRoadRight], 0.5f));
            intersection.OCQCDCQCOO();
            // A road crossing itself has its intersection centre recorded, so the searches skip
            // later crossings within two road widths of it.
            if ((UnityEngine.Object)otherScript == (UnityEngine.Object)roadScript)
                selfIntersections.Add(intersection.OODQOCQQQQ);
            // Element 0 holds the other road's spacing and element 1 the road's, each measured
            // between the road's first two centre points. OQDCQQQCOO divides slanted widths by it
            // to count how many surface rows to adjust.
            intersection.OODQDDCQQD = new float[2];
            intersection.OODQDDCQQD[0] = Vector3.Distance(otherScript.ptsArray[0], otherScript.ptsArray[1]);
            intersection.OODQDDCQQD[1] = Vector3.Distance(roadScript.ptsArray[0], roadScript.ptsArray[1]);
            // When the marker already carries an initialised intersection, its rounding, distance,
            // priority and crosswalk settings are copied across so that a rebuild keeps them.
            // OOQDDDOQCD is then called with the copied priority level.
            if (intersectionMarker != null && intersectionMarker.init)
            {
                intersection.roundings = intersectionMarker.scr.roundings;
                intersection.roundingSegments = intersectionMarker.scr.roundingSegments;
                intersection.roDiameter = intersectionMarker.scr.roDiameter;
                intersection.roundingIndent = intersectionMarker.scr.roundingIndent;
                intersection.endDistance = intersectionMarker.scr.endDistance;
                intersection.startDistance = intersectionMarker.scr.startDistance;
                intersection.priorityLevel = intersectionMarker.scr.priorityLevel;
                intersection.OOQDDDOQCD(intersection.priorityLevel);
                intersection.crosswalk = intersectionMarker.scr.crosswalk;
                intersection.crossWalkMaterial = intersectionMarker.scr.crossWalkMaterial;
            }
            // The marker is pointed at the new object, which is how OQQQQCODCQ later finds the
            // marker for an intersection.
            if (intersectionMarker != null)
                intersectionMarker.scr = intersection;
            ODQCDDCDOC.Add(intersection);
            // Every index returns to -1 and every point to zero, the "not found" values the next
            // search step tests for. Without this reset, the next crossing would start with this
            // one's corners already filled in.
            otherLeftStart = -1;
            roadLeftStart = -1;
            otherRightStart = -1;
            roadRightStart = -1;
            otherLeftEnd = -1;
            roadLeftEnd = -1;
            otherRightEnd = -1;
            roadRightEnd = -1;
            roadLeftStartPoint = Vector3.zero;
            roadRightStartPoint = Vector3.zero;
            roadLeftEndPoint = Vector3.zero;
            roadRightEndPoint = Vector3.zero;
            otherLeftStartPoint = Vector3.zero;
            otherRightStartPoint = Vector3.zero;
            otherLeftEndPoint = Vector3.zero;
            otherRightEndPoint = Vector3.zero;
        }

        /// <summary>
        /// Returns the index just after the vertex of ODQCQDOQCC closest to a corner, counting only
        /// vertices closer than 2 × faceDist. It walks from vertex 0 and stops at the first vertex
        /// that is no closer than the best so far once a match exists. With faceDist 6 and
        /// distances 9, 5, 3, 4 the limit is 12, the best vertex is 2, the walk stops at vertex 3,
        /// and 3 is returned. A zero corner returns -1 with a warning.
        /// </summary>
        public static int OQOQQCDCQD(
          Vector3 OQQCDCCDDC,
          List<Vector3> ODQCQDOQCC)
        {
            if (OQQCDCCDDC == Vector3.zero)
            {
                Debug.LogWarning("Incorrect corner position found...");
                return -1;
            }
            float bestDistance = 1E+07f;
            int index = 0;
            bool done = false;
            bool found = false;
            while (!done)
            {
                float distance = Vector3.Distance(OQQCDCCDDC, ODQCQDOQCC[index]);
                if (distance < bestDistance && distance < faceDist * 2f)
                {
                    bestDistance = distance;
                    found = true;
                }
                else if (found)
                {
                    --index;
                    done = true;
                }
                if (index == ODQCQDOQCC.Count)
                {
                    done = true;
                    Debug.LogWarning("Incorrect corner position found...");
                }
                ++index;
            }
            Debug.Log("return int " + index);
            return index;
        }

        /// <summary>
        /// Steps colInt toward vertex 0 for "start", or toward the last vertex otherwise, one
        /// vertex at a time, until a vertex lies on side OQDQOQDOCO of the line from rightv3 toward
        /// leftv3. The first vertex tried is the neighbour, never colInt itself. The walk also
        /// stops at index 0 or Count - 1 even if no vertex passed, and returns that index. Example:
        /// start at 5, vertex 4 fails and vertex 3 passes, so 3 is returned.
        /// </summary>
        public static int OCOOODQDDC(
          List<Vector3> ODQCQDOQCC,
          int colInt,
          Vector3 leftv3,
          Vector3 rightv3,
          string OQDQOQDOCO,
          string OOOCOQOQCD)
        {
            bool found = false;
            while (!found && colInt > 0 && colInt < ODQCQDOQCC.Count - 1)
            {
                if (OOOCOQOQCD == "start")
                    --colInt;
                else
                    ++colInt;
                if (OQODOQOOOC(leftv3, rightv3, ODQCQDOQCC[colInt], OQDQOQDOCO))
                    found = true;
            }
            return colInt;
        }

        public static void OQQDCCQQOQ(OCQDDQOCOO csscr, ArrayList csscrscrpts)
        {
        }

        /// <summary>
        /// Returns whether road is already in the list, and adds it when it is not. The first call
        /// for a road therefore returns false and every later call returns true. Roads are compared
        /// with Unity object equality.
        /// </summary>
        public static bool OQQQQDDCCO(ref ArrayList OOQCDQCODCDone, GameObject road)
        {
            bool found = false;
            for (int index = 0; index < OOQCDQCODCDone.Count; ++index)
            {
                GameObject doneRoad = (GameObject)OOQCDQCODCDone[index];
                if ((UnityEngine.Object)doneRoad == (UnityEngine.Object)road)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
                OOQCDQCODCDone.Add(road);
            return found;
        }

        /// <summary>
        /// Scans every InterSectionMarkerScript in the scene for one whose scr is this very
        /// intersection instance and returns the first found, or null when none matches.
        /// FindObjectsOfType walks the whole scene on each call.
        /// </summary>
        public static InterSectionMarkerScript OQQQQCODCQ(OCDQDOODOC intersection)
        {
            InterSectionMarkerScript[] markers = (InterSectionMarkerScript[])UnityEngine.Object.FindObjectsOfType(typeof(InterSectionMarkerScript));
            for (int index = 0; index < markers.Length; ++index)
            {
                if ((object)intersection == (object)markers[index].scr)
                    return markers[index];
            }
            return (InterSectionMarkerScript)null;
        }

        /// <summary>
        /// True when this exact instance is already in the list (compared by reference). The
        /// write-back on a match stores the same reference again, so the list's contents do not
        /// change.
        /// </summary>
        public static bool IntersectionExists(
          OCDQDOODOC intersection,
          ref List<OCDQDOODOC> ODQDCOOCQC)
        {
            bool found = false;
            for (int index = 0; index < ODQDCOOCQC.Count; ++index)
            {
                OCDQDOODOC existing = ODQDCOOCQC[index];
                if ((object)existing == (object)intersection)
                {
                    found = true;
                    ODQDCOOCQC[index] = intersection;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Picks an earlier intersection that stands for the same crossing as a freshly packed one.
        /// A candidate must join the same two roads in either order, not be marked updated, and
        /// have a marker. The first candidate within 15 units of the new centre, in list order, is
        /// returned at once. Otherwise the nearest one within 100 units is taken, but only when the
        /// new intersection's OCOQCQDQCC position for the matching road does not lie on that road,
        /// as OOCDQDCCOQ judges. Returns -1 when nothing qualifies.
        /// </summary>
        public static int FindIntersectionMatchOld(
          OCDQDOODOC intersection,
          List<OCDQDOODOC> ODQDCOOCQC)
        {
            int bestIndex = -1;
            float bestDistance = 10000f;
            for (int index = 0; index < ODQDCOOCQC.Count; ++index)
            {
                OCDQDOODOC candidate = ODQDCOOCQC[index];
                if ((((UnityEngine.Object)candidate.OOQCDQCODC[0] == (UnityEngine.Object)intersection.OOQCDQCODC[0] && (UnityEngine.Object)candidate.OOQCDQCODC[1] == (UnityEngine.Object)intersection.OOQCDQCODC[1]) || ((UnityEngine.Object)candidate.OOQCDQCODC[0] == (UnityEngine.Object)intersection.OOQCDQCODC[1] && (UnityEngine.Object)candidate.OOQCDQCODC[1] == (UnityEngine.Object)intersection.OOQCDQCODC[0])) && !candidate.updated)
                {
                    float distance = Vector3.Distance(intersection.OODQOCQQQQ, candidate.OODQOCQQQQ);
                    if ((double)distance < 15.0 && (UnityEngine.Object)candidate.marker != (UnityEngine.Object)null)
                        return index;
                    if ((double)distance < 100.0 && (UnityEngine.Object)candidate.marker != (UnityEngine.Object)null)
                    {
                        if ((UnityEngine.Object)candidate.OOQCDQCODC[1] == (UnityEngine.Object)intersection.OOQCDQCODC[1])
                        {
                            if (!OOCDQDCCOQ(intersection.OCOQCQDQCC[1], intersection.OOQCDQCODC[1]) && (double)distance < (double)bestDistance)
                            {
                                bestDistance = distance;
                                bestIndex = index;
                            }
                        }
                        else if (!OOCDQDCCOQ(intersection.OCOQCQDQCC[0], intersection.OOQCDQCODC[0]) && (double)distance < (double)bestDistance)
                        {
                            bestDistance = distance;
                            bestIndex = index;
                        }
                    }
                }
            }
            return bestIndex;
        }

        /// <summary>
        /// Casts a ray straight down from 5 units above pos for 10 units against the fixed layer
        /// mask, so a surface up to 5 units above or below pos can be hit. Returns true only when
        /// the first hit belongs to go; returns false on no hit.
        /// </summary>
        public static bool OOCDQDCCOQ(Vector3 pos, GameObject go)
        {
            RaycastHit hitInfo;
            LayerMask mask = (LayerMask)1073741824;
            pos.y += 5f;
            if (!Physics.Raycast(pos, -Vector3.up, out hitInfo, 10f, (int)mask))
                return false;
            return (UnityEngine.Object)((Component)hitInfo.transform).gameObject == (UnityEngine.Object)go;
        }

        private void OnGUI()
        {
        }

        /// <summary>
        /// Builds a road outline from six control transforms. SplineUtility.CalculatePoints turns
        /// their positions into centre points, with faceDist as its second argument. Each centre
        /// point then gets a left and a right edge point half of roadWidth to each side,
        /// perpendicular in the XZ plane, plus UVs and two wall vertices per edge. All nine output
        /// lists are appended to, never cleared, so the caller clears them first.
        /// </summary>
        public static void OQOOQOQDCD(
          Transform tRoad,
          ref ArrayList ptsArray,
          ref ArrayList OCODCDOOQQ,
          ref ArrayList OCOCODODQC,
          ref ArrayList OODQOODCOQ,
          ref ArrayList OCOCQQCDOQ,
          ref ArrayList wallLeft1,
          ref ArrayList wallLeft2,
          ref ArrayList wallRight1,
          ref ArrayList wallRight2,
          Transform p0,
          Transform OODQQODQDD,
          Transform ODCDQCODDC,
          Transform OQDDQCDDOC,
          Transform OCDOQCODQQ,
          Transform p5)
        {
            Vector3.Distance(OODQQODQDD.position, ODCDQCODDC.position);
            float length = 0.0f;
            Vector3 direction = (ODCDQCODDC.position - OODQQODQDD.position).normalized;
            Vector3 leftNormal = new Vector3(-direction.z, 0.0f, direction.x);
            Vector3 rightNormal = new Vector3(direction.z, 0.0f, -direction.x);
            int pointCount = 0;
            float travelled = 0.0f;
            Vector3 previousPoint = Vector3.zero;
            ArrayList sourceList = new ArrayList();
            sourceList.Add(p0.position);
            sourceList.Add(OODQQODQDD.position);
            sourceList.Add(ODCDQCODDC.position);
            sourceList.Add(OQDDQCDDOC.position);
            sourceList.Add(OCDOQCODQQ.position);
            sourceList.Add(p5.position);
            Vector3[] splinePoints = SplineUtility.CalculatePoints(sourceList, faceDist);
            // The first point has no predecessor, so it reuses the direction of the first segment;
            // every later point uses the direction from the point before it.
            direction = (splinePoints[1] - splinePoints[0]).normalized;
            for (int index = 0; index < splinePoints.Length; ++index)
            {
                if (index > 0)
                    direction = (splinePoints[index] - splinePoints[index - 1]).normalized;
                // Each normal is the direction turned a quarter turn in XZ: for direction (1,0,0)
                // the left normal is (0,0,1) and the right normal is (0,0,-1). With roadWidth 5,
                // centre (10,2,0) gets left edge (10,2,2.5) and right edge (10,2,-2.5), keeping
                // the centre's height.
                leftNormal = new Vector3(-direction.z, 0.0f, direction.x);
                rightNormal = new Vector3(direction.z, 0.0f, -direction.x);
                Vector3 point = splinePoints[index];
                ptsArray.Add(point);
                if (pointCount > 0)
                    travelled += Vector3.Distance(previousPoint, point);
                previousPoint = point;
                Vector3 leftPoint = point + leftNormal * roadWidth * 0.5f;
                OCODCDOOQQ.Add(leftPoint);
                // V grows with distance along the spline at one texture unit per 8 units of road,
                // so points 4 apart get V values 0, 0.5 and 1. U is 0 on the left edge and 1 on
                // the right.
                OODQOODCOQ.Add(new Vector2(0f, travelled / 8f));
                // Each edge point also yields a lower vertex at y 0 and an upper vertex at
                // terrainheight, both at the edge point's XZ.
                wallLeft1.Add(new Vector3(leftPoint.x, 0.0f, leftPoint.z));
                wallLeft2.Add(new Vector3(leftPoint.x, terrainheight, leftPoint.z));
                Vector3 rightPoint = point + rightNormal * roadWidth * 0.5f;
                OCOCODODQC.Add(rightPoint);
                OCOCQQCDOQ.Add(new Vector2(1f, travelled / 8f));
                wallRight1.Add(new Vector3(rightPoint.x, 0.0f, rightPoint.z));
                wallRight2.Add(new Vector3(rightPoint.x, terrainheight, rightPoint.z));
                length += faceDist;
                ++pointCount;
            }
        }

        /// <summary>
        /// Finds where two segments cross in the XZ plane: the first runs from OODQQODQDD to
        /// ODCDQCODDC, the second from OQDDQCDDOC to OCDOQCODQQ. Returns Vector3.zero for parallel
        /// segments or when the segments do not reach each other; otherwise returns the crossing
        /// with the first segment's start height. Example: (0,0,0)-(10,0,0) against
        /// (5,0,-5)-(5,0,5) gives denominator 100, fraction 0.5 and the point (5,0,0). Callers read
        /// zero as no crossing, so a crossing exactly at the origin reads as none.
        /// </summary>
        public static Vector3 ODDCQDCDCD(
          Vector3 OODQQODQDD,
          Vector3 ODCDQCODDC,
          Vector3 OQDDQCDDOC,
          Vector3 OCDOQCODQQ)
        {
            float startDeltaX = OODQQODQDD.x - OQDDQCDDOC.x;
            float startDeltaZ = OODQQODQDD.z - OQDDQCDDOC.z;
            float firstDeltaZ = ODCDQCODDC.z - OODQQODQDD.z;
            float firstDeltaX = ODCDQCODDC.x - OODQQODQDD.x;
            float secondDeltaZ = OCDOQCODQQ.z - OQDDQCDDOC.z;
            float secondDeltaX = OCDOQCODQQ.x - OQDDQCDDOC.x;
            // A zero cross product of the two directions means the segments are parallel or
            // collinear and have no single crossing point.
            if ((double)firstDeltaZ * (double)secondDeltaX - (double)secondDeltaZ * (double)firstDeltaX == 0.0)
                return Vector3.zero;
            float denominator = (float)((double)secondDeltaZ * (double)firstDeltaX - (double)secondDeltaX * (double)firstDeltaZ);
            // fraction is the crossing's position along the first segment as a share of its
            // length, solved from the two line equations. It can fall outside 0..1 at this point;
            // the side test below rejects those cases.
            float fraction = (float)((double)secondDeltaX * (double)startDeltaZ - (double)secondDeltaZ * (double)startDeltaX) / denominator;
            float x = OODQQODQDD.x + fraction * firstDeltaX;
            float z = OODQQODQDD.z + fraction * firstDeltaZ;
            // The segments cross only when each segment's ends fall on opposite sides of the other
            // segment's line, as OOODOQCDQQ reports. Equal side codes mean the lines meet beyond a
            // segment end. A point exactly on a line counts as side 1.
            return OOODOQCDQQ(OQDDQCDDOC, OCDOQCODQQ, OODQQODQDD) == OOODOQCDQQ(OQDDQCDDOC, OCDOQCODQQ, ODCDQCODDC) || OOODOQCDQQ(OODQQODQDD, ODCDQCODDC, OQDDQCDDOC) == OOODOQCDQQ(OODQQODQDD, ODCDQCODDC, OCDOQCODQQ) ? Vector3.zero : new Vector3(x, OODQQODQDD.y, z);
        }

        /// <summary>
        /// True when the XZ extents of the two roads' shared meshes overlap; height is ignored. The
        /// meshes' own bounds are compared without the objects' transforms. Returns false when
        /// scr1's road has no MeshFilter or scr2's road object is null.
        /// </summary>
        public static bool OOQOQQCCDO(RoadObjectScript scr1, RoadObjectScript scr2)
        {
            MeshFilter meshFilter = (MeshFilter)scr1.OOOCOCOQDD.road.GetComponent(typeof(MeshFilter));
            if ((UnityEngine.Object)meshFilter == (UnityEngine.Object)null)
            {
                Debug.LogError("No meshfilter attached to road - Known Issue...");
                return false;
            }
            if ((UnityEngine.Object)meshFilter.sharedMesh == (UnityEngine.Object)null)
                Debug.LogError("No mesh attached to road - Known Issue...");
            Bounds bounds1 = meshFilter.sharedMesh.bounds;
            if ((UnityEngine.Object)scr2.OOOCOCOQDD.road == (UnityEngine.Object)null)
            {
                Debug.LogError("road 2 is still null!");
                return false;
            }
            Bounds bounds2 = ((MeshFilter)scr2.OOOCOCOQDD.road.GetComponent(typeof(MeshFilter))).sharedMesh.bounds;
            return (double)bounds1.min.x <= (double)bounds2.max.x && (double)bounds1.max.x >= (double)bounds2.min.x && (double)bounds1.min.z <= (double)bounds2.max.z && (double)bounds1.max.z >= (double)bounds2.min.z;
        }

        /// <summary>
        /// Marker-driven search. It walks the Markers child next to tRoad, and for each marker
        /// snapped to a marker on a road (possibly this one) it scans this road's centre segments
        /// against that road's edge segments. Both scans start 10 entries before each marker's
        /// crossingInt. The first crossing met goes to OOQOQQDDOC, with flags saying whether either
        /// marker is its road's first or last. Each snapped marker produces at most one handler
        /// call.
        /// </summary>
        public static void OCCOOCOCDC(
          Transform tRoad,
          List<Vector3> ptsArray,
          List<Vector3> OCODCDOOQQ,
          List<Vector3> OCOCODODQC,
          RoadObjectScript scr,
          List<RoadObjectScript> scrpts)
        {
            selfIntersections.Clear();
            scr.OOCQQDCQDQ.ToArray();
            Vector3.Distance(scr.ptsArray[0], scr.ptsArray[1]);
            bool isStart = false;
            bool isOtherStart = false;
            bool isEnd = false;
            bool isOtherEnd = false;
            int step = 1;
            float distance = 0.0f;
            Transform markers = (Transform)null;
            // The marker container is found by name among tRoad's siblings; the loop below expects
            // such a child to exist.
            foreach (Transform child in tRoad.parent)
            {
                if (child.name == "Markers")
                {
                    markers = child;
                    break;
                }
            }
            int markerIndex = 0;
            foreach (Transform marker in markers)
            {
                isStart = false;
                isOtherStart = false;
                isEnd = false;
                isOtherEnd = false;
                bool found = false;
                MarkerScript markerScript = marker.GetComponent<MarkerScript>();
                // Only markers snapped to another marker are searched. markerIndex still advances
                // for every marker, which keeps it aligned with scr.OQOOQQCDQD.
                if ((UnityEngine.Object)markerScript.snappedMarker != (UnityEngine.Object)null)
                {
                    Vector3 markerPosition = marker.position;
                    // Start and end flags are raised only for roadType 0, on the first and last
                    // marker. They route the crossing to the start or end handling in OOQOQQDDOC.
                    if (markerIndex == 0 && scr.roadType == 0)
                        isStart = true;
                    OQCOCDCODC markerData = scr.OQOOQQCDQD[markerIndex];
                    if (markerIndex == scr.OQOOQQCDQD.Count - 1 && scr.roadType == 0)
                        isEnd = true;
                    // Scanning starts 10 entries before the marker data's crossingInt, clamped to
                    // 0; the other road's start index is computed the same way below.
                    int startIndex = markerData.crossingInt - 10;
                    if (startIndex < 0)
                        startIndex = 0;
                    // The other road's script sits on the snapped marker's grandparent. Its index
                    // for that marker selects the marker data and sets the other road's start and
                    // end flags.
                    RoadObjectScript otherScript = markerScript.snappedMarker.parent.parent.GetComponent<RoadObjectScript>();
                    int snappedIndex = otherScript.OOOCOCOQDD.GetMarkerIndex(markerScript.snappedMarker);
                    markerData = otherScript.OQOOQQCDQD[snappedIndex];
                    int otherStartIndex = markerData.crossingInt - 10;
                    if (otherStartIndex < 0)
                        otherStartIndex = 0;
                    if (snappedIndex == 0 && otherScript.roadType == 0)
                        isOtherStart = true;
                    if (snappedIndex == otherScript.OQOOQQCDQD.Count - 1 && otherScript.roadType == 0)
                        isOtherEnd = true;
                    markerNumber = markerIndex + 1;
                    snappedMarkerNumber = snappedIndex + 1;
                    InterSectionMarkerScript markerIntersection;
                    // The InterSectionMarkerScript is taken from this marker first, otherwise from
                    // the snapped marker. When neither has one, the error ends the whole marker
                    // loop, not just this marker.
                    if ((bool)(UnityEngine.Object)(markerIntersection = marker.GetComponent<InterSectionMarkerScript>()))
                        intersectionMarker = markerIntersection;
                    else if ((bool)(UnityEngine.Object)(markerIntersection = markerScript.snappedMarker.GetComponent<InterSectionMarkerScript>()))
                    {
                        intersectionMarker = markerIntersection;
                    }
                    else
                    {
                        Debug.LogError("No intersection script attached to the snapped markers!");
                        break;
                    }
                    // The marker's current intersection is forwarded to the handlers, although
                    // OQDCCCDCQO builds a new object in any case.
                    OCDQDOODOC intersection = markerIntersection.scr;
                    for (int index1 = startIndex; index1 < OCODCDOOQQ.Count - 1; ++index1)
                    {
                        Vector3 point1 = scr.ptsArray[index1];
                        Vector3 point2 = scr.ptsArray[index1 + 1];
                        road1 = otherScript.OOOCOCOQDD.road.transform;
                        // Only other-road vertices within 6 road widths of the current centre
                        // point are tested, so roadWidth 5 gives 30 units. The distance is
                        // measured to the vertex on the OOOQOOOODO edge.
                        float range = 6f * otherScript.roadWidth;
                        Vector3.Distance(otherScript.ptsArray[0], otherScript.ptsArray[1]);
                        // Each centre segment restarts the scan of the other road at
                        // otherStartIndex.
                        int index2 = otherStartIndex;
                        while (index2 < otherScript.OOOQOOOODO.Count - 1)
                        {
                            Vector3 otherLeft1 = otherScript.OOOQOOOODO[index2];
                            Vector3 otherLeft2 = otherScript.OOOQOOOODO[index2 + 1];
                            Vector3 otherRight1 = otherScript.OCCDOQDDOD[index2];
                            Vector3 otherRight2 = otherScript.OCCDOQDDOD[index2 + 1];
                            distance = Vector3.Distance(point1, otherLeft1);
                            if ((double)distance < (double)range)
                            {
                                // The centre segment is tested against the other road's OOOQOOOODO
                                // edge first. The tag string passed on records that this edge was
                                // the one hit.
                                Vector3 crossing = ODDCQDCDCD(point1, point2, otherLeft1, otherLeft2);
                                if (crossing != Vector3.zero)
                                {
                                    // A crossing is handled only where the other road's segment
                                    // type is 0. Crossings on other segment types, and crossings
                                    // at shallow angles, still set found, so the search for this
                                    // marker ends.
                                    if (otherScript.OOCQQDCQDQ[index2] == 0)
                                    {
                                        // Vector3.Angle of the two flattened directions, halved:
                                        // segments meeting at 40° give 20, which passes. The > 16
                                        // test therefore requires more than 32° between the
                                        // segments.
                                        float angle = Vector3.Angle(new Vector3(point2.x, 0.0f, point2.z) - new Vector3(point1.x, 0.0f, point1.z), new Vector3(otherLeft2.x, 0.0f, otherLeft2.z) - new Vector3(otherLeft1.x, 0.0f, otherLeft1.z)) / 2f;
                                        if ((double)angle > 16.0)
                                        {
                                            if ((UnityEngine.Object)scr == (UnityEngine.Object)otherScript)
                                            {
                                                bool nearExisting = false;
                                                for (int index3 = 0; index3 < selfIntersections.Count; ++index3)
                                                {
                                                    if ((double)Vector3.Distance(selfIntersections[index3], point1) < (double)scr.roadWidth * 2.0)
                                                    {
                                                        nearExisting = true;
                                                        break;
                                                    }
                                                }
                                                // The handler returns the index to continue from,
                                                // which moves index1 past the processed crossing,
                                                // although the found flag below ends the scan
                                                // anyway.
                                                if (!nearExisting)
                                                    index1 = OOQOQQDDOC("OOOQOOOODOOther", index1, index2, OCODCDOOQQ, OCOCODODQC, otherScript.OOOQOOOODO, otherScript.OCCDOQDDOD, crossing, scr, otherScript, scrpts, angle, isStart, isOtherStart, isEnd, isOtherEnd, markerPosition, intersection);
                                            }
                                            else
                                                index1 = OOQOQQDDOC("OOOQOOOODOOther", index1, index2, OCODCDOOQQ, OCOCODODQC, otherScript.OOOQOOOODO, otherScript.OCCDOQDDOD, crossing, scr, otherScript, scrpts, angle, isStart, isOtherStart, isEnd, isOtherEnd, markerPosition, intersection);
                                        }
                                        else
                                            Debug.LogWarning("Crossings are currently supported when the angle between the two road is bigger then 30 degrees");
                                    }
                                    found = true;
                                }
                                else
                                {
                                    crossing = ODDCQDCDCD(point1, point2, otherRight1, otherRight2);
                                    // The OCCDOQDDOD edge is tried only when the OOOQOOOODO edge
                                    // misses, and a hit there is handled the same way but with its
                                    // own tag.
                                    if (crossing != Vector3.zero)
                                    {
                                        if (otherScript.OOCQQDCQDQ[index2] == 0)
                                        {
                                            float angle = Vector3.Angle(new Vector3(point2.x, 0.0f, point2.z) - new Vector3(point1.x, 0.0f, point1.z), new Vector3(otherRight2.x, 0.0f, otherRight2.z) - new Vector3(otherRight1.x, 0.0f, otherRight1.z)) / 2f;
                                            if ((double)angle > 16.0)
                                            {
                                                if ((UnityEngine.Object)scr == (UnityEngine.Object)otherScript)
                                                {
                                                    bool nearExisting = false;
                                                    for (int index3 = 0; index3 < selfIntersections.Count; ++index3)
                                                    {
                                                        if ((double)Vector3.Distance(selfIntersections[index3], point1) < (double)scr.roadWidth * 2.0)
                                                        {
                                                            nearExisting = true;
                                                            break;
                                                        }
                                                    }
                                                    if (!nearExisting)
                                                        index1 = OOQOQQDDOC("OCCDOQDDODOther", index1, index2, OCODCDOOQQ, OCOCODODQC, otherScript.OOOQOOOODO, otherScript.OCCDOQDDOD, crossing, scr, otherScript, scrpts, angle, isStart, isOtherStart, isEnd, isOtherEnd, markerPosition, intersection);
                                                }
                                                else
                                                    index1 = OOQOQQDDOC("OCCDOQDDODOther", index1, index2, OCODCDOOQQ, OCOCODODQC, otherScript.OOOQOOOODO, otherScript.OCCDOQDDOD, crossing, scr, otherScript, scrpts, angle, isStart, isOtherStart, isEnd, isOtherEnd, markerPosition, intersection);
                                            }
                                            else
                                                Debug.LogWarning("Crossings are currently supported when the angle between the two road is bigger then 30 degrees");
                                        }
                                        found = true;
                                    }
                                }
                            }
                            // found breaks both loops, so only the first crossing met is used for
                            // this marker.
                            if (found)
                                break;
                            index2 += step;
                        }
                        if (found)
                            break;
                    }
                }
                ++markerIndex;
            }
        }

        /// <summary>
        /// Marker-free search. Every road whose mesh bounds overlap scr's is scanned segment by
        /// segment against scr's type-0 centre segments. Each crossing that passes the type, angle
        /// and self-crossing checks goes to OOQOQQDDOC with a null intersection and no other-road
        /// start or end flags. Unlike the marker search, scanning continues after a crossing.
        /// </summary>
        public static void ODDQOOOOCO(
          Transform tRoad,
          List<Vector3> ptsArray,
          List<Vector3> OCODCDOOQQ,
          List<Vector3> OCOCODODQC,
          RoadObjectScript scr,
          List<RoadObjectScript> scrpts)
        {
            selfIntersections.Clear();
            List<RoadObjectScript> overlapping = new List<RoadObjectScript>();
            for (int index = 0; index < scrpts.Count; ++index)
            {
                RoadObjectScript candidate = scrpts[index];
                // Roads are filtered by bounds before any segment work. scr overlaps its own
                // bounds, so it is scanned too, which is how self-crossings are found.
                if (OOQOQQCCDO(scr, candidate))
                    overlapping.Add(candidate);
            }
            // Segment type per centre point; only scr's type-0 segments are searched.
            int[] segmentTypes = scr.OOCQQDCQDQ.ToArray();
            // Length of scr's first segment, used to judge whether a crossing lies within one road
            // width of scr's start.
            float segmentLength = Vector3.Distance(scr.ptsArray[0], scr.ptsArray[1]);
            // Stride over the other road's segments. It is recomputed on each far distance and
            // carries over to the next segment and road until it is recomputed.
            int step = 1;
            for (int index1 = 0; index1 < OCODCDOOQQ.Count - 1; ++index1)
            {
                if (segmentTypes[index1] == 0)
                {
                    Vector3 point1 = scr.ptsArray[index1];
                    Vector3 point2 = scr.ptsArray[index1 + 1];
                    for (int index2 = 0; index2 < overlapping.Count; ++index2)
                    {
                        RoadObjectScript roadObjectScript = overlapping[index2];
                        road1 = roadObjectScript.OOOCOCOQDD.road.transform;
                        float range = 6f * roadObjectScript.roadWidth;
                        Vector3.Distance(roadObjectScript.ptsArray[0], roadObjectScript.ptsArray[1]);
                        for (int index3 = 0; index3 < roadObjectScript.OOOQOOOODO.Count - 1; index3 += step)
                        {
                            Vector3 otherLeft1 = roadObjectScript.OOOQOOOODO[index3];
                            Vector3 otherLeft2 = roadObjectScript.OOOQOOOODO[index3 + 1];
                            Vector3 otherRight1 = roadObjectScript.OCCDOQDDOD[index3];
                            Vector3 otherRight2 = roadObjectScript.OCCDOQDDOD[index3 + 1];
                            bool isStart = false;
                            // This distance to the other road's OOOQOOOODO vertex gates the
                            // crossing test (under 6 road widths), and, when it fails that test,
                            // sets the stride: 10 beyond 5 ranges, 5 beyond 4, 3 beyond 3, 2
                            // beyond 2, otherwise 1. With roadWidth 5 (range 30), a vertex 160
                            // units away sets a stride of 10.
                            float distance = Vector3.Distance(point1, otherLeft1);
                            if ((double)distance < (double)range)
                            {
                                Vector3 crossing = ODDCQDCDCD(point1, point2, otherLeft1, otherLeft2);
                                if (crossing != Vector3.zero)
                                {
                                    if (roadObjectScript.OOCQQDCQDQ[index3] == 0)
                                    {
                                        float angle = Vector3.Angle(new Vector3(point2.x, 0.0f, point2.z) - new Vector3(point1.x, 0.0f, point1.z), new Vector3(otherLeft2.x, 0.0f, otherLeft2.z) - new Vector3(otherLeft1.x, 0.0f, otherLeft1.z)) / 2f;
                                        if ((double)angle > 16.0)
                                        {
                                            // isStart is set when index1 lies in the first half of
                                            // the other road's vertex count and within one road
                                            // width of scr's start. With segment length 2 and
                                            // roadWidth 5, index1 values 0, 1 and 2 (0, 2 and 4
                                            // units) qualify, but 3 (6 units) does not.
                                            if (index1 < roadObjectScript.OOOQOOOODO.Count - index1 && (double)index1 * (double)segmentLength < (double)scr.roadWidth)
                                                isStart = true;
                                            if ((UnityEngine.Object)scr == (UnityEngine.Object)roadObjectScript)
                                            {
                                                bool nearExisting = false;
                                                for (int index4 = 0; index4 < selfIntersections.Count; ++index4)
                                                {
                                                    if ((double)Vector3.Distance(selfIntersections[index4], point1) < (double)scr.roadWidth * 2.0)
                                                    {
                                                        nearExisting = true;
                                                        break;
                                                    }
                                                }
                                                if (!nearExisting)
                                                    index1 = OOQOQQDDOC("OOOQOOOODOOther", index1, index3, OCODCDOOQQ, OCOCODODQC, roadObjectScript.OOOQOOOODO, roadObjectScript.OCCDOQDDOD, crossing, scr, roadObjectScript, scrpts, angle, isStart, false, false, false, Vector3.zero, (OCDQDOODOC)null);
                                            }
                                            else
                                                index1 = OOQOQQDDOC("OOOQOOOODOOther", index1, index3, OCODCDOOQQ, OCOCODODQC, roadObjectScript.OOOQOOOODO, roadObjectScript.OCCDOQDDOD, crossing, scr, roadObjectScript, scrpts, angle, isStart, false, false, false, Vector3.zero, (OCDQDOODOC)null);
                                        }
                                        else
                                            Debug.LogWarning("Crossings are currently supported when the angle between the two road is bigger then 30 degrees");
                                    }
                                }
                                else
                                {
                                    crossing = ODDCQDCDCD(point1, point2, otherRight1, otherRight2);
                                    if (crossing != Vector3.zero && roadObjectScript.OOCQQDCQDQ[index3] == 0)
                                    {
                                        float angle = Vector3.Angle(new Vector3(point2.x, 0.0f, point2.z) - new Vector3(point1.x, 0.0f, point1.z), new Vector3(otherRight2.x, 0.0f, otherRight2.z) - new Vector3(otherRight1.x, 0.0f, otherRight1.z)) / 2f;
                                        if ((double)angle > 16.0)
                                        {
                                            if (index1 < roadObjectScript.OOOQOOOODO.Count - index1 && (double)index1 * (double)segmentLength < (double)scr.roadWidth)
                                                isStart = true;
                                            if ((UnityEngine.Object)scr == (UnityEngine.Object)roadObjectScript)
                                            {
                                                bool nearExisting = false;
                                                for (int index5 = 0; index5 < selfIntersections.Count; ++index5)
                                                {
                                                    if ((double)Vector3.Distance(selfIntersections[index5], point1) < (double)scr.roadWidth * 2.0)
                                                    {
                                                        nearExisting = true;
                                                        break;
                                                    }
                                                }
                                                if (!nearExisting)
                                                    index1 = OOQOQQDDOC("OCCDOQDDODOther", index1, index3, OCODCDOOQQ, OCOCODODQC, roadObjectScript.OOOQOOOODO, roadObjectScript.OCCDOQDDOD, crossing, scr, roadObjectScript, scrpts, angle, isStart, false, false, false, Vector3.zero, (OCDQDOODOC)null);
                                            }
                                            else
                                                index1 = OOQOQQDDOC("OCCDOQDDODOther", index1, index3, OCODCDOOQQ, OCOCODODQC, roadObjectScript.OOOQOOOODO, roadObjectScript.OCCDOQDDOD, crossing, scr, roadObjectScript, scrpts, angle, isStart, false, false, false, Vector3.zero, (OCDQDOODOC)null);
                                        }
                                        else
                                            Debug.LogWarning("Crossings are currently supported when the angle between the two road is bigger then 30 degrees");
                                    }
                                }
                            }
                            else if ((double)distance > (double)range * 5.0)
                                step = 10;
                            else if ((double)distance > (double)range * 4.0)
                                step = 5;
                            else if ((double)distance > (double)range * 3.0)
                                step = 3;
                            else if ((double)distance > (double)range * 2.0)
                                step = 2;
                            else
                                step = 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves a crossing found in the flat XZ plane back onto the 3D segment: the share of
        /// horizontal length from the segment start to cp is applied to the full 3D segment.
        /// Example: segment (0,0,0)-(10,4,0) with cp (5,0,0) gives share 0.5 and returns (5,2,0),
        /// so the corner takes the height of the slope at that spot.
        /// </summary>
        public static Vector3 OQCQODQCDC(
          Vector3 OODQQODQDD,
          Vector3 ODCDQCODDC,
          Vector3 cp)
        {
            // Both ends are flattened to cp's height, so only horizontal distances set the share.
            Vector3 flatStart = OODQQODQDD;
            flatStart.y = cp.y;
            Vector3 flatEnd = ODCDQCODDC;
            flatEnd.y = cp.y;
            float flatLength = Vector3.Distance(flatStart, flatEnd);
            float fraction = Vector3.Distance(flatStart, cp) / flatLength;
            float length = Vector3.Distance(OODQQODQDD, ODCDQCODDC);
            Vector3 normalized = (ODCDQCODDC - OODQQODQDD).normalized;
            return OODQQODQDD + normalized * length * fraction;
        }

        /// <summary>
        /// Handles one crossing between scr1's centre line and scr2. Crossings at a road's first or
        /// last marker go to OQODQOODOO or OOOQDDDCDD. Otherwise the four edge-to-edge crossings
        /// around the hit are searched within a window of segments on both roads, and gaps are
        /// filled by extending edges past road ends. When all eight corners are found, the
        /// intersection is packed. OOQCCQDQDD tells which of scr2's edges the centre line crossed.
        /// Returns the centre index the caller continues from, at least one past OCOOQDDQCD.
        /// </summary>
        public static int OOQOQQDDOC(
          string OOQCCQDQDD,
          int OCOOQDDQCD,
          int OCOOCCCDCD,
          List<Vector3> OOOQOOOODO,
          List<Vector3> OCCDOQDDOD,
          List<Vector3> OOCDOQCQDQ,
          List<Vector3> OODOQCQOCO,
          Vector3 OCDCCDODOD,
          RoadObjectScript scr1,
          RoadObjectScript scr2,
          List<RoadObjectScript> scrpts,
          float angle,
          bool OQCDCQCQCO,
          bool OQCDCQCQCOOther,
          bool OCCDQQQDDQ,
          bool OCCDQQQDDQOther,
          Vector3 ODOOCODQDQ,
          OCDQDOODOC intersectionScr)
        {
            // Start cases take precedence over end cases. Both return the incoming index
            // unchanged, so the caller moves on to its next segment.
            if (OQCDCQCQCO || OQCDCQCQCOOther)
            {
                OQODQOODOO(OOQCCQDQDD, OCOOQDDQCD, OCOOCCCDCD, OOOQOOOODO, OCCDOQDDOD, OOCDOQCQDQ, OODOQCQOCO, OCDCCDODOD, scr1, scr2, scrpts, angle, OQCDCQCQCO, OQCDCQCQCOOther, ODOOCODQDQ, (OCDQDOODOC)null);
                return OCOOQDDQCD;
            }
            if (OCCDQQQDDQ || OCCDQQQDDQOther)
            {
                OOOQDDDCDD(OOQCCQDQDD, OCOOQDDQCD, OCOOCCCDCD, OOOQOOOODO, OCCDOQDDOD, OOCDOQCQDQ, OODOQCQOCO, OCDCCDODOD, scr1, scr2, scrpts, angle, OCCDQQQDDQ, OCCDQQQDDQOther, ODOOCODQDQ, (OCDQDOODOC)null);
                return OCOOQDDQCD;
            }
            // The index fields are used as they stand, so this step relies on them being -1 on
            // entry, which OCCCOQOOOQ and the reset at the end of OQDCCCDCQO provide. Only the
            // points are zeroed here.
            roadLeftStartPoint = Vector3.zero;
            roadRightStartPoint = Vector3.zero;
            roadLeftEndPoint = Vector3.zero;
            roadRightEndPoint = Vector3.zero;
            otherLeftStartPoint = Vector3.zero;
            otherRightStartPoint = Vector3.zero;
            otherLeftEndPoint = Vector3.zero;
            otherRightEndPoint = Vector3.zero;
            if (OQCDCQCQCO)
            {
                Vector3 direction = (OOOQOOOODO[0] - OOOQOOOODO[1]).normalized;
                OOOQOOOODO[0] += direction * 10f;
                direction = (OCCDOQDDOD[0] - OCCDOQDDOD[1]).normalized;
                OCCDOQDDOD[0] += direction * 10f;
            }
            if (OCCDQQQDDQ)
            {
                Vector3 direction = (OOOQOOOODO[OOOQOOOODO.Count - 1] - OOOQOOOODO[OOOQOOOODO.Count - 2]).normalized;
                OOOQOOOODO[OOOQOOOODO.Count - 1] += direction * 10f;
                direction = (OCCDOQDDOD[OCCDOQDDOD.Count - 1] - OCCDOQDDOD[OCCDOQDDOD.Count - 2]).normalized;
                OCCDOQDDOD[OCCDOQDDOD.Count - 1] += direction * 10f;
            }
            if (OCCDQQQDDQOther)
            {
                Vector3 direction = (OOCDOQCQDQ[OOCDOQCQDQ.Count - 1] - OOCDOQCQDQ[OOCDOQCQDQ.Count - 2]).normalized;
                OOCDOQCQDQ[OOCDOQCQDQ.Count - 1] += direction * 10f;
                direction = (OODOQCQOCO[OODOQCQOCO.Count - 1] - OODOQCQOCO[OODOQCQOCO.Count - 2]).normalized;
                OODOQCQOCO[OODOQCQOCO.Count - 1] += direction * 10f;
            }
            roadLeftStartAngle = angle;
            Vector3 crossing = Vector3.zero;
            // Half-width of the search window in segments: 10 plus scr2's roadWidth over
            // roadResolution × geoResolution, rounded. With width 6, roadResolution 0.5 and
            // geoResolution 2 this is 10 + 6 = 16, so scr2 is searched from 16 segments before the
            // crossing index to 16 after it.
            int range = 10 + Mathf.RoundToInt(scr2.roadWidth / (scr2.roadResolution * scr2.geoResolution));
            int otherFrom = OCOOCCCDCD - range;
            if (otherFrom < 0)
                otherFrom = 0;
            // The window end is clamped to Count - 2 when it overshoots, so index2 + 1 stays
            // inside scr2's lists.
            int otherTo = OCOOCCCDCD + range;
            if (otherTo > OOCDOQCQDQ.Count - 1)
                otherTo = OOCDOQCQDQ.Count - 2;
            bool found = false;
            int nextIndex = OCOOQDDQCD;
            // range is shortened so index1 + 1 stays inside scr1's edge lists. With 40 vertices
            // and the crossing at 35, range becomes 4 and the loop runs over 31..38.
            if (OCOOQDDQCD + range >= OOOQOOOODO.Count)
                range = OOOQOOOODO.Count - OCOOQDDQCD - 1;
            int startIndex = OCOOQDDQCD - range;
            if (startIndex < 0)
                startIndex = 0;
            if (OCOOQDDQCD + range >= OCCDOQDDOD.Count)
                range = OCCDOQDDOD.Count - OCOOQDDQCD - 1;
            for (int index1 = startIndex; index1 < OCOOQDDQCD + range; ++index1)
            {
                Vector3 left1 = OOOQOOOODO[index1];
                Vector3 left2 = OOOQOOOODO[index1 + 1];
                for (int index2 = otherFrom; index2 < otherTo; ++index2)
                {
                    Vector3 otherLeft1 = OOCDOQCQDQ[index2];
                    Vector3 otherLeft2 = OOCDOQCQDQ[index2 + 1];
                    Vector3 otherRight1 = OODOQCQOCO[index2];
                    Vector3 otherRight2 = OODOQCQOCO[index2 + 1];
                    // The first crossing of scr1's OOOQOOOODO edge with scr2 becomes the road's
                    // left start; the tag decides which scr2 edge it meets and so which scr2
                    // corner it fills. After that, a crossing at a different point with scr2's
                    // opposite edge becomes the left end and ends the search.
                    if (roadLeftStart == -1)
                    {
                        if (OOQCCQDQDD == "OOOQOOOODOOther")
                        {
                            crossing = ODDCQDCDCD(left1, left2, otherLeft1, otherLeft2);
                            if (crossing != Vector3.zero)
                            {
                                roadLeftStart = index1;
                                // Each corner is lifted onto its own segment with OQCQODQCDC, so
                                // the road-side and other-side corners share XZ but each takes its
                                // own segment's height.
                                OCDCCDODOD = OQCQODQCDC(left1, left2, crossing);
                                roadLeftStartPoint = OCDCCDODOD;
                                roadLeftStartAngle = Vector3.Angle(new Vector3(left2.x, 0.0f, left2.z) - new Vector3(left1.x, 0.0f, left1.z), new Vector3(otherLeft2.x, 0.0f, otherLeft2.z) - new Vector3(otherLeft1.x, 0.0f, otherLeft1.z)) / 2f;
                                otherLeftEnd = index2;
                                OCDCCDODOD = OQCQODQCDC(otherLeft1, otherLeft2, crossing);
                                otherLeftEndPoint = OCDCCDODOD;
                                otherLeftEndAngle = roadLeftStartAngle;
                            }
                        }
                        else
                        {
                            crossing = ODDCQDCDCD(left1, left2, otherRight1, otherRight2);
                            if (crossing != Vector3.zero)
                            {
                                roadLeftStart = index1;
                                OCDCCDODOD = OQCQODQCDC(left1, left2, crossing);
                                roadLeftStartPoint = OCDCCDODOD;
                                roadLeftStartAngle = Vector3.Angle(new Vector3(left2.x, 0.0f, left2.z) - new Vector3(left1.x, 0.0f, left1.z), new Vector3(otherRight2.x, 0.0f, otherRight2.z) - new Vector3(otherRight1.x, 0.0f, otherRight1.z)) / 2f;
                                otherRightStart = index2;
                                OCDCCDODOD = OQCQODQCDC(otherRight1, otherRight2, crossing);
                                otherRightStartPoint = OCDCCDODOD;
                                otherRightStartAngle = roadLeftStartAngle;
                            }
                        }
                    }
                    else
                    {
                        if (OOQCCQDQDD == "OOOQOOOODOOther")
                        {
                            crossing = ODDCQDCDCD(left1, left2, otherRight1, otherRight2);
                            OCDCCDODOD = OQCQODQCDC(left1, left2, crossing);
                            // Requiring a point different from the start keeps the start crossing
                            // from also being taken as the end.
                            if (crossing != Vector3.zero && OCDCCDODOD != roadLeftStartPoint)
                            {
                                // End indices are set one past the segment start (index1 + 1), so
                                // the end vertex lies beyond the crossing.
                                roadLeftEnd = index1 + 1;
                                roadLeftEndPoint = OCDCCDODOD;
                                roadLeftEndAngle = Vector3.Angle(new Vector3(left2.x, 0.0f, left2.z) - new Vector3(left1.x, 0.0f, left1.z), new Vector3(otherRight2.x, 0.0f, otherRight2.z) - new Vector3(otherRight1.x, 0.0f, otherRight1.z)) / 2f;
                                otherRightEnd = index2 + 1;
                                OCDCCDODOD = OQCQODQCDC(otherRight1, otherRight2, crossing);
                                otherRightEndPoint = OCDCCDODOD;
                                otherRightEndAngle = roadLeftEndAngle;
                                found = true;
                                nextIndex = index1 + 1;
                                break;
                            }
                        }
                        else
                        {
                            crossing = ODDCQDCDCD(left1, left2, otherLeft1, otherLeft2);
                            OCDCCDODOD = OQCQODQCDC(left1, left2, crossing);
                            if (crossing != Vector3.zero && OCDCCDODOD != roadLeftStartPoint)
                            {
                                roadLeftEnd = index1 + 1;
                                roadLeftEndPoint = OCDCCDODOD;
                                roadLeftEndAngle = Vector3.Angle(new Vector3(left2.x, 0.0f, left2.z) - new Vector3(left1.x, 0.0f, left1.z), new Vector3(otherLeft2.x, 0.0f, otherLeft2.z) - new Vector3(otherLeft1.x, 0.0f, otherLeft1.z)) / 2f;
                                otherLeftStart = index2;
                                OCDCCDODOD = OQCQODQCDC(otherLeft1, otherLeft2, crossing);
                                otherLeftStartPoint = OCDCCDODOD;
                                otherLeftStartAngle = roadLeftEndAngle;
                                found = true;
                                nextIndex = index1 + 1;
                                break;
                            }
                        }
                    }
                    if (index1 == OOOQOOOODO.Count - 1)
                    {
                        roadLeftEnd = -1;
                        roadRightEnd = -1;
                        break;
                    }
                    if (found)
                        break;
                }
            }
            // A start without an end means the edge left the window without a second crossing. The
            // edge's first or last segment is then extended by scr2's width, and OODCOCCCQO looks
            // for the missing crossing on scr2. A start in the first half of the list (12 of 40
            // vertices, since 12 < 28) is treated as lying at the road's beginning: the found
            // corner moves to the end slot, and the extension backwards from vertex 0 supplies the
            // start.
            if (roadLeftStart != -1 && roadLeftEnd == -1)
            {
                if (roadLeftStart < OOOQOOOODO.Count - roadLeftStart)
                {
                    Vector3 direction = (scr1.OOOQOOOODO[0] - scr1.OOOQOOOODO[1]).normalized;
                    Vector3 v1 = scr1.OOOQOOOODO[0];
                    Vector3 v2 = v1 + direction * scr2.roadWidth;
                    roadLeftEnd = roadLeftStart;
                    roadLeftStart = -1;
                    roadLeftEndPoint = roadLeftStartPoint;
                    // OODCOCCCQO searches scr2 over the same window; edge side 0 and end 0 select
                    // which other-road slots it fills.
                    OODCOCCCQO(v1, v2, ref roadLeftStartPoint, scr1, scr2, otherFrom, otherTo, OOQCCQDQDD, 0, 0, OOCDOQCQDQ, OODOQCQOCO);
                }
                else
                {
                    Vector3 direction = (scr1.OOOQOOOODO[scr1.OOOQOOOODO.Count - 1] - scr1.OOOQOOOODO[scr1.OOOQOOOODO.Count - 2]).normalized;
                    Vector3 v1 = scr1.OOOQOOOODO[scr1.OOOQOOOODO.Count - 1];
                    Vector3 v2 = v1 + direction * scr2.roadWidth;
                    OODCOCCCQO(v1, v2, ref roadLeftEndPoint, scr1, scr2, otherFrom, otherTo, OOQCCQDQDD, 0, 1, OOCDOQCQDQ, OODOQCQOCO);
                }
                found = true;
            }
            // The right edge is searched the same way with its own window, except that the scr2
            // window here ends at the crossing index + 10 rather than + range.
            if (OCOOQDDQCD + range >= OCCDOQDDOD.Count)
                range = OCCDOQDDOD.Count - OCOOQDDQCD - 1;
            for (int index1 = startIndex; index1 < OCOOQDDQCD + range; ++index1)
            {
                Vector3 right1 = OCCDOQDDOD[index1];
                Vector3 right2 = OCCDOQDDOD[index1 + 1];
                otherFrom = OCOOCCCDCD - range;
                if (otherFrom < 0)
                    otherFrom = 0;
                otherTo = OCOOCCCDCD + 10;
                if (otherTo > OOCDOQCQDQ.Count - 1)
                    otherTo = OOCDOQCQDQ.Count - 1;
                // found is cleared for every road segment, so the outer loop stops only once a
                // right end has been found.
                found = false;
                for (int index2 = otherFrom; index2 < otherTo; ++index2)
                {
                    Vector3 otherLeft1 = OOCDOQCQDQ[index2];
                    Vector3 otherLeft2 = OOCDOQCQDQ[index2 + 1];
                    Vector3 otherRight1 = OODOQCQOCO[index2];
                    Vector3 otherRight2 = OODOQCQOCO[index2 + 1];
                    if (roadRightStart == -1)
                    {
                        if (OOQCCQDQDD == "OOOQOOOODOOther")
                        {
                            crossing = ODDCQDCDCD(right1, right2, otherLeft1, otherLeft2);
                            if (crossing != Vector3.zero)
                            {
                                roadRightStart = index1;
                                OCDCCDODOD = OQCQODQCDC(right1, right2, crossing);
                                roadRightStartPoint = OCDCCDODOD;
                                roadRightStartAngle = Vector3.Angle(new Vector3(right2.x, 0.0f, right2.z) - new Vector3(right1.x, 0.0f, right1.z), new Vector3(otherLeft2.x, 0.0f, otherLeft2.z) - new Vector3(otherLeft1.x, 0.0f, otherLeft1.z)) / 2f;
                                otherLeftStart = index2;
                                OCDCCDODOD = OQCQODQCDC(otherLeft1, otherLeft2, crossing);
                                otherLeftStartPoint = OCDCCDODOD;
                                otherLeftStartAngle = roadRightStartAngle;
                            }
                        }
                        else
                        {
                            crossing = ODDCQDCDCD(right1, right2, otherRight1, otherRight2);
                            if (crossing != Vector3.zero)
                            {
                                roadRightStart = index1;
                                OCDCCDODOD = OQCQODQCDC(right1, right2, crossing);
                                roadRightStartPoint = OCDCCDODOD;
                                roadRightStartAngle = Vector3.Angle(new Vector3(right2.x, 0.0f, right2.z) - new Vector3(right1.x, 0.0f, right1.z), new Vector3(otherRight2.x, 0.0f, otherRight2.z) - new Vector3(otherRight1.x, 0.0f, otherRight1.z)) / 2f;
                                otherRightEnd = index2 + 1;
                                OCDCCDODOD = OQCQODQCDC(otherRight1, otherRight2, crossing);
                                otherRightEndPoint = OCDCCDODOD;
                                otherRightEndAngle = roadRightStartAngle;
                            }
                        }
                    }
                    else
                    {
                        if (OOQCCQDQDD == "OOOQOOOODOOther")
                        {
                            crossing = ODDCQDCDCD(right1, right2, otherRight1, otherRight2);
                            OCDCCDODOD = OQCQODQCDC(right1, right2, crossing);
                            if (crossing != Vector3.zero && OCDCCDODOD != roadRightStartPoint)
                            {
                                roadRightEnd = index1 + 1;
                                roadRightEndPoint = OCDCCDODOD;
                                roadRightEndAngle = Vector3.Angle(new Vector3(right2.x, 0.0f, right2.z) - new Vector3(right1.x, 0.0f, right1.z), new Vector3(otherRight2.x, 0.0f, otherRight2.z) - new Vector3(otherRight1.x, 0.0f, otherRight1.z)) / 2f;
                                otherRightStart = index2;
                                OCDCCDODOD = OQCQODQCDC(otherRight1, otherRight2, crossing);
                                otherRightStartPoint = OCDCCDODOD;
                                otherRightStartAngle = roadRightEndAngle;
                                found = true;
                                break;
                            }
                        }
                        else
                        {
                            crossing = ODDCQDCDCD(right1, right2, otherLeft1, otherLeft2);
                            OCDCCDODOD = OQCQODQCDC(right1, right2, crossing);
                            if (crossing != Vector3.zero && OCDCCDODOD != roadRightStartPoint)
                            {
                                roadRightEnd = index1 + 1;
                                roadRightEndPoint = OCDCCDODOD;
                                roadRightEndAngle = Vector3.Angle(new Vector3(right2.x, 0.0f, right2.z) - new Vector3(right1.x, 0.0f, right1.z), new Vector3(otherLeft2.x, 0.0f, otherLeft2.z) - new Vector3(otherLeft1.x, 0.0f, otherLeft1.z)) / 2f;
                                otherLeftEnd = index2 + 1;
                                OCDCCDODOD = OQCQODQCDC(otherLeft1, otherLeft2, crossing);
                                otherLeftEndPoint = OCDCCDODOD;
                                otherLeftEndAngle = roadRightEndAngle;
                                found = true;
                                break;
                            }
                        }
                    }
                    if (index1 == OOOQOOOODO.Count - 1)
                    {
                        roadLeftEnd = -1;
                        roadRightEnd = -1;
                        break;
                    }
                }
                if (found)
                    break;
            }
            if (roadRightStart != -1 && roadRightEnd == -1)
            {
                if (roadRightStart < OOOQOOOODO.Count - roadRightStart)
                {
                    Vector3 direction = (scr1.OCCDOQDDOD[0] - scr1.OCCDOQDDOD[1]).normalized;
                    Vector3 v1 = scr1.OCCDOQDDOD[0];
                    Vector3 v2 = v1 + direction * scr2.roadWidth;
                    roadRightEnd = roadRightStart;
                    roadRightStart = -1;
                    roadRightEndPoint = roadRightStartPoint;
                    OODCOCCCQO(v1, v2, ref roadRightStartPoint, scr1, scr2, otherFrom, otherTo, OOQCCQDQDD, 1, 0, OOCDOQCQDQ, OODOQCQOCO);
                }
                else
                {
                    Vector3 direction = (scr1.OCCDOQDDOD[scr1.OCCDOQDDOD.Count - 1] - scr1.OCCDOQDDOD[scr1.OCCDOQDDOD.Count - 2]).normalized;
                    Vector3 v1 = scr1.OCCDOQDDOD[scr1.OCCDOQDDOD.Count - 1];
                    Vector3 v2 = v1 + direction * scr2.roadWidth;
                    OODCOCCCQO(v1, v2, ref roadRightEndPoint, scr1, scr2, otherFrom, otherTo, OOQCCQDQDD, 1, 1, OOCDOQCQDQ, OODOQCQOCO);
                }
            }
            // When neither road edge found a start, the other road's corners on the edge the tag
            // names swap their start and end slots.
            if (roadLeftStart == -1 && roadRightStart == -1)
            {
                if (OOQCCQDQDD == "OOOQOOOODOOther")
                {
                    int swapIndex = otherLeftStart;
                    Vector3 swapPoint = otherLeftStartPoint;
                    otherLeftStart = otherLeftEnd;
                    otherLeftStartPoint = otherLeftEndPoint;
                    otherLeftEnd = swapIndex;
                    otherLeftEndPoint = swapPoint;
                }
                else
                {
                    int swapIndex = otherRightStart;
                    Vector3 swapPoint = otherRightStartPoint;
                    otherRightStart = otherRightEnd;
                    otherRightStartPoint = otherRightEndPoint;
                    otherRightEnd = swapIndex;
                    otherRightEndPoint = swapPoint;
                }
            }
            // An other-road edge with only one of its two corners set is completed by OODQOOCDQC.
            // That call extends scr2 beyond its start (mode 0) when the other left start is
            // missing, or beyond its end (mode 1) otherwise, and crosses the extension with the
            // scr1 edge list chosen by the tag.
            if (otherLeftStart == -1 && otherLeftEnd != -1 || otherLeftEnd == -1 && otherLeftStart != -1 || otherRightStart == -1 && otherRightEnd != -1 || otherRightEnd == -1 && otherRightStart != -1)
            {
                if (OOQCCQDQDD == "OOOQOOOODOOther")
                {
                    if (otherLeftStart == -1)
                        OODQOOCDQC(scr1, scr2, OCOOQDDQCD, range, OOQCCQDQDD, 0, OCCDOQDDOD, OOCDOQCQDQ, OODOQCQOCO, ref nextIndex);
                    else
                        OODQOOCDQC(scr1, scr2, OCOOQDDQCD, range, OOQCCQDQDD, 1, OOOQOOOODO, OOCDOQCQDQ, OODOQCQOCO, ref nextIndex);
                }
                else if (otherLeftStart == -1)
                    OODQOOCDQC(scr1, scr2, OCOOQDDQCD, range, OOQCCQDQDD, 0, OOOQOOOODO, OOCDOQCQDQ, OODOQCQOCO, ref nextIndex);
                else
                    OODQOOCDQC(scr1, scr2, OCOOQDDQCD, range, OOQCCQDQDD, 1, OCCDOQDDOD, OOCDOQCQDQ, OODOQCQOCO, ref nextIndex);
            }
            // An end at or past scr1's last vertex, or a missing end on either side, unsets both
            // ends; OQDCCCDCQO then falls back to the last vertex.
            if (roadLeftEnd >= OOOQOOOODO.Count - 1 || roadRightEnd >= OOOQOOOODO.Count - 1 || roadLeftEnd == -1 || roadRightEnd == -1)
            {
                roadLeftEnd = -1;
                roadRightEnd = -1;
            }
            // Packing happens only when all eight corner points are non-zero; otherwise the
            // corners stay in the static fields and nothing is added.
            if (roadLeftStartPoint != Vector3.zero && roadRightStartPoint != Vector3.zero && (roadLeftEndPoint != Vector3.zero && roadRightEndPoint != Vector3.zero) && (otherLeftStartPoint != Vector3.zero && otherRightStartPoint != Vector3.zero && otherLeftEndPoint != Vector3.zero) && otherRightEndPoint != Vector3.zero)
            {
                ++intersectionCounter;
                OQDCCCDCQO(scr1.OOOCOCOQDD.road, scr2.OOOCOCOQDD.road, scr1, scrpts, intersectionScr);
            }
            // Guarantees forward progress for the caller's loop even when no later index was
            // recorded.
            if (nextIndex <= OCOOQDDQCD)
                nextIndex = OCOOQDDQCD + 1;
            return nextIndex;
        }

        /// <summary>
        /// Handles a crossing where scr1 (OQCDCQCQCO) or scr2 (OQCDCQCQCOOther) begins. The
        /// starting road's first edge vertices are pushed out, and the four crossings of its two
        /// edges with the other road's two edges give the corners. The starting road's start
        /// indices stay -1, so its cut runs from vertex 0. Corners are then assigned to the road or
        /// other fields depending on which road starts, and the intersection is packed without
        /// checking that all corners were found. Returns OCOOQDDQCD.
        /// </summary>
        public static int OQODQOODOO(
          string OOQCCQDQDD,
          int OCOOQDDQCD,
          int OCOOCCCDCD,
          List<Vector3> OOOQOOOODO,
          List<Vector3> OCCDOQDDOD,
          List<Vector3> OOCDOQCQDQ,
          List<Vector3> OODOQCQOCO,
          Vector3 OCDCCDODOD,
          RoadObjectScript scr1,
          RoadObjectScript scr2,
          List<RoadObjectScript> scrpts,
          float angle,
          bool OQCDCQCQCO,
          bool OQCDCQCQCOOther,
          Vector3 ODOOCODQDQ,
          OCDQDOODOC intersectionScript)
        {
            roadLeftStartPoint = Vector3.zero;
            roadRightStartPoint = Vector3.zero;
            roadLeftEndPoint = Vector3.zero;
            roadRightEndPoint = Vector3.zero;
            otherLeftStartPoint = Vector3.zero;
            otherRightStartPoint = Vector3.zero;
            otherLeftEndPoint = Vector3.zero;
            otherRightEndPoint = Vector3.zero;
            // The first vertex on each edge moves 80 units further out along the reverse of the
            // first segment; the lists are edited in place.
            if (OQCDCQCQCO)
            {
                Vector3 direction = (OOOQOOOODO[0] - OOOQOOOODO[1]).normalized;
                OOOQOOOODO[0] += direction * 80f;
                direction = (OCCDOQDDOD[0] - OCCDOQDDOD[1]).normalized;
                OCCDOQDDOD[0] += direction * 80f;
            }
            if (OQCDCQCQCOOther)
            {
                Vector3 direction = (OOCDOQCQDQ[0] - OOCDOQCQDQ[1]).normalized;
                OOCDOQCQDQ[0] += direction * 80f;
                direction = (OODOQCQOCO[0] - OODOQCQOCO[1]).normalized;
                OODOQCQOCO[0] += direction * 80f;
            }
            int side = 0;
            List<Vector3> firstLeft = (List<Vector3>)null;
            List<Vector3> secondLeft = (List<Vector3>)null;
            List<Vector3> firstRight = (List<Vector3>)null;
            List<Vector3> secondRight = (List<Vector3>)null;
            int leftStart = -1;
            int rightStart = -1;
            int crossLeftStart = 0;
            int crossRightStart = 0;
            int leftEnd = 0;
            int rightEnd = 0;
            int crossLeftEnd = 0;
            int crossRightEnd = 0;
            Vector3 leftStartPos = Vector3.zero;
            Vector3 rightStartPos = Vector3.zero;
            Vector3 crossLeftStartPos = Vector3.zero;
            Vector3 crossRightStartPos = Vector3.zero;
            Vector3 leftEndPos = Vector3.zero;
            Vector3 rightEndPos = Vector3.zero;
            Vector3 crossLeftEndPos = Vector3.zero;
            Vector3 crossRightEndPos = Vector3.zero;
            int searchFrom = OCOOQDDQCD;
            int searchTo = OCOOQDDQCD;
            int otherFrom = 0;
            int otherTo = 0;
            int range = 0;
            // side records which of the other road's edges lies nearer the starting road's second
            // centre point at the crossing index: 0 for the first edge list, 1 for the second. It
            // decides which edge pairs form the start and end corners.
            if (OQCDCQCQCO)
            {
                if ((double)Vector3.Distance(scr1.ptsArray[1], OOCDOQCQDQ[OCOOCCCDCD]) < (double)Vector3.Distance(scr1.ptsArray[1], OODOQCQOCO[OCOOCCCDCD]))
                    side = 0;
                else
                    side = 1;
                firstLeft = OOOQOOOODO;
                secondLeft = OOCDOQCQDQ;
                firstRight = OCCDOQDDOD;
                secondRight = OODOQCQOCO;
                // The crossed road is searched range segments to either side of its crossing
                // index, and the starting road from its first segment up to range. With range 16
                // this means rows 0..15 against the crossing index ± 16, clamped to the lists.
                otherFrom = otherTo = OCOOCCCDCD;
                range = 10 + Mathf.RoundToInt(scr2.roadWidth / (scr2.roadResolution * scr2.geoResolution));
                searchFrom = 0;
                searchTo = 0;
            }
            else if (OQCDCQCQCOOther)
            {
                if ((double)Vector3.Distance(scr2.ptsArray[1], OOOQOOOODO[OCOOQDDQCD]) < (double)Vector3.Distance(scr2.ptsArray[1], OCCDOQDDOD[OCOOQDDQCD]))
                    side = 0;
                else
                    side = 1;
                firstLeft = OOCDOQCQDQ;
                secondLeft = OOOQOOOODO;
                firstRight = OODOQCQOCO;
                secondRight = OCCDOQDDOD;
                otherFrom = otherTo = OCOOQDDQCD;
                range = 10 + Mathf.RoundToInt(scr1.roadWidth / (scr1.roadResolution * scr1.geoResolution));
                searchFrom = 0;
                searchTo = 0;
            }
            searchFrom -= range;
            if (searchFrom < 0)
                searchFrom = 0;
            searchTo += range;
            if (searchTo > firstLeft.Count - 2)
                searchTo = firstLeft.Count - 2;
            otherFrom -= range;
            if (otherFrom < 0)
                otherFrom = 0;
            otherTo += range;
            if (otherTo > secondLeft.Count - 1)
                otherTo = secondLeft.Count - 2;
            bool leftStartFound = false;
            bool rightStartFound = false;
            bool leftEndFound = false;
            bool rightEndFound = false;
            for (int row = searchFrom; row < searchTo; ++row)
            {
                Vector3 left1 = firstLeft[row];
                Vector3 left2 = firstLeft[row + 1];
                Vector3 right1 = firstRight[row];
                Vector3 right2 = firstRight[row + 1];
                for (int otherRow = otherFrom; otherRow < otherTo; ++otherRow)
                {
                    Vector3 otherLeft1 = secondLeft[otherRow];
                    Vector3 otherLeft2 = secondLeft[otherRow + 1];
                    Vector3 otherRight1 = secondRight[otherRow];
                    Vector3 otherRight2 = secondRight[otherRow + 1];
                    Vector3 hit;
                    // Each of the four corners is taken from the first crossing met in row order
                    // and then kept fixed; the outer loop ends once all four are found.
                    if (!leftEndFound)
                    {
                        if (side == 0)
                        {
                            hit = ODDCQDCDCD(left1, left2, otherLeft1, otherLeft2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(left1, left2, hit);
                                leftEnd = row + 1;
                                leftEndPos = hit;
                                hit = OQCQODQCDC(otherLeft1, otherLeft2, hit);
                                crossLeftStartPos = hit;
                                // Start corners on the crossed road record otherRow - 1 and end
                                // corners otherRow + 1, so a hit on segment 20-21 gives 19 and 21.
                                crossLeftStart = otherRow - 1;
                                leftEndFound = true;
                            }
                        }
                        else
                        {
                            hit = ODDCQDCDCD(left1, left2, otherRight1, otherRight2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(left1, left2, hit);
                                leftEnd = row + 1;
                                leftEndPos = hit;
                                hit = OQCQODQCDC(otherRight1, otherRight2, hit);
                                crossRightEndPos = hit;
                                crossRightEnd = otherRow + 1;
                                leftEndFound = true;
                            }
                        }
                    }
                    if (!rightEndFound)
                    {
                        if (side == 0)
                        {
                            hit = ODDCQDCDCD(right1, right2, otherLeft1, otherLeft2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(right1, right2, hit);
                                rightEnd = row + 1;
                                rightEndPos = hit;
                                hit = OQCQODQCDC(otherLeft1, otherLeft2, hit);
                                crossLeftEndPos = hit;
                                crossLeftEnd = otherRow + 1;
                                rightEndFound = true;
                            }
                        }
                        else
                        {
                            hit = ODDCQDCDCD(right1, right2, otherRight1, otherRight2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(right1, right2, hit);
                                rightEnd = row + 1;
                                rightEndPos = hit;
                                hit = OQCQODQCDC(otherRight1, otherRight2, hit);
                                crossRightStartPos = hit;
                                crossRightStart = otherRow - 1;
                                rightEndFound = true;
                            }
                        }
                    }
                    if (!leftStartFound)
                    {
                        if (side == 0)
                        {
                            hit = ODDCQDCDCD(left1, left2, otherRight1, otherRight2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(left1, left2, hit);
                                leftStartPos = hit;
                                hit = OQCQODQCDC(otherRight1, otherRight2, hit);
                                crossRightStartPos = hit;
                                crossRightStart = otherRow - 1;
                                leftStartFound = true;
                            }
                        }
                        else
                        {
                            hit = ODDCQDCDCD(left1, left2, otherLeft1, otherLeft2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(left1, left2, hit);
                                leftStartPos = hit;
                                hit = OQCQODQCDC(otherLeft1, otherLeft2, hit);
                                crossLeftEndPos = hit;
                                crossLeftEnd = otherRow + 1;
                                leftStartFound = true;
                            }
                        }
                    }
                    if (!rightStartFound)
                    {
                        if (side == 0)
                        {
                            hit = ODDCQDCDCD(right1, right2, otherRight1, otherRight2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(right1, right2, hit);
                                rightStartPos = hit;
                                hit = OQCQODQCDC(otherRight1, otherRight2, hit);
                                crossRightEndPos = hit;
                                crossRightEnd = otherRow + 1;
                                rightStartFound = true;
                            }
                        }
                        else
                        {
                            hit = ODDCQDCDCD(right1, right2, otherLeft1, otherLeft2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(right1, right2, hit);
                                rightStartPos = hit;
                                hit = OQCQODQCDC(otherLeft1, otherLeft2, hit);
                                crossLeftStartPos = hit;
                                crossLeftStart = otherRow - 1;
                                rightStartFound = true;
                            }
                        }
                    }
                }
                if (leftEndFound && rightEndFound && (leftStartFound && rightStartFound))
                    break;
            }
            // When scr1 starts, the starting road's corners fill the road fields. When scr2
            // starts, they fill the other fields, and the crossed road's corners fill the road
            // fields.
            if (OQCDCQCQCO)
            {
                roadLeftStartPoint = leftStartPos;
                roadLeftEndPoint = leftEndPos;
                roadRightStartPoint = rightStartPos;
                roadRightEndPoint = rightEndPos;
                otherLeftStartPoint = crossLeftStartPos;
                otherLeftEndPoint = crossLeftEndPos;
                otherRightStartPoint = crossRightStartPos;
                otherRightEndPoint = crossRightEndPos;
                roadLeftStart = leftStart;
                roadLeftEnd = leftEnd;
                roadRightStart = rightStart;
                roadRightEnd = rightEnd;
                otherLeftStart = crossLeftStart;
                otherLeftEnd = crossLeftEnd;
                otherRightStart = crossRightStart;
                otherRightEnd = crossRightEnd;
            }
            else
            {
                roadLeftStartPoint = crossLeftStartPos;
                roadLeftEndPoint = crossLeftEndPos;
                roadRightStartPoint = crossRightStartPos;
                roadRightEndPoint = crossRightEndPos;
                otherLeftStartPoint = leftStartPos;
                otherLeftEndPoint = leftEndPos;
                otherRightStartPoint = rightStartPos;
                otherRightEndPoint = rightEndPos;
                roadLeftStart = crossLeftStart;
                roadLeftEnd = crossLeftEnd;
                roadRightStart = crossRightStart;
                roadRightEnd = crossRightEnd;
                otherLeftStart = leftStart;
                otherLeftEnd = leftEnd;
                otherRightStart = rightStart;
                otherRightEnd = rightEnd;
            }
            ++intersectionCounter;
            OQDCCCDCQO(scr1.OOOCOCOQDD.road, scr2.OOOCOCOQDD.road, scr1, scrpts, intersectionScript);
            return OCOOQDDQCD;
        }

        /// <summary>
        /// Mirror of OQODQOODOO for a crossing where scr1 (OCCDQQQDDQ) or scr2 ends. The last edge
        /// vertices are pushed out, the side is judged from the second-to-last centre point, and
        /// the ending road's end indices stay -1, so its cut runs to the last vertex. Both windows
        /// are centred on the crossing indices.
        /// </summary>
        public static int OOOQDDDCDD(
          string OOQCCQDQDD,
          int OCOOQDDQCD,
          int OCOOCCCDCD,
          List<Vector3> OOOQOOOODO,
          List<Vector3> OCCDOQDDOD,
          List<Vector3> OOCDOQCQDQ,
          List<Vector3> OODOQCQOCO,
          Vector3 OCDCCDODOD,
          RoadObjectScript scr1,
          RoadObjectScript scr2,
          List<RoadObjectScript> scrpts,
          float angle,
          bool OCCDQQQDDQ,
          bool OCCDQQQDDQOther,
          Vector3 ODOOCODQDQ,
          OCDQDOODOC intersectionScript)
        {
            roadLeftStartPoint = Vector3.zero;
            roadRightStartPoint = Vector3.zero;
            roadLeftEndPoint = Vector3.zero;
            roadRightEndPoint = Vector3.zero;
            otherLeftStartPoint = Vector3.zero;
            otherRightStartPoint = Vector3.zero;
            otherLeftEndPoint = Vector3.zero;
            otherRightEndPoint = Vector3.zero;
            if (OCCDQQQDDQ)
            {
                Vector3 direction = (OOOQOOOODO[OOOQOOOODO.Count - 1] - OOOQOOOODO[OOOQOOOODO.Count - 2]).normalized;
                // The last vertex on each edge moves 50 units further along the last segment's
                // direction, in place.
                OOOQOOOODO[OOOQOOOODO.Count - 1] += direction * 50f;
                direction = (OCCDOQDDOD[OCCDOQDDOD.Count - 1] - OCCDOQDDOD[OCCDOQDDOD.Count - 2]).normalized;
                OCCDOQDDOD[OCCDOQDDOD.Count - 1] += direction * 50f;
            }
            if (OCCDQQQDDQOther)
            {
                Vector3 direction = (OOCDOQCQDQ[OOCDOQCQDQ.Count - 1] - OOCDOQCQDQ[OOCDOQCQDQ.Count - 2]).normalized;
                OOCDOQCQDQ[OOCDOQCQDQ.Count - 1] += direction * 50f;
                direction = (OODOQCQOCO[OODOQCQOCO.Count - 1] - OODOQCQOCO[OODOQCQOCO.Count - 2]).normalized;
                OODOQCQOCO[OODOQCQOCO.Count - 1] += direction * 50f;
            }
            int side = 0;
            List<Vector3> firstLeft = (List<Vector3>)null;
            List<Vector3> secondLeft = (List<Vector3>)null;
            List<Vector3> firstRight = (List<Vector3>)null;
            List<Vector3> secondRight = (List<Vector3>)null;
            int leftStart = 0;
            int rightStart = 0;
            int crossLeftStart = 0;
            int crossRightStart = 0;
            int leftEnd = -1;
            int rightEnd = -1;
            int crossLeftEnd = 0;
            int crossRightEnd = 0;
            Vector3 leftStartPos = Vector3.zero;
            Vector3 rightStartPos = Vector3.zero;
            Vector3 crossLeftStartPos = Vector3.zero;
            Vector3 crossRightStartPos = Vector3.zero;
            Vector3 leftEndPos = Vector3.zero;
            Vector3 rightEndPos = Vector3.zero;
            Vector3 crossLeftEndPos = Vector3.zero;
            Vector3 crossRightEndPos = Vector3.zero;
            int searchFrom = OCOOQDDQCD;
            int searchTo = OCOOQDDQCD;
            int otherFrom = 0;
            int otherTo = 0;
            int range = 0;
            if (OCCDQQQDDQ)
            {
                // The second-to-last centre point is compared with the crossed road's two edges at
                // the crossing index; a nearer first edge gives side 0.
                if ((double)Vector3.Distance(scr1.ptsArray[scr1.ptsArray.Count - 2], OOCDOQCQDQ[OCOOCCCDCD]) < (double)Vector3.Distance(scr1.ptsArray[scr1.ptsArray.Count - 2], OODOQCQOCO[OCOOCCCDCD]))
                    side = 0;
                else
                    side = 1;
                firstLeft = OOOQOOOODO;
                secondLeft = OOCDOQCQDQ;
                firstRight = OCCDOQDDOD;
                secondRight = OODOQCQOCO;
                otherFrom = otherTo = OCOOCCCDCD;
                range = 10 + Mathf.RoundToInt(scr2.roadWidth / (scr2.roadResolution * scr2.geoResolution));
                searchFrom = OCOOQDDQCD;
                searchTo = OCOOQDDQCD;
            }
            else if (OCCDQQQDDQOther)
            {
                if ((double)Vector3.Distance(scr2.ptsArray[scr2.ptsArray.Count - 2], OOOQOOOODO[OCOOQDDQCD]) < (double)Vector3.Distance(scr2.ptsArray[scr2.ptsArray.Count - 2], OCCDOQDDOD[OCOOQDDQCD]))
                    side = 0;
                else
                    side = 1;
                firstLeft = OOCDOQCQDQ;
                secondLeft = OOOQOOOODO;
                firstRight = OODOQCQOCO;
                secondRight = OCCDOQDDOD;
                otherFrom = otherTo = OCOOQDDQCD;
                range = 10 + Mathf.RoundToInt(scr1.roadWidth / (scr1.roadResolution * scr1.geoResolution));
                searchFrom = OCOOCCCDCD;
                searchTo = OCOOCCCDCD;
            }
            searchFrom -= range;
            if (searchFrom < 0)
                searchFrom = 0;
            searchTo += range;
            if (searchTo > firstLeft.Count - 2)
                searchTo = firstLeft.Count - 2;
            otherFrom -= range;
            if (otherFrom < 0)
                otherFrom = 0;
            otherTo += range;
            if (otherTo > secondLeft.Count - 1)
                otherTo = secondLeft.Count - 2;
            bool leftStartFound = false;
            bool rightStartFound = false;
            bool leftEndFound = false;
            bool rightEndFound = false;
            // Rows run up to and including searchTo, which is clamped to Count - 2, so row + 1
            // stays inside the list.
            for (int row = searchFrom; row <= searchTo; ++row)
            {
                Vector3 left1 = firstLeft[row];
                Vector3 left2 = firstLeft[row + 1];
                Vector3 right1 = firstRight[row];
                Vector3 right2 = firstRight[row + 1];
                for (int otherRow = otherFrom; otherRow < otherTo; ++otherRow)
                {
                    Vector3 otherLeft1 = secondLeft[otherRow];
                    Vector3 otherLeft2 = secondLeft[otherRow + 1];
                    Vector3 otherRight1 = secondRight[otherRow];
                    Vector3 otherRight2 = secondRight[otherRow + 1];
                    Vector3 hit;
                    if (!leftEndFound)
                    {
                        // The side codes pair the other way round from OQODQOODOO: here side 1
                        // crosses like-named edges for the end corners.
                        if (side == 1)
                        {
                            hit = ODDCQDCDCD(left1, left2, otherLeft1, otherLeft2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(left1, left2, hit);
                                leftEndPos = hit;
                                hit = OQCQODQCDC(otherLeft1, otherLeft2, hit);
                                crossLeftStartPos = hit;
                                crossLeftStart = otherRow - 1;
                                leftEndFound = true;
                            }
                        }
                        else
                        {
                            hit = ODDCQDCDCD(left1, left2, otherRight1, otherRight2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(left1, left2, hit);
                                leftEndPos = hit;
                                hit = OQCQODQCDC(otherRight1, otherRight2, hit);
                                crossRightEndPos = hit;
                                crossRightEnd = otherRow + 1;
                                leftEndFound = true;
                            }
                        }
                    }
                    if (!rightEndFound)
                    {
                        if (side == 1)
                        {
                            hit = ODDCQDCDCD(right1, right2, otherLeft1, otherLeft2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(right1, right2, hit);
                                rightEndPos = hit;
                                hit = OQCQODQCDC(otherLeft1, otherLeft2, hit);
                                crossLeftEndPos = hit;
                                crossLeftEnd = otherRow + 1;
                                rightEndFound = true;
                            }
                        }
                        else
                        {
                            hit = ODDCQDCDCD(right1, right2, otherRight1, otherRight2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(right1, right2, hit);
                                rightEndPos = hit;
                                hit = OQCQODQCDC(otherRight1, otherRight2, hit);
                                crossRightStartPos = hit;
                                crossRightStart = otherRow - 1;
                                rightEndFound = true;
                            }
                        }
                    }
                    if (!leftStartFound)
                    {
                        if (side == 1)
                        {
                            hit = ODDCQDCDCD(left1, left2, otherRight1, otherRight2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(left1, left2, hit);
                                // Start indices on the ending road step back one vertex, so a hit
                                // in segment 30-31 records 29.
                                leftStart = row - 1;
                                leftStartPos = hit;
                                hit = OQCQODQCDC(otherRight1, otherRight2, hit);
                                crossRightStartPos = hit;
                                crossRightStart = otherRow - 1;
                                leftStartFound = true;
                            }
                        }
                        else
                        {
                            hit = ODDCQDCDCD(left1, left2, otherLeft1, otherLeft2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(left1, left2, hit);
                                leftStart = row - 1;
                                leftStartPos = hit;
                                hit = OQCQODQCDC(otherLeft1, otherLeft2, hit);
                                crossLeftEndPos = hit;
                                crossLeftEnd = otherRow + 1;
                                leftStartFound = true;
                            }
                        }
                    }
                    if (!rightStartFound)
                    {
                        if (side == 1)
                        {
                            hit = ODDCQDCDCD(right1, right2, otherRight1, otherRight2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(right1, right2, hit);
                                rightStart = row - 1;
                                rightStartPos = hit;
                                hit = OQCQODQCDC(otherRight1, otherRight2, hit);
                                crossRightEndPos = hit;
                                crossRightEnd = otherRow + 1;
                                rightStartFound = true;
                            }
                        }
                        else
                        {
                            hit = ODDCQDCDCD(right1, right2, otherLeft1, otherLeft2);
                            if (hit != Vector3.zero)
                            {
                                hit = OQCQODQCDC(right1, right2, hit);
                                rightStart = row - 1;
                                rightStartPos = hit;
                                hit = OQCQODQCDC(otherLeft1, otherLeft2, hit);
                                crossLeftStartPos = hit;
                                crossLeftStart = otherRow - 1;
                                rightStartFound = true;
                            }
                        }
                    }
                }
                if (leftEndFound && rightEndFound && (leftStartFound && rightStartFound))
                    break;
            }
            if (OCCDQQQDDQ)
            {
                roadLeftStartPoint = leftStartPos;
                roadLeftEndPoint = leftEndPos;
                roadRightStartPoint = rightStartPos;
                roadRightEndPoint = rightEndPos;
                otherLeftStartPoint = crossLeftStartPos;
                otherLeftEndPoint = crossLeftEndPos;
                otherRightStartPoint = crossRightStartPos;
                otherRightEndPoint = crossRightEndPos;
                roadLeftStart = leftStart;
                roadLeftEnd = leftEnd;
                roadRightStart = rightStart;
                roadRightEnd = rightEnd;
                otherLeftStart = crossLeftStart;
                otherLeftEnd = crossLeftEnd;
                otherRightStart = crossRightStart;
                otherRightEnd = crossRightEnd;
            }
            else
            {
                roadLeftStartPoint = crossLeftStartPos;
                roadLeftEndPoint = crossLeftEndPos;
                roadRightStartPoint = crossRightStartPos;
                roadRightEndPoint = crossRightEndPos;
                otherLeftStartPoint = leftStartPos;
                otherLeftEndPoint = leftEndPos;
                otherRightStartPoint = rightStartPos;
                otherRightEndPoint = rightEndPos;
                roadLeftStart = crossLeftStart;
                roadLeftEnd = crossLeftEnd;
                roadRightStart = crossRightStart;
                roadRightEnd = crossRightEnd;
                otherLeftStart = leftStart;
                otherLeftEnd = leftEnd;
                otherRightStart = rightStart;
                otherRightEnd = rightEnd;
            }
            ++intersectionCounter;
            OQDCCCDCQO(scr1.OOOCOCOQDD.road, scr2.OOOCOCOQDD.road, scr1, scrpts, intersectionScript);
            return OCOOQDDQCD;
        }

        /// <summary>
        /// Completes a half-found corner pair on the other road. scr2's two edges are extended by
        /// scr1's width beyond scr2's first vertex (OOOCOQOQCD 0) or last vertex (1), and those
        /// extensions are crossed with roadArray segments near OCOOQDDQCD. The first segment that
        /// meets one extension sets a start corner; later segments are tested against the opposite
        /// extension for the end corner. When the end is found, nexti becomes two past that
        /// segment. The mode and the tag decide which static fields receive the results.
        /// </summary>
        public static void OODQOOCDQC(
          RoadObjectScript scr1,
          RoadObjectScript scr2,
          int OCOOQDDQCD,
          int OOCOCDQOCD,
          string OOQCCQDQDD,
          int OOOCOQOQCD,
          List<Vector3> roadArray,
          List<Vector3> OOCDOQCQDQ,
          List<Vector3> OODOQCQOCO,
          ref int nexti)
        {
            Vector3 direction;
            Vector3 leftStart;
            Vector3 leftEnd;
            Vector3 rightStart;
            Vector3 rightEnd;
            if (OOOCOQOQCD == 0)
            {
                // Extensions start at scr2's first vertex and point backwards along its first
                // segment, so with scr1's width 8 each extension segment is 8 units long.
                direction = (scr2.OOOQOOOODO[0] - scr2.OOOQOOOODO[1]).normalized;
                leftStart = scr2.OOOQOOOODO[0];
                leftEnd = leftStart + direction * scr1.roadWidth;
                direction = (scr2.OCCDOQDDOD[0] - scr2.OCCDOQDDOD[1]).normalized;
                rightStart = scr2.OCCDOQDDOD[0];
                rightEnd = rightStart + direction * scr1.roadWidth;
            }
            else
            {
                direction = (scr2.OOOQOOOODO[scr2.OOOQOOOODO.Count - 1] - scr2.OOOQOOOODO[scr2.OOOQOOOODO.Count - 2]).normalized;
                leftStart = scr2.OOOQOOOODO[scr2.OOOQOOOODO.Count - 1];
                leftEnd = leftStart + direction * scr1.roadWidth;
                direction = (scr2.OCCDOQDDOD[scr2.OCCDOQDDOD.Count - 1] - scr2.OCCDOQDDOD[scr2.OCCDOQDDOD.Count - 2]).normalized;
                rightStart = scr2.OCCDOQDDOD[scr2.OCCDOQDDOD.Count - 1];
                rightEnd = rightStart + direction * scr1.roadWidth;
            }
            // OOCOCDQOCD is the window half-width; it is shortened so index + 1 stays inside
            // roadArray.
            int startIndex = OCOOQDDQCD - OOCOCDQOCD;
            if (startIndex < 0)
                startIndex = 0;
            if (OCOOQDDQCD + OOCOCDQOCD >= roadArray.Count)
                OOCOCDQOCD = roadArray.Count - OCOOQDDQCD - 1;
            bool startFound = false;
            bool endFound = false;
            for (int index = startIndex; index < OCOOQDDQCD + OOCOCDQOCD; ++index)
            {
                Vector3 v1 = roadArray[index];
                Vector3 v2 = roadArray[index + 1];
                // Until a start is found, each segment is tested for the start; after that,
                // remaining segments are tested only for the end, against the opposite extension.
                if (!startFound)
                {
                    if (OOOCOQOQCD == 0)
                    {
                        if (OOQCCQDQDD == "OOOQOOOODOOther")
                            startFound = OQQOODODCQ(v1, v2, leftStart, leftEnd, ref roadRightStartPoint, ref roadRightStart, ref otherLeftStartPoint, ref otherLeftStartAngle, index, 0);
                        else
                            startFound = OQQOODODCQ(v1, v2, rightStart, rightEnd, ref roadLeftStartPoint, ref roadLeftStart, ref otherRightStartPoint, ref otherRightStartAngle, index, 0);
                    }
                    else if (OOQCCQDQDD == "OOOQOOOODOOther")
                        startFound = OQQOODODCQ(v1, v2, leftStart, leftEnd, ref roadLeftStartPoint, ref roadLeftStart, ref otherLeftEndPoint, ref otherLeftEndAngle, index, 0);
                    else
                        startFound = OQQOODODCQ(v1, v2, rightStart, rightEnd, ref roadRightStartPoint, ref roadRightStart, ref otherRightEndPoint, ref otherRightEndAngle, index, 0);
                }
                else
                {
                    if (OOOCOQOQCD == 0)
                    {
                        if (OOQCCQDQDD == "OOOQOOOODOOther")
                            endFound = OQQOODODCQ(v1, v2, rightStart, rightEnd, ref roadRightEndPoint, ref roadRightEnd, ref otherRightStartPoint, ref otherRightEndAngle, index, 1);
                        else
                            endFound = OQQOODODCQ(v1, v2, leftStart, leftEnd, ref roadLeftEndPoint, ref roadLeftEnd, ref otherLeftStartPoint, ref otherLeftStartAngle, index, 1);
                    }
                    else if (OOQCCQDQDD == "OOOQOOOODOOther")
                        endFound = OQQOODODCQ(v1, v2, rightStart, rightEnd, ref roadLeftEndPoint, ref roadLeftEnd, ref otherRightEndPoint, ref otherLeftEndAngle, index, 1);
                    else
                        endFound = OQQOODODCQ(v1, v2, leftStart, leftEnd, ref roadRightEndPoint, ref roadRightEnd, ref otherLeftEndPoint, ref otherLeftEndAngle, index, 1);
                    // Setting nexti two past the end segment lets OOQOQQDDOC's caller skip the
                    // rows this intersection already covered.
                    if (endFound)
                    {
                        nexti = index + 2;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Tests one pair of segments with ODDCQDCDCD. On a crossing it writes the point on the
        /// first segment, the index count + addAtEnd (0 for starts, 1 for ends), the point on the
        /// second segment and the half-angle between them, then returns true. On a miss nothing is
        /// written.
        /// </summary>
        public static bool OQQOODODCQ(
          Vector3 pos1,
          Vector3 pos2,
          Vector3 posOther1,
          Vector3 posOther2,
          ref Vector3 OCQCOQCCCC,
          ref int targetInt,
          ref Vector3 otherV3,
          ref float otherAngle,
          int count,
          int addAtEnd)
        {
            Vector3 crossing = ODDCQDCDCD(pos1, pos2, posOther1, posOther2);
            if (crossing != Vector3.zero)
            {
                Vector3 point = OQCQODQCDC(pos1, pos2, crossing);
                OCQCOQCCCC = point;
                targetInt = count + addAtEnd;
                float angle = Vector3.Angle(new Vector3(pos2.x, 0.0f, pos2.z) - new Vector3(pos1.x, 0.0f, pos1.z), new Vector3(posOther2.x, 0.0f, posOther2.z) - new Vector3(posOther1.x, 0.0f, posOther1.z)) / 2f;
                Vector3 otherPoint = OQCQODQCDC(posOther1, posOther2, crossing);
                otherV3 = otherPoint;
                otherAngle = angle;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Crosses one extension segment of scr1 with each scr2 segment in [OOCOQDCCCQ, OOODDQOQOC)
        /// and writes the point on the extension into OCQCOQCCCC. The tag picks OODOQCQOCO for
        /// "OOOQOOOODOOther" and OOCDOQCQDQ otherwise, and the edge side OQDQOQDOCO and end
        /// OOOCOQOQCD pick the other-road start or end slot. The loop does not stop at a hit, so
        /// the last crossing in the range wins; each hit also writes its half-angle into
        /// roadLeftStartAngle.
        /// </summary>
        public static void OODCOCCCQO(
          Vector3 OOOOCQCDCQ,
          Vector3 OQDCCCQCDC,
          ref Vector3 OCQCOQCCCC,
          RoadObjectScript scr1,
          RoadObjectScript scr2,
          int OOCOQDCCCQ,
          int OOODDQOQOC,
          string OOQCCQDQDD,
          int OQDQOQDOCO,
          int OOOCOQOQCD,
          List<Vector3> OOCDOQCQDQ,
          List<Vector3> OODOQCQOCO)
        {
            for (int index = OOCOQDCCCQ; index < OOODDQOQOC; ++index)
            {
                Vector3 otherLeft1 = OOCDOQCQDQ[index];
                Vector3 otherLeft2 = OOCDOQCQDQ[index + 1];
                Vector3 otherRight1 = OODOQCQOCO[index];
                Vector3 otherRight2 = OODOQCQOCO[index + 1];
                if (OOQCCQDQDD == "OOOQOOOODOOther")
                {
                    Vector3 crossing = ODDCQDCDCD(OOOOCQCDCQ, OQDCCCQCDC, otherRight1, otherRight2);
                    if (crossing != Vector3.zero)
                    {
                        Vector3 point = OQCQODQCDC(OOOOCQCDCQ, OQDCCCQCDC, crossing);
                        OCQCOQCCCC = point;
                        roadLeftStartAngle = Vector3.Angle(new Vector3(OQDCCCQCDC.x, 0.0f, OQDCCCQCDC.z) - new Vector3(OOOOCQCDCQ.x, 0.0f, OOOOCQCDCQ.z), new Vector3(otherRight2.x, 0.0f, otherRight2.z) - new Vector3(otherRight1.x, 0.0f, otherRight1.z)) / 2f;
                        Vector3 otherPoint = OQCQODQCDC(otherRight1, otherRight2, crossing);
                        if (OQDQOQDOCO == 0)
                        {
                            if (OOOCOQOQCD == 0)
                            {
                                // Start slots take the segment's first vertex (index) and end
                                // slots its second (index + 1).
                                otherRightStart = index;
                                otherRightStartPoint = otherPoint;
                                otherRightStartAngle = roadLeftStartAngle;
                            }
                            else
                            {
                                otherRightEnd = index + 1;
                                otherRightEndPoint = otherPoint;
                                otherRightEndAngle = roadLeftStartAngle;
                            }
                        }
                        else if (OOOCOQOQCD == 0)
                        {
                            otherRightEnd = index + 1;
                            otherRightEndPoint = otherPoint;
                            otherRightEndAngle = roadLeftStartAngle;
                        }
                        else
                        {
                            otherRightStart = index;
                            otherRightStartPoint = otherPoint;
                            otherRightStartAngle = roadLeftStartAngle;
                        }
                    }
                }
                else
                {
                    Vector3 crossing = ODDCQDCDCD(OOOOCQCDCQ, OQDCCCQCDC, otherLeft1, otherLeft2);
                    if (crossing != Vector3.zero)
                    {
                        Vector3 point = OQCQODQCDC(OOOOCQCDCQ, OQDCCCQCDC, crossing);
                        OCQCOQCCCC = point;
                        roadLeftStartAngle = Vector3.Angle(new Vector3(OQDCCCQCDC.x, 0.0f, OQDCCCQCDC.z) - new Vector3(OOOOCQCDCQ.x, 0.0f, OOOOCQCDCQ.z), new Vector3(otherLeft2.x, 0.0f, otherLeft2.z) - new Vector3(otherLeft1.x, 0.0f, otherLeft1.z)) / 2f;
                        Vector3 otherPoint = OQCQODQCDC(otherLeft1, otherLeft2, crossing);
                        if (OQDQOQDOCO == 0)
                        {
                            if (OOOCOQOQCD == 0)
                            {
                                otherLeftEnd = index + 1;
                                otherLeftEndPoint = otherPoint;
                                otherLeftEndAngle = roadLeftStartAngle;
                            }
                            else
                            {
                                otherLeftStart = index;
                                otherLeftStartPoint = otherPoint;
                                otherLeftStartAngle = roadLeftStartAngle;
                            }
                        }
                        else if (OOOCOQOQCD == 0)
                        {
                            otherLeftStart = index;
                            otherLeftStartPoint = otherPoint;
                            otherLeftStartAngle = roadLeftStartAngle;
                        }
                        else
                        {
                            otherLeftEnd = index + 1;
                            otherLeftEndPoint = otherPoint;
                            otherLeftEndAngle = roadLeftStartAngle;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raycast-driven corner search. At each centre point it casts from the left and right edge
        /// vertices along the road direction, a little further than the point spacing, and lets
        /// OCQDOCDCCC report which other road mesh was met. Each side fills its start slot first
        /// and its end slot after that. The tag returned with a hit decides which other-road corner
        /// receives the vertex found on that road.
        /// </summary>
        public static void OCDOCQQOCD(
          Transform tRoad,
          ArrayList ptsArray,
          ArrayList OCODCDOOQQ,
          ArrayList OCOCODODQC,
          RoadObjectScript scr,
          List<RoadObjectScript> scrpts)
        {
            bool leftEndDone = false;
            bool rightEndDone = false;
            int tagNum = 0;
            // At the first point the direction is the first segment reversed, so the first casts
            // point backwards out of the road; later points cast along the segment leading to
            // them.
            Vector3 direction = -((Vector3)ptsArray[1] - (Vector3)ptsArray[0]).normalized;
            for (int index = 0; index < ptsArray.Count; ++index)
            {
                if (index > 0)
                {
                    direction = ((Vector3)ptsArray[index] - (Vector3)ptsArray[index - 1]).normalized;
                    // faceDist becomes 1.2 times the segment length, so a cast reaches just past
                    // the next point: points 5 apart give 6 and a cast length of 6.5 (6.1 for a
                    // right start). The new value stays in the static field after the call.
                    faceDist = Vector3.Distance((Vector3)ptsArray[index], (Vector3)ptsArray[index - 1]) * 1.2f;
                }
                Vector3 leftPoint = (Vector3)OCODCDOOQQ[index];
                Vector3 rightPoint = (Vector3)OCOCODODQC[index];
                // Counts each point at which both road end indices are already set.
                if (roadLeftEnd != -1 && roadRightEnd != -1)
                    ++intersectionCounter;
                string targetString = "";
                Vector3 otherPoint = Vector3.zero;
                int otherIndex = -1;
                if (roadLeftStart == -1)
                {
                    // A start or end that lands within 1 unit of the other slot's point on the
                    // same side is discarded as a repeat of that hit.
                    OCQDOCDCCC(leftPoint, direction, faceDist + 0.5f, ref roadLeftStart, ref roadLeftStartPoint, ref otherIndex, ref otherPoint, ref targetString, tagNum, 0, 0, ref currentColliderLeft, ref leftEndDone, tRoad, ref road1, scrpts);
                    if (Vector3.Distance(roadLeftStartPoint, roadLeftEndPoint) < 1f)
                        roadLeftStart = -1;
                }
                else
                {
                    OCQDOCDCCC(leftPoint, direction, faceDist + 0.5f, ref roadLeftEnd, ref roadLeftEndPoint, ref otherIndex, ref otherPoint, ref targetString, tagNum, 1, 0, ref currentColliderLeft, ref leftEndDone, tRoad, ref road1, scrpts);
                    if (Vector3.Distance(roadLeftStartPoint, roadLeftEndPoint) < 1f)
                        roadLeftEnd = -1;
                }
                // A positive index places the other road's corner in the slot the tag names; an
                // index of 0 clears this side's start instead.
                if (otherIndex > 0)
                {
                    if (targetString == "OCCCOQCCQO")
                    {
                        otherLeftStart = otherIndex;
                        otherLeftStartPoint = otherPoint;
                    }
                    else if (targetString == "OOCCOQDQOD")
                    {
                        otherLeftEnd = otherIndex;
                        otherLeftEndPoint = otherPoint;
                    }
                    else if (targetString == "OQOQQDODOO")
                    {
                        otherRightStart = otherIndex;
                        otherRightStartPoint = otherPoint;
                    }
                    else if (targetString == "OQOCDOQQOD")
                    {
                        otherRightEnd = otherIndex;
                        otherRightEndPoint = otherPoint;
                    }
                }
                else if (otherIndex == 0)
                    roadLeftStart = -1;
                targetString = "";
                otherIndex = -1;
                if (roadRightStart == -1)
                {
                    OCQDOCDCCC(rightPoint, direction, faceDist + 0.1f, ref roadRightStart, ref roadRightStartPoint, ref otherIndex, ref otherPoint, ref targetString, tagNum, 0, 1, ref currentColliderRight, ref rightEndDone, tRoad, ref road1, scrpts);
                    if (Vector3.Distance(roadRightStartPoint, roadRightEndPoint) < 1f)
                        roadRightStart = -1;
                }
                else
                {
                    OCQDOCDCCC(rightPoint, direction, faceDist + 0.5f, ref roadRightEnd, ref roadRightEndPoint, ref otherIndex, ref otherPoint, ref targetString, tagNum, 1, 1, ref currentColliderRight, ref rightEndDone, tRoad, ref road1, scrpts);
                    if (Vector3.Distance(roadRightStartPoint, roadRightEndPoint) < 1f)
                        roadRightEnd = -1;
                }
                if (otherIndex > 0)
                {
                    if (targetString == "OCCCOQCCQO")
                    {
                        otherLeftStart = otherIndex;
                        otherLeftStartPoint = otherPoint;
                    }
                    else if (targetString == "OOCCOQDQOD")
                    {
                        otherLeftEnd = otherIndex;
                        otherLeftEndPoint = otherPoint;
                    }
                    else if (targetString == "OQOQQDODOO")
                    {
                        otherRightStart = otherIndex;
                        otherRightStartPoint = otherPoint;
                    }
                    else if (targetString == "OQOCDOQQOD")
                    {
                        otherRightEnd = otherIndex;
                        otherRightEndPoint = otherPoint;
                    }
                }
                else if (otherIndex == 0)
                    roadRightStart = -1;
                // tagNum is the point index passed as count to OCQDOCDCCC, which ignores hits at
                // point 0.
                ++tagNum;
            }
        }

        /// <summary>
        /// Rebuilds a road object's mesh as a strip with two vertices per row: even vertices come
        /// from OCOCODODQC with OOOOOODDDO UVs, odd vertices from OCODCDOOQQ with ODCOCQOQCD UVs.
        /// Every list must be at least as long as OCODCDOOQQ. The object is moved to the origin
        /// while the mesh is built and then raised by raise / 100, and an existing MeshCollider
        /// gets the same mesh. The method returns without changes when the left list or the road is
        /// null.
        /// </summary>
        public static void OQQODCDDCO(
          GameObject road,
          List<Vector3> OCODCDOOQQ,
          List<Vector3> OCOCODODQC,
          List<Vector2> ODCOCQOQCD,
          List<Vector2> OOOOOODDDO,
          List<Vector3> pts)
        {
            if (OCODCDOOQQ == null || (UnityEngine.Object)road == (UnityEngine.Object)null)
                return;
            road.transform.position = Vector3.zero;
            Vector3[] vertices = new Vector3[OCODCDOOQQ.Count * 2];
            Vector2[] uv = new Vector2[OCODCDOOQQ.Count * 2];
            int vertexIndex = 0;
            for (int index = 0; index < OCODCDOOQQ.Count; ++index)
            {
                vertices[vertexIndex] = OCOCODODQC[index];
                uv[vertexIndex] = OOOOOODDDO[index];
                ++vertexIndex;
                vertices[vertexIndex] = OCODCDOOQQ[index];
                uv[vertexIndex] = ODCOCQOQCD[index];
                ++vertexIndex;
            }
            int rows = OCODCDOOQQ.Count;
            int columns = 2;
            // Two triangles per row pair: for rows r and r+1 they are (2r, 2r+1, 2r+3) and (2r+2,
            // 2r, 2r+3). Three rows give six vertices and the indices 0,1,3,2,0,3 then
            // 2,3,5,4,2,5. OQCDCOCCDC relies on this six-index-per-row layout when it removes
            // triangles.
            int[] triangles = new int[(columns - 1) * (rows - 1) * 6];
            int triangleIndex = 0;
            int step = 1;
            for (int row = 0; row < rows - step; row += step)
            {
                for (int column = 0; column < columns - 1; ++column)
                {
                    triangles[triangleIndex] = row * columns + column;
                    triangles[triangleIndex + 1] = row * columns + column + 1;
                    triangles[triangleIndex + 2] = (row + step) * columns + column + 1;
                    triangles[triangleIndex + 3] = (row + step) * columns + column;
                    triangles[triangleIndex + 4] = row * columns + column;
                    triangles[triangleIndex + 5] = (row + step) * columns + column + 1;
                    triangleIndex += 6;
                }
            }
            Mesh mesh = new Mesh();
            mesh.vertices = vertices;
            mesh.uv = uv;
            // Tangents are set to zero vectors of matching length; normals and bounds are
            // recomputed from the triangles.
            mesh.tangents = new Vector4[vertices.Length];
            mesh.triangles = triangles;
            mesh.RecalculateNormals();
            mesh.RecalculateBounds();
            MeshFilter meshFilter = (MeshFilter)road.GetComponent(typeof(MeshFilter));
            meshFilter.sharedMesh = mesh;
            if ((bool)(UnityEngine.Object)road.GetComponent(typeof(MeshCollider)))
            {
                MeshCollider meshCollider = (MeshCollider)road.GetComponent(typeof(MeshCollider));
                meshCollider.sharedMesh = mesh;
            }
            road.transform.position = new Vector3(0.0f, raise / 100f, 0.0f);
        }

        /// <summary>
        /// Builds the same two-vertex-per-row strip as OQQODCDDCO from ArrayList inputs, but emits
        /// every triangle twice with opposite winding so the strip faces both ways, then puts the
        /// object on layer 31.
        /// </summary>
        public static void OCQQCCCODD(
          GameObject road,
          ArrayList OCODCDOOQQ,
          ArrayList OCOCODODQC,
          ArrayList ODCOCQOQCD,
          ArrayList OOOOOODDDO,
          ArrayList pts)
        {
            Vector3[] vertices = new Vector3[OCODCDOOQQ.Count * 2];
            Vector2[] uv = new Vector2[OCODCDOOQQ.Count * 2];
            int vertexIndex = 0;
            for (int index = 0; index < OCODCDOOQQ.Count; ++index)
            {
                vertices[vertexIndex] = (Vector3)OCOCODODQC[index];
                uv[vertexIndex] = (Vector2)OOOOOODDDO[index];
                ++vertexIndex;
                vertices[vertexIndex] = (Vector3)OCODCDOOQQ[index];
                uv[vertexIndex] = (Vector2)ODCOCQOQCD[index];
                ++vertexIndex;
            }
            int rows = OCODCDOOQQ.Count;
            int columns = 2;
            int[] triangles = new int[(columns - 1) * (rows - 1) * 6 * 2];
            int triangleIndex = 0;
            int step = 1;
            for (int row = 0; row < rows - step; row += step)
            {
                for (int column = 0; column < columns - 1; ++column)
                {
                    triangles[triangleIndex] = row * columns + column;
                    triangles[triangleIndex + 1] = row * columns + column + 1;
                    triangles[triangleIndex + 2] = (row + step) * columns + column + 1;
                    triangles[triangleIndex + 3] = (row + step) * columns + column;
                    triangles[triangleIndex + 4] = row * columns + column;
                    triangles[triangleIndex + 5] = (row + step) * columns + column + 1;
                    triangleIndex += 6;
                    // These six indices repeat the quad with the second and third index of each
                    // triangle swapped, which reverses the winding; the index array is sized for
                    // 12 indices per row.
                    triangles[triangleIndex] = row * columns + column;
                    triangles[triangleIndex + 2] = row * columns + column + 1;
                    triangles[triangleIndex + 1] = (row + step) * columns + column + 1;
                    triangles[triangleIndex + 3] = (row + step) * columns + column;
                    triangles[triangleIndex + 5] = row * columns + column;
                    triangles[triangleIndex + 4] = (row + step) * columns + column + 1;
                    triangleIndex += 6;
                }
            }
            Mesh mesh = new Mesh();
            mesh.vertices = vertices;
            mesh.uv = uv;
            mesh.tangents = new Vector4[vertices.Length];
            mesh.triangles = triangles;
            mesh.RecalculateNormals();
            mesh.RecalculateBounds();
            MeshFilter meshFilter = (MeshFilter)road.GetComponent(typeof(MeshFilter));
            meshFilter.sharedMesh = mesh;
            road.layer = 31;
            if ((bool)(UnityEngine.Object)road.GetComponent(typeof(MeshCollider)))
            {
                MeshCollider meshCollider = (MeshCollider)road.GetComponent(typeof(MeshCollider));
                meshCollider.sharedMesh = mesh;
            }
            Vector3 position = road.transform.position;
            road.transform.position = position;
        }

        /// <summary>
        /// Casts from pos along dir for OOCDCDOCOQ units. When the hit is a new object (or endDone
        /// allows a repeat) and pos is not the first point, it turns the hit into corner data: vert
        /// gets the hit point, verticeInt the point index (one more for end searches), targetString
        /// the slot tag, OCOQCDQCOO the matching vertex index on the other road, and vertOther the
        /// hit's position on that road's edge. Hits on children of sourceGO are ignored.
        /// </summary>
        public static void OCQDOCDCCC(
          Vector3 pos,
          Vector3 dir,
          float OOCDCDOCOQ,
          ref int verticeInt,
          ref Vector3 vert,
          ref int OCOQCDQCOO,
          ref Vector3 vertOther,
          ref string targetString,
          int count,
          int flag,
          int OOQCDQCODCide,
          ref GameObject col,
          ref bool endDone,
          Transform sourceGO,
          ref Transform road,
          List<RoadObjectScript> scrpts)
        {
            Vector3 hitPoint = Vector3.zero;
            GameObject hitObject = (GameObject)null;
            int triangleIndex = -1;
            Vector3 normal = Vector3.zero;
            triangleIndex = OOCCDODCOQ(pos, dir, OOCDCDOCOQ, ref hitPoint, ref hitObject, ref normal);
            if (triangleIndex != -1)
            {
                // A hit on the object already recorded in col is ignored unless endDone is set.
                if ((UnityEngine.Object)hitObject != (UnityEngine.Object)col || endDone)
                {
                    // count 0 is the road's first point, and a hit there is not used.
                    if (count != 0)
                    {
                        List<Vector3> leftPoints = new List<Vector3>();
                        List<Vector3> rightPoints = new List<Vector3>();
                        if ((UnityEngine.Object)hitObject.transform.parent == (UnityEngine.Object)sourceGO)
                            return;
                        if ((UnityEngine.Object)hitObject.transform.parent != (UnityEngine.Object)null)
                            OQQDDCCDCC(hitObject, ref road, ref leftPoints, ref rightPoints, scrpts);
                        MeshFilter meshFilter = (MeshFilter)hitObject.GetComponent(typeof(MeshFilter));
                        // triangleIndex from the raycast indexes the mesh's triangle list, three
                        // indices per triangle.
                        Vector3 vertex1 = meshFilter.sharedMesh.vertices[meshFilter.sharedMesh.triangles[triangleIndex * 3]];
                        Vector3 vertex2 = meshFilter.sharedMesh.vertices[meshFilter.sharedMesh.triangles[triangleIndex * 3 + 1]];
                        Vector3 vertex3 = meshFilter.sharedMesh.vertices[meshFilter.sharedMesh.triangles[triangleIndex * 3 + 2]];
                        col = hitObject;
                        // End searches toggle endDone and report one past the current point. count
                        // is a copy, so the increment affects only the reported index.
                        if (flag == 1)
                        {
                            if (!endDone)
                                endDone = true;
                            else
                                endDone = false;
                            ++count;
                        }
                        verticeInt = count;
                        vert = hitPoint;
                        Vector3 edgeStart = Vector3.zero;
                        Vector3 edgeEnd = Vector3.zero;
                        // When vertices 1 and 2, or 1 and 3, share XZ, the edge used runs from
                        // vertex 1 to the remaining vertex; otherwise it runs from vertex 2 to
                        // vertex 3.
                        if (vertex1.x == vertex2.x && vertex1.z == vertex2.z)
                        {
                            edgeStart = vertex1;
                            edgeEnd = vertex3;
                        }
                        else if (vertex1.x == vertex3.x && vertex1.z == vertex3.z)
                        {
                            edgeStart = vertex1;
                            edgeEnd = vertex2;
                        }
                        else
                        {
                            edgeStart = vertex2;
                            edgeEnd = vertex3;
                        }
                        Vector3 toPosition = (pos - edgeStart).normalized;
                        // The sign of side.y tells on which side of the cast line the edge start
                        // lies. Together with the flag and side arguments, it picks the edge end
                        // that becomes vertOther and the slot tag.
                        Vector3 side = Vector3.Cross(dir, toPosition);
                        // Objects whose name contains "left" are matched against the other road's
                        // left list; all other objects against its right list.
                        if (((UnityEngine.Object)hitObject).name.IndexOf("left") != -1)
                        {
                            if (flag == 0)
                            {
                                if (OOQCDQCODCide == 0)
                                {
                                    targetString = "OOCCOQDQOD";
                                    if ((double)side.y > 0.0)
                                        vertOther = edgeStart;
                                    else
                                        vertOther = edgeEnd;
                                }
                                else
                                {
                                    targetString = "OCCCOQCCQO";
                                    if ((double)side.y < 0.0)
                                        vertOther = edgeStart;
                                    else
                                        vertOther = edgeEnd;
                                }
                            }
                            else if (OOQCDQCODCide == 0)
                            {
                                targetString = "OCCCOQCCQO";
                                if ((double)side.y < 0.0)
                                    vertOther = edgeStart;
                                else
                                    vertOther = edgeEnd;
                            }
                            else
                            {
                                targetString = "OOCCOQDQOD";
                                if ((double)side.y > 0.0)
                                    vertOther = edgeStart;
                                else
                                    vertOther = edgeEnd;
                            }
                            int matches = 0;
                            Vector3 roadStart = Vector3.zero;
                            Vector3 roadEnd = Vector3.zero;
                            // Finds vertOther's index and the road vertices at the mesh edge's two
                            // ends by exact XZ match, and stops once both ends have matched.
                            for (int index = 0; index < leftPoints.Count; ++index)
                            {
                                Vector3 point = leftPoints[index];
                                if ((double)point.x == (double)vertOther.x && (double)point.z == (double)vertOther.z)
                                {
                                    vertOther = point;
                                    OCOQCDQCOO = index;
                                }
                                if ((double)point.x == (double)edgeStart.x && (double)point.z == (double)edgeStart.z)
                                {
                                    roadStart = point;
                                    ++matches;
                                }
                                if ((double)point.x == (double)edgeEnd.x && (double)point.z == (double)edgeEnd.z)
                                {
                                    roadEnd = point;
                                    ++matches;
                                }
                                if (matches == 2)
                                    break;
                            }
                            // The hit's position along the mesh edge, as a share of that edge's
                            // length, is applied to the matching road edge. A hit 3 units along a
                            // 6-unit mesh edge lands halfway between the two road vertices, with
                            // their interpolated height.
                            Vector3 edgeDirection = (roadEnd - roadStart).normalized;
                            float roadEdgeLength = Vector3.Distance(roadEnd, roadStart);
                            float meshEdgeLength = Vector3.Distance(edgeEnd, edgeStart);
                            float hitDistance = Vector3.Distance(new Vector3(hitPoint.x, 0.0f, hitPoint.z), new Vector3(edgeStart.x, 0.0f, edgeStart.z));
                            float fraction = hitDistance / meshEdgeLength;
                            vertOther = roadStart + edgeDirection * roadEdgeLength * fraction;
                        }
                        else
                        {
                            if (flag == 0)
                            {
                                if (OOQCDQCODCide == 0)
                                {
                                    targetString = "OQOQQDODOO";
                                    if ((double)side.y > 0.0)
                                        vertOther = edgeStart;
                                    else
                                        vertOther = edgeEnd;
                                }
                                else
                                {
                                    targetString = "OQOCDOQQOD";
                                    if ((double)side.y < 0.0)
                                        vertOther = edgeStart;
                                    else
                                        vertOther = edgeEnd;
                                }
                            }
                            else if (OOQCDQCODCide == 0)
                            {
                                targetString = "OQOCDOQQOD";
                                if ((double)side.y > 0.0)
                                    vertOther = edgeStart;
                                else
                                    vertOther = edgeEnd;
                            }
                            else
                            {
                                targetString = "OQOQQDODOO";
                                if ((double)side.y < 0.0)
                                    vertOther = edgeStart;
                                else
                                    vertOther = edgeEnd;
                            }
                            int matches = 0;
                            Vector3 roadStart = Vector3.zero;
                            Vector3 roadEnd = Vector3.zero;
                            for (int index = 0; index < rightPoints.Count; ++index)
                            {
                                Vector3 point = rightPoints[index];
                                if ((double)point.x == (double)vertOther.x && (double)point.z == (double)vertOther.z)
                                {
                                    vertOther = point;
                                    OCOQCDQCOO = index;
                                }
                                if ((double)point.x == (double)edgeStart.x && (double)point.z == (double)edgeStart.z)
                                {
                                    roadStart = point;
                                    ++matches;
                                }
                                if ((double)point.x == (double)edgeEnd.x && (double)point.z == (double)edgeEnd.z)
                                {
                                    roadEnd = point;
                                    ++matches;
                                }
                                if (matches == 2)
                                    break;
                            }
                            Vector3 edgeDirection = (roadEnd - roadStart).normalized;
                            float roadEdgeLength = Vector3.Distance(roadEnd, roadStart);
                            float meshEdgeLength = Vector3.Distance(edgeEnd, edgeStart);
                            float hitDistance = Vector3.Distance(new Vector3(hitPoint.x, 0.0f, hitPoint.z), new Vector3(edgeStart.x, 0.0f, edgeStart.z));
                            float fraction = hitDistance / meshEdgeLength;
                            vertOther = roadStart + edgeDirection * roadEdgeLength * fraction;
                        }
                        // The final corner keeps the hit's XZ and takes only its height from the
                        // interpolation.
                        vertOther.x = vert.x;
                        vertOther.z = vert.z;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the script whose road transform is col's parent, sets road to that parent, and
        /// sets the two lists to that script's OOOQOOOODO and OCCDOQDDOD. When several scripts
        /// match, the last one wins; when none matches, nothing changes.
        /// </summary>
        public static void OQQDDCCDCC(
          GameObject col,
          ref Transform road,
          ref List<Vector3> OOOQOOOODOtmp,
          ref List<Vector3> OCCDOQDDODtmp,
          List<RoadObjectScript> scrpts)
        {
            for (int index = 0; index < scrpts.Count; ++index)
            {
                RoadObjectScript roadScript = scrpts[index];
                if ((UnityEngine.Object)col.transform.parent == (UnityEngine.Object)roadScript.OOOCOCOQDD.road.transform)
                {
                    road = col.transform.parent;
                    OOOQOOOODOtmp = roadScript.OOOQOOOODO;
                    OCCDOQDDODtmp = roadScript.OCCDOQDDOD;
                }
            }
        }

        /// <summary>
        /// Orders a road's intersections along it. OODCCODODD reports which index into OCQDQOCDCQ
        /// applies to this road, and those start vertices are sorted in ascending order. Each
        /// sorted value is mapped back to the first intersection whose element 0 or element 1 start
        /// equals it, and that element is recorded in elementIndex. A self-crossing also adds its
        /// element 0 start, so it can appear twice. Example: starts 40 and 12 come out in the order
        /// 12, 40.
        /// </summary>
        public static void OOOQQOQQOO(
          ref OCDQDOODOC[] ODODDCODQC,
          ref List<int> elementIndex,
          GameObject road)
        {
            ArrayList startIndices = new ArrayList();
            int index = 0;
            int OOOCOQOQCD = 0;
            for (int index1 = 0; index1 < ODODDCODQC.Length; ++index1)
            {
                OCDQDOODOC intersection = ODODDCODQC[index1];
                intersection.OODCCODODD(road, ref index, ref OOOCOQOQCD);
                startIndices.Add(intersection.OCQDQOCDCQ[index]);
                if ((UnityEngine.Object)intersection.OOQCDQCODC[0] == (UnityEngine.Object)intersection.OOQCDQCODC[1])
                    startIndices.Add(intersection.OCQDQOCDCQ[0]);
            }
            int[] sorted = (int[])startIndices.ToArray(typeof(int));
            Array.Sort<int>(sorted);
            ArrayList ordered = new ArrayList();
            for (int index1 = 0; index1 < sorted.Length; ++index1)
            {
                for (int index2 = 0; index2 < ODODDCODQC.Length; ++index2)
                {
                    OCDQDOODOC intersection = ODODDCODQC[index2];
                    if (intersection.OCQDQOCDCQ[0] == sorted[index1])
                    {
                        ordered.Add(intersection);
                        elementIndex.Add(0);
                        break;
                    }
                    if (intersection.OCQDQOCDCQ[1] == sorted[index1])
                    {
                        ordered.Add(intersection);
                        elementIndex.Add(1);
                        break;
                    }
                }
            }
            ODODDCODQC = (OCDQDOODOC[])ordered.ToArray(typeof(OCDQDOODOC));
        }

        /// <summary>
        /// Keeps neighbouring intersections on one road from overlapping. Intersections whose
        /// startDistance[0] is 0 first get defaults through OOOODDOCCQ(10, 10) and ODDDQDOQQC(10,
        /// 10). When the edge distance from the current intersection's end vertex to the next one's
        /// start vertex is less than the sum of their facing distances, both facing distances
        /// become floor(distance / 2 - 5), at least 1. For example, 18 units against a required 20
        /// gives 4, and 10 units gives 1.
        /// </summary>
        public static void OOQDQODDDC(ArrayList ODODDCODQC, RoadObjectScript scr)
        {
            for (int index1 = 0; index1 < ODODDCODQC.Count - 1; ++index1)
            {
                OCDQDOODOC current = (OCDQDOODOC)ODODDCODQC[index1];
                OCDQDOODOC next = (OCDQDOODOC)ODODDCODQC[index1 + 1];
                if (current.startDistance[0] == 0)
                {
                    current.OOOODDOCCQ(10, 10);
                    current.ODDDQDOQQC(10, 10);
                }
                if (next.startDistance[0] == 0)
                {
                    next.OOOODDOCCQ(10, 10);
                    next.ODDDQDOQQC(10, 10);
                }
                float required = current.endDistance[1] + next.startDistance[1];
                float distance = Vector3.Distance(scr.OOOQOOOODO[current.ODCQQOQCCC[1]], scr.OOOQOOOODO[next.OCQDQOCDCQ[1]]);
                if ((double)distance < (double)required)
                {
                    float f = distance * 0.5f - 5f;
                    if ((double)f < 1.0)
                        f = 1f;
                    int int32 = Convert.ToInt32(Mathf.Floor(f));
                    next.startDistance[1] = int32;
                    current.endDistance[1] = int32;
                }
            }
        }

        /// <summary>
        /// Cuts a road's mesh at its intersections and adds their geometry. After ordering the
        /// intersections with OOOQQOQQOO, it walks the strip triangles once, six indices per row,
        /// dropping the triangles between each intersection's start and end rows on this road. It
        /// collects each intersection's vertices, UVs and triangles for this road's element and
        /// writes its height overrides. It then assembles the new mesh, optionally rebuilds the
        /// surface with ODCODDQOCC, and applies dead-end roundabouts. An intersection with a null
        /// OCQDQOCDCQ aborts the method with an error.
        /// </summary>
        public static void OQCDCOCCDC(
          GameObject road,
          List<Vector3> OQDCCDCOOQ,
          List<Vector3> ODQOQCCQOO,
          OCDQDOODOC[] ODODDCODQC,
          RoadObjectScript scr,
          bool OQDQCODQCQ)
        {
            List<int> elementIndex = new List<int>();
            OOOQQOQQOO(ref ODODDCODQC, ref elementIndex, road);
            if ((UnityEngine.Object)road == (UnityEngine.Object)null)
                return;
            MeshFilter meshFilter = (MeshFilter)road.GetComponent(typeof(MeshFilter));
            int[] triangles = meshFilter.sharedMesh.triangles;
            Vector3[] vertices = meshFilter.sharedMesh.vertices;
            Vector2[] uv = meshFilter.sharedMesh.uv;
            ArrayList keptTriangles = new ArrayList();
            ArrayList startLefts = new ArrayList();
            ArrayList startRights = new ArrayList();
            ArrayList endLefts = new ArrayList();
            ArrayList endRights = new ArrayList();
            ArrayList centerPoints = new ArrayList();
            ArrayList elements = new ArrayList();
            // Count of the original vertices; the appended intersection triangles are offset by
            // it.
            int vertexCount = meshFilter.sharedMesh.vertices.Length;
            int triangleStart = 0;
            ArrayList extraVertices = new ArrayList();
            ArrayList extraUvs = new ArrayList();
            ArrayList extraTriangles = new ArrayList();
            ArrayList buffer = new ArrayList();
            int[] vertexOffsets = new int[ODODDCODQC.Length + 1];
            int[] triangleOffsets = new int[ODODDCODQC.Length + 1];
            int endRow = 0;
            int previousEndRow = 0;
            List<Vector3> intersectionPoints = new List<Vector3>();
            for (int index1 = 0; index1 < ODODDCODQC.Length; ++index1)
            {
                OCDQDOODOC intersection = ODODDCODQC[index1];
                triangles = meshFilter.sharedMesh.triangles;
                if (intersection.OCQDQOCDCQ == null)
                {
                    Debug.LogError("Intersection data not available - did this error occur on start up?");
                    return;
                }
                // elementIndex runs parallel to the reordered array. Each element-0 entry also
                // contributes its OCOCDODCQQ points, which ODOODDQCCQ receives after the mesh is
                // rebuilt.
                int element = elementIndex[index1];
                if (element == 0)
                    intersectionPoints.AddRange((IEnumerable<Vector3>)intersection.OCOCDODCQQ);
                elements.Add(element);
                // Only intersections whose chosen element is this road are cut; the others still
                // add to the element list.
                if ((UnityEngine.Object)intersection.OOQCDQCODC[element] == (UnityEngine.Object)road)
                {
                    int firstVertex;
                    int startLeftVertex;
                    int startRightVertex;
                    // Without roundings, the cut uses the start and end indices packed from the
                    // corners; with roundings it uses the second set of indices. Left corners map
                    // to odd vertices (2i + 1) and right corners to even vertices (2i), matching
                    // OQQODCDDCO's layout. The first vertex comes from whichever side starts
                    // earlier.
                    if (!intersection.roundings)
                    {
                        firstVertex = intersection.OCQDQOCDCQ[element] < intersection.OCDCODCDQC[element] ? intersection.OCQDQOCDCQ[element] * 2 + 1 : intersection.OCDCODCDQC[element] * 2;
                        startLeftVertex = intersection.OCQDQOCDCQ[element] * 2 + 1;
                        startRightVertex = intersection.OCDCODCDQC[element] * 2;
                    }
                    else
                    {
                        firstVertex = intersection.OCQDQOCDCQ[element] < intersection.OCDCODCDQC[element] ? intersection.OCODDQDDOO[element] * 2 + 1 : intersection.OOCCDDQCQO[element] * 2;
                        startLeftVertex = intersection.OCODDQDDOO[element] * 2 + 1;
                        startRightVertex = intersection.OOCCDDQCQO[element] * 2;
                    }
                    int lastVertex;
                    int endLeftVertex;
                    int endRightVertex;
                    if (!intersection.roundings)
                    {
                        // The last vertex comes from whichever side ends later, and endRow records
                        // that row so the triangle walk can stop there.
                        if (intersection.ODCQQOQCCC[element] > intersection.ODCOCDCQDO[element])
                        {
                            lastVertex = intersection.ODCQQOQCCC[element] * 2 + 1;
                            endRow = intersection.ODCQQOQCCC[element];
                        }
                        else
                        {
                            lastVertex = intersection.ODCOCDCQDO[element] * 2;
                            endRow = intersection.ODCOCDCQDO[element];
                        }
                        endLeftVertex = intersection.ODCQQOQCCC[element] * 2 + 1;
                        endRightVertex = intersection.ODCOCDCQDO[element] * 2;
                    }
                    else
                    {
                        if (intersection.ODOOCOOQDD[element] > intersection.ODCQOOCQQO[element])
                        {
                            lastVertex = intersection.ODOOCOOQDD[element] * 2 + 1;
                            endRow = intersection.ODOOCOOQDD[element];
                        }
                        else
                        {
                            lastVertex = intersection.ODCQOOCQQO[element] * 2;
                            endRow = intersection.ODCQOOCQQO[element];
                        }
                        endLeftVertex = intersection.ODOOCOOQDD[element] * 2 + 1;
                        endRightVertex = intersection.ODCQOOCQQO[element] * 2;
                    }
                    if (!intersection.roundings)
                    {
                        startLefts.Add(intersection.OCQDQOCDCQ[element]);
                        startRights.Add(intersection.OCDCODCDQC[element]);
                        endLefts.Add(intersection.ODCQQOQCCC[element]);
                        endRights.Add(intersection.ODCOCDCQDO[element]);
                    }
                    else
                    {
                        startLefts.Add(intersection.OCODDQDDOO[element]);
                        startRights.Add(intersection.OOCCDDQCQO[element]);
                        endLefts.Add(intersection.ODOOCOOQDD[element]);
                        endRights.Add(intersection.ODCQOOCQQO[element]);
                    }
                    // Centres are collected in the same order as the corner rows, for the surface
                    // rebuild.
                    centerPoints.Add(intersection.OODQOCQQQQ);
                    ++firstVertex;
                    if (firstVertex < 0)
                        firstVertex = 0;
                    if (lastVertex < 0)
                        lastVertex = OQDCCDCOOQ.Count * 2;
                    int row = 0;
                    int secondFirst = 0;
                    int secondSecond = 0;
                    // Each step covers one row: indices +0..2 form the row's first triangle and
                    // +3..5 its second. The first triangle is kept when its third index is at or
                    // before firstVertex, or its second index is at or after lastVertex. The
                    // second triangle has looser tests, which keep extra triangles where the left
                    // and right corners fall on different rows.
                    for (int index2 = triangleStart; index2 < triangles.Length; index2 += 6)
                    {
                        int firstSecond = triangles[index2 + 1];
                        int firstThird = triangles[index2 + 2];
                        if (index2 + 3 < triangles.Length)
                        {
                            secondFirst = triangles[index2 + 3];
                            secondSecond = triangles[index2 + 4];
                        }
                        if (firstThird <= firstVertex || firstSecond >= lastVertex)
                        {
                            keptTriangles.Add(triangles[index2]);
                            keptTriangles.Add(triangles[index2 + 1]);
                            keptTriangles.Add(triangles[index2 + 2]);
                        }
                        if (index2 + 3 < triangles.Length && (secondFirst < firstVertex - 2 || secondFirst < firstVertex && startRightVertex < startLeftVertex || secondSecond >= lastVertex || secondSecond >= lastVertex - 2 && endRightVertex < endLeftVertex - 1))
                        {
                            keptTriangles.Add(triangles[index2 + 3]);
                            keptTriangles.Add(triangles[index2 + 4]);
                            keptTriangles.Add(triangles[index2 + 5]);
                        }
                        // At an intersection's end row, except for the last intersection, the walk
                        // saves its place so the next intersection continues from the following
                        // row. row counts from that saved place, which is why it is compared with
                        // endRow - previousEndRow. The last intersection walks to the end and
                        // keeps every triangle after its cut.
                        if (row == endRow - previousEndRow && index1 < ODODDCODQC.Length - 1)
                        {
                            triangleStart = index2 + 6;
                            previousEndRow = endRow;
                            break;
                        }
                        ++row;
                    }
                    // Element 0 takes the intersection's arrays ending in 1, and element 1 those
                    // ending in 2. After each append, the running totals are stored at index1 + 1,
                    // so each intersection's vertices and triangles are bounded by consecutive
                    // offsets.
                    if (element == 0)
                    {
                        if (intersection.OODOOCCDQO1 != null)
                        {
                            buffer.Clear();
                            buffer.AddRange((ICollection)intersection.OODOOCCDQO1);
                            extraVertices.AddRange((ICollection)buffer);
                            vertexOffsets[index1 + 1] = extraVertices.Count;
                        }
                        if (intersection.OQQOCCDCQO1 != null)
                        {
                            buffer.Clear();
                            buffer.AddRange((ICollection)intersection.OQQOCCDCQO1);
                            extraUvs.AddRange((ICollection)buffer);
                        }
                        if (intersection.OOOOQOODCD1 != null)
                        {
                            buffer.Clear();
                            buffer.AddRange((ICollection)intersection.OOOOQOODCD1);
                            extraTriangles.AddRange((ICollection)buffer);
                            triangleOffsets[index1 + 1] = extraTriangles.Count;
                        }
                    }
                    else
                    {
                        if (intersection.OODOOCCDQO2 != null)
                        {
                            buffer.Clear();
                            buffer.AddRange((ICollection)intersection.OODOOCCDQO2);
                            extraVertices.AddRange((ICollection)buffer);
                            vertexOffsets[index1 + 1] = extraVertices.Count;
                        }
                        if (intersection.OQQOCCDCQO2 != null)
                        {
                            buffer.Clear();
                            buffer.AddRange((ICollection)intersection.OQQOCCDCQO2);
                            extraUvs.AddRange((ICollection)buffer);
                        }
                        if (intersection.OOOOQOODCD2 != null)
                        {
                            buffer.Clear();
                            buffer.AddRange((ICollection)intersection.OOOOQOODCD2);
                            extraTriangles.AddRange((ICollection)buffer);
                            triangleOffsets[index1 + 1] = extraTriangles.Count;
                        }
                    }
                    float[] oddHeights = (float[])null;
                    float[] evenHeights = (float[])null;
                    if (element == 0)
                    {
                        oddHeights = intersection.ODOQDQQOOQ1;
                        evenHeights = intersection.ODODCDCQQQ1;
                    }
                    else
                    {
                        oddHeights = intersection.ODOQDQQOOQ2;
                        evenHeights = intersection.ODODCDCQQQ2;
                    }
                    // Non-zero heights override the y of a strip vertex and of the matching
                    // edge-list entry: even vertices and ODQOQCCQOO from one array, odd vertices
                    // and OQDCCDCOOQ from the other. A zero means no override.
                    for (int index2 = 0; index2 < evenHeights.Length; ++index2)
                    {
                        if ((double)evenHeights[index2] != 0.0)
                        {
                            vertices[index2 * 2].y = evenHeights[index2];
                            Vector3 point = ODQOQCCQOO[index2];
                            point.y = evenHeights[index2];
                            ODQOQCCQOO[index2] = point;
                        }
                        if ((double)oddHeights[index2] != 0.0)
                        {
                            vertices[index2 * 2 + 1].y = oddHeights[index2];
                            Vector3 point = OQDCCDCOOQ[index2];
                            point.y = oddHeights[index2];
                            OQDCCDCOOQ[index2] = point;
                        }
                    }
                }
            }
            Vector3[] newVertices = (Vector3[])null;
            // Appended vertices follow the original ones, so original indices keep their meaning.
            if (extraVertices.Count != 0)
            {
                Vector3[] array = (Vector3[])extraVertices.ToArray(typeof(Vector3));
                newVertices = new Vector3[vertices.Length + array.Length];
                vertices.CopyTo((Array)newVertices, 0);
                array.CopyTo((Array)newVertices, vertices.Length);
            }
            else
            {
                vertices = meshFilter.sharedMesh.vertices;
                newVertices = vertices;
            }
            if (extraUvs.Count != 0)
            {
                Vector2[] array = (Vector2[])extraUvs.ToArray(typeof(Vector2));
                uv = new Vector2[meshFilter.sharedMesh.uv.Length + array.Length];
                meshFilter.sharedMesh.uv.CopyTo((Array)uv, 0);
                array.CopyTo((Array)uv, meshFilter.sharedMesh.uv.Length);
            }
            else
                uv = meshFilter.sharedMesh.uv;
            if (extraTriangles.Count != 0)
            {
                int[] kept = (int[])keptTriangles.ToArray(typeof(int));
                int[] added = (int[])extraTriangles.ToArray(typeof(int));
                // Appended triangle indices are local to their intersection. Non-negative indices
                // are shifted by the original vertex count plus the vertices appended before that
                // intersection; negative indices count back from the end of the original vertices.
                // With 100 original vertices and a first intersection adding 20, the second
                // intersection's index 3 becomes 123 and -2 becomes 98.
                for (int index = 1; index < vertexOffsets.Length; ++index)
                {
                    for (int index1 = triangleOffsets[index - 1]; index1 < triangleOffsets[index]; ++index1)
                    {
                        if (added[index1] < 0)
                            added[index1] += vertexCount;
                        else
                            added[index1] += vertexOffsets[index - 1] + vertexCount;
                    }
                }
                triangles = new int[kept.Length + added.Length];
                kept.CopyTo((Array)triangles, 0);
                added.CopyTo((Array)triangles, kept.Length);
            }
            else
                triangles = meshFilter.sharedMesh.triangles;
            // The shared mesh is edited in place, so every object using it sees the cut road.
            meshFilter.sharedMesh.vertices = newVertices;
            meshFilter.sharedMesh.uv = uv;
            meshFilter.sharedMesh.tangents = new Vector4[newVertices.Length];
            meshFilter.sharedMesh.triangles = triangles;
            scr.OOOCOCOQDD.ODOODDQCCQ(intersectionPoints);
            if (OQDQCODQCQ)
                ODCODDQOCC(OQDCCDCOOQ, ODQOQCCQOO, scr, startLefts, startRights, endLefts, endRights, ODODDCODQC, centerPoints, elements);
            // Dead-end roundabouts are applied only when OOQDOOQQ is false, and the mesh is
            // rebuilt once when either end has one.
            if (!scr.OOQDOOQQ && scr.deadStart)
                roadEndRoundabout.CulDeSacStart(scr.deadStartSegments, scr);
            if (!scr.OOQDOOQQ && scr.deadEnd)
                roadEndRoundabout.CulDeSacEnd(scr.deadEndSegments, scr);
            if (!scr.OOQDOOQQ && (scr.deadStart || scr.deadEnd))
                roadEndRoundabout.RebuildMesh(scr);
            if (!(bool)(UnityEngine.Object)scr.OOOCOCOQDD.roadSurface)
                return;
            // An existing MeshCollider is destroyed and a new one added, so the collider is
            // created again against the surface's current mesh.
            if ((bool)(UnityEngine.Object)scr.OOOCOCOQDD.roadSurface.GetComponent<MeshCollider>())
            {
                UnityEngine.Object.DestroyImmediate((UnityEngine.Object)scr.OOOCOCOQDD.roadSurface.GetComponent<MeshCollider>());
                if ((UnityEngine.Object)scr.OOOCOCOQDD.roadSurface.GetComponent<MeshCollider>() == (UnityEngine.Object)null)
                    scr.OOOCOCOQDD.roadSurface.AddComponent<MeshCollider>();
            }
            // The surface's renderer and collider follow the controller's showSurfaces setting.
            scr.OOOCOCOQDD.roadSurface.GetComponent<Renderer>().enabled = scr.erController.showSurfaces;
            scr.OOOCOCOQDD.roadSurface.GetComponent<Collider>().enabled = scr.erController.showSurfaces;
        }

        /// <summary>
        /// Rebuilds the road's surface mesh. Each row has four vertices outward from the edges;
        /// quads fill the grid between rows except inside intersections and at segment type 1. Each
        /// intersection adds a centre vertex with fan and wedge triangles from OQDCQQQCOO and
        /// ODDOQQQDCC. UVs are all zero. OQDQOQQCQO, OOCQOQOCCC, OCCODODDQO and OODDDCOOQC hold the
        /// start-left, start-right, end-left and end-right rows of each intersection, in the order
        /// OQCDCOCCDC collected them.
        /// </summary>
        public static void ODCODDQOCC(
          List<Vector3> OQDCCDCOOQ,
          List<Vector3> ODQOQCCQOO,
          RoadObjectScript scr,
          ArrayList OQDQOQQCQO,
          ArrayList OOCQOQOCCC,
          ArrayList OCCODODDQO,
          ArrayList OODDDCOOQC,
          OCDQDOODOC[] ODODDCODQC,
          ArrayList OCDCCDODODArray,
          ArrayList elArray)
        {
            // Works on the road surface object's MeshFilter and MeshCollider and samples
            // Terrain.activeTerrain, so both must exist.
            MeshFilter meshFilter = (MeshFilter)scr.OOOCOCOQDD.roadSurface.GetComponent(typeof(MeshFilter));
            Vector3[] rightEdge = OQDCCDCOOQ.ToArray();
            Vector3[] leftEdge = ODQOQCCQOO.ToArray();
            // An empty indent list or edge list ends the rebuild; the error is logged only in
            // debug mode.
            if (scr.liArray.Count == 0 || leftEdge.Length == 0)
            {
                if (OCDQDOODOC.debug)
                    Debug.LogError("Surfaces array length is 0...");
                return;
            }
            int rows;
            // A short indent list is padded once by repeating its last entry, and the row count
            // then follows the indent list.
            if (scr.liArray.Count < rightEdge.Length)
            {
                if (OCDQDOODOC.debug)
                    Debug.LogError("left and rightSurface array lengths are not the same - UPDATE Beta 1.2 - this should not result in issues anymore!");
                scr.liArray.Add(scr.liArray[scr.liArray.Count - 1]);
                scr.riArray.Add(scr.riArray[scr.riArray.Count - 1]);
                rows = scr.liArray.Count;
            }
            else
                rows = rightEdge.Length;
            float[] rightIndents = scr.riArray.ToArray();
            float[] leftIndents = scr.liArray.ToArray();
            float[] rightSurroundings = scr.rsArray.ToArray();
            float[] leftSurroundings = scr.lsArray.ToArray();
            int[] startLefts = (int[])OQDQOQQCQO.ToArray(typeof(int));
            int[] startRights = (int[])OOCQOQOCCC.ToArray(typeof(int));
            int[] endLefts = (int[])OCCODODDQO.ToArray(typeof(int));
            int[] endRights = (int[])OODDDCOOQC.ToArray(typeof(int));
            ArrayList surfaceVertices = new ArrayList();
            ArrayList extraVertices = new ArrayList();
            ArrayList extraTriangles = new ArrayList();
            int vertexIndex = 0;
            float terrainY = ((Component)Terrain.activeTerrain).transform.position.y;
            // Per row, columns 0..3 are: the left outer point (left edge moved out by the lsArray
            // distance), the left indent point (moved out by liArray), the right indent point, and
            // the right outer point. across points from the left edge to the right edge, so
            // -across moves outward on the left. With ls 2, column 0 lies two units beyond the
            // left edge.
            for (int row = 0; row < rows; ++row)
            {
                Vector3 across = (rightEdge[row] - leftEdge[row]).normalized;
                Vector3 point = leftEdge[row] + -across * leftSurroundings[row];
                // Outer points sit on the terrain: its world y plus the height it samples at that
                // spot.
                point.y = terrainY + Terrain.activeTerrain.SampleHeight(point);
                surfaceVertices.Add(point);
                point = leftEdge[row] + -across * leftIndents[row];
                Vector3 leftIndentPoint = point;
                surfaceVertices.Add(point);
                point = rightEdge[row] + across * rightIndents[row];
                Vector3 rightIndentPoint = point;
                surfaceVertices.Add(point);
                point = rightEdge[row] + across * rightSurroundings[row];
                point.y = terrainY + Terrain.activeTerrain.SampleHeight(point);
                surfaceVertices.Add(point);
                // Rows of segment type 2 take stored vertices from ODQODQODQD, four per row. The
                // indent points are replaced only where the computed point is higher than the
                // stored one.
                if (scr.OOCQQDCQDQ[row] == 2)
                {
                    surfaceVertices[vertexIndex] = scr.ODQODQODQD[row * 4];
                    if ((double)leftIndentPoint.y > (double)scr.ODQODQODQD[row * 4 + 1].y)
                        surfaceVertices[vertexIndex + 1] = scr.ODQODQODQD[row * 4 + 1];
                    if ((double)rightIndentPoint.y > (double)scr.ODQODQODQD[row * 4 + 2].y)
                        surfaceVertices[vertexIndex + 2] = scr.ODQODQODQD[row * 4 + 2];
                    surfaceVertices[vertexIndex + 3] = scr.ODQODQODQD[row * 4 + 3];
                }
                vertexIndex += 4;
            }
            int rowCount = rows;
            int columns = 4;
            int length = (columns - 1) * (rowCount - 1) * 6;
            // An empty grid gives a negative index count, which stops the rebuild with an error.
            if (length < 0)
            {
                Debug.LogError("overflow error");
                return;
            }
            int[] triangles = new int[length];
            int triangleIndex = 0;
            int step = 1;
            // Per intersection, bridged marks that its entry wedge or centre link has been made,
            // and added marks that its centre vertex and fan triangles have been appended; each
            // happens once per intersection.
            bool[] bridged = new bool[startLefts.Length];
            bool[] added = new bool[startLefts.Length];
            for (int row = 0; row < rowCount - step; row += step)
            {
                bool fill = true;
                for (int index = 0; index < startLefts.Length; ++index)
                {
                    // A row inside an intersection's left range or right range (an end of -1
                    // meaning open to the end) is not filled. When the row enters one side before
                    // the other, a wedge fills from this row to the later side's start; when one
                    // side ends first, a wedge closes back to it.
                    if (row >= startLefts[index] && (row < endLefts[index] || endLefts[index] == -1) || row >= startRights[index] && (row < endRights[index] || endRights[index] == -1))
                    {
                        fill = false;
                        if (startLefts[index] > row && !bridged[index])
                        {
                            if (!added[index])
                            {
                                extraVertices.Add((Vector3)OCDCCDODODArray[index]);
                                // The centre vertex is appended before OQDCQQQCOO runs, so it is
                                // the last extra vertex, which that method indexes.
                                OQDCQQQCOO(ref extraTriangles, extraVertices, ODODDCODQC[index], startLefts[index], startRights[index], endLefts[index], endRights[index], rightEdge.Length * 4, ref surfaceVertices, (int)elArray[index]);
                                added[index] = true;
                            }
                            // Side 0 builds the wedge from this row up to the left start row, and
                            // side 1 up to the right start row in the branch below.
                            ODDOQQQDCC(startLefts[index], 0, 0, ref extraTriangles, row, columns);
                            bridged[index] = true;
                            break;
                        }
                        if (startRights[index] > row && !bridged[index])
                        {
                            if (!added[index])
                            {
                                extraVertices.Add((Vector3)OCDCCDODODArray[index]);
                                OQDCQQQCOO(ref extraTriangles, extraVertices, ODODDCODQC[index], startLefts[index], startRights[index], endLefts[index], endRights[index], rightEdge.Length * 4, ref surfaceVertices, (int)elArray[index]);
                                added[index] = true;
                            }
                            ODDOQQQDCC(startRights[index], 1, 0, ref extraTriangles, row, columns);
                            bridged[index] = true;
                            break;
                        }
                        if (!bridged[index])
                        {
                            if (!added[index])
                            {
                                extraVertices.Add((Vector3)OCDCCDODODArray[index]);
                                OQDCQQQCOO(ref extraTriangles, extraVertices, ODODDCODQC[index], startLefts[index], startRights[index], endLefts[index], endRights[index], rightEdge.Length * 4, ref surfaceVertices, (int)elArray[index]);
                                added[index] = true;
                            }
                            bridged[index] = true;
                        }
                        // When the left side ends on the next row and the right side ended
                        // earlier, a backward wedge from this row to the right end row closes the
                        // gap; the next check handles the mirrored case.
                        if (endLefts[index] == row + 1 && endRights[index] < endLefts[index])
                        {
                            ODDOQQQDCC(endRights[index], 0, 1, ref extraTriangles, row, columns);
                            break;
                        }
                        if (endRights[index] == row + 1 && endLefts[index] < endRights[index])
                        {
                            ODDOQQQDCC(endLefts[index], 1, 1, ref extraTriangles, row, columns);
                            break;
                        }
                    }
                    // A left start with an open end keeps every later row unfilled.
                    if (row >= startLefts[index] && endLefts[index] == -1)
                        fill = false;
                }
                // Rows touching segment type 1 on either side are also left unfilled.
                if (row < scr.OOCQQDCQDQ.Count - 1 && (scr.OOCQQDCQDQ[row] == 1 || scr.OOCQQDCQDQ[row + 1] == 1))
                    fill = false;
                if (fill)
                {
                    for (int column = 0; column < columns - 1; ++column)
                    {
                        triangles[triangleIndex] = row * columns + column;
                        triangles[triangleIndex + 1] = row * columns + column + 1;
                        triangles[triangleIndex + 2] = (row + step) * columns + column + 1;
                        triangles[triangleIndex + 3] = (row + step) * columns + column;
                        triangles[triangleIndex + 4] = row * columns + column;
                        triangles[triangleIndex + 5] = (row + step) * columns + column + 1;
                        triangleIndex += 6;
                    }
                }
            }
            // Centre vertices go after the grid, where OQDCQQQCOO addresses them as
            // rightEdge.Length × 4 plus their position in the extra list.
            surfaceVertices.AddRange((ICollection)extraVertices);
            int[] addedTriangles = (int[])extraTriangles.ToArray(typeof(int));
            int[] allTriangles = new int[triangles.Length + addedTriangles.Length];
            triangles.CopyTo((Array)allTriangles, 0);
            addedTriangles.CopyTo((Array)allTriangles, triangles.Length);
            Mesh mesh = new Mesh();
            mesh.Clear();
            // Every vertex gets a zero UV and a zero tangent.
            mesh.vertices = (Vector3[])surfaceVertices.ToArray(typeof(Vector3));
            mesh.uv = new Vector2[mesh.vertices.Length];
            mesh.tangents = new Vector4[mesh.vertices.Length];
            mesh.triangles = allTriangles;
            meshFilter.sharedMesh = mesh;
            meshFilter.sharedMesh.RecalculateNormals();
            meshFilter.sharedMesh.RecalculateBounds();
            MeshCollider meshCollider = (MeshCollider)scr.OOOCOCOQDD.roadSurface.GetComponent(typeof(MeshCollider));
            meshCollider.sharedMesh = mesh;
        }

        /// <summary>
        /// Adds triangles linking an intersection's centre vertex (the last one in OODOOCCDQO) to
        /// its corner rows in the surface grid. It also moves the indent and outer vertices at
        /// those rows outward along the directions from the intersection centre to its corners.
        /// When leftRightInts is 0 or 1 it closes the left or right side between the start and end
        /// rows; -1 leaves both sides open.
        /// </summary>
        public static void OQDCQQQCOO(
          ref ArrayList OCQDOOCQOO,
          ArrayList OODOOCCDQO,
          OCDQDOODOC scr,
          int startLeft,
          int startRight,
          int endLeft,
          int endRight,
          int totalVerts,
          ref ArrayList verts,
          int el)
        {
            // The centre index is totalVerts + (count - 1) because the centre was appended to the
            // extra list just before this call.
            if (startLeft != -1 && startRight != -1)
            {
                OCQDOOCQOO.Add(startRight * 4 + 1);
                OCQDOOCQOO.Add(startLeft * 4 + 2);
                OCQDOOCQOO.Add(totalVerts + OODOOCCDQO.Count - 1);
            }
            if (endLeft != -1 && endRight != -1)
            {
                OCQDOOCQOO.Add(endRight * 4 + 1);
                OCQDOOCQOO.Add(totalVerts + OODOOCCDQO.Count - 1);
                OCQDOOCQOO.Add(endLeft * 4 + 2);
            }
            // Directions are flattened before normalising, so the angle is measured in the XZ
            // plane.
            Vector3 edgeDirection = scr.OQCDOCDOQQ[el] - scr.OCCQCDCOCD[el];
            edgeDirection.y = 0f;
            edgeDirection = edgeDirection.normalized;
            Vector3 centerDirection = scr.OQCDOCDOQQ[el] - scr.OODQOCQQQQ;
            centerDirection.y = 0f;
            centerDirection = centerDirection.normalized;
            // angle lies between the road edge at the intersection and the direction from the
            // centre to a corner. Dividing the indent and surrounding widths by a sine turns a
            // perpendicular width into a distance along the slanted direction. At 30°, an
            // OCCQODCCOQ of 2 gives 4 along and about 2.31 across (2 / sin 60°).
            float angle = Vector3.Angle(edgeDirection, centerDirection);
            float indentAlong = scr.OCCQODCCOQ / Mathf.Sin(angle * Mathf.Deg2Rad);
            float indentAcross = scr.OCCQODCCOQ / Mathf.Sin((90f - angle) * Mathf.Deg2Rad);
            float surroundAlong = scr.surrounding / Mathf.Sin(angle * Mathf.Deg2Rad);
            float surroundAcross = scr.surrounding / Mathf.Sin((90f - angle) * Mathf.Deg2Rad);
            // Rows to adjust: the slanted width over the spacing of the element's first two centre
            // points, rounded up, plus one. A 6-unit slanted surrounding with spacing 2 gives 3 +
            // 1 = 4.
            int alongCount = Mathf.RoundToInt(Mathf.Ceil(surroundAlong / scr.OODQDDCQQD[el])) + 1;
            int acrossCount = Mathf.RoundToInt(Mathf.Ceil(surroundAcross / scr.OODQDDCQQD[el])) + 1;
            Vector3 direction;
            Vector3 indentPoint;
            Vector3 surroundPoint;
            // Start corners are handled only when both start indices are set. The right start
            // row's columns 1 and 0 and the left start row's columns 2 and 3 take the moved
            // points, and OQCQDDDDCC carries them back to earlier rows.
            if (scr.OCQDQOCDCQ[el] != -1 && scr.OCDCODCDQC[el] != -1)
            {
                direction = (scr.OOCOOQQDCO[el] - scr.OODQOCQQQQ).normalized;
                indentPoint = scr.OOCOOQQDCO[el] + direction * indentAcross;
                surroundPoint = scr.OOCOOQQDCO[el] + direction * (indentAcross + surroundAcross);
                surroundPoint.y = Terrain.activeTerrain.SampleHeight(surroundPoint);
                verts[startRight * 4 + 1] = indentPoint;
                verts[startRight * 4] = surroundPoint;
                OQCQDDDDCC(ref verts, startRight, 1, -1, indentPoint, surroundPoint, acrossCount);
                direction = (scr.OQCDOCDOQQ[el] - scr.OODQOCQQQQ).normalized;
                indentPoint = scr.OQCDOCDOQQ[el] + direction * indentAlong;
                surroundPoint = scr.OQCDOCDOQQ[el] + direction * (indentAlong + surroundAlong);
                surroundPoint.y = Terrain.activeTerrain.SampleHeight(surroundPoint);
                verts[startLeft * 4 + 2] = indentPoint;
                verts[startLeft * 4 + 3] = surroundPoint;
                OQCQDDDDCC(ref verts, startLeft, 0, -1, indentPoint, surroundPoint, alongCount);
            }
            // End corners: the right end uses the along widths and the left end the across widths,
            // and OQCQDDDDCC carries them forward to later rows.
            if (scr.ODCQQOQCCC[el] != -1 && scr.ODCOCDCQDO[el] != -1)
            {
                direction = (scr.OCQCCCOOCO[el] - scr.OODQOCQQQQ).normalized;
                indentPoint = scr.OCQCCCOOCO[el] + direction * indentAlong;
                surroundPoint = scr.OCQCCCOOCO[el] + direction * (indentAlong + surroundAlong);
                surroundPoint.y = Terrain.activeTerrain.SampleHeight(surroundPoint);
                verts[endRight * 4 + 1] = indentPoint;
                verts[endRight * 4] = surroundPoint;
                OQCQDDDDCC(ref verts, endRight, 1, 1, indentPoint, surroundPoint, alongCount);
                direction = (scr.OCCQCDCOCD[el] - scr.OODQOCQQQQ).normalized;
                indentPoint = scr.OCCQCDCOCD[el] + direction * indentAcross;
                surroundPoint = scr.OCCQCDCOCD[el] + direction * (indentAcross + surroundAcross);
                surroundPoint.y = Terrain.activeTerrain.SampleHeight(surroundPoint);
                verts[endLeft * 4 + 2] = indentPoint;
                verts[endLeft * 4 + 3] = surroundPoint;
                OQCQDDDDCC(ref verts, endLeft, 0, 1, indentPoint, surroundPoint, acrossCount);
            }
            // -1 means neither side is closed. 0 closes the left side (columns 2 and 3) and any
            // other value the right side (columns 0 and 1), each with one fan triangle to the
            // centre and a quad between the start and end rows.
            if (scr.leftRightInts[el] == -1)
                return;
            if (scr.leftRightInts[el] == 0)
            {
                OCQDOOCQOO.Add(startLeft * 4 + 2);
                OCQDOOCQOO.Add(endLeft * 4 + 2);
                OCQDOOCQOO.Add(totalVerts + OODOOCCDQO.Count - 1);
                OCQDOOCQOO.Add(startLeft * 4 + 2);
                OCQDOOCQOO.Add(startLeft * 4 + 3);
                OCQDOOCQOO.Add(endLeft * 4 + 2);
                OCQDOOCQOO.Add(startLeft * 4 + 3);
                OCQDOOCQOO.Add(endLeft * 4 + 3);
                OCQDOOCQOO.Add(endLeft * 4 + 2);
            }
            else
            {
                OCQDOOCQOO.Add(startRight * 4 + 1);
                OCQDOOCQOO.Add(totalVerts + OODOOCCDQO.Count - 1);
                OCQDOOCQOO.Add(endRight * 4 + 1);
                OCQDOOCQOO.Add(startRight * 4);
                OCQDOOCQOO.Add(startRight * 4 + 1);
                OCQDOOCQOO.Add(endRight * 4 + 1);
                OCQDOOCQOO.Add(endRight * 4);
                OCQDOOCQOO.Add(startRight * 4);
                OCQDOOCQOO.Add(endRight * 4 + 1);
            }
        }

        /// <summary>
        /// Walks rows from start + ODQDQQOCCC in steps of ODQDQQOCCC (-1 backward, 1 forward). On
        /// one side (OCDQODOQDC 0: columns 2 and 3, else 1 and 0) it overwrites the indent and
        /// outer vertices with the given points while they lie on the wrong side of the line from
        /// surrounding to indent. Each column stops at its first vertex on the correct side, and
        /// which side code counts as correct depends on side and direction. At most ints + 1 rows
        /// are visited, so ints 4 covers five rows.
        /// </summary>
        public static void OQCQDDDDCC(
          ref ArrayList verts,
          int start,
          int OCDQODOQDC,
          int ODQDQQOCCC,
          Vector3 indent,
          Vector3 surrounding,
          int ints)
        {
            bool indentDone = false;
            bool surroundDone = false;
            // A start row before 0 leaves nothing to adjust.
            int row = start + ODQDQQOCCC;
            if (row < 0)
                return;
            int indentSide = 0;
            int surroundSide = 0;
            int steps = 0;
            while (!indentDone || !surroundDone)
            {
                Vector3 indentVertex;
                Vector3 surroundVertex;
                if (OCDQODOQDC == 0)
                {
                    indentVertex = (Vector3)verts[row * 4 + 2];
                    surroundVertex = (Vector3)verts[row * 4 + 3];
                }
                else
                {
                    indentVertex = (Vector3)verts[row * 4 + 1];
                    surroundVertex = (Vector3)verts[row * 4];
                }
                // Each current vertex's side code against the line from surrounding to indent
                // decides whether it still needs replacing.
                if (!indentDone)
                    indentSide = OOODOQCDQQ(indent, surrounding, indentVertex);
                if (!surroundDone)
                    surroundSide = OOODOQCDQQ(indent, surrounding, surroundVertex);
                if (OCDQODOQDC == 0)
                {
                    if (ODQDQQOCCC == -1)
                    {
                        if (!indentDone)
                        {
                            if (indentSide == 1)
                                indentDone = true;
                            else
                                verts[row * 4 + 2] = indent;
                        }
                        if (!surroundDone)
                        {
                            if (surroundSide == 1)
                                surroundDone = true;
                            else
                                verts[row * 4 + 3] = surrounding;
                        }
                    }
                    else
                    {
                        if (!indentDone)
                        {
                            if (indentSide == 1)
                                verts[row * 4 + 2] = indent;
                            else
                                indentDone = true;
                        }
                        if (!surroundDone)
                        {
                            if (surroundSide == 1)
                                verts[row * 4 + 3] = surrounding;
                            else
                                surroundDone = true;
                        }
                    }
                }
                else if (ODQDQQOCCC == -1)
                {
                    if (!indentDone)
                    {
                        if (indentSide == 1)
                            verts[row * 4 + 1] = indent;
                        else
                            indentDone = true;
                    }
                    if (!surroundDone)
                    {
                        if (surroundSide == 1)
                            verts[row * 4] = surrounding;
                        else
                            surroundDone = true;
                    }
                }
                else
                {
                    if (!indentDone)
                    {
                        if (indentSide == 1)
                            indentDone = true;
                        else
                            verts[row * 4 + 1] = indent;
                    }
                    if (!surroundDone)
                    {
                        if (surroundSide == 1)
                            surroundDone = true;
                        else
                            verts[row * 4] = surrounding;
                    }
                }
                row += ODQDQQOCCC;
                // The walk also stops before the grid's last row, since (row + 1) × 4 must stay
                // below the vertex count.
                if (row < 0 || (row + 1) * 4 >= verts.Count || steps >= ints)
                {
                    indentDone = true;
                    surroundDone = true;
                }
                ++steps;
            }
        }

        /// <summary>
        /// Emits wedge triangles between surface row yy and row `rows` where one side of an
        /// intersection starts or ends before the other. startend 0 walks forward from yy to rows -
        /// 1, fanning row yy's inner corner (column 1 for side 0, column 2 for side 1) to the
        /// opposite column and adding the quad between that side's two columns. startend 1 walks
        /// backward from yy down to rows, using the corner in row yy + 1. w is the column count.
        /// Example: side 0, yy 5, rows 8, w 4 gives corner 21 and triangles (21,22,26), (22,23,27),
        /// (22,27,26) for row 5, and likewise for rows 6 and 7.
        /// </summary>
        public static void ODDOQQQDCC(
          int rows,
          int OQDQOQDOCO,
          int startend,
          ref ArrayList OCQDOOCQOO,
          int yy,
          int w)
        {
            if (startend == 0)
            {
                if (OQDQOQDOCO == 0)
                {
                    int corner = yy * 4 + 1;
                    for (int index = yy; index < rows; ++index)
                    {
                        OCQDOOCQOO.Add(corner);
                        OCQDOOCQOO.Add(index * w + 2);
                        OCQDOOCQOO.Add((index + 1) * w + 2);
                        OCQDOOCQOO.Add(index * w + 2);
                        OCQDOOCQOO.Add(index * w + 3);
                        OCQDOOCQOO.Add((index + 1) * w + 3);
                        OCQDOOCQOO.Add(index * w + 2);
                        OCQDOOCQOO.Add((index + 1) * w + 3);
                        OCQDOOCQOO.Add((index + 1) * w + 2);
                    }
                }
                else
                {
                    int corner = yy * 4 + 2;
                    for (int index = yy; index < rows; ++index)
                    {
                        OCQDOOCQOO.Add(index * w);
                        OCQDOOCQOO.Add(index * w + 1);
                        OCQDOOCQOO.Add((index + 1) * w + 1);
                        OCQDOOCQOO.Add(index * w);
                        OCQDOOCQOO.Add((index + 1) * w + 1);
                        OCQDOOCQOO.Add((index + 1) * w);
                        OCQDOOCQOO.Add(index * w + 1);
                        OCQDOOCQOO.Add(corner);
                        OCQDOOCQOO.Add((index + 1) * w + 1);
                    }
                }
            }
            else if (OQDQOQDOCO == 1)
            {
                int corner = (yy + 1) * 4 + 1;
                for (int index = yy; index >= rows; --index)
                {
                    OCQDOOCQOO.Add(corner);
                    OCQDOOCQOO.Add(index * w + 2);
                    OCQDOOCQOO.Add((index + 1) * w + 2);
                    OCQDOOCQOO.Add(index * w + 2);
                    OCQDOOCQOO.Add(index * w + 3);
                    OCQDOOCQOO.Add((index + 1) * w + 3);
                    OCQDOOCQOO.Add(index * w + 2);
                    OCQDOOCQOO.Add((index + 1) * w + 3);
                    OCQDOOCQOO.Add((index + 1) * w + 2);
                }
            }
            else
            {
                int corner = (yy + 1) * 4 + 2;
                for (int index = yy; index >= rows; --index)
                {
                    OCQDOOCQOO.Add(index * w);
                    OCQDOOCQOO.Add(index * w + 1);
                    OCQDOOCQOO.Add((index + 1) * w + 1);
                    OCQDOOCQOO.Add(index * w);
                    OCQDOOCQOO.Add((index + 1) * w + 1);
                    OCQDOOCQOO.Add((index + 1) * w);
                    OCQDOOCQOO.Add(index * w + 1);
                    OCQDOOCQOO.Add(corner);
                    OCQDOOCQOO.Add((index + 1) * w + 1);
                }
            }
        }

        /// <summary>
        /// Welds exact duplicate vertices in an index list: every reference to a later copy of a
        /// vertex is redirected to its first occurrence. The vertex array is not changed. Every
        /// pair of vertices is compared, and each match is logged.
        /// </summary>
        public static int[] ODDCDQQDCO(Vector3[] verts, int[] tris)
        {
            for (int index = 0; index < verts.Length; ++index)
                OCDODQQDOQ(verts, ref tris, index);
            return tris;
        }

        /// <summary>
        /// Compares vertex el with every later vertex; for each exact match, that vertex's index is
        /// replaced by el throughout tris.
        /// </summary>
        public static void OCDODQQDOQ(Vector3[] verts, ref int[] tris, int el)
        {
            for (int index1 = el + 1; index1 < verts.Length; ++index1)
            {
                if (verts[index1] == verts[el])
                {
                    Debug.Log("vert match verts");
                    for (int index2 = 0; index2 < tris.Length; ++index2)
                    {
                        if (tris[index2] == index1)
                        {
                            Debug.Log("vert match");
                            tris[index2] = el;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Optionally detaches the road's mesh from its filter and collider, then destroys the road
        /// object's children with DestroyImmediate.
        /// </summary>
        public static void OODQOQDQOC(bool flag, GameObject road)
        {
            MeshFilter meshFilter = (MeshFilter)road.GetComponent(typeof(MeshFilter));
            MeshCollider meshCollider = (MeshCollider)road.GetComponent(typeof(MeshCollider));
            if (flag)
            {
                meshFilter.sharedMesh = (Mesh)null;
                meshCollider.sharedMesh = (Mesh)null;
            }
            foreach (Transform transform in road.transform)
                UnityEngine.Object.DestroyImmediate((UnityEngine.Object)transform.gameObject);
            // Collecting the remaining children into a list first keeps the destruction from
            // changing the hierarchy being enumerated.
            List<Transform> children = new List<Transform>();
            foreach (Transform transform in road.transform)
                children.Add(transform);
            foreach (Transform transform in children)
                UnityEngine.Object.DestroyImmediate((UnityEngine.Object)transform.gameObject);
        }

        /// <summary>
        /// Casts from pos along dir for OOCDCDOCOQ units against the fixed layer mask. On a hit it
        /// returns the hit triangle index (Unity reports -1 for colliders that are not mesh
        /// colliders) and writes the point, normal and hit object. On a miss it returns -1 and
        /// leaves them unchanged.
        /// </summary>
        public static int OOCCDODCOQ(
          Vector3 pos,
          Vector3 dir,
          float OOCDCDOCOQ,
          ref Vector3 OCDCCDODOD,
          ref GameObject go,
          ref Vector3 normal)
        {
            int triangleIndex = -1;
            RaycastHit hitInfo;
            LayerMask mask = (LayerMask)536870912;
            if (Physics.Raycast(pos, dir, out hitInfo, OOCDCDOCOQ, (int)mask))
            {
                triangleIndex = hitInfo.triangleIndex;
                OCDCCDODOD = hitInfo.point;
                normal = hitInfo.normal;
                go = ((Component)hitInfo.transform).gameObject;
            }
            return triangleIndex;
        }

        /// <summary>
        /// Returns whether pCheck lies on side2Check of the line from pSource toward pTarget, seen
        /// from above: a negative y of the cross product counts as "left", and zero or positive as
        /// "right". Example: source at the origin, target (0,0,1) and check (1,0,0) give cross y =
        /// 1, so only "right" returns true. Any other string returns false.
        /// </summary>
        public static bool OQODOQOOOC(
          Vector3 pTarget,
          Vector3 pSource,
          Vector3 pCheck,
          string side2Check)
        {
            Vector3 toTarget = (pTarget - pSource).normalized;
            Vector3 toCheck = (pCheck - pSource).normalized;
            if ((double)Vector3.Cross(toTarget, toCheck).y < 0.0)
                return side2Check == "left";
            return side2Check == "right";
        }

        /// <summary>
        /// Same side test as OQODOQOOOC, returned as a code: 0 on the negative cross-product side,
        /// 1 otherwise, so a point exactly on the line counts as 1. ODDCQDCDCD compares these codes
        /// to see whether a segment straddles a line.
        /// </summary>
        public static int OOODOQCDQQ(Vector3 pTarget, Vector3 pSource, Vector3 pCheck)
        {
            Vector3 toTarget = (pTarget - pSource).normalized;
            Vector3 toCheck = (pCheck - pSource).normalized;
            return (double)Vector3.Cross(toTarget, toCheck).y < 0.0 ? 0 : 1;
        }

        /// <summary>
        /// Sets this road's priority in every intersection that joins it: on element 0 when it is
        /// the first road there (so a self-crossing updates only element 0), otherwise on element
        /// 1. priorityLevel is then recomputed: 0 for equal priorities, 1 when element 0's is
        /// lower, 2 otherwise. Priorities 2 and 5 give 1.
        /// </summary>
        public static void OCQCOQQQOC(
          OCQDDQOCOO scr,
          int priority,
          List<OCDQDOODOC> ODQDCOOCQC)
        {
            for (int index = 0; index < ODQDCOOCQC.Count; ++index)
            {
                OCDQDOODOC intersection = ODQDCOOCQC[index];
                if ((UnityEngine.Object)intersection.OOQCDQCODC[0] == (UnityEngine.Object)scr.road || (UnityEngine.Object)intersection.OOQCDQCODC[1] == (UnityEngine.Object)scr.road)
                {
                    if ((UnityEngine.Object)intersection.OOQCDQCODC[0] == (UnityEngine.Object)scr.road)
                        intersection.roadPriorities[0] = priority;
                    else
                        intersection.roadPriorities[1] = priority;
                    if (intersection.roadPriorities[0] == intersection.roadPriorities[1])
                        intersection.priorityLevel = 0;
                    else if (intersection.roadPriorities[0] < intersection.roadPriorities[1])
                        intersection.priorityLevel = 1;
                    else
                        intersection.priorityLevel = 2;
                }
            }
        }

        /// <summary>
        /// Places a cube scaled to a tenth of its size at pos, named after the given text, tagged
        /// "wall" and parented under a scene object named "Cube". That object must exist, since
        /// GameObject.Find returns null when it does not, and the "wall" tag must be defined, since
        /// Unity rejects an undefined tag.
        /// </summary>
        public static void OQCOOOODDQ(string name, Vector3 pos)
        {
            GameObject parent = GameObject.Find("Cube");
            GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
            cube.transform.localScale *= 0.1f;
            cube.name = "Cube " + name;
            cube.transform.position = pos;
            cube.tag = "wall";
            cube.transform.parent = parent.transform;
        }
    }
}
