// Stand-in for the Unity 4 engine, not Unity's code: objects, game objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// Unity's equality: a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aliveA = Alive(a), aliveB = Alive(b);
			if (!aliveA || !aliveB) return aliveA == aliveB;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return Alive(o); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }

		/// <summary>Copies a game object into the scene: name, tag, layer and active state; the placeholders it is
		/// used for hold no components and no children.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unlike Unity, which clones any Object along with its components and children, this
			// accepts only a game object, throws for any other original, and gives a copy that
			// holds just its Transform.
			GameObject source = original as GameObject;
			if (!Alive(source)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			copy.SetActive(source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Marks the object for removal at the end of the frame; then it equals null.</summary>
		public static void Destroy(Object obj)
		{
			if (Alive(obj)) Host.pendingDestroy.Add(obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		string objectTag = "Untagged";
		readonly Transform ownTransform;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.Attach(this);
			components.Add(ownTransform);
			if (inScene) Host.objects.Add(this);
		}

		public string tag { get { return objectTag; } set { objectTag = value; } }
		public int layer { get; set; }
		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (value) Host.WakeHierarchy(this);
			else
			{
				foreach (MonoBehaviour b in GetComponentsInHierarchy<MonoBehaviour>(true)) b.StopAllCoroutines();
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type t in required.types)
				{
					if (t != null && GetComponent(t) == null) AddComponent(t);
				}
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			component.Attach(this);
			components.Add(component);
			Host.components.Add(component);
			if (activeInHierarchy) Host.Awake(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => Alive(c) && type.IsInstanceOfType(c));
		}

		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInHierarchy<T>(false).FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInHierarchy<T>(false).ToArray(); }

		// Depth first, this object first; inactive objects only when asked.
		internal IEnumerable<T> GetComponentsInHierarchy<T>(bool includeInactive) where T : Component
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			foreach (Component c in components.ToList()) if (c is T t && Alive(c)) yield return t;
			foreach (Transform child in transform.children.ToList())
			{
				foreach (T t in child.gameObject.GetComponentsInHierarchy<T>(includeInactive)) yield return t;
			}
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Component : Object
	{
		GameObject owner;

		internal void Attach(GameObject go) { owner = go; }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }

		/// <summary>Calls the named method on every behaviour of this object and of each of its parents.</summary>
		public void SendMessageUpwards(string methodName, object value)
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					Host.Send(b, methodName, value);
				}
			}
		}

		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public Light light { get { return owner.light; } }
		public Animation animation { get { return owner.animation; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Camera camera { get { return owner.GetComponent<Camera>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly string methodName;
		internal readonly IEnumerator routine;
		internal readonly MonoBehaviour owner;
		internal double resumeAt;
		internal int resumeFrame;
		internal bool stopped;

		internal Coroutine(MonoBehaviour owner, string methodName, IEnumerator routine)
		{
			this.owner = owner;
			this.methodName = methodName;
			this.routine = routine;
		}

		// Runs up to the next yield; a WaitForSeconds waits in scaled time, anything else one frame.
		internal void Step()
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Host.Fail(e); more = false; }
			if (!more) { stopped = true; return; }
			resumeFrame = Host.frameCount + 1;
			// A yielded Coroutine waits just one frame here, whereas Unity resumes the caller only
			// once that coroutine has finished.
			resumeAt = routine.Current is WaitForSeconds wait ? Host.time + wait.seconds : 0;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = Host.Send(this, methodName, null) as IEnumerator;
			if (routine == null) return null;
			if (!gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine(this, methodName, routine);
			coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines.Where(c => c.methodName == methodName)) c.stopped = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines) c.stopped = true;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type[] types;
		/// <summary>
		/// Unity also has constructors taking two and three types; this one takes a single type.
		/// </summary>
		public RequireComponent(Type requiredComponent) { types = new[] { requiredComponent }; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
