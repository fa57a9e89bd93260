/*
 * Follows target from behind. Each LateUpdate damps the yaw toward the target's yaw plus value,
 * and the height toward the target's height plus height. It then places the camera distance units
 * back along that yaw and looks at the target. Button handlers turn value while held or cycle
 * through four framing presets.
 */
using UnityEngine;

public class SmoothFollowCSharp : MonoBehaviour 
{
	
	public Transform target;
	public Transform target2;
	public Transform target3;
	public float value;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	int camposition = 0;
	bool Clicked;
	
	[AddComponentMenu("Camera-Control/Smooth Follow")]
	void Start () {
		if (!target)
			return;
	}
	void Update(){
		// target2 is followed from the second stage (13 points), target3 from the third (26).
		if(SkidAreacontroller.insidePoints == 13){
		target = target2.transform;
		}
		if(SkidAreacontroller.insidePoints == 26){
			target = target3.transform;
		}
	}
	void LateUpdate () 
	{
		if (!target)
			return;
		if (Clicked)
		{
			// While held, value grows by 1 per frame, so the camera orbits; at 60 frames per
			// second that is 60 degrees a second.
			value = value+1;
		}


		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle+value, rotationDamping * Time.deltaTime);
		
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		transform.position = target.position;
		// With distance 0 the camera sits straight over the target's x and z.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		transform.LookAt (target);
	}
	public void CameraPositionClicked()
	{
		Clicked = true;
	}
	public void CameraPositionReleased()
	{
		Clicked = false;
	}
	/// <summary>
	/// Presets cycle in order: overhead (height 7, distance 0), side views at value 90 and -90,
	/// then the default back view, which resets the counter.
	/// </summary>
	public void campositionfunction(){
		if (camposition == 0) {
			height = 7;
			distance = 0;
			value = 0;
			camposition +=1;
		} else if ( camposition == 1) {
			height = 5;
			distance = 2;
			value = 90;
			camposition+=1;
		} else if ( camposition == 2) {
			height = 5;
			distance = 2;
			value = -90;
			camposition+=1;
		} else {
			height = 5;
			distance = 10;
			value=0;
			camposition = 0;
		}
		
	}
}
