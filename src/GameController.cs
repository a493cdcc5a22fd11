/*
 * Counts passengers boarding and leaving the bus against a per-level target. Start reads the level
 * from PlayerPrefs and sets the target only in mode 1. PassengerIn marks the bus full once the
 * count reaches the target. PassengerOut adds 10 score per exit and calls LevelUP when the count
 * returns to zero.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{

	int TargetPassenger;				//How many passenger in bus?
	int TotalPassenger;					//Which number of passenger
	public bool BusFull;				//is bus Full
	public bool BusEmpty;				//is bus Empty

	public static int Score;
	public int LevelNumber;


	public GameplayUIController _GameplayUIController;					// Refrence 
	// Use this for initialization
	void Start ()
	{
		LevelNumber = PlayerPrefs.GetInt ("LevelNumber");

		// Outside mode 1, or for levels above 10, TargetPassenger stays 0, so the first boarding
		// marks the bus full.
		if (PlayerPrefs.GetInt ("MOdeSlection") == 1) {
			if (LevelNumber == 1) {
				TargetPassenger = 3;
			} else if (LevelNumber == 2) {
				TargetPassenger = 2;
			} else if (LevelNumber == 3) {
				TargetPassenger = 3;
			} else if (LevelNumber == 4) {
				TargetPassenger = 3;
			} else if (LevelNumber == 5) {
				TargetPassenger = 4;
			} else if (LevelNumber == 6) {
				TargetPassenger = 4;
			} else if (LevelNumber == 7) {
				TargetPassenger = 5;
			} else if (LevelNumber == 8) {
				TargetPassenger = 4;
			} else if (LevelNumber == 9) {
				TargetPassenger = 3;
			} else if (LevelNumber == 10) {
				TargetPassenger = 5;
			}
		}
		_GameplayUIController = GameObject.FindGameObjectWithTag ("UIController").GetComponent<GameplayUIController> ();
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	public void PassengerIn ()
	{
		
			TotalPassenger = TotalPassenger + 1;
		
		if (TotalPassenger >= TargetPassenger && !BusFull) {
			
			BusFull = true;
			BusEmpty = false;

		}
	}

	public void PassengerOut ()
	{
		
			TotalPassenger = TotalPassenger - 1;
		
		ScoreController.AddScore (10);
		// BusEmpty keeps LevelUP from repeating, and only a later full bus in PassengerIn clears
		// it.
		if (TotalPassenger == 0 && !BusEmpty) {

			_GameplayUIController.LevelUP ();
			BusEmpty = true;
			BusFull = false;

		}

	}
}
