/*
 * Pulses the object's scale between its start size and a larger one, with grow flipped once per
 * second by ScaleSize while Update eases toward the target.
 */
using UnityEngine;

public class Scalling : MonoBehaviour 
{

	private float startSize = 0.23f;
	private float minSize = 0.23f;
	private float maxSize = 0.28f;
	private float speed = 0.98f;
	private Vector3 targetScale;
	private Vector3 baseScale;
	private float currScale;
	bool grow;
	void Start () {
		baseScale = transform.localScale;
		transform.localScale = baseScale * startSize;
		currScale = startSize;
		targetScale = baseScale * startSize;
		InvokeRepeating ("ScaleSize", 1f, 1f);
	}
	void Update()
	{
		transform.localScale = Vector3.Lerp (transform.localScale, targetScale, speed * Time.deltaTime);
		ChangeSize (grow);
	}
	public void ChangeSize (bool bigger)
	{
		if(bigger)
		{
			currScale +=1;
		}
		else
		{
			currScale -= 1;
		}
		// currScale moves by 1 each frame and is clamped to 0.23 to 1.28, so the target reaches an
		// end within two frames: growing from 0.23 gives 1.23, then 1.28.
		currScale = Mathf.Clamp(currScale,minSize,maxSize+1);
		targetScale = baseScale * currScale;
	}
	public void ScaleSize()
	{
		if(grow)
			grow = false;
		else
			grow = true;
	}
}
