using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using EasyRoads3D;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// The editor's part: builds the scene the road scripts work in, as the engine's editor
	/// would hold it.
	/// </summary>
	public static class Scene
	{
		/// <summary>One marker a line, "x y z".</summary>
		public static Vector3[] ReadMarkers(string path)
		{
			List<Vector3> markers = new List<Vector3>();
			foreach (string line in File.ReadAllLines(path))
			{
				string[] v = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (v.Length < 3) continue;
				markers.Add(new Vector3(float.Parse(v[0], CultureInfo.InvariantCulture), float.Parse(v[1], CultureInfo.InvariantCulture), float.Parse(v[2], CultureInfo.InvariantCulture)));
			}
			return markers.ToArray();
		}

		/// <summary>
		/// A 200 by 200 terrain, 50 high, with a gentle slope; three texture layers with the
		/// first everywhere, one grass layer of density 1 everywhere, and a row of trees. It
		/// carries its backup identity, has its backup folder, and is registered with the road
		/// builders.
		/// </summary>
		public static Terrain BuildTerrain()
		{
			TerrainData data = new TerrainData();
			data.heightmapResolution = 129;
			data.size = new Vector3(200f, 50f, 200f);
			float[,] heights = new float[129, 129];
			for (int z = 0; z < 129; z++) for (int x = 0; x < 129; x++) heights[z, x] = 0.1f + 0.02f * x / 128f;
			data.SetHeights(0, 0, heights);
			data.alphamapResolution = 64;
			string[] layers = { "grass", "rock", "dirt" };
			SplatPrototype[] splats = new SplatPrototype[layers.Length];
			for (int i = 0; i < layers.Length; i++)
			{
				splats[i] = new SplatPrototype();
				splats[i].texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
				splats[i].texture.name = layers[i];
			}
			data.splatPrototypes = splats;
			data.detailPrototypes = new[] { new DetailPrototype() };
			data.SetDetailResolution(64, 8);
			int[,] grass = new int[64, 64];
			for (int z = 0; z < 64; z++) for (int x = 0; x < 64; x++) grass[z, x] = 1;
			data.SetDetailLayer(0, 0, 0, grass);
			TreePrototype tree = new TreePrototype();
			tree.prefab = new GameObject("Tree");
			data.treePrototypes = new[] { tree };
			TreeInstance[] trees = new TreeInstance[10];
			for (int i = 0; i < trees.Length; i++)
			{
				trees[i].position = new Vector3(0.1f * i + 0.05f, 0f, 0.28f);
				trees[i].widthScale = 1f;
				trees[i].heightScale = 1f;
				trees[i].color = Color.white;
				trees[i].lightmapColor = Color.white;
			}
			data.treeInstances = trees;

			GameObject go = new GameObject("Terrain");
			Terrain terrain = go.AddComponent<Terrain>();
			terrain.terrainData = data;
			go.AddComponent<EasyRoads3DTerrainID>().terrainid = "terrain1";
			Directory.CreateDirectory(Directory.GetCurrentDirectory() + "/" + typeof(Terrains).Namespace + "/terrain1");
			Terrains entry = new Terrains();
			entry.terrain = terrain;
			entry.id = "terrain1";
			OCQDDQOCOO.terrainList.Add(entry);
			return terrain;
		}

		/// <summary>The road network's root object, under the name the intersection controller looks up.</summary>
		public static ER3DControllerScript BuildNetwork()
		{
			return new GameObject(typeof(ER3DControllerScript).Namespace + " Road Network").AddComponent<ER3DControllerScript>();
		}

		/// <summary>
		/// A road under the network: its script, a "road" child with a mesh filter and renderer,
		/// and a "Markers" child holding one marker a position, each with its surface child. The
		/// road is not started.
		/// </summary>
		public static RoadObjectScript BuildRoad(string name, Vector3[] markers, ER3DControllerScript network)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = network.transform;
			RoadObjectScript road = go.AddComponent<RoadObjectScript>();
			GameObject mesh = new GameObject("road");
			mesh.AddComponent<MeshFilter>();
			mesh.AddComponent<MeshRenderer>();
			mesh.transform.parent = go.transform;
			GameObject markerParent = new GameObject("Markers");
			markerParent.transform.parent = go.transform;
			Mesh cage = new Mesh();
			cage.vertices = markers;
			markerParent.AddComponent<MeshFilter>().sharedMesh = cage;
			for (int i = 0; i < markers.Length; i++)
			{
				GameObject marker = new GameObject("Marker" + (i + 1).ToString("0000"));
				marker.AddComponent<MeshRenderer>();
				marker.AddComponent<MarkerScript>();
				marker.transform.position = markers[i];
				marker.transform.parent = markerParent.transform;
				GameObject surface = GameObject.CreatePrimitive(PrimitiveType.Cube);
				surface.name = "surface";
				surface.transform.position = markers[i];
				surface.transform.parent = marker.transform;
			}
			return road;
		}
	}
}
