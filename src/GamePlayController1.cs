using UnityEngine;

public class GamePlayController1 : MonoBehaviour {

	public int level_no;
	public GameObject levels;
	// Use this for initialization
	void Start () {
		// This writes the key "levelno", not the "levelNumber" key the other scripts read. Level 1
		// maps to child 0.
		PlayerPrefs.SetInt ("levelno", level_no);
		level_no = PlayerPrefs.GetInt ("levelno");
		levels.transform.GetChild(level_no-1).gameObject.SetActive(true);

		if (level_no == 1) {
			
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
