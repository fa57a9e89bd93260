// Stand-in for the skid-mark mesh renderer, which is not rebuilt: it keeps the marks' bookkeeping
// in a fixed-size ring, and draws nothing.
using UnityEngine;

public class Skidmarks : MonoBehaviour {

	public struct Mark {
		public Vector3 position;
		public Vector3 normal;
		public float intensity;
		// The mark this one continues, -1 for none.
		public int lastIndex;
	}

	// The oldest mark is overwritten once the ring is full.
	public Mark[] marks = new Mark[1024];
	int added;

	/// <summary>
	/// Stores the mark at the next slot of the ring and returns that slot, so that the next mark
	/// can continue it.
	/// </summary>
	public int AddSkidMark (Vector3 position, Vector3 normal, float intensity, int lastIndex) {
		int index = added % marks.Length;
		marks [index] = new Mark { position = position, normal = normal, intensity = intensity, lastIndex = lastIndex };
		added++;
		return index;
	}
}
