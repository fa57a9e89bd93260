// Stand-in for the Unity engine: Object and GameObject, kept in memory. Only the members that the
// game's scripts call are here.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// The first component of that type on an active object of the open scene, or null.
		/// </summary>
		public static Object FindObjectOfType (Type type) {
			foreach (GameObject gameObject in EngineHost.objects)
				if (gameObject.activeInHierarchy)
					foreach (Component component in gameObject.components)
						if (type.IsInstanceOfType (component))
							return component;
			return null;
		}

		// As in the engine, `if (obj)` is false for null.
		public static implicit operator bool (Object exists) {
			return !ReferenceEquals (exists, null);
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		// The scene the object was built in; it gets frames only while that scene is open.
		internal readonly List<GameObject> scene;

		public GameObject (string name) {
			this.name = name;
			tag = "Untagged";
			activeSelf = true;
			scene = EngineHost.objects;
			scene.Add (this);
			AddComponent<Transform> ();
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get; private set; }
		public string tag { get; set; }
		public bool activeSelf { get; private set; }

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }

		public static GameObject Find (string name) {
			foreach (GameObject gameObject in EngineHost.objects)
				if (gameObject.name == name && gameObject.activeInHierarchy)
					return gameObject;
			return null;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components)
				if (component is T)
					return component as T;
			return null;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			if (component is Transform) {
				// A RectTransform takes the place of the Transform, as on the engine's UI objects.
				components.Remove (transform);
				transform = component as Transform;
			}
			components.Add (component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && activeInHierarchy)
				behaviour.Activate (true);
			return component;
		}

		public void SetActive (bool value) {
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (wasActive != activeInHierarchy)
				Propagate (!wasActive);
		}

		/// <summary>
		/// Enables or disables the behaviours of this object and of the children that follow it in
		/// or out of the hierarchy.
		/// </summary>
		internal void Propagate (bool active) {
			foreach (Component component in components.ToArray ())
				if (component is MonoBehaviour)
					(component as MonoBehaviour).Activate (active);
			foreach (Transform child in transform.children.ToArray ())
				if (child.gameObject.activeSelf)
					child.gameObject.Propagate (active);
		}

		/// <summary>
		/// Calls the method on every behaviour of an active object; the host delivers physics
		/// events this way.
		/// </summary>
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			if (activeInHierarchy)
				foreach (Component component in components.ToArray ())
					if (component is MonoBehaviour && (component as MonoBehaviour).Send (methodName, value))
						received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}
	}
}
