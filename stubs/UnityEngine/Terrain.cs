// Stands in for the engine: terrains with a heightmap, texture layers, detail layers and trees,
// and physics raycasts against mesh colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Terrain : Behaviour
	{
		public TerrainData terrainData;

		/// <summary>The first terrain on an active object.</summary>
		public static Terrain activeTerrain
		{
			get
			{
				foreach (Terrain t in (Terrain[])FindObjectsOfType(typeof(Terrain))) if (t.enabled) return t;
				return null;
			}
		}

		/// <summary>The height of the heightmap under the world position, above the terrain's own height.</summary>
		public float SampleHeight(Vector3 worldPosition)
		{
			Vector3 local = worldPosition - transform.position;
			return terrainData.Interpolated(local.x / terrainData.size.x, local.z / terrainData.size.z);
		}
	}

	public struct TreeInstance
	{
		/// <summary>Position in the terrain, each axis 0..1.</summary>
		public Vector3 position;
		public float widthScale;
		public float heightScale;
		public Color color;
		public Color lightmapColor;
		public int prototypeIndex;
	}

	public class TreePrototype
	{
		public GameObject prefab;
	}

	public class DetailPrototype
	{
	}

	public class SplatPrototype
	{
		public Texture2D texture;
	}

	/// <summary>
	/// Heights are [z, x] in 0..1 of size.y over heightmapResolution squared samples; alphamaps
	/// are [z, x, layer], one layer a splat prototype; detail layers are [z, x] counts.
	/// </summary>
	public class TerrainData : Object
	{
		Vector3 terrainSize = new Vector3(1000f, 600f, 1000f);
		float[,] heights = new float[33, 33];
		int alphaRes = 16;
		float[,,] alphas = new float[16, 16, 0];
		SplatPrototype[] splats = new SplatPrototype[0];
		DetailPrototype[] details = new DetailPrototype[0];
		int detailRes = 16;
		List<int[,]> detailLayers = new List<int[,]>();
		TreeInstance[] trees = new TreeInstance[0];

		public TreePrototype[] treePrototypes = new TreePrototype[0];

		public Vector3 size { get { return terrainSize; } set { terrainSize = value; } }

		public int heightmapResolution
		{
			get { return heights.GetLength(0); }
			// Any value is taken as it stands; the engine keeps the resolution to a power of two
			// plus one.
			set { heights = new float[value, value]; }
		}
		public int heightmapWidth { get { return heights.GetLength(1); } }
		public int heightmapHeight { get { return heights.GetLength(0); } }

		public float[,] GetHeights(int xBase, int yBase, int width, int height)
		{
			float[,] result = new float[height, width];
			for (int z = 0; z < height; z++) for (int x = 0; x < width; x++) result[z, x] = heights[yBase + z, xBase + x];
			return result;
		}
		/// <summary>Heights are clamped to 0..1.</summary>
		public void SetHeights(int xBase, int yBase, float[,] values)
		{
			for (int z = 0; z < values.GetLength(0); z++)
				for (int x = 0; x < values.GetLength(1); x++)
					heights[yBase + z, xBase + x] = Mathf.Clamp01(values[z, x]);
		}
		/// <summary>World height above the terrain at the normalised position, bilinear between samples.</summary>
		internal float Interpolated(float u, float v)
		{
			int res = heightmapResolution;
			float fx = Mathf.Clamp01(u) * (res - 1);
			float fz = Mathf.Clamp01(v) * (res - 1);
			int x0 = Math.Min((int)fx, res - 2), z0 = Math.Min((int)fz, res - 2);
			float tx = fx - x0, tz = fz - z0;
			float a = heights[z0, x0] + (heights[z0, x0 + 1] - heights[z0, x0]) * tx;
			float b = heights[z0 + 1, x0] + (heights[z0 + 1, x0 + 1] - heights[z0 + 1, x0]) * tx;
			return (a + (b - a) * tz) * terrainSize.y;
		}

		public int alphamapResolution
		{
			get { return alphaRes; }
			set { alphaRes = value; ResetAlphamaps(); }
		}
		public int alphamapWidth { get { return alphaRes; } }
		public int alphamapHeight { get { return alphaRes; } }
		public int alphamapLayers { get { return splats.Length; } }
		/// <summary>Setting the layers starts every cell fully on the first layer.</summary>
		public SplatPrototype[] splatPrototypes
		{
			get { return (SplatPrototype[])splats.Clone(); }
			set { splats = (SplatPrototype[])value.Clone(); ResetAlphamaps(); }
		}
		void ResetAlphamaps()
		{
			alphas = new float[alphaRes, alphaRes, splats.Length];
			if (splats.Length > 0) for (int z = 0; z < alphaRes; z++) for (int x = 0; x < alphaRes; x++) alphas[z, x, 0] = 1f;
		}
		public float[,,] GetAlphamaps(int x, int y, int width, int height)
		{
			int layers = splats.Length;
			float[,,] result = new float[height, width, layers];
			for (int z = 0; z < height; z++) for (int i = 0; i < width; i++) for (int l = 0; l < layers; l++) result[z, i, l] = alphas[y + z, x + i, l];
			return result;
		}
		public void SetAlphamaps(int x, int y, float[,,] map)
		{
			for (int z = 0; z < map.GetLength(0); z++)
				for (int i = 0; i < map.GetLength(1); i++)
					for (int l = 0; l < map.GetLength(2); l++) alphas[y + z, x + i, l] = map[z, i, l];
		}

		public int detailResolution { get { return detailRes; } }
		public void SetDetailResolution(int detailResolution, int resolutionPerPatch)
		{
			// resolutionPerPatch is ignored here; the engine uses it to split the detail map into
			// patches.
			detailRes = detailResolution;
			ResetDetails();
		}
		public DetailPrototype[] detailPrototypes
		{
			get { return (DetailPrototype[])details.Clone(); }
			set { details = (DetailPrototype[])value.Clone(); ResetDetails(); }
		}
		void ResetDetails()
		{
			detailLayers.Clear();
			for (int i = 0; i < details.Length; i++) detailLayers.Add(new int[detailRes, detailRes]);
		}
		public int[,] GetDetailLayer(int xBase, int yBase, int width, int height, int layer)
		{
			int[,] result = new int[height, width];
			for (int z = 0; z < height; z++) for (int x = 0; x < width; x++) result[z, x] = detailLayers[layer][yBase + z, xBase + x];
			return result;
		}
		public void SetDetailLayer(int xBase, int yBase, int layer, int[,] values)
		{
			for (int z = 0; z < values.GetLength(0); z++)
				for (int x = 0; x < values.GetLength(1); x++) detailLayers[layer][yBase + z, xBase + x] = values[z, x];
		}

		public TreeInstance[] treeInstances
		{
			get { return (TreeInstance[])trees.Clone(); }
			set { trees = (TreeInstance[])value.Clone(); }
		}
	}

	public struct LayerMask
	{
		int mask;
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int i) { LayerMask m; m.mask = i; return m; }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public int triangleIndex;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;

		/// <summary>Casts against this collider alone, whatever its layer.</summary>
		public virtual bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			// Other collider kinds never report a hit in this stub; the engine casts against each
			// collider's own shape.
			hitInfo = new RaycastHit();
			return false;
		}
	}

	/// <summary>Rays hit a triangle only from its front, the side its clockwise winding faces, as the engine's mesh colliders do.</summary>
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;

		public override bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			if (sharedMesh == null) return false;
			// The ray is taken into the mesh's space, where distances along it stay those of the world.
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			if (!HitsBox(o, d, sharedMesh.bounds, maxDistance)) return false;
			Vector3[] v = sharedMesh.verts;
			bool hit = false;
			float best = maxDistance;
			foreach (int[] t in sharedMesh.subMeshes)
			{
				for (int i = 0; i + 2 < t.Length; i += 3)
				{
					float dist;
					if (!RayTriangle(o, d, v[t[i]], v[t[i + 1]], v[t[i + 2]], out dist) || dist > best) continue;
					best = dist;
					hit = true;
					hitInfo.distance = dist;
					hitInfo.point = ray.origin + ray.direction * dist;
					hitInfo.normal = (transform.rotation * Vector3.Cross(v[t[i + 1]] - v[t[i]], v[t[i + 2]] - v[t[i]])).normalized;
					hitInfo.triangleIndex = i / 3;
					hitInfo.collider = this;
				}
			}
			return hit;
		}

		static bool HitsBox(Vector3 o, Vector3 d, Bounds box, float maxDistance)
		{
			float near = 0f, far = maxDistance;
			float[] origin = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z };
			float[] min = { box.min.x, box.min.y, box.min.z }, max = { box.max.x, box.max.y, box.max.z };
			for (int axis = 0; axis < 3; axis++)
			{
				if (Math.Abs(dir[axis]) < 1e-12f)
				{
					if (origin[axis] < min[axis] || origin[axis] > max[axis]) return false;
					continue;
				}
				float t1 = (min[axis] - origin[axis]) / dir[axis], t2 = (max[axis] - origin[axis]) / dir[axis];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far + 1e-4f) return false;
			}
			return true;
		}

		static bool RayTriangle(Vector3 origin, Vector3 direction, Vector3 a, Vector3 b, Vector3 c, out float distance)
		{
			distance = 0f;
			Vector3 e1 = b - a, e2 = c - a;
			Vector3 p = Vector3.Cross(direction, e2);
			float det = Vector3.Dot(e1, p);
			if (det < 1e-9f) return false;
			Vector3 s = origin - a;
			float u = Vector3.Dot(s, p) / det;
			if (u < 0f || u > 1f) return false;
			Vector3 q = Vector3.Cross(s, e1);
			float w = Vector3.Dot(direction, q) / det;
			if (w < 0f || u + w > 1f) return false;
			distance = Vector3.Dot(e2, q) / det;
			return distance >= 0f;
		}
	}

	public static class Physics
	{
		/// <summary>The nearest hit on enabled colliders of active objects whose layer is in the mask.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Ray ray = new Ray(origin, direction);
			bool hit = false;
			foreach (Collider c in (Collider[])Object.FindObjectsOfType(typeof(Collider)))
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				RaycastHit h;
				if (c.Raycast(ray, out h, maxDistance) && (!hit || h.distance < hitInfo.distance))
				{
					hitInfo = h;
					hit = true;
				}
			}
			return hit;
		}
	}
}
