// Stand-in for the Unity player loop: object registry, message order, frames, destruction, Instantiate and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		static List<GameObject> all = new List<GameObject>();
		static long counter;
		internal static bool holdAwake;
		static List<Object> destroyQueue = new List<Object>();
		internal static string pendingLevel;
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static void Reset()
		{
			all.Clear(); destroyQueue.Clear(); pendingLevel = null; holdAwake = false; scenes.Clear();
		}

		internal static void Register(GameObject go) { go.order = counter++; all.Add(go); }

		internal static List<GameObject> Live() { return all.FindAll(g => !g.destroyed && !g.prefab); }

		internal static List<MonoBehaviour> AllBehaviours()
		{
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed) l.Add((MonoBehaviour)c);
			return l;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == 0) { found = m; break; }
				if (found != null) break;
			}
			methods[key] = found;
			return found;
		}

		/// <summary>The behaviours in a hierarchy, optionally only those active in hierarchy.</summary>
		internal static List<MonoBehaviour> Behaviours(GameObject root, bool onlyActive)
		{
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			Collect(root.transform, onlyActive, l);
			return l;
		}
		static void Collect(Transform t, bool onlyActive, List<MonoBehaviour> l)
		{
			if (onlyActive && !t.gameObject.activeInHierarchy) return;
			foreach (Component c in t.gameObject.components) if (c is MonoBehaviour && !c.destroyed) l.Add((MonoBehaviour)c);
			foreach (Transform ch in t.children) Collect(ch, onlyActive, l);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (holdAwake || mb.gameObject.prefab || mb.destroyed) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				mb.Send("Awake");
			}
			if (mb.enabled && mb.gameObject.activeInHierarchy) mb.Send("OnEnable");
		}

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && c.gameObject.activeInHierarchy) Wake(mb);
		}

		internal static void Activated(GameObject go, List<MonoBehaviour> before)
		{
			foreach (MonoBehaviour mb in Behaviours(go, true))
				if (!before.Contains(mb)) Wake(mb);
		}

		internal static void Deactivated(List<MonoBehaviour> before)
		{
			foreach (MonoBehaviour mb in before)
			{
				mb.StopAllCoroutines();
				if (mb.awoken && mb.enabled) mb.Send("OnDisable");
			}
		}

		internal static void QueueDestroy(Object o) { if (!destroyQueue.Contains(o)) destroyQueue.Add(o); }

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go == null && o is Transform) go = ((Transform)o).gameObject;
			if (go != null)
			{
				foreach (MonoBehaviour mb in Behaviours(go, false))
				{
					if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) mb.Send("OnDisable");
					if (mb.awoken) mb.Send("OnDestroy");
				}
				MarkDestroyed(go.transform);
				if (go.transform.parentRef != null) go.transform.parentRef.children.Remove(go.transform);
			}
			else if (o is Component)
			{
				Component c = (Component)o;
				MonoBehaviour mb = c as MonoBehaviour;
				// A behaviour destroyed on its own gets only OnDestroy here; Unity sends OnDisable
				// first if it is enabled.
				if (mb != null && mb.awoken) mb.Send("OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
		}

		static void MarkDestroyed(Transform t)
		{
			foreach (Transform ch in t.children.ToArray()) MarkDestroyed(ch);
			foreach (Component c in t.gameObject.components) { c.destroyed = true; if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines(); }
			t.gameObject.destroyed = true;
			all.Remove(t.gameObject);
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> clones = new List<Component>();
			GameObject copy = CloneTree(src, null, map, clones);
			foreach (Component c in clones)
			{
				for (Type t = c.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Remap(f.GetValue(c), map));
				c.OnCloned();
			}
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (copy.activeInHierarchy) foreach (MonoBehaviour mb in Behaviours(copy, true)) Wake(mb);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> clones)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag; go.layer = src.layer; go.activeSelfFlag = src.activeSelfFlag;
			map[src] = go;
			Transform st = src.transform, t = go.transform;
			map[st] = t;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			if (parent != null) { t.parentRef = parent; parent.children.Add(t); }
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = (Component)c.CloneShallow();
				cc.gameObject = go;
				go.components.Add(cc);
				map[c] = cc;
				clones.Add(cc);
			}
			foreach (Transform ch in st.children) CloneTree(ch.gameObject, t, map, clones);
			return go;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object n; return map.TryGetValue(o, out n) ? n : v; }
			Array a = v as Array;
			if (a != null && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
				return na;
			}
			IList l = v as IList;
			if (l != null && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
			{
				IList nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) nl.Add(Remap(e, map));
				return nl;
			}
			return v;
		}

		internal static void Step(MonoBehaviour mb, Coroutine c)
		{
			if (!c.routine.MoveNext()) { c.done = true; mb.coroutines.Remove(c); return; }
			object y = c.routine.Current;
			c.startedFrame = Time.frameCount;
			// Any other yielded value, a Coroutine included, resumes on the next frame; Unity
			// waits for a yielded Coroutine to finish first.
			if (y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
			else c.resumeAt = Time.time;
		}

		internal static void Frame(float dt)
		{
			Time.Advance(dt);
			Input.BeginFrame();
			foreach (MonoBehaviour mb in AllBehaviours())
			{
				if (mb.started || !mb.awoken || !mb.enabled || mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
				mb.started = true;
				IEnumerator e = mb.Send("Start") as IEnumerator;
				if (e != null) mb.StartCoroutine(e);
			}
			SendAll("FixedUpdate");
			foreach (GameObject go in Live())
			{
				Rigidbody rb = go.GetComponent<Rigidbody>();
				// Moves the object by velocity alone, with no gravity, drag or collisions, unlike
				// Unity's physics step.
				if (rb != null && go.activeInHierarchy) go.transform.position = go.transform.position + rb.velocity * Time.deltaTime;
			}
			SendAll("Update");
			foreach (MonoBehaviour mb in AllBehaviours())
			{
				foreach (MonoBehaviour.Invocation inv in mb.invokes.ToArray())
				{
					if (mb.destroyed || !mb.invokes.Contains(inv) || Time.time < inv.at) continue;
					if (inv.repeat < 0) mb.invokes.Remove(inv); else inv.at += inv.repeat;
					mb.Send(inv.method);
				}
				if (!mb.gameObject.activeInHierarchy) continue;
				foreach (Coroutine c in mb.coroutines.ToArray())
				{
					if (c.done || mb.destroyed || c.startedFrame >= Time.frameCount || Time.time < c.resumeAt) continue;
					Step(mb, c);
				}
			}
			SendAll("LateUpdate");
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			if (pendingLevel != null) { string l = pendingLevel; pendingLevel = null; LoadNow(l); }
		}

		static void SendAll(string message)
		{
			foreach (MonoBehaviour mb in AllBehaviours())
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy && mb.Has(message)) mb.Send(message);
		}

		internal static void LoadNow(string level)
		{
			Action builder;
			// A level that is not registered throws here; Unity logs an error instead.
			if (!scenes.TryGetValue(level, out builder)) throw new ArgumentException("Level '" + level + "' is not registered");
			foreach (GameObject go in Live())
				if (!go.destroyed && go.transform.parentRef == null) DestroyNow(go);
			foreach (GameObject go in all.ToArray()) if (go.prefab) all.Remove(go);
			Application.loadedLevelName = level;
			holdAwake = true;
			try { builder(); }
			finally { holdAwake = false; }
			foreach (MonoBehaviour mb in AllBehaviours()) if (mb.gameObject.activeInHierarchy && !mb.awoken) Wake(mb);
			foreach (MonoBehaviour mb in AllBehaviours()) if (mb.awoken) mb.Send("OnLevelWasLoaded");
		}
	}
}
