/*
 * Writes GamePlayValues.score into ScoreText each time this object is enabled, not every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreDisplay : MonoBehaviour {
	public Text ScoreText;
	void OnEnable()
	{
		ScoreText.text = GamePlayValues.score.ToString () ;
	}

	void Update()
	{
	}

}
