/*
 * Builds the vertex, UV and triangle arrays for one element of a road junction mesh, using only
 * static methods on ODDCOCCQCD. OODDQOQCCD is the entry point for the connection case: it picks
 * the edge and opposite point lists by side, splits the edge range with OCOOQCQOQO, derives two
 * centre strips with OCQQOCDQOD and OCOCDCOCDQ, optionally records marker points, and hands
 * everything to one of two mirrored mesh builders, OQCQCDCOQQ or OCDCOOOCCC. ODDDCOCCQO and
 * OQQDCQOCQC build a different layout from two side strips, a middle strip, six corner vertices
 * and a centre, capping opposite ends of the strips. Each builder returns new arrays through its
 * ref parameters, and OQCOOOODDQ places a small cube in the scene.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EasyRoads3D{
/// <summary>
/// Every method is static and no fields are shared, so data passes only through parameters and ref
/// outputs.
/// </summary>
public class ODDCOCCQCD : MonoBehaviour {
	/// <summary>
	/// el selects one entry of the start, end and corner arrays, and leftStarts[el] to leftEnds[el]
	/// (or the right pair) is the inclusive index range of edge points to split; that range must
	/// begin at 1 or more because OCOOQCQOQO reads the point before each index. With collectMarkers
	/// set and el zero, the side road and other road arrays need at least two entries.
	/// </summary>
	public static void OODDQOQCCD ( int el, 
	                               ref List<Vector3> leftPoints, ref  List<Vector3> rightPoints, 
								  	List<Vector2> leftUVs,
								    List<Vector2> rightUVs,
								    int[] leftStarts, int[] rightStarts, 
								    int[] leftEnds, int[] rightEnds, 
								    ref Vector3[] vertices,   ref Vector2[] uvs, 
								    ref int[] triangles,
								    ref Vector3[] leftStartCorners, ref Vector3[] rightStartCorners, 
								    ref Vector3[] leftEndCorners, ref Vector3[] rightEndCorners,
								    Vector3[] sideRoadLeft,  Vector3[] sideRoadRight,
									Vector3[] otherRoadLeft,  Vector3[] otherRoadRight,
									Vector2[] sideRoadLeftUVs, Vector2[] sideRoadRightUVs,
									Vector2[] otherRoadLeftUVs, Vector2[] otherRoadRightUVs,
									  
									int side, 
								  	bool keepHeight, Vector3 center,
		
									bool optionA,
		
									bool optionB, bool collectMarkers, 
								    ref List<Vector3> markerPoints
								   ) {
       // These lists are filled by appending: OCOOQCQOQO adds one UV per split point to firstUVs
       // or secondUVs, and each centre routine adds one UV per kept centre point, so every UV list
       // stays as long as the points it goes with.
       List<Vector2> firstUVs = new List<Vector2>();
       List<Vector2> secondUVs = new List<Vector2>(); 
       List<Vector2> firstCenterUVs = new List<Vector2>(); 
       List<Vector2> secondCenterUVs = new List<Vector2>();
        
    // OCOOQCQOQO assigns new lists to these ref variables, so the empty lists created here are
    // only initial values.
    List<Vector3> firstPart = new List<Vector3>(); 
    List<Vector3> secondPart = new List<Vector3>(); 
    List<Vector3> firstOpposite = new List<Vector3>();
    List<Vector3> secondOpposite = new List<Vector3>();

     string direction;
     Vector3[] firstCenter;
     Vector3[] secondCenter;
     // side 0 walks the left edge with the right edge as its opposite; any other value swaps the
     // roles and uses the left-hand road arrays and the other builder.
     if (side == 0)
     {
       direction = "right";
       // Splits the left edge range at the point flagged by OQODOQOOOC, with heights derived from
       // the right corners when keepHeight is false.
       OCOOQCQOQO(ref firstPart, ref secondPart, ref firstOpposite, ref secondOpposite, leftPoints, rightPoints, leftStarts[el], leftEnds[el], center, direction, keepHeight, rightStartCorners[el], rightEndCorners[el], ref firstUVs, ref secondUVs, leftUVs);
       // The first strip is cut off at the first point flagged against the start corner, while the
       // second strip keeps only midpoints lying farther from center than the midpoint of the end
       // corners.
       firstCenter = OCQQOCDQOD(ref firstPart, firstOpposite, leftStartCorners[el], rightStartCorners[el], keepHeight, ref firstUVs, ref firstCenterUVs);
       secondCenter = OCOCDCOCDQ(ref secondPart, secondOpposite, leftEndCorners[el], rightEndCorners[el], keepHeight, ref secondUVs, ref secondCenterUVs, center);

       // Markers are recorded for element 0 only: the centre, the last two side road points and
       // the first two other road points, five in all.
       if (collectMarkers && el == 0)
       {
         markerPoints.Add(center);
         
         markerPoints.Add(sideRoadRight[sideRoadRight.Length - 1]);
         markerPoints.Add(sideRoadRight[sideRoadRight.Length - 2]);
         
         markerPoints.Add(otherRoadRight[0]);
         markerPoints.Add(otherRoadRight[1]);
       }

       // Overwrites vertices, uvs and triangles with new arrays; the return that follows keeps the
       // side != 0 path from also running.
       OCDCOOOCCC(ref vertices, ref uvs, ref triangles, leftUVs, center, firstPart, secondPart, firstCenter, secondCenter, firstUVs, secondUVs, firstCenterUVs, secondCenterUVs, el, sideRoadRight, otherRoadRight, sideRoadRightUVs, otherRoadRightUVs, rightPoints[rightStarts[el]], rightPoints[rightEnds[el]], leftUVs[rightStarts[el]], leftUVs[rightEnds[el]]);
       return;
     }
     string otherDirection = "right";
     // Here rightPoints is split, leftPoints supplies the opposite points, and the left corners
     // drive the height when keepHeight is false.
     OCOOQCQOQO(ref firstPart, ref secondPart, ref firstOpposite, ref secondOpposite, rightPoints, leftPoints, rightStarts[el], rightEnds[el], center, otherDirection, keepHeight, leftStartCorners[el], leftEndCorners[el], ref firstUVs, ref secondUVs, rightUVs);
     Vector3[] firstCenterOther = OCQQOCDQOD(ref firstPart, firstOpposite, rightStartCorners[el], leftStartCorners[el], keepHeight, ref firstUVs, ref firstCenterUVs);
     Vector3[] secondCenterOther = OCOCDCOCDQ(ref secondPart, secondOpposite, rightEndCorners[el], leftEndCorners[el], keepHeight, ref secondUVs, ref secondCenterUVs, center);

       if (collectMarkers && el == 0)
       {
         markerPoints.Add(center);
         
         markerPoints.Add(sideRoadLeft[sideRoadLeft.Length - 1]);
         markerPoints.Add(sideRoadLeft[sideRoadLeft.Length - 2]);
         
         markerPoints.Add(otherRoadLeft[0]);
         markerPoints.Add(otherRoadLeft[1]);
       }


     // In this builder the triangles attach to the odd entries of the side road arrays, whereas
     // OCDCOOOCCC attaches to the even entries.
     OQCQCDCOQQ(ref vertices, ref uvs, ref triangles, rightUVs, center, firstPart, secondPart, firstCenterOther, secondCenterOther, firstUVs, secondUVs, firstCenterUVs, secondCenterUVs, el, sideRoadLeft, otherRoadLeft, sideRoadLeftUVs, otherRoadLeftUVs, leftPoints[leftStarts[el]], leftPoints[leftEnds[el]], leftUVs[leftStarts[el]], leftUVs[leftEnds[el]]);
	}
	/// <summary>
	/// Walks vecs from start to end inclusive and splits it into a prefix (before) and a suffix
	/// (after), with opposite[n] following each point into the matching opposite list. The cut
	/// falls at the first index where ODQCQQQDCQ.OQODOQOOOC, given a 50-unit probe along the
	/// point's normal, returns true; that point and every later one go to after. opposite and UVs
	/// must cover the same indices as vecs.
	/// </summary>
	public static void OCOOQCQOQO ( ref List<Vector3> before, ref  List<Vector3> after, 
								ref List<Vector3> oppositeBefore, ref  List<Vector3> oppositeAfter, 
								List<Vector3> vecs, List<Vector3> opposite,
								int start, int end, 
		
								Vector3 center,
								string direction,
								bool keepHeight, Vector3 cornerA, 
								Vector3 cornerB,
								ref List<Vector2> uvsBefore, ref  List<Vector2> uvsAfter, 
								List<Vector2> UVs
								) {
       // New lists are assigned to the ref parameters at the end, so whatever the caller passed
       // for before, after and the two opposite lists is discarded, while uvsBefore and uvsAfter
       // are appended to in place.
       List<Vector3> beforeList = new List<Vector3>();
       List<Vector3> afterList = new List<Vector3>();
       List<Vector3> oppositeBeforeList = new List<Vector3>();
       List<Vector3> oppositeAfterList = new List<Vector3>();

       Vector3 normal;
       Vector3 normalEnd;
       Vector3 point;
       Vector3 oppositePoint;
       bool passed = false;
       for (int n = start; n <= end; n++)
       {
         // This is a backward difference, so n - 1 must be a valid index; at n = start it reads
         // the point just before the range.
         normal = vecs[n] - vecs[n - 1];
         // Maps the XZ direction (x, z) to (z, -x), a 90-degree clockwise turn seen from above
         // with the height dropped; a segment heading along (1, 0, 0) gets the normal (0, 0, -1).
         normal = new Vector3(normal.z, 0f, -normal.x).normalized;
         normalEnd = vecs[n] + normal * 50f;          

         // passed latches: once the test succeeds it is never reset, so later points land in after
         // even if the test would fail for them, and the result is always a single prefix/suffix
         // cut.
         if (!passed && ODQCQQQDCQ.OQODOQOOOC(normalEnd, vecs[n], center, direction))
         {
           passed = true;
         }


         
         point = vecs[n];
         oppositePoint = opposite[n];
       
         // Without keepHeight, both the edge point and its opposite take their y from
         // OCDQDOODOC.OCOCCCDODD, which is fed the two corners and center; x and z stay those of
         // the input lists.
         if (!keepHeight)
         {
           point.y = OCDQDOODOC.OCOCCCDODD(cornerA, cornerB, center, point);
           oppositePoint.y = OCDQDOODOC.OCOCCCDODD(cornerA, cornerB, center, oppositePoint);
         }

         if (!passed)
         {
           beforeList.Add(point);
           uvsBefore.Add(UVs[n]);
           oppositeBeforeList.Add(oppositePoint);
         }
         else
         {
           afterList.Add(point);
           uvsAfter.Add(UVs[n]);
           oppositeAfterList.Add(oppositePoint);
         }
       }
       before = beforeList;
       after = afterList;
		oppositeBefore = oppositeBeforeList;
		oppositeAfter = oppositeAfterList;
	}
	
	


	/// <summary>
	/// Returns the midpoints between each point and its opposite, stopping at the first point for
	/// which OQODOQOOOC, probed along the clockwise normal, returns true against corner, so the
	/// result is a prefix and may be empty. Each kept midpoint gets a UV at u = 0.5 with that
	/// point's v. When any points exist there must be at least two, because n = 0 reads points[1].
	/// </summary>
	public static Vector3[] OCQQOCDQOD (ref List<Vector3> points, List<Vector3> opposite, 
									   Vector3 corner, Vector3 otherCorner, 
									   bool keepHeight, ref List<Vector2> UVs, ref  List<Vector2> centerUVs) {
       List<Vector3> centers = new List<Vector3>();
       for (int n = 0; n < points.Count; n++)
       {
         Vector3 normal;
         // The first point has no predecessor, so it uses the forward difference to its neighbour;
         // every later point uses the backward difference, as OCOOQCQOQO does.
         if (n == 0)
         {
           normal = points[n + 1] - points[n];
         }
         else
         {
           normal = points[n] - points[n - 1];
         }
         normal = new Vector3(normal.z, 0f, -normal.x).normalized;

         Vector3 normalEnd = points[n] + normal * 50f;
         if (ODQCQQQDCQ.OQODOQOOOC(normalEnd, points[n], corner, "right"))
         {
           // This is a break rather than a skip: no midpoint after the first flagged point is
           // kept, even if later points would pass the test.
           break;
         }

         // Example: a point at (0, 0, 0) with opposite (4, 0, 2) gives the centre point (2, 0, 1).
         centers.Add((points[n] + opposite[n]) * 0.5f);
         centerUVs.Add(new Vector2(0.5f, UVs[n].y));
       }
       return centers.ToArray();
	}
	
	/// <summary>
	/// Keeps the midpoints between points and opposite that lie farther from center than the
	/// midpoint of the two corners, testing every point instead of stopping early. Example: corners
	/// at (2, 0, 0) and (2, 0, 4) give cornerMid (2, 0, 2), so with center at the origin
	/// cornerDistance is about 2.83; a midpoint at (1, 0, 1), about 1.41 away, is dropped, and one
	/// at (3, 0, 3), about 4.24 away, is kept.
	/// </summary>
	public static Vector3[] OCOCDCOCDQ (ref List<Vector3> points, List<Vector3> opposite, 
									   Vector3 cornerA, Vector3 cornerB, 
									   bool keepHeight, ref List<Vector2> UVs, ref  List<Vector2> centerUVs,
									   Vector3 center) {
	List<Vector3> centers = new List<Vector3>();
       Vector3 mid;
       Vector3 cornerMid = (cornerA + cornerB) * 0.5f;
       // offset is never changed here, so opposite and UVs are read at the same index as points.
       int offset = 0;
		
	float cornerDistance = Vector3.Distance(cornerMid, center);
	
       for (int n = 0; n < points.Count; n++)
       {
         mid = (points[n] + opposite[n + offset]) * 0.5f;

		float distance = Vector3.Distance(mid, center);
		// The comparison is strict: a midpoint exactly as far from center as cornerMid is dropped.
		if(cornerDistance < distance)
         {
           centers.Add(mid);
           centerUVs.Add(new Vector2(0.5f, UVs[n + offset].y));
         }
       }
       return centers.ToArray();
	}

	/// <summary>
	/// Builds the side != 0 junction piece. Vertices are added in this order: edge points
	/// (firstPart then secondPart), first centre strip, the centre, second centre strip, start
	/// corner, sideLeft, sideRight, end corner, with one UV appended for each so the two lists stay
	/// equal in length. Triangles join the edge to the centre strips with quads, fan the unmatched
	/// edge points around the centre, and stitch the side road strips to the centre strips and
	/// corners.
	/// </summary>
	public static void OQCQCDCOQQ ( ref Vector3[] vertices, ref  Vector2[] uvs, ref  int[] triangles,
							   List<Vector2> roadUVs, Vector3 center,
							   List<Vector3> firstPart, List<Vector3> secondPart, Vector3[] firstCenter, Vector3[] secondCenter,
							   List<Vector2> firstUVs, List<Vector2> secondUVs, List<Vector2> firstCenterUVs, List<Vector2> secondCenterUVs,
							   int el, 
								Vector3[] sideLeft, Vector3[] sideRight,
							   Vector2[] sideLeftUVs, Vector2[] sideRightUVs,
							   Vector3 startCorner, Vector3 endCorner, Vector2 startCornerUV, Vector2 endCornerUV) {
       List<Vector3> verts = new List<Vector3>();
       List<Vector2> uvList = new List<Vector2>();
       List<int> tris = new List<int>();
       
        // create left and right points
        List<Vector3> edge = new List<Vector3>(firstPart);
        edge.AddRange(secondPart);
        // lastEdge is the index of the final edge vertex; the closing triangles at the end of the
        // method use it and the vertex before it.
        int lastEdge = edge.Count-1;
		
        // add the points
		verts.AddRange(edge);
		uvList.AddRange(firstUVs);
		uvList.AddRange(secondUVs);
		// centerStart is where the first centre strip begins; entry i of that strip pairs with
		// edge vertex i in the quads below.
		int centerStart = verts.Count;
		verts.AddRange(firstCenter);
		uvList.AddRange(firstCenterUVs);
       
      int centerIndex = verts.Count;

	  verts.Add(center);
       // The centre's UV lies halfway between the last first-centre UV and the first second-centre
       // UV, so both lists need at least one entry or the indexing throws.
       uvList.Add(Vector2.Lerp(firstCenterUVs[firstCenterUVs.Count-1], secondCenterUVs[0], 0.5f));
	  
       // This index points at the first second-centre vertex, one above the center vertex, so the
       // second strip's fans begin from the first second-centre vertex.
       int secondCenterStart = verts.Count;
       verts.AddRange(secondCenter);
		uvList.AddRange(secondCenterUVs);
		

        // create the triangles
        int n;
        // Builds quads between edge i and centre i starting from i = 1; the pair at index 0 is
        // covered by the corner triangles further down, which join vertex 0, vertex 1 and
        // centerStart + 1.
        for (n = 1; n < firstCenter.Length-1; n++)
        {
			tris.Add(n);
			tris.Add(centerStart + n);
			tris.Add(n + 1);

			tris.Add(centerStart + n);
			tris.Add(centerStart + n + 1);
			tris.Add(n + 1);
        }
        int edgeIndex = firstCenter.Length-1;

        // Bridges the last first-centre vertex, the junction centre and the matching edge vertex,
        // so the strip quads meet the fan below.
        tris.Add(centerStart + edgeIndex);
        tris.Add(centerIndex);
        tris.Add(edgeIndex);

        // Counts the edge points with no centre partner. Example: 10 edge points with 3
        // first-centre and 4 second-centre points give edgeCount 3; edgeIndex starts at 2, and the
        // fan adds triangles on edges 2-3, 3-4 and 4-5 around the centre.
        int edgeCount = edge.Count - firstCenter.Length - secondCenter.Length;
        int j;
        for (j = 0; j < edgeCount; j++)
        {
          tris.Add(edgeIndex + j);
          tris.Add(centerIndex);
          tris.Add(edgeIndex + j + 1);
        }
        // In that example edgeIndex becomes 5, and the quads below pair edge vertices 5 to 8 with
        // the four second-centre vertices, leaving edge 9 (lastEdge) for the closing triangles.
        edgeIndex += edgeCount;
        
        // Joins the last fanned edge vertex to the centre and to the first second-centre vertex.
        tris.Add(edgeIndex);
        tris.Add(centerIndex);
        tris.Add(secondCenterStart);
        
        int k;
        for (k = 0; k < secondCenter.Length-1; k++)
        {
          tris.Add(edgeIndex + k);
          tris.Add(secondCenterStart + k);
          tris.Add(edgeIndex + k + 1);

          tris.Add(secondCenterStart + k);
          tris.Add(secondCenterStart + k + 1);
          tris.Add(edgeIndex + k + 1);
        }

		// Side road data goes after all junction vertices, so cornerIndex + 1 and cornerIndex + 2
		// are the first two sideLeft vertices, which the corner triangles below rely on.
		int cornerIndex = verts.Count;
		verts.Add(startCorner);
		int sideLeftStart = verts.Count;
		uvList.Add(startCornerUV);
		verts.AddRange(sideLeft);
		uvList.AddRange(sideLeftUVs);
		int sideRightStart = verts.Count;
		verts.AddRange(sideRight);
		uvList.AddRange(sideRightUVs);

		int endCornerIndex = verts.Count;
		verts.Add(endCorner);
		uvList.Add(endCornerUV);


     // sideLeft and sideRight are read as pairs across the road, entries q and q + 1, and each
     // step of 2 adds a quad between one pair and the next; with 6 entries q takes 0 and 2, giving
     // two quads.
     for (int q = 0; q < sideLeft.Length - 2; q += 2)
       {
         tris.Add(sideLeftStart + q);
         tris.Add(sideLeftStart + q + 2);
         tris.Add(sideLeftStart + q + 1);

         tris.Add(sideLeftStart + q + 1);
         tris.Add(sideLeftStart + q + 2);
         tris.Add(sideLeftStart + q + 3);
       }
       for (int q = 0; q < sideRight.Length - 3; q += 2)
       {
         tris.Add(sideRightStart + q);
         tris.Add(sideRightStart + q + 2);
         tris.Add(sideRightStart + q + 1);

         tris.Add(sideRightStart + q + 1);
         tris.Add(sideRightStart + q + 2);
         tris.Add(sideRightStart + q + 3);
       }
		
		// Start corner patch: the corner with the first two sideLeft entries, then with the first
		// centre strip at centerStart + 1 and edge vertices 0 and 1.
		tris.Add(cornerIndex);
		tris.Add(cornerIndex + 1);
		tris.Add(cornerIndex + 2);

		tris.Add(cornerIndex);
		tris.Add(cornerIndex + 2);
		tris.Add(centerStart + 1);
		
		tris.Add(cornerIndex);
		tris.Add(centerStart + 1);
		tris.Add(0);

		tris.Add(0);
		tris.Add(centerStart + 1);
		tris.Add(1);



	// Here the odd sideLeft entries are the row facing the junction: the first centre strip fans
	// to sideLeft[1], and the last first-centre vertex fans along sideLeft[1], [3], [5] and so on.
	for (int q = 1; q < firstCenter.Length - 1; q++)
	{
		tris.Add(centerStart + q);
		tris.Add(sideLeftStart + 1);
		tris.Add(centerStart + q + 1);
	}

	for (int q = 0; q < sideLeft.Length - 2; q += 2)
	{
		tris.Add(centerStart + firstCenter.Length - 1);
		tris.Add(sideLeftStart + q + 1);
		tris.Add(sideLeftStart + q + 3);
	}

	// Closes the gap between the end of sideLeft, the junction centre and the first centre strip;
	// the next triangle does the same on the sideRight side with the first second-centre vertex.
	tris.Add(sideLeftStart + sideLeft.Length - 1);
	tris.Add(centerIndex);
	tris.Add(centerStart + firstCenter.Length - 1);

	tris.Add(sideRightStart + 1);
	tris.Add(secondCenterStart);
	tris.Add(centerIndex);

	// Mirrors the sideLeft fans: the first second-centre vertex fans along the odd sideRight
	// entries, then the second centre strip fans to the last sideRight entry.
	for (int q = 0; q < sideRight.Length - 2; q += 2)
	{
		tris.Add(secondCenterStart);
		tris.Add(sideRightStart + q + 1);
		tris.Add(sideRightStart + q + 3);
	}

	for (int q = 0; q < secondCenter.Length - 1; q++)
	{
		tris.Add(secondCenterStart + q);
		tris.Add(sideRightStart + sideRight.Length - 1);
		tris.Add(secondCenterStart + q + 1);
	}

	// End corner patch: joins the last two sideRight entries, the end corner, the last
	// second-centre vertex and the last two edge vertices.
	tris.Add(sideRightStart + sideRight.Length - 2);
	tris.Add(endCornerIndex);
	tris.Add(sideRightStart + sideRight.Length - 1);



	tris.Add(sideRightStart + sideRight.Length-1);
	tris.Add(endCornerIndex);
	tris.Add(secondCenterStart + secondCenter.Length - 1);

	tris.Add(lastEdge);
	tris.Add(secondCenterStart + secondCenter.Length - 1);
	tris.Add(endCornerIndex);

	tris.Add(lastEdge);
	tris.Add(lastEdge - 1);
	tris.Add(secondCenterStart + secondCenter.Length - 1);

	// Replaces the caller's arrays; none of their previous contents are kept.
	vertices = verts.ToArray();
	uvs = uvList.ToArray();
	triangles = tris.ToArray();
	}
	
	
	/// <summary>
	/// Builds the mesh for the side == 0 case. The vertex layout matches the other builder, and
	/// secondCenterStart also points at the first second-centre vertex. Triangles are wound the
	/// other way, so the result faces the same way from the mirrored side.
	/// </summary>
	public static void OCDCOOOCCC ( ref Vector3[] vertices, ref  Vector2[] uvs, ref  int[] triangles,
								List<Vector2> roadUVs, Vector3 center,
								List<Vector3> firstPart, List<Vector3> secondPart, Vector3[] firstCenter, Vector3[] secondCenter,
								List<Vector2> firstUVs, List<Vector2> secondUVs, List<Vector2> firstCenterUVs, List<Vector2> secondCenterUVs, 
								int el, 
								Vector3[] sideLeft, Vector3[] sideRight,
								Vector2[] sideLeftUVs, Vector2[] sideRightUVs,
								Vector3 startCorner, Vector3 endCorner, Vector2 startCornerUV, Vector2 endCornerUV) {
       List<Vector3> verts = new List<Vector3>();
       List<Vector2> uvList = new List<Vector2>(); 
       List<int> tris = new List<int>();

       // create left and right points
       List<Vector3> edge = new List<Vector3>(firstPart);
		edge.AddRange(secondPart);
    
        // add the points
		verts.AddRange(edge);
		uvList.AddRange(firstUVs);
		uvList.AddRange(secondUVs);
		int centerStart = verts.Count;
		verts.AddRange(firstCenter);
		uvList.AddRange(firstCenterUVs);
		
        int centerIndex = verts.Count;
		verts.Add(center);
        
		uvList.Add(Vector2.Lerp(firstCenterUVs[firstCenterUVs.Count-1], secondCenterUVs[0], 0.5f));
		
		int secondCenterStart = verts.Count;
		verts.AddRange(secondCenter);
		uvList.AddRange(secondCenterUVs);
		

        // create the triangles
        int n;
        // Unlike the side != 0 builder, this strip starts at index 0, so edge 0 and centerStart
        // are joined by quads here, and the start corner attaches to centerStart rather than
        // centerStart + 1.
        for (n = 0; n < firstCenter.Length - 1; n++)
        {
			tris.Add(n);
			tris.Add(n + 1);
			tris.Add(centerStart + n);
			
			tris.Add(centerStart + n);
			tris.Add(n + 1);
			tris.Add(centerStart + n + 1);
        }
        int edgeIndex = firstCenter.Length-1;
		
		tris.Add(centerStart + edgeIndex);
		tris.Add(edgeIndex);
        tris.Add(centerIndex);
		

        int edgeCount = edge.Count-firstCenter.Length-secondCenter.Length;
        int j;
        for (j = 0; j < edgeCount; j++)
        {
          tris.Add(edgeIndex + j);
          tris.Add(edgeIndex + j + 1);
          tris.Add(centerIndex);
        }
		
        edgeIndex += edgeCount;
        
        tris.Add(edgeIndex);
        tris.Add(secondCenterStart);
        tris.Add(centerIndex);
		
        
        int k;
        for (k = 0; k < secondCenter.Length-1; k++)
        {
          tris.Add(edgeIndex + k);
          tris.Add(edgeIndex + k + 1);
          tris.Add(secondCenterStart + k);

          tris.Add(secondCenterStart + k);
          tris.Add(edgeIndex + k + 1);
          tris.Add(secondCenterStart + k + 1);
        }

        // Closes the last edge segment when one edge vertex remains past the second-centre quads;
        // verts.Count - 1 is the last second-centre vertex because nothing has been appended after
        // that strip yet. With 10 edge points, 3 first-centre and 4 second-centre points,
        // edgeIndex is 5 and 5 + 4 < 10, so the triangle joins edge 8, edge 9 and that vertex.
        if (edgeIndex + secondCenter.Length < firstPart.Count + secondPart.Count)
        {
          edgeIndex += secondCenter.Length - 1;
          tris.Add(edgeIndex);
          tris.Add(edgeIndex + 1);
          tris.Add(verts.Count - 1);
        }



		// The side road layout is the same as in the other builder: start corner, sideLeft,
		// sideRight, end corner.
		int cornerIndex = verts.Count;
		verts.Add(startCorner);
		int sideLeftStart = verts.Count;
		uvList.Add(startCornerUV);
		verts.AddRange(sideLeft);
		uvList.AddRange(sideLeftUVs);
		int sideRightStart = verts.Count;
		verts.AddRange(sideRight);
		uvList.AddRange(sideRightUVs);
		int endCornerIndex = verts.Count;
		verts.Add(endCorner);
		uvList.Add(endCornerUV);

       for (int q = 0; q < sideLeft.Length - 2; q += 2)
       {
         tris.Add(sideLeftStart + q);
         tris.Add(sideLeftStart + q + 2);
         tris.Add(sideLeftStart + q + 1);

         tris.Add(sideLeftStart + q + 1);
         tris.Add(sideLeftStart + q + 2);
         tris.Add(sideLeftStart + q + 3);
       }
       for (int q = 0; q < sideRight.Length - 3; q += 2)
       {
         tris.Add(sideRightStart + q);
         tris.Add(sideRightStart + q + 2);
         tris.Add(sideRightStart + q + 1);

         tris.Add(sideRightStart + q + 1);
         tris.Add(sideRightStart + q + 2);
         tris.Add(sideRightStart + q + 3);
       }

		// Start corner patch: the corner with the first two sideLeft entries, then with
		// centerStart and sideLeft[0].
		tris.Add(cornerIndex);
		tris.Add(cornerIndex + 1);
		tris.Add(cornerIndex + 2);

		tris.Add(cornerIndex);
		tris.Add(centerStart);
		tris.Add(cornerIndex + 1);
		
		// In this builder the even sideLeft entries face the junction: the first centre strip fans
		// to sideLeft[0], and the last first-centre vertex fans along sideLeft[0], [2], [4] and so
		// on.
		for (int q = 0; q < firstCenter.Length - 1; q++)
	{
		tris.Add(centerStart + q);
		tris.Add(centerStart + q + 1);
		tris.Add(sideLeftStart);
	}
	

       for (int q = 0; q < sideLeft.Length - 2; q += 2)
       {
         tris.Add(centerStart + firstCenter.Length - 1);
         tris.Add(sideLeftStart + q + 2);
         tris.Add(sideLeftStart + q);
       }
       tris.Add(sideLeftStart + sideLeft.Length - 2);
       tris.Add(centerStart + firstCenter.Length - 1);
       tris.Add(centerIndex);

       // sideRight[0], the centre and the first second-centre vertex close the gap on the other
       // side; the fans below then use the even sideRight entries.
       tris.Add(sideRightStart);
       tris.Add(centerIndex);
       tris.Add(secondCenterStart);

       for (int q = 0; q < sideRight.Length - 2; q += 2)
       {
         tris.Add(secondCenterStart);
         tris.Add(sideRightStart + q + 2);
         tris.Add(sideRightStart + q);
       }

       for (int q = 0; q < secondCenter.Length - 1; q++)
       {
         tris.Add(secondCenterStart + q);
         tris.Add(secondCenterStart + q + 1);
         tris.Add(sideRightStart + sideRight.Length - 2);
       }
       // End corner patch: the last two sideRight entries, the end corner and the last
       // second-centre vertex.
       tris.Add(sideRightStart + sideRight.Length - 1);
       tris.Add(sideRightStart + sideRight.Length - 2);
       tris.Add(endCornerIndex);
       tris.Add(sideRightStart + sideRight.Length - 2);
       tris.Add(secondCenterStart + secondCenter.Length - 1);
       tris.Add(endCornerIndex);


	vertices = verts.ToArray();
	uvs = uvList.ToArray();
	triangles = tris.ToArray();

	}

	
	/// <summary>
	/// Builds a piece from two side strips with a middle strip between them; vertices are
	/// rightSide, leftSide, middle, corners (indices 0 to 5 are used) and center, each with a UV.
	/// The centre caps the far end of the strips, after their last entries, and the six corners cap
	/// the start, joining leftSide[0] and [1], rightSide[0] and [1], and middle[0]. middle needs at
	/// least two points, and at least one per pair of leftSide entries.
	/// </summary>
	public static void ODDDCOCCQO(int el, 
								 Vector3[] corners, Vector2[] cornerUVs,
								 Vector3[] leftSide, Vector3[] rightSide, 
								 Vector3[] middle, Vector2[] leftSideUVs, 
								 Vector2[] rightSideUVs, Vector2[] middleUVs,
								 ref Vector3[] vertices, ref  Vector2[] uvs, ref  int[] triangles,
								  Vector3 center,
								  bool collectMarkers, 
								 ref List<Vector3> markerPoints) {
		// For element 0, the centre and the last two entries of each side strip are recorded,
		// which is the end the centre triangles attach to.
		if (collectMarkers && el == 0)
		{
			markerPoints.Add(center);

			markerPoints.Add(leftSide[leftSide.Length - 1]);
			markerPoints.Add(leftSide[leftSide.Length - 2]);

			markerPoints.Add(rightSide[rightSide.Length - 1]);
			markerPoints.Add(rightSide[rightSide.Length - 2]);
		}
		
		List<Vector3> verts = new List<Vector3>();
		List<Vector2> uvList = new List<Vector2>();
		List<int> tris = new List<int>();
		
		verts.AddRange(rightSide);
		uvList.AddRange(rightSideUVs);
		
		int rightStart = 0;
		int leftStart = verts.Count;
		verts.AddRange(leftSide);
		uvList.AddRange(leftSideUVs);
		
		int middleStart = verts.Count;
		verts.AddRange(middle);
		uvList.AddRange(middleUVs);
		
		int cornerStart = verts.Count;
		verts.AddRange(corners);
		uvList.AddRange(cornerUVs);
		
		int centerIndex = verts.Count;
		verts.Add(center);
		
		float segmentLength = Vector3.Distance(middle[0], middle[1]);
	float centerDistance = Vector3.Distance(middle[0], center);

	float uvPerUnit = (middleUVs[1].y - middleUVs[0].y)/segmentLength;
			uvList.Add(new Vector2(0.5f, middleUVs[0].y - uvPerUnit * centerDistance));
		
		// The centre triangles join the centre to the last middle point and the last left entry,
		// and to the second-last right entry and the last middle point.
		tris.Add(centerIndex);
		tris.Add(middleStart + middle.Length - 1);
		tris.Add(leftStart + leftSide.Length - 1);

		tris.Add(centerIndex);
		tris.Add(rightStart + rightSide.Length - 2);
		tris.Add(middleStart + middle.Length - 1);

		// row advances one middle point per leftSide pair: with 6 left entries, j takes 0 and 2
		// and middle 0 to 2 are touched. Each step adds the left quad plus two triangles that link
		// the odd left entries to the middle strip.
		int row = 0;
		for (int j = 0; j < leftSide.Length - 2; j += 2)
		{
			tris.Add(leftStart + j);
			tris.Add(leftStart + j + 2);
			tris.Add(leftStart + j + 1);
			
			tris.Add(leftStart + j + 1);
			tris.Add(leftStart + j + 2);
			tris.Add(leftStart + j + 3);
			
			tris.Add(leftStart + j + 1);
			tris.Add(leftStart + j + 3);
			tris.Add(middleStart + row);
			
			tris.Add(middleStart + row);
			tris.Add(leftStart + j + 3);
			tris.Add(middleStart + row + 1);
			row++;
		}
		
		row = 0;
		// The right strip links to the middle through its even entries, so the middle strip lies
		// between the odd row of the left strip and the even row of the right strip.
		for (int j = 0; j < rightSide.Length - 3; j += 2)
		{
			tris.Add(rightStart + j);
			tris.Add(rightStart + j + 2);
			tris.Add(rightStart + j + 1);
			
			
			tris.Add(rightStart + j + 1);
			tris.Add(rightStart + j + 2);
			tris.Add(rightStart + j + 3);
			
			
			tris.Add(rightStart + j);
			tris.Add(middleStart + row);
			tris.Add(rightStart + j + 2);
			
			
			tris.Add(middleStart + row);
			tris.Add(middleStart + row + 1);
			tris.Add(rightStart + j + 2);
			row++;
		}

		
		
		// Four triangles among the corners, then corners 2 and 3 join leftSide[0] and [1], corners
		// 4 and 5 join rightSide[0] and [1], and corners 3 and 4 meet middle[0].
		tris.Add(cornerStart);
		tris.Add(cornerStart + 2);
		tris.Add(cornerStart + 3);

		tris.Add(cornerStart + 1);
		tris.Add(cornerStart + 4);
		tris.Add(cornerStart + 5);


		tris.Add(cornerStart);
		tris.Add(cornerStart + 3);
		tris.Add(cornerStart + 4);


		tris.Add(cornerStart);
		tris.Add(cornerStart + 4);
		tris.Add(cornerStart + 1);




		tris.Add(cornerStart + 2);
		tris.Add(leftStart);
		tris.Add(leftStart + 1);

		tris.Add(cornerStart + 2);
		tris.Add(leftStart + 1);
		tris.Add(cornerStart + 3);

		tris.Add(cornerStart + 5);
		tris.Add(rightStart);
		tris.Add(rightStart + 1);

		tris.Add(cornerStart + 5);
		tris.Add(cornerStart + 4);
		tris.Add(rightStart);

		tris.Add(cornerStart + 4);
		tris.Add(cornerStart + 3);
		tris.Add(middleStart);

		tris.Add(cornerStart + 3);
		tris.Add(leftStart + 1);
		tris.Add(middleStart);

		tris.Add(cornerStart + 4);
		tris.Add(middleStart);
		tris.Add(rightStart);


		vertices = verts.ToArray();
		uvs = uvList.ToArray();
		triangles = tris.ToArray();
	}
	
	
	/// <summary>
	/// Uses the same vertex layout and strip triangles as ODDDCOCCQO with the ends swapped: the
	/// centre fans to leftSide[1], middle[0] and rightSide[0] at the start, and the corners cap the
	/// far end with the last two entries of each side strip and the last middle point. The markers
	/// for element 0 are taken from the start entries to match.
	/// </summary>
	public static void OQQDCQOCQC ( int el, 
									Vector3[] corners, Vector2[] cornerUVs,
									Vector3[] leftSide, Vector3[] rightSide, 
									Vector3[] middle, Vector2[] leftSideUVs, 
								   Vector2[] rightSideUVs, Vector2[] middleUVs,
									ref Vector3[] vertices, ref  Vector2[] uvs, ref  int[] triangles,
								  Vector3 center,
								  bool collectMarkers, 
								 ref List<Vector3> markerPoints) {
		
		if (collectMarkers && el == 0)
		{
			markerPoints.Add(center);
			markerPoints.Add(leftSide[0]);
			markerPoints.Add(leftSide[1]);

			markerPoints.Add(rightSide[0]);
			markerPoints.Add(rightSide[1]);
		}
		
		List<Vector3> verts = new List<Vector3>();
		List<Vector2> uvList = new List<Vector2>();
		List<int> tris = new List<int>();

		
		verts.AddRange(rightSide);
		uvList.AddRange(rightSideUVs);
		int rightStart = 0;
		int leftStart = verts.Count;
		verts.AddRange(leftSide);
		uvList.AddRange(leftSideUVs);
		
		int middleStart = verts.Count;
		verts.AddRange(middle);
		uvList.AddRange(middleUVs);
		
		int cornerStart = verts.Count;
		verts.AddRange(corners);
		uvList.AddRange(cornerUVs);
		
		int centerIndex = verts.Count;
		verts.Add(center);
		
		// The centre's v is extrapolated back from middle[0] at the UV rate of the first middle
		// segment. Example: with middle[0] and middle[1] 2 units apart and v values 0 and 0.5, the
		// rate is 0.25 per unit, so a centre 4 units from middle[0] gets v = 0 - 0.25 * 4 = -1. If
		// the first two middle points coincide, segmentLength is zero and the float division gives
		// infinity or NaN instead of throwing.
		float segmentLength = Vector3.Distance(middle[0], middle[1]);
	float centerDistance = Vector3.Distance(middle[0], center);

	float uvPerUnit = (middleUVs[1].y - middleUVs[0].y)/segmentLength;
			uvList.Add(new Vector2(0.5f, middleUVs[0].y - uvPerUnit * centerDistance));
		
		tris.Add(centerIndex);
		tris.Add(leftStart + 1);
		tris.Add(middleStart);

		tris.Add(centerIndex);
		tris.Add(middleStart);
		tris.Add(rightStart);

		int row = 0;
		for (int j = 0; j < leftSide.Length - 2; j += 2)
		{
			tris.Add(leftStart + j);
			tris.Add(leftStart + j + 2);
			tris.Add(leftStart + j + 1);
			
			tris.Add(leftStart + j + 1);
			tris.Add(leftStart + j + 2);
			tris.Add(leftStart + j + 3);
			
			tris.Add(leftStart + j + 1);
			tris.Add(leftStart + j + 3);
			tris.Add(middleStart + row);
			
			tris.Add(middleStart + row);
			tris.Add(leftStart + j + 3);
			tris.Add(middleStart + row + 1);
			row++;
		}
		
		row = 0;
		for (int j = 0; j < rightSide.Length - 3; j += 2)
		{
			tris.Add(rightStart + j);
			tris.Add(rightStart + j + 2);
			tris.Add(rightStart + j + 1);
			
			
			tris.Add(rightStart + j + 1);
			tris.Add(rightStart + j + 2);
			tris.Add(rightStart + j + 3);
			
			
			tris.Add(rightStart + j);
			tris.Add(middleStart + row);
			tris.Add(rightStart + j + 2);
			
			
			tris.Add(middleStart + row);
			tris.Add(middleStart + row + 1);
			tris.Add(rightStart + j + 2);
			row++;
		}

		// sideCount is reused for each side: first leftSide's length, to join its last two entries
		// to corners 0 and 1, then rightSide's length for corners 2 and 3.
		int sideCount = leftSide.Length;
		tris.Add(leftStart + sideCount - 2);
		tris.Add(cornerStart);
		tris.Add(leftStart + sideCount - 1);

		tris.Add(leftStart + sideCount - 1);
		tris.Add(cornerStart);
		tris.Add(cornerStart + 1);

		int lastMiddle = middleStart + middle.Length - 1;
		tris.Add(lastMiddle);
		tris.Add(leftStart + sideCount - 1);
		tris.Add(cornerStart + 1);

		sideCount = rightSide.Length;
		tris.Add(rightStart + sideCount - 2);
		tris.Add(cornerStart + 2);
		tris.Add(rightStart + sideCount - 1);

		tris.Add(rightStart + sideCount - 1);
		tris.Add(cornerStart + 2);
		tris.Add(cornerStart + 3);

		tris.Add(lastMiddle);
		tris.Add(cornerStart + 2);
		tris.Add(rightStart + sideCount - 2);

		// Joins the last middle point to corners 1 and 2; the remaining four triangles fill in
		// among corners 0 to 5.
		tris.Add(lastMiddle);
		tris.Add(cornerStart + 1);
		tris.Add(cornerStart + 2);
		tris.Add(cornerStart);
		tris.Add(cornerStart + 4);
		tris.Add(cornerStart + 1);

		tris.Add(cornerStart + 2);
		tris.Add(cornerStart + 5);
		tris.Add(cornerStart + 3);

		tris.Add(cornerStart + 1);
		tris.Add(cornerStart + 4);
		tris.Add(cornerStart + 5);

		tris.Add(cornerStart + 2);
		tris.Add(cornerStart + 1);
		tris.Add(cornerStart + 5);


		vertices = verts.ToArray();
		uvs = uvList.ToArray();
		triangles = tris.ToArray();
	}
	
	
	/// <summary>
	/// Places a cube at a tenth of the default primitive size at pos, named "Cube " plus name,
	/// tagged wall and parented under the scene object found by the name Cube. The project must
	/// define a tag named wall or Unity throws when it is assigned, and with no object named Cube,
	/// GameObject.Find returns null and the parent assignment throws.
	/// </summary>
	public static void OQCOOOODDQ ( string name, Vector3 pos ) {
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
