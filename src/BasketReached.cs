/*
 * Drives a collectible basket through two phases: after Reached it rises, faces the camera and
 * pulses in size against its TargetImage; after StartMove it awards score, flies toward the stored
 * target and is deactivated. Reached must come first, because StartMove does nothing until
 * isReached is set, and the flight in Update uses the target Reached stores. Blinking, scheduled
 * by Reached, flips the upSizing and downSizing flags once a second, and Update applies whichever
 * is set every frame. The score is kept in PlayerPrefs and mirrored into GamePlayValues.score.
 */
using UnityEngine;
using System.Collections;

public class BasketReached : MonoBehaviour {

    public SpriteRotationHandling SpriteScript;
    public DollarActivationHandling Script;
    public GameObject vehicle;
    public bool isReached;
    private bool isMoving;
    bool downSizing, upSizing;
    public SmoothFollowCSharp camera;
    Transform target;
    public Transform TargetImage;
    // Use this for initialization

    void Awake()
    {
        
    }
	
	// Update is called once per frame
	void Update () {
        // Scaling is applied per frame, so the pulse speed follows the frame rate; TargetImage
        // changes four times as fast as the basket and in the opposite direction.
        if (downSizing)
        {
            Debug.Log("downsizing");
            transform.LookAt(camera.transform);
            TargetImage.localScale = new Vector3(TargetImage.localScale.x + 0.008f, TargetImage.localScale.y + 0.008f, TargetImage.localScale.z + 0.008f);
            transform.localScale = new Vector3(transform.localScale.x - 0.002f, transform.localScale.y - 0.002f, transform.localScale.z - 0.002f);
            
        }

        if (upSizing)
        {
            Debug.Log("upsizing");
            transform.LookAt(camera.transform); 
            TargetImage.localScale = new Vector3(TargetImage.localScale.x - 0.008f, TargetImage.localScale.y - 0.008f, TargetImage.localScale.z - 0.008f);
            transform.localScale = new Vector3(transform.localScale.x + 0.002f, transform.localScale.y + 0.002f, transform.localScale.z + 0.002f);
            
        }

        if (isMoving)
        {
            // Moves at most 0.1 units per frame, so at 60 frames per second the basket covers
            // about 6 units a second.
            transform.position = Vector3.MoveTowards(transform.position, target.position, 0.1f);
        }

        // Within one unit of the target, the first child's renderer is hidden, so the basket
        // vanishes while it is still moving.
        if (isMoving && Vector3.Distance(transform.position, target.position) < 1.0f)
        {
            transform.GetChild(0).renderer.enabled = false;
        }
	}

    /// <summary>
    /// Called when the basket arrives. It freezes physics and starts the pulse with upSizing, so
    /// the first Blinking call after one second switches to shrinking.
    /// </summary>
    public void Reached(Transform Target)
    {
        target = Target;
        isReached = true;
        gameObject.rigidbody.isKinematic = true;
        transform.LookAt(camera.transform);
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y+0.7f, transform.localPosition.z);
        TargetImage.gameObject.SetActive(true);
        upSizing = true;
        InvokeRepeating("Blinking", 1,1);
        
    }

    void Blinking()
    {
        // Once isMoving is set, neither branch runs, so the flags stay as StartMove left them.
        if(upSizing && !isMoving)
        {
            downSizing = true;
            upSizing = false;
        }
        else if(!isMoving)
        {
            upSizing = true;
            downSizing = false;
        }
    }

    public void StartMove()
    {
        // Does nothing unless Reached has run and the object is active, so a basket that
        // Completion has deactivated is not awarded again.
        if(isReached && gameObject.activeSelf)
        {
            int value=0;
            // The award depends on the object name: basket1 to basket5 give 2, 3, 4, 5 and 8. Any
            // other name gives 0 and adds no score.
            if(this.name == "basket1")
            {
                value = 2;
            }
            else if(this.name == "basket2")
            {
                value = 3;
            }
            else if(this.name == "basket3")
            {
                value = 4;
            }
            else if(this.name == "basket4")
            {
                value = 5;
            }
            else if(this.name == "basket5")
            {
                value = 8;
            }
            SpriteScript.ScaleDownThoughts = true;
            TargetImage.gameObject.SetActive(false);
            Script.SendTheDollars(value);
            // Adds ten points per unit to the stored score; for example, basket3 gives 4 * 10 =
            // 40.
            GamePlayValues.score = PlayerPrefs.GetInt("Score") + (value * 10);
            PlayerPrefs.SetInt("Score",GamePlayValues.score);
            downSizing = false;
            upSizing = false;
            transform.localScale = new Vector3(0.25f,0.25f,0.25f);
            gameObject.rigidbody.isKinematic = true;
            transform.GetChild(0).GetComponent<BoxCollider>().enabled = false;
            CancelInvoke("Blinking");
            isMoving = true;
            StartCoroutine("Completion");
            vehicle.rigidbody.isKinematic = false;
            camera.height = 2.0f;
            // The level is flagged complete when the current task number is one past totalTasks.
            if(GamePlayValues.totalTasks + 1 == TaskCounter.currentTask)
            {
                GamePlayValues.islevelCompleted = true;
            }
        }
    }
    
    public void StopMove()
    {
        SpriteScript.ScaleDownThoughts = true;
    }

    IEnumerator Completion()
    {
        yield return new WaitForSeconds(2f);
        // Deactivating the basket also stops its Update, which ends the flight.
        gameObject.SetActive(false);
        vehicle.rigidbody.isKinematic = false;
        // This also completes the level whenever the current task is 3, whatever totalTasks holds.
        if(TaskCounter.currentTask == 3)
        {
            GamePlayValues.islevelCompleted = true;
        }
    }
}
