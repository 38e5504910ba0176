/*
 * Writes a Unity mesh into a StringBuilder as Wavefront OBJ text, and declares a large set of
 * instance and static fields for the class. Each writer reads the shared mesh of the GameObject's
 * MeshFilter and appends lines to the builder it was given, then returns that same builder.
 * Positions and normals are written with y and z swapped, which mirrors the geometry, so faces
 * have their first two indices swapped to keep the winding consistent. Face indices are made
 * 1-based and shifted by an offset so several meshes can share one OBJ file. OCOCDQCODO writes a
 * whole group and advances the B5AAA vertex counter, which the next call uses as its offset; the
 * other three writers emit only normals, UVs or faces, using a caller-given offset.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Collections;

namespace EasyRoads3D
{
	public partial class OCQDDQOCOO
	{
		List<Point> points = new List<Point>();

		public List<OQCOCDCODC> OQOOQQCDQD = new List<OQCOCDCODC> ();
		List<Vector2> vertices2D = new List<Vector2>();
		
		List<int> startTrisList = new List<int> ();
		List<int> submeshTrianglesList = new List<int> (); 
		List<Color> meshColors = new List<Color> ();

		public int OdQODQOD = 4;

		List<Vector2> vertices4D = new List<Vector2>();
		List<int> triangles4D = new List<int>();
		List<int> startTrisList_merged = new List<int>();
		List<Color> meshColors_merged = new List<Color>();

		List<Vector2> vertices3D=new List<Vector2>();
		List<int> triangles3D=new List<int>();
		List<Color> colors3D = new List<Color>();

		List<Vector2> vertices6D = new List<Vector2>();
		List<int> triangles6D = new List<int>();
		List<Color> colors6D = new List<Color>();

		List<int> triangles7D = new List<int> ();

		List<Vector3> normals = new List<Vector3>();

		public float OQQDQQDOCQ = 5f;
		public float surrounding = 5f;
		public float startHeightAdjustAt = 5f;
		public float geoRes = 1f;
		public float tuwY=15f;
		public int roadResolution = 1;
		float roadVOffset = 1f;
		float roadHOffset = 1f;

		public bool OCCDODCODC = true;

		List<tPoint> ce = new List<tPoint> ();
		List<TreeInstance> cf = new List<TreeInstance> ();
		List<List<tPoint>> cg = new List<List<tPoint>> ();

		public float OCQQQDCDOQ = 2f;
		public float OCOOQDDDQC = 1f;
		public bool ODODQQCCQC = true;

		int numEdges = 4;
		int vertexColor = 6;

		public System.Collections.ArrayList OQODOCDCDO = new System.Collections.ArrayList();

		public float waveSize = 0.5f;
		public float waveHeight = 0.15f;

		public bool snapY=true;

		int divider4=4;
		public System.Collections.ArrayList pnts=new System.Collections.ArrayList();
		Stopwatch stopWatch = new Stopwatch ();

		int objSize = 10;

		public bool buildMesh = true;
		

		public List<float>OOQCQCOOQOs = new List<float>();

		// dead end and dead start
		public float deadStartRadius = 5f;
		public int deadStartSegments = 20;
		public int deadStartRoundedDistance = 1;
		public int deadStartRoundedSegments = 3;

		public List<Vector3> endDeadVecs = new List<Vector3>();
		public List<Vector2> endDeadUVs = new List<Vector2>();
		public List<int> endDeadTriangles = new List<int>();

		public float deadEndRadius = 5f;
		public int deadEndSegments = 20;
		public int deadEndRoundedDistance = 1;
		public int deadEndRoundedSegments = 3;

		public float roundAboutRadius = 10f;

		/// <summary>
		/// Static fields are shared by every instance of the class, unlike the lists and settings
		/// above, so their values carry over between instances.
		/// </summary>
		public static int OQOOCQDDOQ = 0;
		public static int OCDDCCCDQO = 0;
		public static int OQOCQCDQOC0 = 0;
		public static string erInit = "";

		public static int OQOCDQODCC = 0;

		public static int OQQQDOCQDQ = 0;

		public static bool er3 = true;

		public static int ODQOCQCCCQ = 0;
		public static int OQODDOCODQ = 0;

		public static string OODDOCDQQQ = "";

		public static int OQDQDDCQCQ = 0;
		public static string sobj = "";
		/// <summary>
		/// Being static, these lists are shared by all instances and keep their contents between
		/// calls.
		/// </summary>
		public static List<TreeInstance> tmpTreeInstances = new List<TreeInstance>();
		public static List<List<tPoint>> tmpStaticDetailInstances = new List<List<tPoint>>();
		public static int OQOCQCDQOC = 0;
		public static int ODCCQCODDC = 0;
		public static string ed = "";
		public static System.Collections.ArrayList terrainList = new System.Collections.ArrayList();
		public static string wwwtest = "";
		
		
		public System.Text.StringBuilder OCQQQOQOQD(int OQOCQOODQD,GameObject go, System.Text.StringBuilder sb, int OCCQDQQQQD, string groupName)
		{
			MeshFilter meshFilter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
			Mesh mesh = meshFilter.sharedMesh;	
	
			Vector3 center = Vector3.zero;
				
			Vector3 vNew=Vector3.zero;

			foreach(Vector3 v in mesh.normals){
				
				vNew=v-center; 							
				// Each number goes through ToString and a comma-to-dot replace, so cultures that
				// use a decimal comma still produce the dot OBJ readers expect. The z component is
				// written in the y slot and y in the z slot, matching the swapped vertex
				// positions.
				sb.Append("vn ").Append(vNew.x.ToString().Replace(",",".")).Append(" ").Append(vNew.z.ToString().Replace(",",".")).Append(" ").Append(vNew.y.ToString().Replace(",",".")).Append("\n");
							
			}

			return sb;
			
		}
		
		public System.Text.StringBuilder OCDQODDDCD(int OQOCQOODQD,GameObject go, System.Text.StringBuilder sb, int OCCQDQQQQD, string groupName)
		{
			MeshFilter meshFilter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
			Mesh mesh = meshFilter.sharedMesh;	
	
		
			foreach(Vector2 v in mesh.uv){
			// Each UV becomes a vt line with a fixed third coordinate of 0.0; the UV values are
			// written without swapping or flipping.
			sb.Append("vt ").Append(v.x.ToString().Replace(",",".")).Append(" ").Append(v.y.ToString().Replace(",",".")).Append(" 0.0\n");			
	          }

			return sb;
			
		}


		public System.Text.StringBuilder ODCCQCQCDD(int OQOCQOODQD,GameObject go, System.Text.StringBuilder sb, int OCCQDQQQQD, string groupName)		
		{
			MeshFilter meshFilter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
			Mesh mesh = meshFilter.sharedMesh;
			Material[] materials = meshFilter.GetComponent<Renderer>().sharedMaterials;

			// One usemtl/usemap pair with the literal name material is written per submesh, so
			// every submesh refers to the same material name.
			for(int material=0;material<mesh.subMeshCount;material++){

				sb.Append("usemtl ").Append("material").Append("\n");
				sb.Append("usemap ").Append("material").Append("\n");
					
				int[] triangles = mesh.GetTriangles(material);
					
				for(int i=0;i<triangles.Length;i+=3){
					// OBJ indices are 1-based, hence the +1, and OCCQDQQQQD skips past the
					// vertices of meshes written earlier. The same number fills the vertex, UV and
					// normal slots, which relies on those lists lining up one to one. Index i+1
					// comes before i, reversing the winding. Example: triangle (0,1,2) with offset
					// 10 becomes f 12/12/12 11/11/11 13/13/13.
					sb.Append("f ").Append(triangles[i+1]+1+OCCQDQQQQD).Append("/").Append(triangles[i+1]+1+OCCQDQQQQD).Append("/").Append(triangles[i+1]+1+OCCQDQQQQD).Append(" ").Append(triangles[i]+1+OCCQDQQQQD).Append("/").Append(triangles[i]+1+OCCQDQQQQD).Append("/").Append(triangles[i]+1+OCCQDQQQQD).Append(" ").Append(triangles[i+2]+1+OCCQDQQQQD).Append("/").Append(triangles[i+2]+1+OCCQDQQQQD).Append("/").Append(triangles[i+2]+1+OCCQDQQQQD).Append("\n");
					// An s 1 smoothing-group line follows every face.
					sb.Append("s ").Append("1").Append("\n");
			
				}
			}

			return sb;
				
		}
		
		
		// used to generate obj for the road parts
		public System.Text.StringBuilder OCOCDQCODO(int OQOCQOODQD,GameObject go, System.Text.StringBuilder sb, int OCCQDQQQQD, string groupName)
		{
			MeshFilter meshFilter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
			Mesh mesh = meshFilter.sharedMesh;
			Material[] materials = meshFilter.GetComponent<Renderer>().sharedMaterials;
			// The argument's value is overwritten by the B5AAA counter, so faces here are offset
			// by all vertices written in earlier calls.
			OCCQDQQQQD =B5AAA;

			Bounds localBounds = mesh.bounds;
			Vector3 center = Vector3.zero;

			// The world position goes only into a # comment line; the vertices below stay in local
			// mesh space and are not moved by it.
			sb.Append("# position ").Append(go.transform.position.x.ToString().Replace(",",".")).Append(" ").Append(go.transform.position.y.ToString().Replace(",",".")).Append(" ").Append(go.transform.position.z.ToString().Replace(",",".")).Append("\n");
			
			// Each mesh becomes its own OBJ group, named after the MeshFilter's object.
			sb.Append("g ").Append(meshFilter.name).Append("\n");
			Vector3 vNew=Vector3.zero;
	
			foreach(Vector3 v in mesh.vertices){
				
				vNew=v-center; // if this should not be used, then make center and bounds nonexisting, this is a convenience to get center to local 0
				
				sb.Append("v ").Append(vNew.x.ToString().Replace(",",".")).Append(" ").Append(vNew.z.ToString().Replace(",",".")).Append(" ").Append(vNew.y.ToString().Replace(",",".")).Append("\n");
				
				// B5AAA counts vertices written across calls. Example: if it is 100 on entry and
				// the mesh has 4 vertices, faces here use offset 100 (index 0 becomes 101), and
				// the next call starts at 104.
				B5AAA++;
			}
			
			sb.Append("\n");

			foreach(Vector3 v in mesh.normals){
				
				vNew=v-center; // if this should not be used, then make center and bounds nonexisting, this is a convenience to get center to local 0
				
				
				sb.Append("vn ").Append(vNew.x.ToString().Replace(",",".")).Append(" ").Append(vNew.z.ToString().Replace(",",".")).Append(" ").Append(vNew.y.ToString().Replace(",",".")).Append("\n");
						
			}


			sb.Append("\n");

			foreach(Vector2 v in mesh.uv){
				sb.Append("vt ").Append(v.x.ToString().Replace(",",".")).Append(" ").Append(v.y.ToString().Replace(",",".")).Append(" 0.0\n");			
				
			}

			
			// this calculates the trinagles

			int triStart = OQOCQOODQD;
			
			for(int material=0;material<mesh.subMeshCount;material++){

				sb.Append("\n");
				sb.Append("usemtl ").Append("material").Append("\n");
				sb.Append("usemap ").Append("material").Append("\n");
				
				int[] triangles = mesh.GetTriangles(material);

				for(int i=0;i<triangles.Length;i+=3){
					
					
					// The last triStart entries of each submesh keep Unity's order; all earlier
					// triangles have their first two indices swapped. Example: with 12 indices and
					// triStart 6, the triangles at i=6 and i=9 are written as is, while those at 0
					// and 3 are reversed. A triStart of 0 reverses every triangle; one at least as
					// large as the length reverses none.
					if( i >= (triangles.Length-triStart) ){

						sb.Append("f ").Append(triangles[i]+1+OCCQDQQQQD).Append("/").Append(triangles[i]+1+OCCQDQQQQD).Append("/").Append(triangles[i]+1+OCCQDQQQQD).Append(" ").Append(triangles[i+1]+1+OCCQDQQQQD).Append("/").Append(triangles[i+1]+1+OCCQDQQQQD).Append("/").Append(triangles[i+1]+1+OCCQDQQQQD).Append(" ").Append(triangles[i+2]+1+OCCQDQQQQD).Append("/").Append(triangles[i+2]+1+OCCQDQQQQD).Append("/").Append(triangles[i+2]+1+OCCQDQQQQD).Append("\n");
					}
					else{
						// Same index layout and +1 plus offset as the branch above, with the first
						// two indices swapped.
						sb.Append("f ").Append(triangles[i+1]+1+OCCQDQQQQD).Append("/").Append(triangles[i+1]+1+OCCQDQQQQD).Append("/").Append(triangles[i+1]+1+OCCQDQQQQD).Append(" ").Append(triangles[i]+1+OCCQDQQQQD).Append("/").Append(triangles[i]+1+OCCQDQQQQD).Append("/").Append(triangles[i]+1+OCCQDQQQQD).Append(" ").Append(triangles[i+2]+1+OCCQDQQQQD).Append("/").Append(triangles[i+2]+1+OCCQDQQQQD).Append("/").Append(triangles[i+2]+1+OCCQDQQQQD).Append("\n");		
					}
							
					
					// An s 1 smoothing line follows each face, whichever winding branch wrote it.
					sb.Append("s ").Append("1").Append("\n");
			
				}
			}
				
			return sb;
		}
	}
}
