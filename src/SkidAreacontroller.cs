/*
 * Tracks a vehicle passing through skid zones and counts the marker points it collects inside
 * them. Trigger contacts with a zone switch the shared static skidarea flag and the ice particle
 * emitter on or off, and each "InsidePoint" trigger adds one to the shared static counter. Update
 * checks that counter every frame against 13, 26 and 39 to finish stages, saving progress to
 * PlayerPrefs and swapping which zone object is shown. On level 1 the first stage completes the
 * level; otherwise all three stages are needed.
 */
using UnityEngine;

public class SkidAreacontroller : MonoBehaviour
{
		/// <summary>
		/// Static so wheel scripts can read it without holding a reference; it is true only between
		/// entering and leaving a zone trigger.
		/// </summary>
		public static bool skidarea;
		public GameObject iceEmitter;
		/// <summary>
		/// Reset in Start because static values outlive a scene reload.
		/// </summary>
		public static int insidePoints;
		private GameObject rectangle;
		public GameObject rectangle1;
		public GameObject rectangle2;
		public GameObject rectangle3;
		private bool timeset;
		private int levelNo;
		private bool done1;
		private bool done2;
		private bool done3;

		// Use this for initialization
		void Start ()
		{
				done1 = false;
				done2 = false;
				done3 = false;
				insidePoints = 0;
				skidarea = false;
				levelNo = PlayerPrefs.GetInt ("levelNumber");

				rectangle1.SetActive(true);
				iceEmitter.particleSystem.enableEmission = false;

				timeset=false;
		}
	
		// Update is called once per frame
		void Update ()
		{



				// Exact equality works because the counter rises one at a time and cannot skip 13;
				// done1 stops this block from running again on every frame while the count stays
				// at 13.
				if (insidePoints == 13 && !done1)
				{
						Debug.Log ("1 Completed");
						skidarea = false;
						
						iceEmitter.particleSystem.enableEmission = false;
						// levelNo is read from PlayerPrefs in Start, so this choice is fixed for
						// the scene.
						if (levelNo == 1){
								GamePlayValues.islevelCompleted = true;
								rectangle1.SetActive(false);
								PlayerPrefs.SetInt("Level1Skidding",1);
						}else{
								PlayerPrefs.SetInt("Level4Skidding",1);
								rectangle1.SetActive(false);
								rectangle2.SetActive(true);
						}
						done1 = true;
				}
				if (insidePoints == 26 && !done2)
				{
						Debug.Log ("2 Completed");
						skidarea = false;
						PlayerPrefs.SetInt("Level4Skidding",2);

						rectangle2.SetActive(false);
						rectangle3.SetActive(true);

						iceEmitter.particleSystem.enableEmission = false;
						done2 = true;
				}
				if (insidePoints== 39 &&!done3)
				{
						Debug.Log ("Completed");
						skidarea = false;
						PlayerPrefs.SetInt("Level4Skidding",3);

						GamePlayValues.islevelCompleted = true;
						
						rectangle3.SetActive(false);
						done3 = true;
						// After this reset the done flags stay true, so no stage block fires
						// again.
						insidePoints = 0;
				}



				
		}
		

		void OnTriggerEnter (Collider area)
		{

				if (area.gameObject.name == "InsidePoint")
				{
					// Deactivating the point means the same marker cannot be counted twice.
					area.gameObject.SetActive(false);
						insidePoints++;
				}

				if (area.gameObject.name == "rectangle" || area.gameObject.name == "rectangle2" || area.gameObject.name == "rectangle3")
				{
						skidarea = true;
						Debug.Log ("Entered");
						rectangle = area.gameObject;
					iceEmitter.particleSystem.enableEmission = true;
						
				
				}
				
				
		}
		void OnTriggerExit (Collider area)
		{
				// Exiting any zone clears the flag, so skid marks stop as soon as the vehicle
				// leaves.
				if (area.gameObject.name == "rectangle"  || area.gameObject.name == "rectangle2" || area.gameObject.name == "rectangle3"  )
				{
						skidarea = false;
						Debug.Log ("Exit");
						iceEmitter.particleSystem.enableEmission = false;
				}


				
		}
		
}
