/*
 * Places the player and switches level content on at scene start, using two PlayerPrefs values:
 * LevelNumber picks the level and MOdeSlection picks the mode. In mode 1, level N puts the player
 * at PlayerPositions[N-1], turns LevelScontent[N-1] on and turns earlier entries off. In mode 0
 * all content goes off and the player gets a random spawn point. Update repeats the mode 1
 * placement whenever Next_Level is true and falls back to mode 0 once LevelNumber passes 10.
 * LevelUp counts points and notifies GameplayController at each level's target count.
 */
using UnityEngine;

public class playerPositionHoldar : MonoBehaviour {

	/// <summary>
	/// Level number as last read from LevelNumber, 1 to 10 in level mode; LevelUp uses the value
	/// from the most recent Start or Update.
	/// </summary>
	public int PlayerPosIndex;
	public GameObject Player;
	/// <summary>
	/// Index N-1 holds the start point for level N, so level mode needs ten entries; the rotation
	/// is copied as Euler angles along with the position.
	/// </summary>
	public Transform[] PlayerPositions;
	/// <summary>
	/// Index N-1 holds level N's objects; level mode needs ten entries, and mode 0 deactivates
	/// every entry, so none may be null.
	/// </summary>
	public GameObject[] LevelScontent;
	/// <summary>
	/// Points gathered in this scene; reset only in Start and compared with a per-level target in
	/// LevelUp.
	/// </summary>
	public int Scores;
	public GameObject GameplayController;
	/// <summary>
	/// Limits the mode 0 branch of Update to a single run per component lifetime.
	/// </summary>
	bool onceplease;
	/// <summary>
	/// Latch for Update: while true, the next frame applies the level in LevelNumber and clears it,
	/// and setting it true again re-applies it. It starts true, so the first frame repeats Start's
	/// level placement.
	/// </summary>
	public bool Next_Level=true;


	// Use this for initialization

	void Start () 
	{
		Scores = 0;
		// An unset key reads as 0, which matches no level, so in mode 1 the player and content
		// stay as placed in the scene.
		PlayerPosIndex=PlayerPrefs.GetInt("LevelNumber");

		// A mode value other than 0 or 1 changes nothing in Start.
		if (PlayerPrefs.GetInt("MOdeSlection")==1) 
		{
			// Level N disables content entries 0 to N-2 and enables N-1; entries above N-1 keep
			// their scene state. For example, LevelNumber 3 moves the player to
			// PlayerPositions[2], turns entries 0 and 1 off and turns entry 2 on.
			if(PlayerPosIndex==1)
		 	{
			Player.transform.position= PlayerPositions[0].position;
			Player.transform.eulerAngles=PlayerPositions[0].eulerAngles;
			LevelScontent[0].SetActive(true);
			
			}
			 else if(PlayerPosIndex==2)
		 	{
			Player.transform.position= PlayerPositions[1].position;
			Player.transform.eulerAngles=PlayerPositions[1].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(true);

			}
			 else if(PlayerPosIndex==3)
		 	{
			Player.transform.position= PlayerPositions[2].position;
			Player.transform.eulerAngles=PlayerPositions[2].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(true);

			 }
			  else if(PlayerPosIndex==4)
		 	{
			Player.transform.position= PlayerPositions[3].position;
			Player.transform.eulerAngles=PlayerPositions[3].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(false);
				LevelScontent[3].SetActive(true);
			 }
			 else if(PlayerPosIndex==5)
		 	{
			Player.transform.position= PlayerPositions[4].position;
			Player.transform.eulerAngles=PlayerPositions[4].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(false);
				LevelScontent[3].SetActive(false);
				LevelScontent[4].SetActive(true);
			 }
			else if(PlayerPosIndex==6)
		 	{
			Player.transform.position= PlayerPositions[5].position;
			Player.transform.eulerAngles=PlayerPositions[5].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(false);
				LevelScontent[3].SetActive(false);
				LevelScontent[4].SetActive(false);
				LevelScontent[5].SetActive(true);
			 }
			 else if(PlayerPosIndex==7)
		 	{
			Player.transform.position= PlayerPositions[6].position;
			Player.transform.eulerAngles=PlayerPositions[6].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(false);
				LevelScontent[3].SetActive(false);
				LevelScontent[4].SetActive(false);
				LevelScontent[5].SetActive(false);
				LevelScontent[6].SetActive(true);
			 }
			 else if(PlayerPosIndex==8)
		 	{
			Player.transform.position= PlayerPositions[7].position;
			Player.transform.eulerAngles=PlayerPositions[7].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(false);
				LevelScontent[3].SetActive(false);
				LevelScontent[4].SetActive(false);
				LevelScontent[5].SetActive(false);
				LevelScontent[6].SetActive(false);
				LevelScontent[7].SetActive(true);
			 }
			 else if(PlayerPosIndex==9)
		 	{
			Player.transform.position= PlayerPositions[8].position;
			Player.transform.eulerAngles=PlayerPositions[8].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(false);
				LevelScontent[3].SetActive(false);
				LevelScontent[4].SetActive(false);
				LevelScontent[5].SetActive(false);
				LevelScontent[6].SetActive(false);
				LevelScontent[7].SetActive(false);
				LevelScontent[8].SetActive(true);
			 }
			 else if(PlayerPosIndex==10)
		 	{
			Player.transform.position= PlayerPositions[9].position;
			Player.transform.eulerAngles=PlayerPositions[9].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(false);
				LevelScontent[3].SetActive(false);
				LevelScontent[4].SetActive(false);
				LevelScontent[5].SetActive(false);
				LevelScontent[6].SetActive(false);
				LevelScontent[7].SetActive(false);
				LevelScontent[8].SetActive(false);
				LevelScontent[9].SetActive(true);
			 }
			
		}
		else if(PlayerPrefs.GetInt("MOdeSlection")==0)
		{
			
			// Mode 0 shows no level content at all, whatever LevelNumber holds.
			for (int i = 0; i < LevelScontent.Length; i++) 
			{
				LevelScontent[i].SetActive(false);	
			}
			
			// The int Random.Range excludes its max, so any position may be chosen. With an empty
			// array it throws.
			int spawnIndex = Random.Range(0,PlayerPositions.Length);
			Player.transform.position= PlayerPositions[spawnIndex].position;
			Player.transform.eulerAngles=PlayerPositions[spawnIndex].eulerAngles;
			
			
		}
		
	}

	void Update () 
	{

		// Re-read every frame, so a change to LevelNumber made during play is applied on the next
		// frame in which Next_Level is true.
		PlayerPosIndex = PlayerPrefs.GetInt("LevelNumber");


		if (PlayerPrefs.GetInt ("MOdeSlection") == 1) 
		{



			// Each level branch clears Next_Level first, so placement happens once per arming
			// instead of every frame. With LevelNumber 0 or negative, no branch matches and the
			// latch stays set.
			if (PlayerPosIndex == 1  && Next_Level)
		 	{
				Next_Level = false;
				Player.transform.position= PlayerPositions[0].position;
				Player.transform.eulerAngles=PlayerPositions[0].eulerAngles;
				LevelScontent[0].SetActive(true);
			} else if(PlayerPosIndex == 2 && Next_Level)
		 	{
			   	Next_Level = false;

				Player.transform.position= PlayerPositions[1].position;
				Player.transform.eulerAngles=PlayerPositions[1].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(true);

			} else if(PlayerPosIndex == 3 && Next_Level)
		 	{
			    Next_Level = false;
				
				Player.transform.position= PlayerPositions[2].position;
				Player.transform.eulerAngles=PlayerPositions[2].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(true);

			} else if(PlayerPosIndex == 4 && Next_Level)
		 	{
				Next_Level = false;
	
			    Player.transform.position= PlayerPositions[3].position;
				Player.transform.eulerAngles=PlayerPositions[3].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(false);
				LevelScontent[3].SetActive(true);

			} else if(PlayerPosIndex == 5 && Next_Level)
		 	{
			    Next_Level = false;
					
				Player.transform.position= PlayerPositions[4].position;
				Player.transform.eulerAngles=PlayerPositions[4].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(false);
				LevelScontent[3].SetActive(false);
				LevelScontent[4].SetActive(true);

			} else if(PlayerPosIndex == 6 && Next_Level)
		 	{
			   	Next_Level = false;

				Player.transform.position= PlayerPositions[5].position;
				Player.transform.eulerAngles=PlayerPositions[5].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(false);
				LevelScontent[3].SetActive(false);
				LevelScontent[4].SetActive(false);
				LevelScontent[5].SetActive(true);

			} else if(PlayerPosIndex == 7 && Next_Level)
		 	{
			    Next_Level = false;
					
				Player.transform.position= PlayerPositions[6].position;
				Player.transform.eulerAngles=PlayerPositions[6].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(false);
				LevelScontent[3].SetActive(false);
				LevelScontent[4].SetActive(false);
				LevelScontent[5].SetActive(false);
				LevelScontent[6].SetActive(true);

			} else if(PlayerPosIndex == 8 && Next_Level)
		 	{
				Next_Level = false;
					
				Player.transform.position= PlayerPositions[7].position;
				Player.transform.eulerAngles=PlayerPositions[7].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(false);
				LevelScontent[3].SetActive(false);
				LevelScontent[4].SetActive(false);
				LevelScontent[5].SetActive(false);
				LevelScontent[6].SetActive(false);
				LevelScontent[7].SetActive(true);

			} else if(PlayerPosIndex == 9 && Next_Level)
		 	{
				Next_Level = false;
				
				Player.transform.position= PlayerPositions[8].position;
				Player.transform.eulerAngles=PlayerPositions[8].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(false);
				LevelScontent[3].SetActive(false);
				LevelScontent[4].SetActive(false);
				LevelScontent[5].SetActive(false);
				LevelScontent[6].SetActive(false);
				LevelScontent[7].SetActive(false);
				LevelScontent[8].SetActive(true);
			} else if(PlayerPosIndex == 10 && Next_Level)
		 	{
				Next_Level = false;

				Player.transform.position= PlayerPositions[9].position;
				Player.transform.eulerAngles=PlayerPositions[9].eulerAngles;
				LevelScontent[0].SetActive(false);
				LevelScontent[1].SetActive(false);
				LevelScontent[2].SetActive(false);
				LevelScontent[3].SetActive(false);
				LevelScontent[4].SetActive(false);
				LevelScontent[5].SetActive(false);
				LevelScontent[6].SetActive(false);
				LevelScontent[7].SetActive(false);
				LevelScontent[8].SetActive(false);
				LevelScontent[9].SetActive(true);

			} else if(PlayerPosIndex > 10 && Next_Level)
		 	{
				Next_Level = false;

				// Past level 10 the mode switches to 0, so on the next frame the mode 0 branch
				// gives one random spawn and hides all content.
				PlayerPrefs.SetInt("MOdeSlection", 0);
				
			}
			
		}else if (PlayerPrefs.GetInt ("MOdeSlection") == 0 && onceplease==false) 
		{	
			// Set before the work so later frames skip this branch. In a scene started in mode 0
			// it still runs on the first frame, choosing a new random spawn after the one chosen
			// in Start.
			onceplease=true;
			
			int spawnIndex = Random.Range(0,PlayerPositions.Length);
			Player.transform.position= PlayerPositions[spawnIndex].position;
			Player.transform.eulerAngles=PlayerPositions[spawnIndex].eulerAngles;
					
			for (int i = 0; i < LevelScontent.Length; i++) 
			{
				LevelScontent[i].SetActive(false);	
			}	
		}
		

			
	}
		
		
		/// <summary>
		/// Called once per point scored. It increments Scores and, for the current level, sends
		/// LevelUP to GameplayController when Scores equals that level's target;
		/// DontRequireReceiver means no error is raised if nothing there handles LevelUP.
		/// </summary>
		public void LevelUp()
		{


			// Counting happens in either mode. With PlayerPosIndex outside 1 to 10 the count still
			// rises, but no message is ever sent.
			Scores ++;
			
			// Targets for levels 1 to 10 are 5, 10, 14, 13, 24, 25, 27, 27, 32 and 49. The test is
			// equality, so only the call that reaches the target sends the message: on level 2 the
			// tenth call sends it, and later calls do not.
			if(PlayerPosIndex==1)
			{
				if(Scores==5)
	            GameplayController.SendMessage("LevelUP",SendMessageOptions.DontRequireReceiver);
			}
			else if(PlayerPosIndex==2)
			{
				if(Scores==10)
		            GameplayController.SendMessage("LevelUP",SendMessageOptions.DontRequireReceiver);
			}
			else if(PlayerPosIndex==3)
			{
				if(Scores==14)
		            GameplayController.SendMessage("LevelUP",SendMessageOptions.DontRequireReceiver);
			}
			else if(PlayerPosIndex==4)
			{
				if(Scores==13)
		            GameplayController.SendMessage("LevelUP",SendMessageOptions.DontRequireReceiver);
			}
			else if(PlayerPosIndex==5)
			{
				if(Scores==24)
		            GameplayController.SendMessage("LevelUP",SendMessageOptions.DontRequireReceiver);
			}
			else if(PlayerPosIndex==6)
			{
				if(Scores==25)
		            GameplayController.SendMessage("LevelUP",SendMessageOptions.DontRequireReceiver);
			}
			else if(PlayerPosIndex==7)
			{
				if(Scores==27)
		            GameplayController.SendMessage("LevelUP",SendMessageOptions.DontRequireReceiver);
			}
			else if(PlayerPosIndex==8)
			{
				if(Scores==27)
		            GameplayController.SendMessage("LevelUP",SendMessageOptions.DontRequireReceiver);
			}
			else if(PlayerPosIndex==9)
			{
				if(Scores==32)
		            GameplayController.SendMessage("LevelUP",SendMessageOptions.DontRequireReceiver);
			}
			else if(PlayerPosIndex==10)
				if(Scores==49)
		            GameplayController.SendMessage("LevelUP",SendMessageOptions.DontRequireReceiver);

		}
	
	
	
}
