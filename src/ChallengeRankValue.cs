/*
 * Each time the object is enabled, copies six saved challenge scores and FG values into its first
 * six child ShowRankValue components and redraws them.
 */
using UnityEngine;

public class ChallengeRankValue : MonoBehaviour {
	private ShowRankValue[] showRankValue;

	void OnEnable () {
		showRankValue = transform.GetComponentsInChildren<ShowRankValue> ();
		// Requires at least six ShowRankValue children, matched by child order to slots 0 to 5.
		for (int i = 0; i < 6; i++) {
			showRankValue [i].score = PlayerPrefs.GetInt ("Challenge" + i);
			showRankValue [i].fg = PlayerPrefs.GetInt ("ChallengeFG" + i);
			showRankValue [i].ShowValue ();
		}
	}

}
