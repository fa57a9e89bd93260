using UnityEngine;
using System.Collections;
public class UISplashScreen : MonoBehaviour {

	// Use this for initialization

	 void Awake ( ){
		// Done in Awake so networks start loading before Start schedules the scene change.
		AdsManager.loadNetworks ();
	}

	void Start () 
    {
        // Main menu loads after 3 seconds.
        StartCoroutine(NextScene(3));
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    IEnumerator NextScene(float waitTime)
    {
        Debug.Log("I am in this method");
        yield return new WaitForSeconds(waitTime);
        Application.LoadLevel("UIMainMenu");
    }
}
