// Stands in for the engine: meshes, renderers, materials and the asset folder. Nothing is drawn;
// the arrays, bounds and normals are kept and computed as the engine does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Arrays are copied in and out. Arrays of the wrong length and triangles that point past
	/// the vertices are refused with an error, as the engine refuses them.
	/// </summary>
	public class Mesh : Object
	{
		internal Vector3[] verts = new Vector3[0];
		Vector3[] norms = new Vector3[0];
		Vector2[] uvs = new Vector2[0];
		Vector2[] uvs2 = new Vector2[0];
		Vector4[] tans = new Vector4[0];
		Color[] cols = new Color[0];
		internal List<int[]> subMeshes = new List<int[]> { new int[0] };
		Bounds box;

		public Vector3[] vertices
		{
			get { return (Vector3[])verts.Clone(); }
			set
			{
				foreach (int[] sub in subMeshes) foreach (int i in sub)
				{
					if (i >= value.Length) { Debug.LogError("Mesh.vertices is too small. The supplied vertex array has less vertices than are referenced by the triangles array."); return; }
				}
				verts = (Vector3[])value.Clone();
				RecalculateBounds();
			}
		}
		public Vector3[] normals { get { return (Vector3[])norms.Clone(); } set { if (Fits(value, "normals")) norms = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { if (Fits(value, "uv")) uvs = (Vector2[])value.Clone(); } }
		public Vector2[] uv2 { get { return (Vector2[])uvs2.Clone(); } set { if (Fits(value, "uv2")) uvs2 = (Vector2[])value.Clone(); } }
		public Vector4[] tangents { get { return (Vector4[])tans.Clone(); } set { if (Fits(value, "tangents")) tans = (Vector4[])value.Clone(); } }
		public Color[] colors { get { return (Color[])cols.Clone(); } set { if (Fits(value, "colors")) cols = (Color[])value.Clone(); } }

		bool Fits(Array value, string what)
		{
			if (value.Length == 0 || value.Length == verts.Length) return true;
			Debug.LogError("Mesh." + what + " is out of bounds. The supplied array needs to be the same size as the Mesh.vertices array.");
			return false;
		}

		/// <summary>All submeshes' indices; setting makes them one submesh.</summary>
		public int[] triangles
		{
			get
			{
				List<int> all = new List<int>();
				foreach (int[] sub in subMeshes) all.AddRange(sub);
				return all.ToArray();
			}
			set
			{
				if (!ValidTriangles(value)) return;
				subMeshes = new List<int[]> { (int[])value.Clone() };
				RecalculateBounds();
			}
		}
		public int subMeshCount
		{
			get { return subMeshes.Count; }
			set
			{
				while (subMeshes.Count < value) subMeshes.Add(new int[0]);
				if (value >= 1 && subMeshes.Count > value) subMeshes.RemoveRange(value, subMeshes.Count - value);
			}
		}
		public int[] GetTriangles(int submesh) { return (int[])subMeshes[submesh].Clone(); }
		bool ValidTriangles(int[] tris)
		{
			if (tris.Length % 3 != 0) { Debug.LogError("Failed setting triangles. The number of supplied triangle indices must be a multiple of 3."); return false; }
			foreach (int i in tris)
			{
				if (i < 0 || i >= verts.Length) { Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices."); return false; }
			}
			return true;
		}

		public Bounds bounds { get { return box; } set { box = value; } }

		public void Clear()
		{
			verts = new Vector3[0]; norms = new Vector3[0]; uvs = new Vector2[0]; uvs2 = new Vector2[0];
			tans = new Vector4[0]; cols = new Color[0];
			subMeshes = new List<int[]> { new int[0] };
			box = new Bounds();
		}

		public void RecalculateBounds()
		{
			if (verts.Length == 0) { box = new Bounds(); return; }
			Vector3 min = verts[0], max = verts[0];
			foreach (Vector3 v in verts)
			{
				min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
				max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
			}
			box = new Bounds((min + max) * 0.5f, max - min);
		}

		/// <summary>Each vertex gets the normalised sum of the faces that use it; clockwise faces point toward the viewer.</summary>
		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[verts.Length];
			foreach (int[] sub in subMeshes)
			{
				for (int i = 0; i + 2 < sub.Length; i += 3)
				{
					Vector3 face = Vector3.Cross(verts[sub[i + 1]] - verts[sub[i]], verts[sub[i + 2]] - verts[sub[i]]);
					n[sub[i]] += face; n[sub[i + 1]] += face; n[sub[i + 2]] += face;
				}
			}
			for (int i = 0; i < n.Length; i++) n[i].Normalize();
			norms = n;
		}

		internal override Object CloneObject()
		{
			Mesh copy = (Mesh)base.CloneObject();
			copy.subMeshes = new List<int[]>(subMeshes);
			return copy;
		}
	}

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;

		internal Material() { }
	}

	public class Renderer : Component
	{
		Material[] materials = new Material[0];

		public bool enabled = true;

		public Material sharedMaterial
		{
			get { return materials.Length > 0 ? materials[0] : null; }
			set { if (materials.Length == 0) materials = new Material[1]; materials[0] = value; }
		}
		public Material[] sharedMaterials
		{
			get { return (Material[])materials.Clone(); }
			set { materials = (Material[])value.Clone(); }
		}
		/// <summary>The renderer's own copy of its first material, made on first use.</summary>
		public Material material
		{
			get
			{
				Material m = sharedMaterial;
				if (m != null && !ownMaterial) { m = (Material)Instantiate(m); sharedMaterial = m; ownMaterial = true; }
				return m;
			}
			set { sharedMaterial = value; ownMaterial = true; }
		}
		bool ownMaterial;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	/// <summary>Stands in for the asset folder: no art ships, so each material is a blank one of that name.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.Name + ":" + path;
			Object asset;
			if (loaded.TryGetValue(key, out asset) && asset != null) return asset;
			if (systemTypeInstance != typeof(Material)) return null;
			asset = new Material();
			asset.name = path;
			loaded[key] = asset;
			return asset;
		}
		public static void UnloadUnusedAssets() { }
	}
}
