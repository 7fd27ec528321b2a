/*
 * Each time the object is enabled, fills the first six child rank rows with the sudden-death
 * scores and accuracies, best first.
 */
using UnityEngine;

public class SaveSuddenDeathRankValue : MonoBehaviour {

	ShowRankValue[] showRankValue;

	void OnEnable () {
		showRankValue = transform.GetComponentsInChildren<ShowRankValue>();

		for (int i = 0; i < 6; i++) 
		{
			showRankValue [i].score = PlayerPrefs.GetInt ("Death" + i);
			showRankValue [i].fg = PlayerPrefs.GetInt ("DeathFG" + i);
			showRankValue [i].ShowValue ();
	
		}
	}
}
