/*
 * Spawns bubbles while the pot cooks by reusing a fixed list of bubble objects in turn. The gap
 * before the next bubble is drawn between a minimum and a maximum set by the mood level, so higher
 * moods give faster bubbles. ReturnBubble only deactivates a bubble, which stays in the list for a
 * later turn.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BubblesGame : MonoBehaviour {

	int CurrentIndex;
	float lastSpawnedTime;
	public Transform bubblesParent;
	public List<Bubble> bubbles = new List<Bubble>();

	void FixedUpdate(){
		// lastSpawnedTime holds the next allowed spawn time. Spawning also waits until
		// TimeManager.TravelCount reaches 4.
		if (PotManager.state == ePotState.cooking && lastSpawnedTime < Time.timeSinceLevelLoad && TimeManager.TravelCount >= 4) {
			lastSpawnedTime = Time.timeSinceLevelLoad + Random.Range (GetMinTime (), GetMaxTime ());
			if (CurrentIndex >= bubbles.Count) {
				CurrentIndex = 0;
			}
			bubbles [CurrentIndex].transform.SetParent (bubblesParent);
			// Switching the bubble off and then on restarts it even if it is still active, so
			// Unity calls its OnEnable again.
			bubbles [CurrentIndex].gameObject.SetActive (false);
			bubbles [CurrentIndex].gameObject.SetActive (true);
			CurrentIndex++;
			// At mood 3, Random.Range(0, 11) returns 8, 9 or 10 in 3 of 11 cases. Then the next
			// bubble comes after 0.3 s.
			if (AlchemistMood.moodLevel == 3 && Random.Range (0, 11) > 7) {
				lastSpawnedTime = Time.timeSinceLevelLoad + 0.3f;				
			}
		}
	}

	float GetMinTime(){
		switch (AlchemistMood.moodLevel) {
		case 0:
			return 1.2f;
		case 1:
			return 0.7f;
		case 2:
			return 0.5f;
		case 3:
			return 0.3f;
		}
		return 0.8f;
	}

	float GetMaxTime(){
		switch (AlchemistMood.moodLevel) {
		case 0:
			return 3.3f;
		case 1:
			return 2.3f;
		case 2:
			return 1.9f;
		case 3:
			return 1.2f;
		}
		return 2.8f;
	}

	public void ReturnBubble(Bubble toReturnBubble){
		toReturnBubble.gameObject.SetActive (false);
	}
}
