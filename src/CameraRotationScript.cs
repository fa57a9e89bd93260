using UnityEngine;

public class CameraRotationScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Adds one to the follow script's value every frame, so speed of the change depends on
        // frame rate.
        GetComponent<SmoothFollowCSharp>().value++;
	}
}
