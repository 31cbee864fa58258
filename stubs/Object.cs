// Plain stand-in for Unity 4's object model (UnityEngine): Object, GameObject, Component,
// Transform and MonoBehaviour with its messages, coroutines and invokes. The frame loop that
// drives them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Dead (Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !Dead(o); }
		public override bool Equals (object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode () { return base.GetHashCode(); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (!Host.building) Host.Awaken(copy);
			return map[original];
		}

		static GameObject Clone (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			foreach (Component c in source.components)
				if (!(c is Transform))
					map[c] = copy.Add(c.GetType(), false);
			if (parent != null) copy.transform.Attach(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>Copies what Unity serializes: the stand-in's own fields, and the scripts' public
		/// and [SerializeField] ones; references into the cloned hierarchy point at the clone.</summary>
		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool own = t.Assembly == typeof(Object).Assembly;
					if (f.IsNotSerialized || !(own || f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					object value = f.GetValue(from);
					Object o = value as Object;
					if (!ReferenceEquals(o, null) && map.ContainsKey(o)) value = map[o];
					// Any other reference is copied as the same reference, so a public List or
					// serializable class field is shared by the original and the clone, unlike
					// Unity, where Instantiate gives the clone its own copy.
					f.SetValue(to, value);
				}
		}

		public static void Destroy (Object obj) { Destroy(obj, 0); }

		public static void Destroy (Object obj, float t)
		{
			if (obj) Host.doomed.Add(new KeyValuePair<Object, double>(obj, Host.now + t));
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public GameObject gameObject { get { return this; } }
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool prefab;

		public GameObject () : this("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			transform = (Transform)Add(typeof(Transform), false);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActiveRecursively (bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.SetActiveRecursively(state);
			if (state && !Host.building && !prefab) Host.Awaken(this);
		}

		internal Component Add (Type type, bool awaken)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (f.GetValue(c) != null || f.IsNotSerialized) continue;
					else if (f.FieldType == typeof(string)) f.SetValue(c, "");
					else if (f.FieldType.IsClass && f.FieldType.IsSerializable && !typeof(Object).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
						f.SetValue(c, Activator.CreateInstance(f.FieldType));
			if (awaken && !Host.building && !prefab) Host.Awaken(this);
			return c;
		}

		public Component AddComponent (Type type) { return Add(type, true); }
		public Component AddComponent (string className) { return Add(Host.TypeNamed(className), true); }
		public T AddComponent<T> () where T : Component { return (T)Add(typeof(T), true); }

		public Component GetComponent (Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public Component GetComponent (string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }
		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>
		/// Matches the whole name only and does not read '/' as a hierarchy path, unlike Unity's
		/// GameObject.Find, which does.
		/// </summary>
		public static GameObject Find (string name) { return Host.Live().FirstOrDefault(g => g.name == name); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Host.Live().Where(g => g.tag == tag).ToArray(); }

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// The options argument is ignored, so a message that no script handles passes
			// silently, where Unity logs an error under RequireReceiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				b.Send(methodName, value);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent (string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}

		/// <summary>What the component does when its object wakes (scene load, Instantiate, activation).</summary>
		internal virtual void OnAwake () { }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform is null ? localPosition : parentTransform.rotation * localPosition + parentTransform.position; }
			// No transform here has a scale, so a parent's scale never affects world positions,
			// unlike Unity's Transform.
			set { localPosition = parentTransform is null ? value : parentTransform.rotation.inverse * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform is null ? value.normalized : parentTransform.rotation.inverse * value.normalized; }
		}

		/// <summary>Setting the parent keeps the child's world pose.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				Attach(value);
				position = p;
				rotation = r;
			}
		}

		internal void Attach (Transform newParent)
		{
			if (!(parentTransform is null)) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (!(newParent is null)) newParent.children.Add(this);
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void Translate (Vector3 translation) { position += rotation * translation; }
		public void Translate (float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void LookAt (Transform target) { LookAt(target.position); }
		public void LookAt (Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Calls the named method whatever its access; one returning IEnumerator runs as a coroutine.</summary>
		internal bool Send (string message, object value = null)
		{
			string key = GetType().FullName + "." + message + (value == null ? "" : "/1");
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == message && x.GetParameters().Length <= 1)
						.OrderBy(x => x.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
				methods[key] = m;
			}
			if (m == null) return false;
			object result = Host.Guard(() => m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
			if (result is IEnumerator) StartCoroutine((IEnumerator)result);
			return true;
		}

		internal override void OnAwake () { Send("Awake"); }

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var c = new Coroutine { owner = this };
			c.stack.Push(routine);
			if (Host.Step(c)) Host.coroutines.Add(c);
			return c;
		}

		public Coroutine StartCoroutine_Auto (IEnumerator routine) { return StartCoroutine(routine); }

		public void Invoke (string methodName, float time) { InvokeRepeating(methodName, time, -1); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Invocation { owner = this, method = methodName, at = Host.now + time, rate = repeatRate, frame = Time.frameCount });
		}

		public static void print (object message) { Debug.Log(message); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal double resumeAt;
		internal int frame;
	}

	sealed class Invocation
	{
		internal MonoBehaviour owner;
		internal string method;
		internal double at;
		internal float rate;
		internal int frame;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
