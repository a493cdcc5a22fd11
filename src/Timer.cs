/*
 * Counts down a per-level time limit and shows it on a label. Start reads the level number from
 * PlayerPrefs and calls startTimer with that level's seconds. Update subtracts frame time and
 * fails the level when the time runs out. A coroutine writes the time to the label every 0.2
 * seconds while stop is false. Levels above 10 get infinite time and show "Infinity".
 */
using UnityEngine;
using System.Collections;

public class Timer : MonoBehaviour
{
    public UILabel _TimerLabel;
    public GameplayUIController _GameplayPlayUIController;

    public bool GameEnd;
    public int LevelIndexvalue;
    
    public bool stop = true;
    public float timeLeft;
    
    
    float minutes;
    float seconds;

    public BusStopAction _BusStopAction;

    public EVP.RigidbodyPause _RigidbodyPause; 
	/// <summary>
	/// Clears stop before the coroutine starts, because the coroutine's loop exits as soon as stop
	/// is true.
	/// </summary>
	public void startTimer(float from)
	{
		
		stop = false;
	    timeLeft = from;
		Update();
        StartCoroutine(updateCouroutine());
	}
	void Update()
	{
        if (LevelIndexvalue <= 10 )
        {
            // The countdown holds while stop is set, at a drop point, while paused away from a
            // stop, or while the PlayerPrefs mode key is 0.
            if (stop || _BusStopAction.OnDropPoint || (_RigidbodyPause.pause  && !_BusStopAction.OnStop) || PlayerPrefs.GetInt("MOdeSlection") == 0)
                return;
            timeLeft -= Time.deltaTime;
            // For example, timeLeft 75.4 gives minutes 1 and seconds 15.4, which the label shows
            // as "1:15".
            minutes = Mathf.Floor(timeLeft/60);
            seconds = (timeLeft%60);

            if (seconds > 59)
                seconds = 59;
            // Floor turns minutes into -1 once timeLeft falls below zero. GameEnd makes sure
            // LevelFail is called only once.
            if (minutes < 0)
            {
                if (!GameEnd && !_BusStopAction.OnDropPoint)
                {
                    GameEnd = true;
                    _GameplayPlayUIController.LevelFail();
                }
                stop = true;
                minutes = 0;
                seconds = 0;
            }
        }
        else
        {
            _TimerLabel.text = "Infinity";

        }
	}
	IEnumerator updateCouroutine()
	{
		while(!stop)
		{
			yield return new WaitForSeconds(0.2f);

                if (LevelIndexvalue <= 10)
                {
                    Debug.Log("This code is Running inn Timer in Less than 10");
                    _TimerLabel.text = string.Format("{0:0}:{1:00}", minutes, seconds);
                }
                else
                {
                    // For levels above 10 the loop stops after one pass and unpauses the
                    // rigidbodies.
                    if (!stop)
                    {
                        stop = true;
                    }

                    if (_RigidbodyPause.pause)
                    {
                        _RigidbodyPause.pause = false;
                    }
                    Debug.Log("This code is Running inn Timer");
                    _TimerLabel.text = "Infinity";
                }

            
		}
	}
	


    void Start()
    {
        _GameplayPlayUIController = GameObject.FindGameObjectWithTag("UIController").GetComponent<GameplayUIController>();
        LevelIndexvalue = PlayerPrefs.GetInt("LevelNumber");

        // For level numbers 0 or below, startTimer is never called, so stop stays true and the
        // countdown never runs.
        if (LevelIndexvalue == 1)
        {
            startTimer(120f);
        }
        else if (LevelIndexvalue == 2)
        {
            startTimer(100f);
        }
        else if (LevelIndexvalue == 3)
        {
            startTimer(90f);
        }
        else if (LevelIndexvalue == 4)
        {
            startTimer(100f);
        }
        else if (LevelIndexvalue == 5)
        {
            startTimer(100f);
        }
        else if (LevelIndexvalue == 6)
        {
            startTimer(140f);
        }
        else if (LevelIndexvalue == 7)
        {
            startTimer(140f);
        }
        else if (LevelIndexvalue == 8)
        {
            startTimer(115f);
        }
        else if (LevelIndexvalue == 9)
        {
            startTimer(115f);
        }
        else if (LevelIndexvalue == 10)
        {
            startTimer(125f);
        }
        else if (LevelIndexvalue > 10)
        {
            startTimer(Mathf.Infinity);
        }
		
    }

}
