/*
 * Static state shared across scenes: the chosen play mode and scene, a pause flag, a table of 32
 * rows of two values, and gold kept in PlayerPrefs.
 */
using UnityEngine;

public class PublicData : MonoBehaviour {

    public static bool isInPlay = true;

	public static int SceneModel =1;

	public static int PlayModel = 3; // 1.timeAttack 2.suddenDeath 3  challenge

	public static int BallModel = 1;

	public static int[,] challengeModelData = {{60,10},{50,10},{40,10},{30,10},
		                                         {60,15},{50,15},{40,15},{30,15},
		                                         {60,20},{50,20},{40,20},{30,20},
		                                         {60,25},{50,25},{40,25},{30,25},
		                                         {60,30},{50,30},{40,30},{30,30},
		                                         {60,40},{50,40},{40,40},{30,40},
		                                         {60,50},{50,50},{40,50},{30,50},
		                                         {60,60},{50,60},{40,60},{30,60},};

public static bool isPause;

	/// <summary>
	/// Adds x to the saved Gold total; an unset key reads as 0, so the first call stores x.
	/// </summary>
	public static void AddGold(int x)
	{
		PlayerPrefs.SetInt ("Gold", PlayerPrefs.GetInt ("Gold") + x);
	}

}
