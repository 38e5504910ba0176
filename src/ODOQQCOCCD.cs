/*
 * Reshapes the meshes of three parallel GameObject arrays from a settings string and parents them
 * under one temp container. ODQQOOCODC splits the string into one "-~-" entry per index and reads
 * axis-swap, mirror, offset and flipfaces settings for each array. It hands these to ODQDCQCQCC,
 * which runs ExtractMesh on the object's own MeshFilter and on each direct child's. ExtractMesh
 * bakes world-space positions into a copied mesh, applies the swap, mirrors and offset, and
 * restores triangle winding. CleanMeshes destroys all children of an object.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions; 


namespace EasyRoads3D
{

public class ODOQQCOCCD : MonoBehaviour
{

    public static void ODQQOOCODC(ref GameObject[] gois, ref GameObject[] procedurals1, ref GameObject[] procedurals2, string meshSettingsString)
    {
        // Finding the container by name reuses it if it already exists, so repeated calls collect
        // their objects under one parent.
        GameObject go1 = GameObject.Find("EasyRoads3D temp container");
        if (go1 == null) { go1 = new GameObject("EasyRoads3D temp container"); }



        string[] goinfo,meshinfo;

        GameObject mesh;
        int traceInt=0;
        bool horzInvert=false,vertInvert=false,depthInvert=false,flipfaces=false;
        Vector2 offsetP=Vector2.zero;

        // Entry i configures index i of all three arrays, so each array needs at least as many
        // slots as there are non-empty entries.
        string[] goSplit = Regex.Split(meshSettingsString, "-~-");



        for (int i = 0; i < goSplit.Length; i++)
        {
            // Flags are reset before each array so one object's settings never carry over to the
            // next.
            horzInvert=false;vertInvert=false;depthInvert=false;flipfaces=false;traceInt=0;
            if (goSplit[i] != "")
            {
                mesh = procedurals1[i];
                if (mesh != null)
                {
                    mesh.transform.parent = go1.transform;
                    if (goSplit.Length > i)
                    {
                        // Each entry holds "/"-separated parts: part 0 is for procedurals1, part 2
                        // for gois and part 1 for procedurals2.
                        goinfo = Regex.Split(goSplit[i], "/");
                        if (goinfo.Length > 1)
                        {
                            // Fields are split by "~": 0 is the axis-swap mode, 1 and 2 the
                            // horizontal and vertical mirrors, 3 and 4 the x and y offset, 6 the
                            // depth mirror and 7 flipfaces. A flag is set only when its text is
                            // exactly "True".
                            meshinfo = Regex.Split(goinfo[0], "~");
                            traceInt = int.Parse(meshinfo[0]);
                            if (meshinfo[1] == "True"){horzInvert = true;}
                            if (meshinfo[2] == "True"){vertInvert = true;}
                            if (meshinfo[6] == "True"){depthInvert = true;}
                            if (meshinfo[7] == "True"){flipfaces = true;}
                            // The Vector2 keeps only x and y and converts back to a Vector3 with z
                            // 0, so the offset never shifts depth.
                            offsetP = new Vector3(OODDCDCOQO.flParse(meshinfo[3]), OODDCDCOQO.flParse(meshinfo[4]), 0);

                            ODQDCQCQCC(i, traceInt, ref mesh,  horzInvert, vertInvert, depthInvert, flipfaces,  offsetP);
                        }
                    }
                }


                horzInvert=false;vertInvert=false;depthInvert=false;flipfaces=false;traceInt=0;
                mesh = gois[i];
                if (mesh != null)
                {
                    mesh.transform.parent = go1.transform;
                    if (goSplit.Length > i)
                    {
                        goinfo = Regex.Split(goSplit[i], "/");
                        if (goinfo.Length > 1)
                        {
                            meshinfo = Regex.Split(goinfo[2], "~");
                            traceInt = int.Parse(meshinfo[0]);
                            if (meshinfo[1] == "True"){horzInvert = true;}
                            if (meshinfo[2] == "True"){vertInvert = true;}
                            if (meshinfo[6] == "True"){depthInvert = true;}
                            if (meshinfo[7] == "True"){flipfaces = true;}
                            offsetP = new Vector3(OODDCDCOQO.flParse(meshinfo[3]), OODDCDCOQO.flParse(meshinfo[4]), 0);
                            ODQDCQCQCC(i, traceInt, ref mesh, horzInvert, vertInvert, depthInvert, flipfaces, offsetP);
                        }
                    }
                }


                horzInvert=false;vertInvert=false;depthInvert=false;flipfaces=false;traceInt=0;
                mesh = procedurals2[i];
                if (mesh != null)
                {

                    mesh.transform.parent = go1.transform;
                    if (goSplit.Length > i)
                    {
                        goinfo = Regex.Split(goSplit[i], "/");
                        if (goinfo.Length > 1)
                        {
                            meshinfo = Regex.Split(goinfo[1], "~");
                            traceInt = int.Parse(meshinfo[0]);
                            if (meshinfo[1] == "True") { horzInvert = true; }
                            if (meshinfo[2] == "True") { vertInvert = true; }
                            if (meshinfo[6] == "True") { depthInvert = true; }
                            if (meshinfo[7] == "True") { flipfaces = true; }
                            offsetP = new Vector3(OODDCDCOQO.flParse(meshinfo[3]), OODDCDCOQO.flParse(meshinfo[4]), 0);
                            ODQDCQCQCC(i, traceInt, ref mesh, horzInvert, vertInvert, depthInvert, flipfaces, offsetP);
                        }
                    }
                }
            }
        }

    }




    /// <summary>
    /// Negates one axis of every vector in place: type 0 is x, 1 is y, any other value z. For
    /// example, type 1 turns (1,2,3) into (1,-2,3).
    /// </summary>
    public static void OCCOCCQOQD(ref Vector3[] arr, int type)
    {
        for (int i = 0; i < arr.Length; i++)
        {
            Vector3 V = arr[i];
            if (type == 0) { arr[i] = new Vector3(-V.x, V.y, V.z); }
            else if (type == 1) { arr[i] = new Vector3(V.x, -V.y, V.z); }
            else { arr[i] = new Vector3(V.x, V.y, -V.z); }
        }
    }

    /// <summary>
    /// Adds the same offset to every element in place.
    /// </summary>
    public static void OCOQQOOOQO(ref Vector2[] arr, Vector2 offset)
    {
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] += offset;
        }
    }






    /// <summary>
    /// Only the object and its direct children are processed; grandchildren keep their meshes.
    /// </summary>
    public static void ODQDCQCQCC(int shapeInt, int traceInt, ref GameObject m_go,bool mirrorHorz, bool mirrorVert, bool mirrorDepth,bool flipfaces, Vector3 offset)
    {
        if (m_go == null) { return; }
        Vector3 mainPos = m_go.transform.position;
        ArrayList newMergeMeshes = new ArrayList();
        MeshFilter mf = null;
        if (m_go.GetComponent(typeof(MeshFilter)))
        {
            mf = (MeshFilter)m_go.GetComponent(typeof(MeshFilter));
            ExtractMesh(traceInt, ref mf, m_go, mainPos, mirrorHorz, mirrorVert, mirrorDepth, flipfaces, offset);
        }

        foreach (Transform child in m_go.transform)
        {
            if (child.gameObject.GetComponent(typeof(MeshFilter)))
            {
                mf = (MeshFilter)child.gameObject.GetComponent(typeof(MeshFilter));
                // Clearing the child's rotation first means ExtractMesh's TransformPoint applies
                // no rotation for it.
                child.eulerAngles = Vector3.zero;
                ExtractMesh(traceInt, ref mf, child.gameObject, mainPos, mirrorHorz, mirrorVert, mirrorDepth, flipfaces, offset);
            }
        }
    }

    public static void ExtractMesh(int traceInt, ref MeshFilter mf, GameObject m_go, Vector3 mainPos, bool mirrorHorz, bool mirrorVert, bool mirrorDepth, bool flipfaces, Vector3 offset)
    { 
        if (mf.sharedMesh == null)
        {
            Debug.LogWarning("GameObject " + m_go.name + " has no mesh attached to the mesh filter!");
            m_go = null;
            return;
        }

        // A copy is edited so the shared source mesh stays unchanged; the copy then replaces the
        // filter's sharedMesh.
        Mesh mesh = (Mesh)Instantiate(mf.sharedMesh);
        Vector3[] newVertices = mesh.vertices;

        int i = 0;
        Vector3 V;
        for (i = 0; i < mesh.vertices.Length; i++)
        {
            // Vertices are moved to world space. Mode 0 swaps x and z, so (1,2,3) becomes (3,2,1);
            // mode 1 swaps y and z, giving (1,3,2). With any other mode the vertex keeps its local
            // coordinates.
            V = m_go.transform.TransformPoint(newVertices[i]);
            if (traceInt == 0) { V = new Vector3(V.z, V.y, V.x); newVertices[i] = V; }
            else if (traceInt == 1) { V = new Vector3(V.x, V.z, V.y); newVertices[i] = V; }
        }

        int count = 0;
        // count records how many axes are mirrored, which decides the winding step below.
        if (mirrorHorz) { OCCOCCQOQD(ref newVertices, 0); count++; }
        if (mirrorVert) { OCCOCCQOQD(ref newVertices, 1); count++; }
        if (mirrorDepth) { OCCOCCQOQD(ref newVertices, 2); count++; }
        // The offset is added after mirroring, so it is not mirrored itself.
        if (offset != Vector3.zero) { for (i = 0; i < mesh.vertices.Length; i++) { newVertices[i] = newVertices[i] + offset; } }
        // An odd number of mirrors reverses triangle winding. Swapping the first two indices
        // restores it unless flipfaces asks to keep it. Two mirrors cancel out.
        if (count % 2 == 1 && flipfaces==false)
        {
            int[] tris = mesh.triangles;
            for (i = 0; i < mesh.triangles.Length; i += 3)
            {
                // Swapping the first two indices reverses one triangle, e.g. (0,1,2) becomes
                // (1,0,2).
                tris[i] = mesh.triangles[i + 1];
                tris[i + 1] = mesh.triangles[i];
                tris[i + 2] = mesh.triangles[i + 2];
            }
            mesh.triangles = tris;
        }

        mesh.vertices = newVertices;
        // Normals are recomputed from the new positions and winding rather than carried over from
        // the source mesh.
        mesh.RecalculateNormals();
        mf.sharedMesh = mesh;
    }


    public static void CleanMeshes(GameObject go)
    {
        if (go.transform.childCount > 0)
        {
            // i is decremented and incremented each pass, so it stays 0. Each pass destroys the
            // first child, DestroyImmediate removes it at once, and the loop ends when childCount
            // reaches 0.
            for (int i = 0; i < go.transform.childCount; i--, i++)
                {DestroyImmediate(go.transform.GetChild(i).gameObject);}
        }
    }	
	

}
}
