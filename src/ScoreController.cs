using UnityEngine;

/// <summary>
/// Keeps the points: score for the level being played, totalScore for every level of this run.
/// </summary>
public class ScoreController : MonoBehaviour
{
	public static int score;
	public static int totalScore;

	void Start ()
	{
		// Each level counts from 0; totalScore carries over.
		score = 0;
	}

	public static void AddScore (int points)
	{
		score = score + points;
		totalScore = totalScore + points;
	}
}
