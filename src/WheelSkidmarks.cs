/*
 * Each physics step, reads this wheel's ground hit. While SkidAreacontroller.skidarea is set and a
 * Skidmarks object exists, it adds a skid mark linked by index to the previous mark. Otherwise it
 * breaks the chain.
 */
using UnityEngine;

public class WheelSkidmarks : MonoBehaviour {
	
	public GameObject skidCaller;
	Skidmarks skidmarks;
	
	WheelCollider wheel_col;

	public float startSlipValue = 1.0f;
	
	int lastSkidmark = -1;
	
	// Use this for initialization
	void Start () 
	{
		skidCaller = transform.root.gameObject;
		wheel_col = GetComponent<WheelCollider>();
		if(FindObjectOfType(typeof(Skidmarks)))
			skidmarks = FindObjectOfType(typeof(Skidmarks)) as Skidmarks;
		else
			Debug.Log("No skidmarks object found. Skidmarks will not be drawn");
	}
	
	void FixedUpdate()
	{
		WheelHit hit;
		wheel_col.GetGroundHit(out hit);
		
		float slipForTrackMarks = Mathf.Abs(hit.sidewaysSlip);
		if (SkidAreacontroller.skidarea && skidmarks != null)
		{


			// Moves the point ahead by twice the root rigidbody's travel in one step; for example,
			// 10 m/s over 0.02 s gives 0.4 m.
			Vector3 newPoint = GameObject.Find("skidPoint").transform.position + 2 * skidCaller.GetComponent<Rigidbody>().velocity * Time.deltaTime;

				lastSkidmark = skidmarks.AddSkidMark(newPoint, hit.normal, slipForTrackMarks/ 2, lastSkidmark);

		}
		else{
			// A value of -1 makes the next mark start a new strip.
			lastSkidmark = -1;

		}
	}
}
