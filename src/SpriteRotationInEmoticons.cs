/*
 * On enable, shows Smile if TaskCounter.GotBasket is true and Weep otherwise. Each frame it grows
 * x and y by 0.1 while x is under 0.5, and faces cam.
 */
using UnityEngine;

public class SpriteRotationInEmoticons : MonoBehaviour 
{
	public Sprite Smile;
	public Sprite Weep;
	public Transform cam;

	void OnEnable () {

        if (TaskCounter.GotBasket)
        {
            GetComponent<SpriteRenderer>().sprite = Smile;
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = Weep;
        }
	
	}

    void Update()
    {
        if(transform.localScale.x < 0.5f)
        {
            transform.localScale = new Vector3(transform.localScale.x + 0.1f, transform.localScale.y + 0.1f, 1);
        }
        transform.LookAt(cam);
    }
}
