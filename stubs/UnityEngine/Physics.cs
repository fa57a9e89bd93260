// Stand-in for the Unity engine: the physics, rendering and camera components that the game's
// scripts touch. No physics solver or renderer runs: the host sets what they would.
namespace UnityEngine {

	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class WheelCollider : Collider {
		// Set by the host, as the physics would.
		public WheelHit groundHit;

		public void GetGroundHit (out WheelHit hit) {
			hit = groundHit;
		}
	}

	public struct WheelHit {
		public float sidewaysSlip;
		public Vector3 normal;
	}

	public class Collision {
		public Collider collider;
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Sprite : Object {
	}

	public class Camera : Behaviour {
	}

	public class Canvas : Behaviour {
	}
}
