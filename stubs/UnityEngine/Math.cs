// Stand-in for the Unity engine: Vector3, Quaternion and Mathf, with only the members that the
// game's scripts call.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public float magnitude {
			get { return (float)Math.Sqrt (x * x + y * y + z * z); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator * (float d, Vector3 a) {
			return a * d;
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 gap = target - current;
			float length = gap.magnitude;
			if (length <= maxDistanceDelta || length == 0)
				return target;
			return current + gap * (maxDistanceDelta / length);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp (t, 0, 1);
		}
	}

	/// <summary>
	/// A rotation kept as its Euler angles in degrees, applied as the engine does: z, then x, then y.
	/// </summary>
	public struct Quaternion {
		Vector3 angles;

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { angles = new Vector3 (x, y, z) };
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			double z = rotation.angles.z * Math.PI / 180, x = rotation.angles.x * Math.PI / 180, y = rotation.angles.y * Math.PI / 180;
			double x1 = point.x * Math.Cos (z) - point.y * Math.Sin (z), y1 = point.x * Math.Sin (z) + point.y * Math.Cos (z);
			double y2 = y1 * Math.Cos (x) - point.z * Math.Sin (x), z2 = y1 * Math.Sin (x) + point.z * Math.Cos (x);
			return new Vector3 ((float)(x1 * Math.Cos (y) + z2 * Math.Sin (y)), (float)y2, (float)(z2 * Math.Cos (y) - x1 * Math.Sin (y)));
		}
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Clamp (t, 0, 1);
		}

		// Goes the short way round, so 350 to 10 passes 0.
		public static float LerpAngle (float a, float b, float t) {
			float delta = ((b - a) % 360 + 360) % 360;
			if (delta > 180)
				delta -= 360;
			return a + delta * Clamp (t, 0, 1);
		}

		public static float Clamp (float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}

		public static float Abs (float f) {
			return Math.Abs (f);
		}
	}
}
