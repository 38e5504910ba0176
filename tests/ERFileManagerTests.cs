using System.IO;
using System.Linq;
using EasyRoads3D;
using UnityEngine;
using Xunit;

namespace Roads.Tests
{
	public class ERFileManagerTests : TestWorkDir
	{
		[Fact]
		public void TextureGoesThroughARealPngFile()
		{
			Texture2D tex = new Texture2D(3, 2, TextureFormat.ARGB32, false);
			tex.SetPixel(0, 0, new Color(1, 0, 0, 1));
			tex.SetPixel(2, 1, new Color(0, 0, 1, 0.2f));
			ERFileManager.texToDFile("map.png", tex);
			// The first four bytes are the PNG signature, so the texture was encoded as PNG and
			// not written as raw pixels.
			Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes("map.png").Take(4).ToArray());
			// The loaded image keeps the file's own 3x2 size; the 1, 1 passed here does not resize
			// it.
			Texture2D back = ERFileManager.dFileToTex("map.png", 1, 1);
			Assert.Equal(3, back.width);
			Assert.Equal(2, back.height);
			Assert.Equal(1f, back.GetPixel(0, 0).r);
			// Alpha 0.2 is stored as an 8-bit value, 51 of 255, so it is compared to four places.
			Assert.Equal(51f / 255f, back.GetPixel(2, 1).a, 4);
		}

		[Fact]
		public void PointCountIsWrittenAndReadBackAndIsZeroBeforeAnyWrite()
		{
			ERFileManager fm = new ERFileManager();
			Directory.CreateDirectory("road1");
			fm.totalptsFileWrite("42", "road1", "ignored");
			// The read finds the count with a different third argument, so only the folder picks
			// the file.
			Assert.Equal(42, fm.totalptsFileRead("road1", "other"));
			Directory.CreateDirectory("road2");
			// A folder where nothing was written reads as zero.
			Assert.Equal(0, fm.totalptsFileRead("road2", "other"));
		}

		[Fact]
		public void WriteFilePutsTheTextUnderTheDataFolder()
		{
			Directory.CreateDirectory(Data + "Road_Network");
			ERFileManager.writeFile("v 1 2 3", "Road_Network", "net");
			Assert.Equal("v 1 2 3", File.ReadAllText(Data + "Road_Network/net.obj").Trim());
		}

		[Fact]
		public void SaveRoadObjectWritesTheMeshAsObj()
		{
			Directory.CreateDirectory(Data + "out");
			GameObject go = new GameObject("quad");
			Mesh mesh = new Mesh();
			mesh.vertices = new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 1), new Vector3(1, 0, 0), new Vector3(1, 0, 1) };
			mesh.uv = new[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 0), new Vector2(1, 1) };
			mesh.triangles = new[] { 0, 1, 2, 2, 1, 3 };
			mesh.RecalculateNormals();
			go.AddComponent<MeshFilter>().sharedMesh = mesh;
			go.AddComponent<MeshRenderer>();
			ERFileManager.saveRoadObject(0, go, "out", new ODManager());
			string[] lines = File.ReadAllLines(Data + "out/quad.obj");
			Assert.Equal(4, lines.Count(l => l.StartsWith("v ")));
			Assert.Equal(4, lines.Count(l => l.StartsWith("vt ")));
			// OBJ vertices are written x, z, y, so (1, 0, 1) becomes "v 1 1 0".
			Assert.Contains("v 1 1 0", lines);
			// Indices are one-based and the first two corners of each triangle swap: triangle
			// 0,1,2 is written as f 2 1 3.
			Assert.Equal(new[] { "f 2/2/2 1/1/1 3/3/3", "f 2/2/2 3/3/3 4/4/4" }, lines.Where(l => l.StartsWith("f ")));
			Object.DestroyImmediate(go);
		}
	}
}
