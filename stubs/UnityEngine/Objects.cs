// Stand-in for part of the Unity engine (UnityEngine): objects, components and transforms.
// Written from the game's calls; only the members its scripts use. Engine.cs runs them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode () { return base.GetHashCode(); }

		/// <summary>A copy of a GameObject, or of a component's object giving the copy's component.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Engine.Clone(original, position, rotation);
		}

		public static void Destroy (Object obj) { Destroy(obj, 0); }
		/// <summary>
		/// Casts to GameObject, so destroying a component throws InvalidCastException in this stub,
		/// unlike Unity, which destroys just that component.
		/// </summary>
		public static void Destroy (Object obj, float t) { Engine.doomed.Add(Tuple.Create((GameObject)obj, Time.time + t)); }
		/// <summary>
		/// This also casts to GameObject, so passing a component throws here, unlike Unity, which
		/// keeps that component's root GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).kept = true; }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool activeSelf = true, prefab, kept;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		/// <summary>Active itself and under active parents; a prefab never is.</summary>
		public bool activeInHierarchy {
			get { return !destroyed && !prefab && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } }
		public Collider2D collider { get { return GetComponent<Collider2D>(); } }

		public void SetActive (bool value) {
			activeSelf = value;
			Engine.Wake(this);
		}

		public T GetComponent<T> () where T : class { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T> () where T : class { return components.OfType<T>().ToArray(); }

		public T AddComponent<T> () where T : Component, new() {
			foreach (RequireComponent required in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(required.type.IsInstanceOfType))
					typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(required.type).Invoke(this, null);
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Wake(this);
			return component;
		}

		/// <summary>Calls the method on each script here; with no such method it logs an error.</summary>
		public void SendMessage (string methodName) {
			if (!Engine.Send(this, methodName, null))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) { return Engine.Live().FirstOrDefault(o => o.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.Live().FirstOrDefault(o => o.tag == tag); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T> () where T : class { return gameObject.GetComponents<T>(); }
		public void SendMessage (string methodName) { gameObject.SendMessage(methodName); }

		internal virtual Component Copy () { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		/// <summary>Calls the method by name after the given seconds of scaled time.</summary>
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add(Tuple.Create(this, methodName, Time.time + time));
		}

		internal override Component Copy () {
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	/// <summary>Position and scale, relative to the parent; a child moves and flips with it.</summary>
	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 position {
			// Rotation is ignored here: Unity turns the local position by the parent's rotation,
			// while this stub only scales it.
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(localPosition, parent.lossyScale); }
			set {
				if (parent == null) {
					localPosition = value;
				} else {
					Vector3 d = value - parent.position, s = parent.lossyScale;
					localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
				}
			}
		}
		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(localScale, parent.lossyScale); } }
		/// <summary>
		/// These are fixed world axes in this stub, unlike Unity, where right and up turn with the
		/// rotation.
		/// </summary>
		public Vector3 right { get { return new Vector3(1, 0, 0); } }
		public Vector3 up { get { return new Vector3(0, 1, 0); } }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public readonly Type type;

		public RequireComponent (Type type) { this.type = type; }
	}
}
