using UnityEngine;
using System;
using System.IO;
using System.Text.RegularExpressions; // must include this to use Regex
using System.Text;
namespace EasyRoads3D{
	/// <summary>
	/// Reads and writes the point-count file, the side-object log, OBJ mesh exports and PNG
	/// textures, all under the current working directory.
	/// </summary>
	public class ERFileManager{
		
		// filename
		private string myFileName;
		
		/// <summary>
		/// Running vertex total across the meshes written into one OBJ text; face indices are
		/// offset by it.
		/// </summary>
		public static int verticeCountTmp;
		
		public void SetVars(){
		}
		
		// path of the totalpts file
		private string _getPath(string dir, string filename) {
			// The filename argument is ignored, so every call in a directory resolves to the same
			// totalpts.er3d.
			return dir + "/totalpts.er3d";
		}
		
		public void SaveRoadTest() {
			StringBuilder sb = new StringBuilder();
			sb.Append("# FileType and name\n");
			createFile(sb, "testfile.er3d");
		}
				
		public void totalptsFileCreate(string filename){
			StringBuilder sb = new StringBuilder();
			sb.Append(" 0\n");
			createFile(sb, filename);
		}
		
		/// <summary>
		/// Opening for read first creates the file with " 0" if it is missing; the content is then
		/// replaced by the single count.
		/// </summary>
		public void totalptsFileWrite(string totalpts, string directory, string fileThis){
			
			string filename = _getPath(directory, fileThis);
			// Open the file with the name of the level and get a stream reference to it
			StreamReader sr = _openFileForRead(filename);
			StringBuilder sb = new StringBuilder();
			sb.Append(totalpts + "\n");
			sr.Close ();			
			createFile(sb, filename);
		}		
		
		//reads in totalpts
		public int totalptsFileRead(string directory, string fileThis){
			string filename = _getPath(directory, fileThis);
			// Open the file with the name of the level and get a stream reference to it
			StreamReader sr = _openFileForRead(filename);
			// the first line holds the count
			string inputLine = sr.ReadLine();
			sr.Close ();			
			// Only the first line is parsed, as a base-10 integer.
			return Convert.ToInt32(inputLine.Trim(),10);
		}
				
		private void createFile(StringBuilder stringBuilder, string filename) {
			_createLogDir();
			StreamWriter sw = new StreamWriter(filename); 
           	// WriteLine adds one more newline after the builder's own trailing newline.
           	sw.WriteLine(stringBuilder.ToString());
			sw.Close();
		}
		
		// Open a file for reading and return a streamReader object
		public StreamReader _openFileForRead(string filename) {
			// A missing file is created with a zero count so the reader below always has something
			// to open.
			if(!File.Exists(filename)){
				totalptsFileCreate (filename);
			}
			StreamReader reader = File.OpenText(filename);
			return reader;
		}
		
		/// <summary>
		/// The same log is written twice, to the Assets copy and to the runtime copy; the builder
		/// is emptied only when the Assets folder exists.
		/// </summary>
		public static void logFileCreate(StringBuilder stringBuilder, bool flag){			
			string filename;
			StreamWriter sw;
			if(!Directory.Exists(Directory.GetCurrentDirectory() + "/Assets/EasyRoads3D")) { 
	            try { 
	                Directory.CreateDirectory(Directory.GetCurrentDirectory() + "/Assets/EasyRoads3D"); 
	            } catch (Exception e) { 
	                Debug.LogError("Could not create directory: " + Directory.GetCurrentDirectory() + "/Assets/EasyRoads3D" + " - " + e); 
	            } 
	        } 
			// edit file builder log
			if(Directory.Exists(Directory.GetCurrentDirectory() + "/Assets/EasyRoads3D")) { 
		        filename = Directory.GetCurrentDirectory() + "/Assets/EasyRoads3D/sideobjectsLog.er3dObjects";
				sw = new StreamWriter(filename);
				sw.WriteLine(stringBuilder.ToString());
				sw.Close();	
				// runtime file builder log
				filename = Directory.GetCurrentDirectory() + "/EasyRoads3D/sideobjectsLog.er3dObjects";
				_createLogDir();
				sw = new StreamWriter(filename);
				sw.WriteLine(stringBuilder.ToString());
				sw.Close();	
				stringBuilder.Length = 0;
			}	
		}
		
		public static StreamReader logFileRead(){			
			string filename1 = Directory.GetCurrentDirectory() + "/EasyRoads3D/sideobjectsLog.er3dObjects";
			string filename2 = Directory.GetCurrentDirectory() + "/Assets/EasyRoads3D/sideobjectsLog.er3dObjects";
			// check to see if they exist
			if(File.Exists(filename1) && !File.Exists(filename2)){
				File.Copy(filename1,filename2);
			}
			if(File.Exists(filename2)){
				StreamReader sr = File.OpenText(filename2);
				return sr;
			}
			// The caller gets null when no log exists and must close the returned reader
			// otherwise.
			return null;
		}		

		private static void _createLogDir() {
	        if(!Directory.Exists(Directory.GetCurrentDirectory() + "/EasyRoads3D")) { 
	            try { 
	                Directory.CreateDirectory(Directory.GetCurrentDirectory() + "/EasyRoads3D"); 
	            } catch (Exception e) { 
	                Debug.LogError("Could not create directory: " + Directory.GetCurrentDirectory() + "/EasyRoads3D" + " - " + e); 
	            } 
	        } 
		}
		
		public static void saveRoadObject(int extrusionValue, GameObject go, string dir, ODManager so){
			StringBuilder sb = new StringBuilder();
			Vector3 lastpos = Vector3.zero;
			int verticesAdded = 0;
			// Reset so the first mesh in this file starts its face indices at 1.
			verticeCountTmp = 0;
			// if we are not combining then just save the first mesh filter
			if(!so.combine && !so.ExportSideObjects){
				sb = _meshToString(extrusionValue, go, sb, 0);
				verticesAdded = verticeCountTmp;
			}else{
				// get all the mesh filters and add all geometry to the file
				Component[] meshes = go.GetComponentsInChildren(typeof(MeshFilter));
				for(int i=0;i<meshes.Length;i++){
					GameObject go2 = ((MeshFilter)meshes[i]).gameObject;
					// Meshes with a disabled renderer are skipped and add nothing to the vertex
					// offset.
					if(go2.renderer.enabled){
						sb.Append("\n");
						sb = _meshToString(extrusionValue, ((MeshFilter)meshes[i]).gameObject, sb, verticesAdded);
						verticesAdded = verticeCountTmp;
					}
				}
			}	
			writeFile(sb.ToString(), dir, go.name);
		}
		
		public static StringBuilder _meshToString(int extrusionValue, GameObject go, StringBuilder sb, int vertexStart){	
			// get the mesh filter out of the game object
			MeshFilter mf = (MeshFilter)go.GetComponent(typeof(MeshFilter));
			//get the mesh out of the mesh filter
			Mesh mesh = mf.sharedMesh;
			// get the materials out of the renderer
			Material[] sharedMaterials = ((Renderer)mf.renderer).sharedMaterials;
			// set the offset back to what its current is
			vertexStart = verticeCountTmp;
			// setup the bounds vars
			Bounds bounds = mesh.bounds;
			Vector3 center = Vector3.zero;
			// Replace(",",".") keeps a dot decimal point when the current culture formats with a
			// comma.
			string Thestring = center.x.ToString().Replace(",",".") + "|" + center.y.ToString().Replace(",",".") + "|" + center.z.ToString().Replace(",",".");
			// save the position
			sb.Append("# position ").Append(""+ go.transform.position.x.ToString().Replace(",",".") + " " + go.transform.position.y.ToString().Replace(",",".") + " " + go.transform.position.z.ToString().Replace(",",".")).Append("\n");
			
			// save the name of the mesh
			sb.Append("g ").Append(mf.name).Append("\n");
				
			{
				// loop through all the vertices
				foreach(Vector3 vext in mesh.vertices){
					Vector3 v = vext - center;
					// Y and Z are swapped on output, and the same swap is applied to normals.
					sb.Append("v ").Append(v.x.ToString().Replace(",",".")).Append(" ").Append(v.z.ToString().Replace(",",".")).Append(" ").Append(v.y.ToString().Replace(",",".")).Append("\n");
					// This counter becomes the next mesh's offset: after a 4-vertex mesh, the next
					// mesh's index 0 is written as 0+1+4=5.
					verticeCountTmp++;
				}
			}
			sb.Append("\n");
			{
				// loop through all the normals
				foreach(Vector3 v in mesh.normals){
					Vector3 v2 = v - center;
					sb.Append("vn ").Append(v2.x.ToString().Replace(",",".")).Append(" ").Append(v2.z.ToString().Replace(",",".")).Append(" ").Append(v2.y.ToString().Replace(",",".")).Append("\n");
				}
			}
			sb.Append("\n");
			{
				// loop through the uv's
				foreach(Vector2 v in mesh.uv){
					sb.Append("vt ").Append(""+ v.x.ToString().Replace(",",".") + " " + v.y.ToString().Replace(",",".") + " 0.0\n");
				}
			} {
				// loop through the materials and triangels and save the values.
				for (int material=0; material < mesh.subMeshCount; material ++) {
					sb.Append("\n");
					// Every submesh gets the same literal material name.
					sb.Append("usemtl ").Append("material").Append("\n");
					sb.Append("usemap ").Append("material").Append("\n");
					int[] triangles = mesh.GetTriangles(material);
					for (int i=0;i<triangles.Length;i+=3) {
						// Only the last extrusionValue index slots keep Unity's order; the other
						// triangles swap their first two corners, which reverses their winding.
						if(i >= triangles.Length - extrusionValue){
							// OBJ indices are 1-based, and vertex, UV and normal use the same
							// index, so the counts of these arrays must match.
							sb.Append("f ").Append(triangles[i] + 1 + vertexStart).Append("/").Append(triangles[i] + 1 + vertexStart).Append("/").Append(triangles[i] + 1 + vertexStart).Append(" ")
							.Append(triangles[i+1] + 1 + vertexStart).Append("/").Append(triangles[i+1] + 1 + vertexStart).Append("/").Append(triangles[i+1] + 1 + vertexStart).Append(" ")
							.Append(triangles[i+2] + 1 + vertexStart).Append("/").Append(triangles[i+2] + 1 + vertexStart).Append("/").Append(triangles[i+2] + 1 + vertexStart).Append("\n");
						}else{
							sb.Append("f ").Append(triangles[i+1] + 1 + vertexStart).Append("/").Append(triangles[i+1] + 1 + vertexStart).Append("/").Append(triangles[i+1] + 1 + vertexStart).Append(" ")
							.Append(triangles[i] + 1 + vertexStart).Append("/").Append(triangles[i] + 1 + vertexStart).Append("/").Append(triangles[i] + 1 + vertexStart).Append(" ")
							.Append(triangles[i+2] + 1 + vertexStart).Append("/").Append(triangles[i+2] + 1 + vertexStart).Append("/").Append(triangles[i+2] + 1 + vertexStart).Append("\n");
						}
						sb.Append("s 1\n");
					}
				}
			}
			return sb;		
		}
		
		public static void writeFile(string str, string dir, string fileName){
			// The dir subfolder must already exist; only the EasyRoads3D folder is created
			// elsewhere.
			fileName = Directory.GetCurrentDirectory() + "/EasyRoads3D/" + dir + "/"+ fileName +".obj";
			StreamWriter sw = new StreamWriter(fileName); 
           	sw.WriteLine(str);		
			sw.Close();	
		}
		
		/// <summary>
		/// Backs up the road's markers, one line a marker: position, then tension and the side
		/// values ri li rt lt rs ls, then floor depth and water level.
		/// </summary>
		public static void OOCCCCDQCD(System.Collections.Generic.List<OQCOCDCODC> markers, string filename){
			StringBuilder sb = new StringBuilder();
			foreach(OQCOCDCODC m in markers){
				sb.Append(m.position.x.ToString().Replace(",",".")).Append(" ").Append(m.position.y.ToString().Replace(",",".")).Append(" ").Append(m.position.z.ToString().Replace(",",".")).Append("|");
				sb.Append(m.tension).Append(" ").Append(m.ri).Append(" ").Append(m.li).Append(" ").Append(m.rt).Append(" ").Append(m.lt).Append(" ").Append(m.rs).Append(" ").Append(m.ls).Append("|");
				sb.Append(m.floorDepth).Append(" ").Append(m.waterLevel).Append("\n");
			}
			StreamWriter sw = new StreamWriter(filename);
			sw.Write(sb.ToString());
			sw.Close();
		}
		
		public static Texture2D dFileToTex(string filename, int width, int height) {
            FileStream dataStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            byte[] bytes = new byte[dataStream.Length];
            dataStream.Read(bytes, 0, Convert.ToInt32(dataStream.Length));
			Texture2D screenshot = new Texture2D(width, height, TextureFormat.ARGB32, false);
			// LoadImage resizes the texture to the PNG's own size, so width and height only set
			// the initial texture.
			screenshot.LoadImage(bytes);
            dataStream.Close();		
            return screenshot;
        }
		
		public static void texToDFile(string filename, Texture2D tex) {
			byte[] bytes = tex.EncodeToPNG();
			
            // The file is deleted first because FileMode.CreateNew throws if the file exists.
            if (File.Exists(filename)) {
                File.Delete(filename);
            }
            FileStream dataStream = new FileStream(filename, FileMode.CreateNew);
            BinaryWriter writer = new BinaryWriter(dataStream);

            writer.Write(bytes);
            writer.Close();
            dataStream.Close();
        }
		
	}
}
