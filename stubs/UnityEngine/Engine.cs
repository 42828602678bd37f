// A stand-in for the Unity engine (see README): the player loop, messages, levels, time, input and
// logging, and the host-facing part (Host) that the example and the tests drive it through.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What Unity's player loop and devices would do, for the host that runs the game.</summary>
	public static class Host
	{
		/// <summary>Every line the engine printed: logs, sounds.</summary>
		public static readonly List<string> Output = new List<string>();
		/// <summary>What the last frame's OnGUI calls drew: that is the screen.</summary>
		public static List<GuiCall> Screen { get { return GUI.lastFrame; } }
		public static bool QuitRequested { get; internal set; }
		public static IEnumerable<GameObject> Objects { get { return Engine.objects.Where(g => !g.destroyed); } }

		public static void RegisterLevel(string name, Action build) { Engine.levels.Add(new KeyValuePair<string, Action>(name, build)); }
		public static void Step() { Step(1f / 60f); }
		public static void Step(float seconds) { Engine.Step(seconds); }
		public static void SetButton(string name, bool held) { Input.Set(name, held); }
		public static void SetKey(KeyCode key, bool held) { Input.Set("key " + key, held); }
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		/// <summary>A GUI click at a screen point (GUI coordinates: y grows downward) in the next frame;
		/// a point outside the screen does nothing.</summary>
		public static void Click(float x, float y)
		{
			Vector2 point = new Vector2(x, y);
			if (new Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height).Contains(point)) GUI.click = point;
		}

		/// <summary>Empties the world, the levels, time, input and output.</summary>
		public static void Reset()
		{
			Engine.objects.Clear(); Engine.behaviours.Clear(); Engine.colliders.Clear(); Engine.coroutines.Clear();
			Engine.destroyQueue.Clear(); Engine.levels.Clear(); Engine.pendingLevel = -1; Engine.frame = 0;
			Physics.touching.Clear();
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0; Time.timeScale = 1;
			Input.Reset();
			GUI.lastFrame = new List<GuiCall>(); GUI.click = null;
			Output.Clear(); QuitRequested = false;
			Application.loadedLevel = -1; Application.loadedLevelName = "";
			UnityEngine.Screen.width = 1280; UnityEngine.Screen.height = 720; UnityEngine.Screen.showCursor = true;
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1); RenderTexture.active = null;
			Random.seed = 0;
		}
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		internal static int pendingLevel = -1;
		internal static int frame;

		static bool Live(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Step(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// Advances only by the stepped seconds, ignoring timeScale, instead of following the
			// wall clock as in Unity.
			Time.realtimeSinceStartup += seconds;
			Input.NextFrame();
			Physics.Step();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.started && Live(b)) { b.started = true; Send(b, "Start", null, false); }
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Live(b)) Send(b, "Update", null, false);
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) c.Tick();
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.owner.destroyed) { coroutines.Remove(c); continue; }
				if (!c.owner.gameObject.activeInHierarchy || !c.Ready) continue;
				try { c.Resume(); }
				catch (Exception e) { c.done = true; LogException(e); }
			}
			GUI.BeginFrame();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Live(b)) { GUI.BeginScript(); Send(b, "OnGUI", null, false); }
			GUI.EndFrame();
			FlushDestroys();
			if (pendingLevel >= 0) LoadPending();
		}

		static void LoadPending()
		{
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && !g.keep) DestroyNow(g);
			Application.loadedLevel = index;
			Application.loadedLevelName = levels[index].Key;
			levels[index].Value();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed && b.gameObject.activeInHierarchy) Send(b, "OnLevelWasLoaded", index, true);
			FlushDestroys();
		}

		static void FlushDestroys()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] batch = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in batch) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g != null)
			{
				foreach (Transform child in g.transform.Children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in g.components.ToArray()) if (!(c is Transform)) DestroyNow(c);
				g.destroyed = g.transform.destroyed = true;
				objects.Remove(g);
				return;
			}
			Component comp = (Component)o;
			if (comp is Transform) return;
			if (comp is MonoBehaviour) Send(comp, "OnDestroy", null, false);
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
			behaviours.Remove(comp as MonoBehaviour);
			colliders.Remove(comp as Collider);
		}

		/// <summary>Sends a message to every script of an object; returns whether one received it.</summary>
		internal static bool Broadcast(GameObject target, string name, object value, bool hasValue)
		{
			bool received = false;
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour) received |= Send(c, name, value, hasValue);
			return received;
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Calls the named method of a script, public or private, with the value when it takes one
		/// parameter. Returns whether the script has such a method.</summary>
		internal static bool Send(Component c, string name, object value, bool hasValue)
		{
			Type type = c.GetType();
			string key = type.FullName + "." + name + hasValue;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				var found = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					found.AddRange(t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1));
				m = found.FirstOrDefault(x => x.GetParameters().Length == (hasValue ? 1 : 0)) ?? found.FirstOrDefault();
				methods[key] = m;
			}
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				Type p = ps[0].ParameterType;
				if (!hasValue || value == null || !p.IsInstanceOfType(value))
					value = p.IsValueType ? Activator.CreateInstance(p) : null;
				args = new[] { value };
			}
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return true;
		}

		internal static void LogException(Exception e)
		{
			var frame = new System.Diagnostics.StackTrace(e).GetFrames().FirstOrDefault(f => f.GetMethod() != null);
			string where = frame == null ? "" : " (in " + frame.GetMethod().DeclaringType.Name + "." + frame.GetMethod().Name + ")";
			Debug.LogError(e.GetType().Name + ": " + e.Message + where);
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static Type FindType(string name)
		{
			Type t;
			if (!types.TryGetValue(name, out t))
			{
				t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
					.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
				types[name] = t;
			}
			return t;
		}

		/// <summary>What Unity's serializer gives a new script: empty arrays, empty strings, new GUIStyles.</summary>
		internal static void Serialize(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
			}
		}

		internal static void Print(string line)
		{
			Console.WriteLine(line);
			Host.Output.Add(line);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale = 1;
	}

	/// <summary>
	/// Only two key codes exist here, while Unity's KeyCode has one for every key and mouse button;
	/// other names typed in Commands become buttons.
	/// </summary>
	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static HashSet<string> now = new HashSet<string>(), before = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static void Set(string name, bool down) { if (down) held.Add(name); else held.Remove(name); }
		internal static void NextFrame() { before = now; now = new HashSet<string>(held); }
		internal static void Reset() { held.Clear(); now.Clear(); before.Clear(); axes.Clear(); }

		public static bool GetButton(string name) { return now.Contains(name); }
		public static bool GetButtonDown(string name) { return now.Contains(name) && !before.Contains(name); }
		public static bool GetButtonUp(string name) { return !now.Contains(name) && before.Contains(name); }
		public static bool GetKey(KeyCode key) { return now.Contains("key " + key); }
		/// <summary>
		/// Returns the value last set, or 0 if none was set. Unity smooths keyboard axes such as
		/// Horizontal over several frames, which this stub does not.
		/// </summary>
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>The load happens at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			int index = Engine.levels.FindIndex(l => l.Key == name);
			if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else Engine.pendingLevel = index;
		}
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.levels.Count) Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
			else Engine.pendingLevel = index;
		}
		public static void Quit() { Host.QuitRequested = true; }
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
		public static bool showCursor { get; set; }
		/// <summary>
		/// Fixed at 1280 by 720 here, while Unity reports the real window size.
		/// </summary>
		static Screen() { width = 1280; height = 720; showCursor = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Engine.Print("[warning] " + message); }
		public static void LogError(object message) { Engine.Print("[error] " + message); }
		/// <summary>
		/// Does nothing here; in Unity it pauses the editor.
		/// </summary>
		public static void Break() { }
		/// <summary>
		/// Does nothing here; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
	}

	public static class LayerMask
	{
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		/// <summary>
		/// Only the built-in layers are known, so a layer added in a project's settings gives -1
		/// here, unlike Unity, which returns its index.
		/// </summary>
		public static int NameToLayer(string layerName) { return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(builtIn, layerName); }
	}
}
