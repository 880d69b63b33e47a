// Stand-in for the Unity engine (UnityEngine): not Unity, a plain replacement that lets the scripts
// in src/ run. The host (example/ and the tests) runs the frames and plays the device; this file
// holds the frame loop, the objects and their components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: frames, the device's log and its dialog.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static Action<bool> dialog;
		internal static int frameCount;

		/// <summary>What the device did: sounds, URLs, dialogs, ads, intents, purchases.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>Exceptions that scripts threw; the frame went on, as in Unity.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static bool Echo;

		/// <summary>Empties the scene and the plugins' state; PlayerPrefs are read again from dataPath.</summary>
		public static void Reset(string dataPath)
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			foreach (GameObject o in objects.ToArray()) o.MarkDestroyed();
			objects.Clear(); coroutines.Clear(); destroyQueue.Clear(); Log.Clear(); Errors.Clear();
			dialog = null; frameCount = 0; Time.time = 0f; Time.timeScale = 1f;
			Input.acceleration = Vector3.zero;
			Application.persistentDataPath = dataPath;
			PlayerPrefs.Reload();
			UnityEngine.Advertisements.Advertisement.Reset();
			UniAndroidPermission.Reset();
			Billing.Paid = product => false;
			GameServices.Reset();
			Analytics.Events.Clear();
		}

		public static void Record(string line)
		{
			Log.Add(line);
			if (Echo) Console.WriteLine("  > " + line);
		}

		/// <summary>A native dialog of the device; the host answers it with Answer.</summary>
		public static void ShowDialog(string text, Action<bool> answer)
		{
			Record("dialog: " + text);
			dialog = answer;
		}

		public static bool Answer(bool yes)
		{
			Action<bool> d = dialog;
			dialog = null;
			d?.Invoke(yes);
			return d != null;
		}

		/// <summary>The system pauses the app: every object gets OnApplicationPause(true).</summary>
		public static void Pause()
		{
			// Only paused=true is ever sent here; unlike Unity, no OnApplicationPause(false)
			// follows when the app resumes.
			foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToArray()) o.SendMessage("OnApplicationPause", true);
		}

		/// <summary>Runs one frame of the given length: physics, Start, Update, coroutines, destroys.</summary>
		public static void Frame(float seconds)
		{
			frameCount++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			foreach (Rigidbody2D body in Live<Rigidbody2D>()) body.Step(Time.deltaTime);
			List<Behaviour> live = Live<Behaviour>();
			foreach (Behaviour b in live)
			{
				if (!b.awoken && Runs(b)) b.Wake();
				if (!b.started && Runs(b)) { b.started = true; Invoke(b, "Start"); }
			}
			foreach (Behaviour b in live)
			{
				// Only Start and Update are called; FixedUpdate and LateUpdate, which Unity also
				// runs, are never called here.
				if (b.started && Runs(b)) Invoke(b, "Update");
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.frame != frameCount && c.owner.gameObject.activeInHierarchy && Time.time >= c.waitUntil) c.Step();
			}
			coroutines.RemoveAll(c => c.done || !c.owner || !c.owner.gameObject.activeInHierarchy);
			foreach (Object o in destroyQueue.ToArray()) o.MarkDestroyed();
			destroyQueue.Clear();
			Input.EndFrame();
		}

		public static void Run(float seconds, float frame = 1f / 60f)
		{
			for (float t = 0f; t < seconds - 0.0001f; t += frame) Frame(frame);
		}

		static bool Runs(Behaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

		internal static List<T> Live<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

		internal static void QueueDestroy(Object o) => destroyQueue.Add(o);

		/// <summary>Calls a script's method by name, private ones too; what it throws is logged.</summary>
		internal static object Invoke(object target, string method, params object[] args)
		{
			MethodInfo m = Find(target.GetType(), method, args.Length);
			if (m == null) return null;
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException);
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();

		static MethodInfo Find(Type type, string name, int argCount)
		{
			if (!s_methods.TryGetValue((type, name, argCount), out MethodInfo found)) s_methods[(type, name, argCount)] = found = Search(type, name, argCount);
			return found;
		}

		static MethodInfo Search(Type type, string name, int argCount)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= argCount) return m;
				}
			}
			return null;
		}
	}

	public class Object
	{
		string m_name = string.Empty;
		internal bool destroyed;

		public virtual string name { get => m_name; set => m_name = value; }

		internal virtual void MarkDestroyed() => destroyed = true;

		public static void Destroy(Object obj) => Engine.QueueDestroy(obj);

		public static T Instantiate<T>(T original) where T : Object => (T)original.Copy();

		/// <summary>
		/// For a component this clones the component alone, unattached and still pointing at the
		/// original's object; Unity's Instantiate of a component copies its whole object.
		/// </summary>
		internal virtual Object Copy() => (Object)MemberwiseClone();

		public static T FindObjectOfType<T>() where T : Object => Engine.Live<T>().FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live<T>().ToArray();

		static bool Alive(Object o) => !(o is null) && !o.destroyed;

		public static implicit operator bool(Object o) => Alive(o);

		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive(this);

		public override int GetHashCode() => base.GetHashCode();

		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool m_active = true;

		public string tag { get; set; } = "Untagged";

		public Transform transform { get; }

		public GameObject gameObject => this;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf => m_active;

		public bool activeInHierarchy => m_active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is Behaviour b && activeInHierarchy) b.Wake();
			return c;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			if (m_active == value) return;
			m_active = value;
			foreach (Behaviour b in components.OfType<Behaviour>().ToArray())
			{
				// Only this object's own scripts get Awake, OnEnable or OnDisable; unlike Unity,
				// children that turn active or inactive with it are not told.
				if (value && activeInHierarchy) b.Wake();
				else if (!value && b.awoken && b.enabled) Engine.Invoke(b, "OnDisable");
			}
		}

		/// <summary>Calls the method of that name on every script of the object, as the engine and native plugins do.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
			{
				// A missing method is skipped silently, where Unity's SendMessage by default logs
				// an error when no script has it.
				if (value == null) Engine.Invoke(b, methodName);
				else Engine.Invoke(b, methodName, value);
			}
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		internal override void MarkDestroyed()
		{
			if (destroyed) return;
			GameObject[] children = Engine.objects.Where(o => ReferenceEquals(o.transform.parent, transform)).ToArray();
			destroyed = true;
			// Unlike Unity, no OnDisable or OnDestroy is called; components and children are only
			// flagged as destroyed.
			foreach (Component c in components) c.destroyed = true;
			foreach (GameObject child in children) child.MarkDestroyed();
			Engine.objects.Remove(this);
		}

		internal override Object Copy()
		{
			GameObject copy = new GameObject(name + "(Clone)") { tag = tag, m_active = m_active };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			copy.transform.parent = transform.parent;
			// Only this object's components are copied, shallowly; unlike Unity, its child objects
			// are not copied, so the clone has none.
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)c.Copy();
				copy.Attach(clone);
				if (clone is Behaviour b)
				{
					b.awoken = b.started = false;
					if (copy.activeInHierarchy) b.Wake();
				}
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;
		internal bool awoken;
		internal bool started;

		public bool enabled
		{
			get => m_enabled;
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Invoke(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Engine.Invoke(this, "Awake");
			}
			if (enabled) Engine.Invoke(this, "OnEnable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>As in Unity, a null routine throws.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine ?? throw new NullReferenceException("routine is null"), null);

		/// <summary>Only a coroutine started by name stops by name, as in Unity.</summary>
		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Invoke(this, methodName), methodName);

		Coroutine StartCoroutine(IEnumerator routine, string methodName) => routine == null ? null : new Coroutine(this, routine, methodName);

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines)
			{
				if (c.owner == this && c.method == methodName) c.done = true;
			}
		}
	}

	/// <summary>A running coroutine; the first part runs at once, the rest in the frames after.</summary>
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly string method;
		readonly IEnumerator routine;
		internal float waitUntil;
		internal int frame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			this.owner = owner;
			this.routine = routine;
			this.method = method;
			frame = Engine.frameCount;
			Engine.coroutines.Add(this);
			Step();
		}

		internal void Step()
		{
			if (done) return;
			try
			{
				if (!routine.MoveNext()) { done = true; return; }
			}
			catch (Exception e)
			{
				Engine.Errors.Add(e);
				Console.Error.WriteLine(e);
				done = true;
				return;
			}
			// Only WaitForSeconds delays a coroutine; any other yielded value, including a nested
			// coroutine, resumes it the next frame, where Unity would wait for the nested one to
			// finish.
			waitUntil = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Transform : Component
	{
		Transform m_parent;

		public Vector3 localPosition { get; set; }

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
		public Transform parent
		{
			get => m_parent != null && m_parent.destroyed ? null : m_parent;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				m_parent = value;
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			// Unlike Unity, a parent's localScale is not applied, so a scaled parent does not
			// scale its children's world positions.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
	}

	public class RectTransform : Transform
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
