// Stands in for the engine: objects, the scene's game objects, their components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Base of everything the scene and the assets hold. A destroyed object equals null.</summary>
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		/// <summary>A copy of an asset; meshes and textures get their own arrays.</summary>
		public static Object Instantiate(Object original)
		{
			// The copy keeps the name unchanged and shares its source's component list. Unity adds
			// "(Clone)" to the name and gives a cloned game object its own components.
			return original.CloneObject();
		}
		internal virtual Object CloneObject()
		{
			Object copy = (Object)MemberwiseClone();
			copy.destroyed = false;
			return copy;
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj != null) obj.DestroyObject();
		}
		internal virtual void DestroyObject() { destroyed = true; }

		/// <summary>The live components (or game objects) of the type on active objects, as an array of that type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in GameObject.all)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c)) found.Add(c);
				}
			}
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result[i] = found[i];
			return result;
		}

		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public enum PrimitiveType { Cube = 3 }

	public sealed class GameObject : Object
	{
		/// <summary>Every game object of the scene that is not destroyed.</summary>
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool activeSelfFlag = true;

		public int layer;
		/// <summary>
		/// Any string is accepted here; Unity throws when a tag is not defined.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			all.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeSelfFlag; } set { activeSelfFlag = value; } }
		public void SetActive(bool value) { activeSelfFlag = value; }
		public void SetActiveRecursively(bool value)
		{
			activeSelfFlag = value;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(value);
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type)
		{
			return components.FindAll(type.IsInstanceOfType).ToArray();
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type) return c;
			return null;
		}
		/// <summary>Components of the type on this object and its active descendants, depth first.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			CollectInChildren(type, found);
			return found.ToArray();
		}
		void CollectInChildren(Type type, List<Component> found)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components) if (type.IsInstanceOfType(c)) found.Add(c);
			foreach (Transform child in transform.children) child.gameObject.CollectInChildren(type, found);
		}

		/// <summary>
		/// The first active object of that name; a name with slashes is a path of names down the
		/// hierarchy, starting at any object that has the first name.
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach (GameObject go in all)
			{
				if (go.name != parts[0] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				for (int i = 1; i < parts.Length && t != null; i++)
				{
					Transform next = null;
					foreach (Transform child in t.children) if (child.name == parts[i]) { next = child; break; }
					t = next;
				}
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		/// <summary>
		/// Calls the named method, public or not, on every script of this object that has it. An
		/// exception in a script is logged, as the engine logs it, and the next script goes on.
		/// </summary>
		public void SendMessage(string methodName)
		{
			// A message that no script has is silently dropped here, while Unity's default logs an
			// error.
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (!(c is MonoBehaviour) || m == null) continue;
				try { m.Invoke(c, null); }
				catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			}
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			Mesh mesh = new Mesh();
			Vector3[] v = new Vector3[8];
			for (int i = 0; i < 8; i++) v[i] = new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f);
			mesh.vertices = v;
			mesh.triangles = new int[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
			mesh.RecalculateNormals();
			go.AddComponent<MeshFilter>().sharedMesh = mesh;
			go.AddComponent<MeshRenderer>();
			// Unity gives a primitive cube a BoxCollider and 24 vertices with UVs; this stub gives
			// 8 vertices, no UVs and a MeshCollider.
			go.AddComponent<MeshCollider>().sharedMesh = mesh;
			return go;
		}

		internal override void DestroyObject()
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyObject();
			transform.parent = null;
			foreach (Component c in components) c.destroyed = true;
			all.Remove(this);
			destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }

		internal override void DestroyObject()
		{
			// Destroying a Transform is silently ignored here, whereas Unity logs an error.
			if (this is Transform) return;
			gameObject.components.Remove(this);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	/// <summary>
	/// Position, rotation and scale relative to the parent. Setting the parent keeps the world
	/// position and rotation. Enumerating walks the children by index, so a child removed during
	/// the walk moves the next one into its place.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
		}
		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = lossyScale;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				rotation = rot;
				position = pos;
				if (value != null)
				{
					Vector3 ps = value.lossyScale;
					localScl = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
				}
				else localScl = scale;
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = localPos + localRot * Vector3.Scale(localScl, p);
			return parentTransform == null ? q : parentTransform.TransformPoint(q);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
			q = Quaternion.Inverse(localRot) * (q - localPos);
			return new Vector3(q.x / localScl.x, q.y / localScl.y, q.z / localScl.z);
		}

		public IEnumerator GetEnumerator() { return new ChildEnumerator(this); }

		class ChildEnumerator : IEnumerator
		{
			readonly Transform owner;
			int index = -1;
			public ChildEnumerator(Transform owner) { this.owner = owner; }
			public object Current { get { return owner.GetChild(index); } }
			public bool MoveNext() { return ++index < owner.childCount; }
			public void Reset() { index = -1; }
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in (Camera[])FindObjectsOfType(typeof(Camera)))
				{
					if (c.enabled && c.tag == "MainCamera") return c;
				}
				return null;
			}
		}
	}
}
