/*
 * Reads raw touches to detect quick swipes, and spins the tagged car with DOTween when its Stunts
 * component reports that it is airborne. Start finds the car. On the first run, Start also shows a
 * tutorial panel and freezes time until gameStart resumes it. Update records each touch's start
 * position and time by finger id. When the touch is released, Update classifies the swipe by its
 * dominant axis: a vertical swipe rotates the car about X and a horizontal one about Z.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class TouchPlanel : MonoBehaviour
{
    private Vector2 lastPoint;
    /// <summary>
    /// Holds one entry per finger that touched down, matched by fingerId when that finger lifts and
    /// then removed.
    /// </summary>
    List <Toucher> touchers = new List<Toucher>();
    GameObject car;

    public Text tCount = null;
    /// <summary>
    /// Duration in seconds of each full 360-degree stunt rotation.
    /// </summary>
    private float tTime = 1f;

    public Stunts test;

    public Text tText;
    public GameObject back;

	private void Start()
	{
        car = GameObject.FindGameObjectWithTag("Car");
        test = car.GetComponent<Stunts>();

        Debug.Log(PlayerPrefs.GetInt("first time?").ToString());

        // GetInt returns 0 for a key that was never set, so the tutorial shows only until the flag
        // is saved as 1.
        if (PlayerPrefs.GetInt("first time?") == 0)
        {
            tText.text = "swipe left, right, up or down when your car is in mid-air to do stunts.";
            back.SetActive(true);
            // A zero time scale pauses scaled time until gameStart sets it back to 1.
            Time.timeScale = 0f;
            

            PlayerPrefs.SetInt("first time?", 1);
        }
        else
        {
            Debug.Log(PlayerPrefs.GetInt("first time?").ToString());
        }
	}

	void Update()
    {
		if (Input.touchCount > 0)
		{
            for (int i = 0; i < Input.touches.Length; i++)
            {
                if(Input.touches[i].phase == TouchPhase.Began)
                {
                    // Time.time is scaled game time, so the stored start time and the later
                    // duration check both follow the game clock.
                    Toucher newTouch = new Toucher();

                    newTouch.touchId = Input.touches[i].fingerId;
                    newTouch.startPosition = Input.touches[i].position;
                    newTouch.nowtime = Time.time;
                    touchers.Add(newTouch);

                }    

				if (Input.touches[i].phase == TouchPhase.Ended)
				{
					for (int t = 0; t < touchers.Count; t++)
					{
						if (touchers[t].touchId == Input.touches[i].fingerId)
						{
                            // Only touches that last under half a second count as swipes.
                            if (Time.time - touchers[t].nowtime < 0.5f)
                            {
                                
                                Vector2 currentSwipe = Input.touches[i].position - touchers[t].startPosition;

                                float currentSwipex = Mathf.Abs(currentSwipe.x);
                                float currentSwipey = Mathf.Abs(currentSwipe.y);

                                // The swipe must move more than 50 pixels on either axis, measured
                                // from where the finger went down to where it lifted. For example,
                                // a swipe of (30, -80) passes.
                                if (currentSwipex > 50 || currentSwipey > 50)//few points have been moved before ending
                                {
                                    // The larger axis decides the stunt. For (30, -80), the y
                                    // magnitude wins, and because y is negative a back flip runs
                                    // if the car is airborne.
                                    if (currentSwipey > currentSwipex)
                                    {
                                        // Every branch also requires IsGrounded to be false, so
                                        // swipes made while grounded do nothing.
                                        if (currentSwipe.y > 0 && test.IsGrounded == false)
                                        {
                                            //Front Flip 
                                            car.transform.DORotate(new Vector3(360, 0f, 0f), tTime, RotateMode.FastBeyond360);
                                        }
                                        if (currentSwipe.y < 0 && test.IsGrounded == false)
                                        {
                                            //Back flip 
                                            car.transform.DORotate(new Vector3(-360, 0f, 0f), tTime, RotateMode.FastBeyond360);
                                        }
                                    }
                                    else
                                    {

                                        // Horizontal swipes roll the car a full turn about Z, and
                                        // the sign of x picks the direction.
                                        if (currentSwipe.x > 0 && test.IsGrounded == false)
                                        {
                                            //Drift left 
                                            car.transform.DORotate(new Vector3(0, 0f, -360), tTime, RotateMode.FastBeyond360);
                                        }
                                        if (currentSwipe.x < 0 && test.IsGrounded == false)
                                        {
                                            //drift right 
                                            car.transform.DORotate(new Vector3(0, 0f, 360), tTime, RotateMode.FastBeyond360);
                                        }
                                    }
                                }

                                else   //the swipe was not long enough
                                {
                                    Debug.Log("TooShort");
                                }

                            }

                            else
                            {
                                Debug.Log("TooSlow");
                            }

                            //current touch has ended, remove this stored touch instance
                            touchers.Remove(touchers[t]);
						}

					}
				}
			}
		}
	}

    /// <summary>
    /// Hides the tutorial panel and restores normal time scale, undoing the pause set in Start.
    /// </summary>
    public void gameStart()
    {
        back.SetActive(false);
        Time.timeScale = 1f;
    }
}
