/*
 * Accumulates how far this object has travelled across sessions and shows the total in kilometres.
 * The total in metres lives in a static field and in PlayerPrefs; it is reloaded on the first
 * LateUpdate and saved every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DistanceCounter : MonoBehaviour
{
    private static float distanceTravelled;
    private Vector3 lastPosition;
    public static float distance;

    public Text distanceText;

    bool set;

    // Use this for initialization
    void Start()
    {
        lastPosition = gameObject.transform.position;
        set = false;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (!set)
        {
            // The saved value is in metres; 1500 is shown as 1.5 km after dividing by 1000 and
            // rounding to two places.
            distanceTravelled = PlayerPrefs.GetFloat("DistanceTravelled");
            distance = distanceTravelled;
            distance /= 1000;
            distance = (float)Math.Round(distance, 2);
            distanceText.text = distance.ToString() + " km";
            set = true;
        }

        // Distance is counted only above speed 2. lastPosition is not updated while the object is
        // slower, so the next counted frame adds the straight-line gap since the last counted
        // frame.
        if (gameObject.rigidbody.velocity.magnitude > 2)
        {
            distanceTravelled += Vector3.Distance(gameObject.transform.position, lastPosition);
            lastPosition = gameObject.transform.position;
            distance = distanceTravelled;
            distance /= 1000;
            distance = (float)Math.Round(distance, 2);
        }

        distanceText.text = distance.ToString() + " km";

        PlayerPrefs.SetFloat("DistanceTravelled", distanceTravelled);
    }
}
