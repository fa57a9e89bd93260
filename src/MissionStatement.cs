/*
 * Clears the text component and types its original content back out one character at a time.
 * Closing the panel also clears TimeController.freeze.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MissionStatement : MonoBehaviour {
	public GameObject statementPanel;
	string message;
	public Text textComp;
	int n;
	public float letterPause = 0.2f;
	// Use this for initialization
	void Start () {
		message = textComp.text;
		textComp.text = string.Empty;
		StartCoroutine (TypeText ());
		n = message.Length;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Each letter waits one frame plus letterPause seconds, so a 10-character message takes at
	/// least 2 seconds at the default pause.
	/// </summary>
	IEnumerator TypeText()
	{
		foreach (char letter in message.ToCharArray()) {
			textComp.text += letter;
			yield return 0;
			yield return new WaitForSeconds(letterPause);
			n = n-1;
		}
	}
	
	public void closeMissionStatement()
	{
		statementPanel.SetActive (false);
		TimeController.freeze = false;
	}
}
