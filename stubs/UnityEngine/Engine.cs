// A stand-in for the Unity engine, which can't run here: the scene, its objects and components, and the
// frame loop, written from how the scripts in src/ call them. A host builds a scene in code and drives it
// with Engine.Frame and Engine.Clear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static int frameCount;
		internal static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();

		/// <summary>Runs one frame: Start, Update, coroutines, LateUpdate, OnAnimatorIK, then the due destroys.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			frameCount++;
			Input.down = Input.clicked;
			Input.clicked = false;
			// Only Start is sent to a new script; Unity also sends Awake and OnEnable, which
			// nothing gets here.
			Each(b => { b.started = true; b.Send("Start"); }, false);
			Each(b => b.Send("Update"));
			Each(b => b.Resume());
			Each(b => b.Send("LateUpdate"));
			// Unity sends OnAnimatorIK in its animation update, before LateUpdate, and only for
			// layers with an IK pass; here it follows LateUpdate for any script beside an
			// Animator.
			Each(b => { if (b.GetComponent<Animator>() != null) b.Send("OnAnimatorIK"); });
			foreach (var d in doomed.ToArray())
				if (d.at <= Time.time) { doomed.Remove(d); d.obj.Kill(); }
		}

		static void Each(Action<MonoBehaviour> message, bool started = true)
		{
			foreach (var g in GameObject.all.ToArray())
				foreach (var b in g.components.OfType<MonoBehaviour>().ToArray())
					if (g.Live && b && b.enabled && b.started == started) message(b);
		}

		/// <summary>Empties the scene and sets the clock, the input and the active scene back.</summary>
		public static void Clear()
		{
			foreach (var g in GameObject.all.ToArray()) g.Kill();
			doomed.Clear();
			Time.time = 0;
			Input.down = Input.clicked = false;
			SceneManagement.SceneManager.active = default;
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual void Kill() => destroyed = true;
		internal Object Copy() => (Object)MemberwiseClone();

		public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

		/// <summary>
		/// Only a GameObject copies here, without its children; Unity's Instantiate also takes a
		/// component and copies the whole hierarchy.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => (T)(Object)(original as GameObject).Clone();
		public static void Destroy(Object obj) => Destroy(obj, 0);
		/// <summary>Takes obj out at the end of the first frame at which t seconds have passed.</summary>
		public static void Destroy(Object obj, float t) => Engine.doomed.Add((obj, Time.time + t));
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; internal set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		internal bool Live => this && activeSelf && (transform.parent == null || transform.parent.gameObject.Live);

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is UI.Graphic && !(transform is RectTransform))
				components[0] = transform = new RectTransform { gameObject = this };
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) => activeSelf = value;

		public void SendMessage(string methodName, object value = null)
		{
			// A message no script takes is ignored here, whereas Unity by default logs an error.
			foreach (var b in components.OfType<MonoBehaviour>().ToArray()) b.Send(methodName, value);
		}

		internal GameObject Clone()
		{
			var g = new GameObject(name + "(Clone)") { layer = layer, activeSelf = activeSelf };
			g.components.Clear();
			foreach (var c in components)
			{
				var k = (Component)c.Copy();
				k.gameObject = g;
				g.components.Add(k);
				if (k is Transform t) { g.transform = t; t.parent = null; t.children = new List<Transform>(); }
				if (k is MonoBehaviour m) { m.started = false; m.routines = new List<MonoBehaviour.Routine>(); }
			}
			return g;
		}

		internal override void Kill()
		{
			base.Kill();
			all.Remove(this);
			foreach (var c in components) c.Kill();
			foreach (var child in transform.children.ToArray()) child.gameObject.Kill();
			transform.SetParent(null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field, so children don't follow a moved parent as they do in Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 forward = Vector3.forward;
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform parent)
		{
			this.parent?.children.Remove(this);
			this.parent = parent;
			parent?.children.Add(this);
		}

		/// <summary>Turns forward toward worldPosition.</summary>
		public void LookAt(Vector3 worldPosition)
		{
			var d = worldPosition - position;
			if (d.magnitude > 0) forward = d * (1 / d.magnitude);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal class Routine { internal IEnumerator it; internal float at; internal int frame; }
		internal bool started;
		internal List<Routine> routines = new List<Routine>();

		/// <summary>Runs routine to its first yield now; Engine.Frame resumes it.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Routine { it = routine };
			routines.Add(r);
			Step(r);
		}

		internal void Resume()
		{
			foreach (var r in routines.ToArray())
				if (Engine.frameCount > r.frame && Time.time >= r.at) Step(r);
		}

		void Step(Routine r)
		{
			if (!r.it.MoveNext()) { routines.Remove(r); return; }
			r.frame = Engine.frameCount;
			r.at = r.it.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		/// <summary>Calls the method named message, public or not, as the engine does; a returned IEnumerator runs as a coroutine.</summary>
		internal void Send(string message, object value = null)
		{
			var m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			var result = m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length > 0 ? new[] { value } : null, null);
			if (result is IEnumerator e) StartCoroutine(e);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class TextAreaAttribute : Attribute { }

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
	}

	public static class Mathf
	{
		public static int Min(int a, int b) => Math.Min(a, b);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept only in memory here; Unity keeps player prefs between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Application
	{
		public static event Action quitting;
		public static void Quit() => quitting?.Invoke();
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
		readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
		public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;
		public bool GetBool(string name) => GetFloat(name) != 0;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public float GetFloat(string name) => parameters.TryGetValue(name, out var value) ? value : 0;
		public void SetLayerWeight(int layerIndex, float weight) => layerWeights[layerIndex] = weight;
	}

	public class AudioClip : Object { }
	public class AnimationClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying never turns false here; Unity's does when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}
}
