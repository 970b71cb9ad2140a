// Stand-in for the Unity engine: Object, GameObject, Component, MonoBehaviour and Transform.
// A scene is the list of live GameObjects; Instantiate copies an object with its children and
// components, Destroy acts at the end of the frame, and a destroyed object == null.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string nome = "";
		internal bool destroyed;

		public virtual string name { get { return nome; } set { nome = value; } }

		internal virtual bool alive { get { return !destroyed; } }

		public static bool operator == (Object a, Object b) {
			bool nullA = ReferenceEquals(a, null) || !a.alive;
			bool nullB = ReferenceEquals(b, null) || !b.alive;
			if (nullA || nullB)
				return nullA && nullB;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool (Object o) {
			return !ReferenceEquals(o, null) && o.alive;
		}

		public override bool Equals (object o) {
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode () {
			return base.GetHashCode();
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			if (ReferenceEquals(original, null))
				throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<Object, Object> copie = new Dictionary<Object, Object>();
			// Only a GameObject can be copied here, and any other Object fails the cast; Unity
			// also instantiates components and assets.
			GameObject copia = Copy((GameObject)original, null, copie);
			// references into the copied object point at the copy
			foreach (Object o in copie.Values) {
				if (!(o is Component) || o is Transform)
					continue;
				for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object valore = f.GetValue(o) as Object, nuovo;
						if (!ReferenceEquals(valore, null) && copie.TryGetValue(valore, out nuovo))
							f.SetValue(o, nuovo);
					}
				}
			}
			copia.name = original.name + "(Clone)";
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			foreach (Object o in copie.Values)
				if (o is Component)
					Scene.Enter((Component)o);
			return copia;
		}

		static GameObject Copy (GameObject sorgente, Transform padre, Dictionary<Object, Object> copie) {
			GameObject g = new GameObject(sorgente.name);
			g.tag = sorgente.tag;
			copie[sorgente] = g;
			copie[sorgente.transform] = g.transform;
			g.transform.parent = padre;
			g.transform.localPosition = sorgente.transform.localPosition;
			g.transform.rotation = sorgente.transform.rotation;
			g.transform.localScale = sorgente.transform.localScale;
			foreach (Component c in sorgente.components) {
				if (c is Transform)
					continue;
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = g;
				k.Copied();
				g.components.Add(k);
				copie[c] = k;
			}
			foreach (Transform figlio in sorgente.transform.children)
				Copy(figlio.gameObject, g.transform, copie);
			return g;
		}

		public static Object[] FindObjectsOfType (Type type) {
			List<Object> trovati = new List<Object>();
			foreach (GameObject g in Scene.objects) {
				if (type.IsInstanceOfType(g))
					trovati.Add(g);
				trovati.AddRange(g.components.FindAll(c => type.IsInstanceOfType(c)));
			}
			return trovati.ToArray();
		}

		/// <summary>
		/// Anything but a GameObject is ignored here, whereas Unity's Destroy also removes a
		/// component or an asset.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject g = obj as GameObject;
			if (g)
				Scene.dying.Add(g);
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool inScene;
		/// <summary>
		/// Any string is accepted as a tag here; Unity throws for a tag that is not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject () : this("New Game Object") {
		}

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			inScene = true;
			Scene.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T GetComponentInChildren<T> () where T : Component {
			T c = GetComponent<T>();
			foreach (Transform figlio in transform.children)
				if (c == null)
					c = figlio.gameObject.GetComponentInChildren<T>();
			return c;
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent (Type componentType) {
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			Scene.Enter(c);
			return c;
		}

		/// <summary>
		/// Matches the whole name only; Unity also accepts a path through the hierarchy, such as
		/// a/b.
		/// </summary>
		public static GameObject Find (string name) {
			foreach (GameObject g in Scene.objects)
				if (g.name == name)
					return g;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Scene.objects.FindAll(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool alive { get { return !destroyed && gameObject.alive; } }

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T> () where T : Component {
			return gameObject.GetComponentInChildren<T>();
		}

		// a copy made by Instantiate starts afresh
		internal virtual void Copied () {
			started = false;
		}
	}

	public class MonoBehaviour : Component {
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Scene.invokes.Add(new Scene.Invoke { target = this, method = methodName, time = Time.time + time, rate = repeatRate });
		}
	}

	public enum Space { World, Self }

	public class Transform : Component {
		Vector3 locale;
		Transform padre;
		internal List<Transform> children = new List<Transform>();

		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localPosition { get { return locale; } set { locale = value; } }

		// a child moves with its parent
		public Vector3 position {
			// The parent's rotation and scale are ignored here, unlike Unity, where they turn and
			// scale a child's local position; rotation and scale are also kept per object and not
			// inherited.
			get { return ReferenceEquals(padre, null) ? locale : padre.position + locale; }
			set { locale = ReferenceEquals(padre, null) ? value : value - padre.position; }
		}

		public Transform parent {
			get { return padre; }
			set {
				Vector3 p = position;
				if (!ReferenceEquals(padre, null))
					padre.children.Remove(this);
				padre = value;
				if (!ReferenceEquals(value, null))
					value.children.Add(this);
				position = p;
			}
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		public void Translate (Vector3 translation) {
			Translate(translation, Space.Self);
		}

		public void Translate (Vector3 translation, Space relativeTo) {
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void LookAt (Transform target) {
			LookAt(target.position);
		}

		public void LookAt (Vector3 worldPosition) {
			Vector3 verso = worldPosition - position;
			if (verso.magnitude > 0)
				rotation = Quaternion.LookRotation(verso);
		}
	}
}
