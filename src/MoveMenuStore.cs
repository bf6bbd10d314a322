/*
 * Slides the store view sideways in steps of move when the left or right button is clicked. A
 * click only sets a flag. Update acts on it once that direction's timer has run down: it starts
 * the matching coroutine and restarts the timer. The target field remembers where the last slide
 * was heading, so successive moves add up, and x is kept between 0 and 10 * shipsHave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class MoveMenuStore : MonoBehaviour
{   
    public Transform mCam;
    public float timer = 5f;
    public float relTimer = 2f;
    public float timer2 = 5f;
    public float relTimer2 = 2f;
    bool work;
    bool work2;
    public float move = 10f;
    public int shipsHave = 1;
    Vector3 target;
    void Start()
    {
        work = false;
        work2 = false;
        target = transform.position;

    }

    void Update()
    {
        // Both timers start at 5, so clicks in the first 5 seconds wait; after a move, the same
        // direction waits relTimer, 2 by default. A click made during the wait stays set and runs
        // when the timer reaches 0.
        if (work == true & timer <= 0f){
            // A new move stops the slide still running, so only one moves the store.
            StopAllCoroutines();
            StartCoroutine("moveLeftPos");
            timer = relTimer;
            Working();
        }
        if (work2 == true & timer2 <= 0f){
            StopAllCoroutines();
            StartCoroutine("moveRightPos");
            timer2 = relTimer2;
            Working2();
        }
        if (timer > 0f){
            timer -= Time.deltaTime;
        }
        if (timer2 > 0f){
            timer2 -= Time.deltaTime;
        }
    }
    public void Working(){
        work = false;
    }
    public void Working2(){
        work2 = false;
    }

    public void OnClickLeft()
    {
        work = true;
    }
    public void OnClickRight()
    {
        work2 = true;
    }
    IEnumerator moveLeftPos(){
		Vector3 startPos = transform.position;
		// Each move slides from the current position, which can be mid-slide, to one step past
		// where the last move was heading.
		Vector3 endPos = new Vector3(target.x - move, startPos.y, startPos.z);
        // The left end is x = 0: with target 5 and move 10, -5 is clamped to 0.
        if (endPos.x <= 0f){
            endPos.x = 0f;
        }
        target = endPos;
		// Progress grows 0.01 per frame, not per second, so a slide takes about 100 frames at any
		// frame rate; the last step overshoots 1, which Vector3.Lerp clamps.
		float speed = 0.01f;
		float progress = 0f;
		while(true)
		{
			progress += speed;
			transform.position = Vector3.Lerp(startPos,endPos,progress);
			if(progress > 1) 
            {
                
                break;
            } 
            else 
            {
                yield return null;
            }
		}	
	}
    IEnumerator moveRightPos(){
		Vector3 startPos = transform.position;
		Vector3 endPos = new Vector3(target.x + move, startPos.y, startPos.z);
             
        // The right end is 10 * shipsHave: with 3 ships and move 10, x stops at 30.
        if (endPos.x >= 10 * shipsHave){
            endPos.x = 10 * shipsHave;
        }
        target = endPos;
		float speed = 0.01f;
		float progress = 0f;
		while(true)
		{
			progress += speed;
			transform.position = Vector3.Lerp(startPos,endPos,progress);
			if(progress > 1) 
            {
                
                break;
            } 
            else 
            {
                yield return null;
            }
		}	
	}
}
