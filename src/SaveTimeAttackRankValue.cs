/*
 * Each time the object is enabled, fills the child rank rows in order with the time-attack scores
 * Attack0-5 and accuracies AttackFG0-5.
 */
using UnityEngine;

public class SaveTimeAttackRankValue : MonoBehaviour {

	ShowRankValue[] showRankValue;

	void OnEnable () {
		showRankValue = transform.GetComponentsInChildren<ShowRankValue>();
	
		for (int i = 0; i < 6; i++) 
		{
            showRankValue[i].score = PlayerPrefs.GetInt("Attack" + i);
            showRankValue[i].fg = PlayerPrefs.GetInt("AttackFG" + i);
			showRankValue [i].ShowValue ();
		
		}
	}
}
