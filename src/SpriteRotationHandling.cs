/*
 * Keeps this sprite facing camera. Once ScaleDownThoughts is set, it shrinks x and y by 0.1 per
 * frame, flattening z to 0, and activates emoticon when x reaches 0 or less.
 */
using UnityEngine;

public class SpriteRotationHandling : MonoBehaviour 
{
	public Transform camera;
    public bool ScaleDownThoughts;

    public GameObject emoticon;
	void Start () 
	{
	
	}

    void Update()
    {
        transform.LookAt(camera);

        if(ScaleDownThoughts)
        {
            if(transform.localScale.x > 0)
            {
                transform.localScale = new Vector3(transform.localScale.x - 0.1f, transform.localScale.y - 0.1f, 0);

                if(transform.localScale.x <= 0)
                {
                    emoticon.SetActive(true);
                    
                }
            }
        }
    }
}
