/*
 * On click, stores reward code 1 in PlayerPrefs and asks the shared VideoAdHandler to play a video
 * ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class WachtAdRewindButton : MonoBehaviour, IPointerClickHandler
{
	public void OnPointerClick(PointerEventData eventData)
	{
		PlayerPrefs.SetInt("RewardVideoReward", 1);
		VideoAdHandler.instance.ShowAdvertisement();
	}
	void StartRewind()
	{
		// Only changes state when the game is not already rewinding.
		if (GameManager.instance.state.currentState != GameManager.GameState.GameRewind)
		{
			GameManager.instance.state.SetState(GameManager.GameState.GameRewind, false);
		}
	}
}
