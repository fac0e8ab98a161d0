// Stand-in for the Unity engine (UnityEngine): the player loop that Unity runs behind the scripts —
// object registry, lifecycle calls by reflection, messages, coroutines, Instantiate, Destroy, scene
// loading, trigger/collision messages and mouse messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		static List<GameObject> objects = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
		static List<Object> pendingDestroys = new List<Object>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static HashSet<long> touching = new HashSet<long>();
		internal static int deferAwake;
		internal static List<GameObject> deferred = new List<GameObject>();
		internal static int buildingAsset;
		internal static string pendingScene;
		internal static AsyncOperation pendingOp;
		static GameObject mouseTarget;
		const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static void Reset()
		{
			objects.Clear(); coroutines.Clear(); timedDestroys.Clear(); pendingDestroys.Clear(); touching.Clear();
			deferred.Clear(); deferAwake = 0; buildingAsset = 0; pendingScene = null; pendingOp = null; mouseTarget = null;
		}

		internal static void Register(GameObject go)
		{
			if (buildingAsset > 0) { go.isAsset = true; return; }
			objects.Add(go);
			if (deferAwake > 0) deferred.Add(go);
		}

		internal static List<GameObject> Objects() { return objects.FindAll(o => !o.destroyed); }
		internal static List<GameObject> Roots() { return objects.FindAll(o => !o.destroyed && o.transform.parent == null); }

		internal static List<Object> ActiveObjectsOfType(Type t)
		{
			List<Object> list = new List<Object>();
			foreach (GameObject go in Objects())
			{
				if (!go.activeInHierarchy) continue;
				if (t.IsInstanceOfType(go)) list.Add(go);
				foreach (Component c in go.components)
					if (!c.destroyed && t.IsInstanceOfType(c) && (!(c is Behaviour) || ((Behaviour)c).enabled)) list.Add(c);
			}
			return list;
		}

		internal static void Walk(Transform t, Action<Transform> f)
		{
			f(t);
			foreach (Transform c in t.children.ToArray()) Walk(c, f);
		}

		// ---- lifecycle ----

		internal static MethodInfo FindMethod(Type t, string name, object value)
		{
			string key = t.FullName + ":" + name + ":" + (value == null ? "" : value.GetType().FullName);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type k = t; k != null && found == null; k = k.BaseType)
				foreach (MethodInfo m in k.GetMethods(Inst | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) { found = m; break; }
					if (ps.Length == 0 && found == null) found = m;
				}
			methods[key] = found;
			return found;
		}

		internal static object Call(Component c, string name, object value = null)
		{
			MethodInfo m = FindMethod(c.GetType(), name, value);
			if (m == null) return null;
			try
			{
				object r = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : new object[0]);
				if (r is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, (IEnumerator)r);
				return r;
			}
			catch (TargetInvocationException e) { Host.Errors.Add(e.InnerException); Debug.LogException(e.InnerException); }
			return null;
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

		static void Wake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.destroyed || !b.gameObject.activeInHierarchy) return;
			if (!b.awoken) { b.awoken = true; SerializedDefaults(b); Call(b, "Awake"); }
			if (b.enabled && !b.enableCalled && Live(b)) { b.enableCalled = true; Call(b, "OnEnable"); }
		}

		static void Sleep(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || !b.enableCalled) return;
			b.enableCalled = false;
			Call(b, "OnDisable");
		}

		internal static void Added(Component c)
		{
			if (c.gameObject.isAsset || deferAwake > 0) return;
			Wake(c);
		}

		internal static void WakeTree(GameObject root)
		{
			if (!root.activeInHierarchy) return;
			Walk(root.transform, t => { foreach (Component c in t.gameObject.components.ToArray()) Wake(c); });
		}

		internal static void ActiveChanged(GameObject go, bool was)
		{
			if (go.isAsset || deferAwake > 0) return;
			bool now = go.activeInHierarchy;
			if (now == was) return;
			if (now) WakeTree(go);
			else Walk(go.transform, t => { foreach (Component c in t.gameObject.components.ToArray()) Sleep(c); });
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.gameObject == null || b.gameObject.isAsset || deferAwake > 0) return;
			if (b.enabled) Wake(b); else Sleep(b);
		}

		// Runs Awake/OnEnable for what was built while awakening was held back (a scene being built).
		internal static void EndDefer()
		{
			if (--deferAwake > 0) return;
			List<GameObject> list = new List<GameObject>(deferred);
			deferred.Clear();
			foreach (GameObject go in list)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) Wake(c);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && !c.destroyed && ((MonoBehaviour)c).enabled) list.Add((MonoBehaviour)c);
			return list;
		}

		internal static void Phase(string name)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!Live(b) || !b.enabled) continue;
				if (name == "Start") { if (b.started || !b.awoken) continue; b.started = true; }
				else if (!b.started) continue;
				Call(b, name);
			}
		}

		// ---- messages ----

		internal static bool Send(GameObject go, string method, object value, SendMessageOptions options)
		{
			bool found = false;
			if (go.activeInHierarchy)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && FindMethod(c.GetType(), method, value) != null)
					{
						found = true;
						Call(c, method, value);
					}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
			return found;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner };
			if (routine == null) { c.done = true; return c; }
			c.stack.Push(routine);
			Advance(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			c.frame = Time.frameCount;
			c.waiting = null;
			c.resumeAt = 0;
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Host.Errors.Add(e); Debug.LogException(e); c.done = true; return; }
				if (!more) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				// Any other yielded value, null included, resumes only after Update of the next
				// frame, because StepCoroutines is the one place that resumes a waiting coroutine.
				// Unity resumes a WaitForEndOfFrame at the end of the same frame and a
				// WaitForFixedUpdate after FixedUpdate.
				if (y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is Coroutine || y is AsyncOperation || y is WWW) c.waiting = y;
				return;
			}
			c.done = true;
		}

		static bool Ready(object w)
		{
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is WWW) return ((WWW)w).isDone;
			return true;
		}

		static void StepCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (c.frame >= Time.frameCount || Time.time < c.resumeAt || !Ready(c.waiting)) continue;
				Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			deferAwake++;
			GameObject copy;
			try
			{
				copy = CloneTree(src, null, map);
				foreach (KeyValuePair<object, object> kv in new List<KeyValuePair<object, object>>(map))
					if (kv.Key is Component) CopyFields((Component)kv.Key, (Component)kv.Value, map);
				copy.name = src.name + "(Clone)";
				if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
				else { copy.transform.position = src.transform.position; copy.transform.rotation = src.transform.rotation; }
			}
			finally { deferAwake--; }
			if (deferAwake == 0) { deferred.RemoveAll(g => g.transform.root == copy.transform); if (!copy.isAsset) WakeTree(copy); }
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag; go.layer = src.layer; go.active = src.active;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null) { parent.children.Add(go.transform); SetParentRaw(go.transform, parent); }
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform ch in src.transform.children) CloneTree(ch.gameObject, go.transform, map);
			return go;
		}

		static readonly FieldInfo parentField = typeof(Transform).GetField("parentT", Inst);
		static void SetParentRaw(Transform t, Transform p) { parentField.SetValue(t, p); }

		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			if (src is Transform) return;
			if (src is Behaviour) ((Behaviour)dst).enabled = ((Behaviour)src).enabled;
			bool engineType = !(src is MonoBehaviour);
			for (Type t = src.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Inst | BindingFlags.DeclaredOnly))
				{
					if (!(engineType ? !f.IsLiteral : Serialized(f))) continue;
					object v = f.GetValue(src);
					if (!Copyable(f.FieldType)) continue;
					f.SetValue(dst, DeepCopy(v, map));
				}
		}

		// As a script saved in a scene comes back: serialized arrays, lists and strings are never null,
		// and a serializable class field holds an instance.
		internal static void SerializedDefaults(object o, int depth = 0)
		{
			if (depth > 3 || (o is Component && !(o is MonoBehaviour))) return;
			for (Type t = o.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Inst | BindingFlags.DeclaredOnly))
				{
					if (!Serialized(f) || !Copyable(f.FieldType)) continue;
					Type ft = f.FieldType;
					object cur = f.GetValue(o);
					if (cur is Array && !typeof(Object).IsAssignableFrom(ft.GetElementType()) && !ft.GetElementType().IsValueType && ft.GetElementType() != typeof(string))
						foreach (object e in (Array)cur) if (e != null) SerializedDefaults(e, depth + 1);
					if (cur != null) continue;
					if (ft == typeof(string)) f.SetValue(o, "");
					else if (ft.IsArray) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
					else if ((ft.IsGenericType || (ft.IsClass && !typeof(Object).IsAssignableFrom(ft))) && Creatable(ft))
					{
						object v = Activator.CreateInstance(ft, true);
						if (!(v is IList)) SerializedDefaults(v, depth + 1);
						f.SetValue(o, v);
					}
				}
		}

		static bool Creatable(Type t) { return t.GetConstructor(Inst, null, Type.EmptyTypes, null) != null; }

		static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsNotSerialized) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		static bool Copyable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Copyable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(t.GetGenericArguments()[0]);
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract;
		}

		static object DeepCopy(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object) { object m; return map.TryGetValue(v, out m) ? m : v; }
			if (v is Array)
			{
				Array a = (Array)v, n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(DeepCopy(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in (IList)v) n.Add(DeepCopy(o, map));
				return n;
			}
			if (!Creatable(v.GetType())) return v;
			object copy = Activator.CreateInstance(v.GetType(), true);
			foreach (FieldInfo f in v.GetType().GetFields(Inst))
				if (Serialized(f) && Copyable(f.FieldType)) f.SetValue(copy, DeepCopy(f.GetValue(v), map));
			return copy;
		}

		// ---- Destroy ----

		internal static void Destroy(Object o, float t)
		{
			if (o == null) return;
			if (t > 0) timedDestroys.Add(new KeyValuePair<Object, float>(o, Time.time + t));
			else pendingDestroys.Add(o);
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is GameObject)
			{
				GameObject go = (GameObject)o;
				List<GameObject> tree = new List<GameObject>();
				Walk(go.transform, t => tree.Add(t.gameObject));
				foreach (GameObject g in tree) foreach (Component c in g.components.ToArray()) Sleep(c);
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy");
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (GameObject g in tree) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
				objects.RemoveAll(g => g.destroyed);
			}
			else if (o is Component)
			{
				Component c = (Component)o;
				Sleep(c);
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
		}

		static void ProcessDestroys()
		{
			foreach (KeyValuePair<Object, float> kv in timedDestroys.ToArray())
				if (kv.Value <= Time.time) { timedDestroys.Remove(kv); pendingDestroys.Add(kv.Key); }
			while (pendingDestroys.Count > 0)
			{
				Object o = pendingDestroys[0];
				pendingDestroys.RemoveAt(0);
				DestroyNow(o);
			}
		}

		// ---- physics messages ----

		static void StepContacts()
		{
			// Pairs count as touching when they merely overlap, with no Rigidbody needed, and
			// pairs under one root are skipped; only the Enter messages are sent. Unity needs a
			// Rigidbody on at least one of the two colliders, and it also sends the Stay and Exit
			// messages.
			List<Collider> cols = new List<Collider>();
			foreach (Object o in ActiveObjectsOfType(typeof(Collider))) cols.Add((Collider)o);
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					if (a.transform.root == b.transform.root || !a.Overlaps(b)) continue;
					long key = (long)Math.Min(a.GetInstanceID(), b.GetInstanceID()) << 32 | (uint)Math.Max(a.GetInstanceID(), b.GetInstanceID());
					now.Add(key);
					if (touching.Contains(key)) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Send(a.gameObject, "OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						Send(b.gameObject, "OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						Send(a.gameObject, "OnCollisionEnter", new Collision(b), SendMessageOptions.DontRequireReceiver);
						Send(b.gameObject, "OnCollisionEnter", new Collision(a), SendMessageOptions.DontRequireReceiver);
					}
				}
			touching = now;
		}

		// OnMouseDown/OnMouseDrag go to the object whose collider is under the pointer, through the
		// topmost camera that shows it.
		static void StepMouse()
		{
			// Only OnMouseDown and OnMouseDrag are sent here. Unity also sends OnMouseUp,
			// OnMouseUpAsButton, OnMouseEnter, OnMouseOver and OnMouseExit.
			if (Input.GetMouseButtonDown(0))
			{
				mouseTarget = null;
				List<Object> cams = ActiveObjectsOfType(typeof(Camera));
				cams.Sort((x, y) => ((Camera)y).depth.CompareTo(((Camera)x).depth));
				foreach (Camera cam in cams)
				{
					if (cam.targetTexture != null || !cam.pixelRect.Contains(Input.mousePosition)) continue;
					RaycastHit hit;
					if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, cam.cullingMask))
					{
						mouseTarget = hit.collider.gameObject;
						Send(mouseTarget, "OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
						break;
					}
				}
			}
			else if (Input.GetMouseButton(0) && mouseTarget)
				Send(mouseTarget, "OnMouseDrag", null, SendMessageOptions.DontRequireReceiver);
			else if (!Input.GetMouseButton(0)) mouseTarget = null;
		}

		// ---- the frame ----

		internal static void Frame()
		{
			Time.BeginFrame();
			Phase("Start");
			if (Time.timeScale > 0)
			{
				// FixedUpdate runs exactly once a frame here, and only while timeScale is above
				// zero. Unity runs it on its own fixed timestep, so one frame can get no call or
				// several.
				Phase("FixedUpdate");
				StepContacts();
			}
			StepMouse();
			Phase("Update");
			StepCoroutines();
			Phase("LateUpdate");
			// What was destroyed in the update loop goes before rendering.
			ProcessDestroys();
			GUI.draws.Clear();
			Graphics.draws.Clear();
			// OnGUI gets one call a frame here, with a Repaint event only. Unity also calls it for
			// Layout and once for every input event.
			Event.current = new Event { type = EventType.Repaint };
			Phase("OnGUI");
			ProcessDestroys();
			if (pendingScene != null) LoadPending();
			Input.EndFrame();
		}

		static void LoadPending()
		{
			string name = pendingScene;
			AsyncOperation op = pendingOp;
			pendingScene = null; pendingOp = null;
			foreach (GameObject go in Roots()) if (!go.keepOnLoad) DestroyNow(go);
			Host.BuildScene(name);
			if (op != null) { op.isDone = true; op.progress = 1; }
		}
	}
}
