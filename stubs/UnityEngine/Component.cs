// Stand-in for the Unity engine: components, transforms and behaviours with their coroutines and
// invokes. Only the members that the game's scripts call are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			gameObject.SendMessage (methodName, null, options);
		}
	}

	/// <summary>
	/// A position relative to the parent's; the parents' rotation and scale are left out.
	/// </summary>
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Keeps the world position, and enables or disables what moves in or out of the active
		/// hierarchy.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				bool wasActive = gameObject.activeInHierarchy;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = worldPosition;
				if (wasActive != gameObject.activeInHierarchy)
					gameObject.Propagate (!wasActive);
			}
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public Transform FindChild (string name) {
			foreach (Transform child in children)
				if (child.name == name)
					return child;
			return null;
		}

		/// <summary>
		/// Turns the yaw and pitch so that forward points at the target.
		/// </summary>
		public void LookAt (Transform target) {
			Vector3 direction = target.position - position;
			float ground = (float)Math.Sqrt (direction.x * direction.x + direction.z * direction.z);
			float pitch = (float)(Math.Atan2 (-direction.y, ground) * 180 / Math.PI);
			float yaw = (float)(Math.Atan2 (direction.x, direction.z) * 180 / Math.PI);
			eulerAngles = new Vector3 ((pitch + 360) % 360, (yaw + 360) % 360, 0);
		}
	}

	public class RectTransform : Transform {
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>
	/// A script: the host's frame loop calls its messages, and it runs coroutines and invokes on
	/// scaled time.
	/// </summary>
	public class MonoBehaviour : Behaviour {
		class Routine {
			public IEnumerator steps;
			public string methodName;
			public double dueTime;
			public int dueFrame;
		}

		readonly List<Routine> routines = new List<Routine> ();
		readonly List<Routine> invocations = new List<Routine> ();
		bool awake;
		bool started;

		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator)Method (methodName).Invoke (this, null));
		}

		/// <summary>
		/// Runs the coroutine to its first yield at once.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Routine entry = new Routine { steps = routine };
			if (Step (entry))
				routines.Add (entry);
		}

		public void StopAllCoroutines () {
			routines.Clear ();
		}

		public void Invoke (string methodName, float time) {
			InvokeRepeating (methodName, time, 0);
		}

		/// <summary>
		/// A repeat rate of 0 calls the method once. Invokes go on while the object is inactive.
		/// </summary>
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Routine invocation = new Routine { steps = Invocation (methodName, time, repeatRate), methodName = methodName };
			Step (invocation);
			invocations.Add (invocation);
		}

		public void CancelInvoke () {
			invocations.Clear ();
		}

		public void CancelInvoke (string methodName) {
			invocations.RemoveAll (invocation => invocation.methodName == methodName);
		}

		IEnumerator Invocation (string methodName, float time, float repeatRate) {
			yield return new WaitForSeconds (time);
			Send (methodName);
			while (repeatRate > 0) {
				yield return new WaitForSeconds (repeatRate);
				Send (methodName);
			}
		}

		/// <summary>
		/// Runs a coroutine to its next yield and sets when it goes on: after a WaitForSeconds of
		/// scaled time, else on the next frame. False once it has ended.
		/// </summary>
		bool Step (Routine routine) {
			try {
				if (!routine.steps.MoveNext ())
					return false;
			} catch (Exception e) {
				Debug.Log (e);
				return false;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.dueTime = EngineHost.time + (wait == null ? 0 : wait.seconds);
			routine.dueFrame = EngineHost.frame + 1;
			return true;
		}

		internal void RunTimers () {
			foreach (List<Routine> list in new [] { routines, invocations })
				foreach (Routine routine in list.ToArray ())
					if (list.Contains (routine) && routine.dueFrame <= EngineHost.frame && routine.dueTime <= EngineHost.time + 1e-6 && !Step (routine))
						list.Remove (routine);
		}

		internal void Activate (bool active) {
			if (active && !awake) {
				awake = true;
				Send ("Awake");
			}
			if (enabled)
				Send (active ? "OnEnable" : "OnDisable");
			if (!active)
				StopAllCoroutines ();
		}

		// Start comes once, before the first of the other frame messages.
		internal void Tick (string message) {
			if (!started) {
				started = true;
				Send ("Start");
			}
			Send (message);
		}

		MethodInfo Method (string methodName) {
			return GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		}

		/// <summary>
		/// Calls the method, public or private, if the script has it; an exception is logged and
		/// the caller goes on, as in the engine.
		/// </summary>
		internal bool Send (string methodName, object value = null) {
			MethodInfo method = Method (methodName);
			if (method == null)
				return false;
			try {
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
			return true;
		}
	}
}
