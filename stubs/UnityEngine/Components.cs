// Stand-in for the Unity engine (UnityEngine): cameras with their projections, physics (raycasts
// against box and sphere colliders), and rendering, audio, animation and particle components that
// keep their state only; GUI and Graphics draws of a frame are recorded.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f, farClipPlane = 1000;
		public float depth;
		public int cullingMask = -1;
		public Rect rect = new Rect(0, 0, 1, 1);
		public RenderTexture targetTexture;
		float fixedAspect = -1;
		Matrix4x4? customProjection;

		public static Camera main
		{
			get
			{
				foreach (Object o in Engine.ActiveObjectsOfType(typeof(Camera)))
					if (((Camera)o).tag == "MainCamera") return (Camera)o;
				return null;
			}
		}

		public Rect pixelRect
		{
			get
			{
				float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height;
				return new Rect(rect.x * w, rect.y * h, rect.width * w, rect.height * h);
			}
		}
		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }
		public float aspect { get { return fixedAspect > 0 ? fixedAspect : pixelWidth / pixelHeight; } set { fixedAspect = value; } }
		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (customProjection.HasValue) return customProjection.Value.Copy();
				if (orthographic) return Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane);
				return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
			}
			set { customProjection = value.Copy(); }
		}
		public void ResetProjectionMatrix() { customProjection = null; }

		// Half extents of the view at one unit in front of the camera (perspective) or in all (orthographic).
		Vector2 Half()
		{
			float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector2(h * aspect, h);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			Vector2 h = Half();
			float d = orthographic ? 1 : l.z;
			return new Vector3((l.x / d / h.x + 1) / 2, (l.y / d / h.y + 1) / 2, l.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			Rect r = pixelRect;
			return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 p)
		{
			Rect r = pixelRect;
			return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector2 h = Half();
			float d = orthographic ? 1 : v.z;
			Vector3 l = new Vector3((v.x * 2 - 1) * h.x * d, (v.y * 2 - 1) * h.y * d, v.z);
			return transform.position + transform.rotation * l;
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			if (orthographic) return new Ray(near, transform.forward);
			// Here a perspective ray starts at the camera's position, while Unity's starts on the
			// near plane; the direction is the same.
			return new Ray(transform.position, near - transform.position);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float d) { return origin + direction * d; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collision
	{
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Collision(Collider c) { collider = c; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		// As in Unity, a ray that starts inside a collider does not hit it.
		internal virtual bool Hit(Ray ray, out float d) { d = 0; return !bounds.Contains(ray.origin) && bounds.IntersectRay(ray, out d); }
		internal virtual bool Overlaps(Collider o) { return bounds.Intersects(o.bounds); }
	}

	/// <summary>
	/// Raycasts and overlaps test only the axis-aligned bounds below, so in this stub a rotated box
	/// is hit anywhere inside its larger world box, unlike Unity, which tests the oriented box.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		// World-space box around the rotated, scaled box.
		public override Bounds bounds
		{
			get
			{
				Vector3 e = Vector3.Scale(size, transform.lossyScale) * 0.5f;
				Quaternion q = transform.rotation;
				Vector3 ext = Abs(q * new Vector3(e.x, 0, 0)) + Abs(q * new Vector3(0, e.y, 0)) + Abs(q * new Vector3(0, 0, e.z));
				return new Bounds(transform.TransformPoint(center), ext * 2);
			}
		}
		static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
		public override Bounds bounds { get { float r = WorldRadius; return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r) * 2); } }
		internal override bool Hit(Ray ray, out float d)
		{
			Vector3 oc = ray.origin - transform.TransformPoint(center);
			float r = WorldRadius, b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - r * r, disc = b * b - c;
			d = 0;
			if (disc < 0) return false;
			float s = Mathf.Sqrt(disc);
			d = -b - s;
			return c > 0 && d >= 0;
		}
		internal override bool Overlaps(Collider o)
		{
			if (o is SphereCollider) { SphereCollider s = (SphereCollider)o; return (bounds.center - s.bounds.center).magnitude <= WorldRadius + s.WorldRadius; }
			return base.Overlaps(o);
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		// The nearest enabled collider of an active object on the mask that the ray meets within distance.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			float best = float.PositiveInfinity;
			foreach (Object o in Engine.ActiveObjectsOfType(typeof(Collider)))
			{
				Collider c = (Collider)o;
				float d;
				if (!c.enabled || ((1 << c.gameObject.layer) & layerMask) == 0 || !c.Hit(ray, out d) || d > distance || d >= best) continue;
				best = d;
				hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
			}
			return hit.collider != null;
		}
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, Mathf.Infinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask) { return Raycast(new Ray(origin, direction), out hit, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(new Ray(origin, direction), out hit, distance); }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}
	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int w, int h) { width = w; height = h; pixels = new Color[w * h]; }
		public void SetPixel(int x, int y, Color c) { pixels[y * width + x] = c; }
		/// <summary>
		/// Apply does nothing in this stub, so pixels are only stored, whereas Unity uploads them
		/// for rendering.
		/// </summary>
		public void Apply() { }
	}

	public enum RenderTextureFormat { ARGB32 }
	public class RenderTexture : Texture
	{
		public RenderTextureFormat format;
		public bool created { get; private set; }
		/// <summary>
		/// The depth argument is ignored here, unlike Unity, which keeps it as the texture's depth
		/// buffer bits.
		/// </summary>
		public RenderTexture(int w, int h, int depth, RenderTextureFormat format) { width = w; height = h; this.format = format; }
		public bool Create() { created = true; return true; }
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public Texture mainTexture;
		public Material() { name = "Material"; }
		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
			mainTexture = source.mainTexture;
		}
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string prop, Color c) { colors[prop] = c; }
		public Color GetColor(string prop) { Color c; return colors.TryGetValue(prop, out c) ? c : Color.white; }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
		public void SetTextureOffset(string prop, Vector2 v) { offsets[prop] = v; }
		public Vector2 GetTextureOffset(string prop) { Vector2 v; return offsets.TryGetValue(prop, out v) ? v : Vector2.zero; }
		public void SetTextureScale(string prop, Vector2 v) { scales[prop] = v; }
		public Vector2 GetTextureScale(string prop) { Vector2 v; return scales.TryGetValue(prop, out v) ? v : new Vector2(1, 1); }
	}

	// .material gives this renderer its own copy of the shared material on first use, as Unity does.
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
		bool ownMaterial;
		public Material material
		{
			get { if (!ownMaterial) { sharedMaterial = new Material(sharedMaterial); ownMaterial = true; } return sharedMaterial; }
			set { sharedMaterial = value; ownMaterial = true; }
		}
		/// <summary>
		/// This stub keeps a single material: the getter always returns one element and the setter
		/// keeps only the first, unlike Unity, which holds every material slot.
		/// </summary>
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
		/// <summary>
		/// The bounds here are the object's scale centred on its position, not the bounds of a mesh
		/// as in Unity.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public enum EventType { Repaint }
	public class Event
	{
		public static Event current;
		public EventType type;
	}

	public static class GUI
	{
		internal static List<string> draws = new List<string>();
		public static void DrawTexture(Rect r, Texture t) { draws.Add("DrawTexture " + r); }
		public static void Label(Rect r, string text) { draws.Add("Label " + r + " " + text); }
		public static IEnumerable<string> Draws { get { return draws; } }
	}

	public static class Graphics
	{
		internal static List<string> draws = new List<string>();
		public static void DrawTexture(Rect r, Texture t) { draws.Add("DrawTexture " + r + " " + (t != null ? t.name : "")); }
		public static IEnumerable<string> Draws { get { return draws; } }
	}

	public static class RenderSettings
	{
		public static Color fogColor, ambientLight;
		public static float fogDensity;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, playOnAwake = true;
		public bool isPlaying { get; private set; }
		void Awake() { if (playOnAwake && clip != null) isPlaying = true; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class AnimationState
	{
		public string name;
		public bool enabled;
		public float time, speed = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing { get; private set; }
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool isPlaying { get { return playing != null; } }
		public bool Play() { return Play("default"); }
		/// <summary>
		/// Any name gets a state and returns true in this stub, unlike Unity, which returns false
		/// when there is no clip of that name.
		/// </summary>
		public bool Play(string name) { playing = name; this[name].enabled = true; this[name].time = 0; return true; }
		/// <summary>
		/// The fade length is ignored here, so the switch happens at once instead of blending over
		/// time as in Unity.
		/// </summary>
		public void CrossFade(string name, float fade) { Play(name); }
		public void Stop() { playing = null; }
	}

	public class Animator : Behaviour
	{
		public List<string> triggers = new List<string>();
		/// <summary>
		/// Triggers only pile up in this list and are never consumed, unlike Unity, where a
		/// transition resets them.
		/// </summary>
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

}
