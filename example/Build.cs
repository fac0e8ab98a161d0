// The host's building blocks: objects, components, colliders, cameras and texts made in code, as
// the editor would have saved them in a scene or prefab. Art is blank.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Example
{
	public static class Build
	{
		/// <summary>
		/// Creates the object, parents it only when a parent is given, then sets localPosition. The
		/// position is set after parenting, so x, y, z are relative to the parent: Obj("A", p, 0,
		/// 1, 0) sits one unit above p. Without a parent they are world coordinates.
		/// </summary>
		public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		/// <summary>
		/// Forwards to the Transform overload, and a null GameObject becomes a null Transform,
		/// which leaves the object at the root. A bare null matches both overloads, so callers that
		/// want no parent cast it to Transform, as the scenes do.
		/// </summary>
		public static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
		{
			return Obj(name, parent != null ? parent.transform : null, x, y, z);
		}

		/// <summary>
		/// The setter runs on the new component before it is returned, so fields are filled in the
		/// same expression. Unity runs Awake inside AddComponent on an active object, so Awake
		/// still sees the default values and not those the setter assigns.
		/// </summary>
		public static T Add<T>(this GameObject go, Action<T> set = null) where T : Component
		{
			T c = go.AddComponent<T>();
			if (set != null) set(c);
			return c;
		}

		/// <summary>
		/// Each of these one-line helpers returns the same object so calls can chain. Turn sets
		/// local Euler angles in degrees.
		/// </summary>
		public static GameObject Tag(this GameObject go, string tag) { go.tag = tag; return go; }
		public static GameObject Layer(this GameObject go, int layer) { go.layer = layer; return go; }
		public static GameObject Off(this GameObject go) { go.SetActive(false); return go; }
		public static GameObject Turn(this GameObject go, float x, float y, float z) { go.transform.localEulerAngles = new Vector3(x, y, z); return go; }
		public static GameObject Scale(this GameObject go, float x, float y, float z) { go.transform.localScale = new Vector3(x, y, z); return go; }

		/// <summary>
		/// With no arguments this gives a solid unit box. The trigger flag and the three sizes are
		/// applied together in the setter.
		/// </summary>
		public static GameObject Box(this GameObject go, float x = 1, float y = 1, float z = 1, bool trigger = false)
		{
			go.Add<BoxCollider>(b => { b.size = new Vector3(x, y, z); b.isTrigger = trigger; });
			return go;
		}

		/// <summary>
		/// Adds only a MeshRenderer, with no mesh filter and no material assigned here.
		/// </summary>
		public static GameObject Shape(this GameObject go)
		{
			go.Add<MeshRenderer>();
			return go;
		}

		/// <summary>
		/// The renderer is added first, and then the TextMesh with the given text. The TextMesh is
		/// returned rather than the object, so chains that need the object go through .gameObject,
		/// as the scenes do.
		/// </summary>
		public static TextMesh Text(this GameObject go, string text = "")
		{
			go.Shape();
			return go.Add<TextMesh>(t => t.text = text);
		}

		/// <summary>
		/// depth orders this camera among the others. orthographicSize is stored either way but
		/// only takes effect when ortho is true.
		/// </summary>
		public static Camera Cam(this GameObject go, float depth = 0, bool ortho = false, float size = 5)
		{
			return go.Add<Camera>(c => { c.depth = depth; c.orthographic = ortho; c.orthographicSize = size; });
		}

		/// <summary>
		/// Makes a new child object named name under parent. playOnAwake is off, so the source
		/// stays silent until something plays it.
		/// </summary>
		public static AudioSource Sound(GameObject parent, string name, bool loop = false)
		{
			return Obj(name, parent).Add<AudioSource>(a => { a.loop = loop; a.playOnAwake = false; });
		}

		public static Material Mat(string name) { return new Material { name = name }; }

		/// <summary>
		/// Loads by Resources path and casts to GameObject. An asset of another type makes the cast
		/// throw, and a path that loads nothing yields null.
		/// </summary>
		public static GameObject Prefab(string path) { return (GameObject)Resources.Load(path); }

		// A prefab the game loads by name or holds in a field: built once, outside the scene.
		public static void Asset(string path, Func<Object> build) { Host.AddPrefab(path, build); }

		/// <summary>
		/// Instantiates a copy of the loaded prefab and reparents it only when a parent is given. A
		/// path that loads nothing hands null to Instantiate, which throws.
		/// </summary>
		public static GameObject Spawn(string path, Transform parent = null)
		{
			GameObject go = (GameObject)Object.Instantiate(Prefab(path));
			if (parent != null) go.transform.parent = parent;
			return go;
		}
	}
}
