/*
 * Hands out a cash reward through a video ad: on click it stores the reward type and message in
 * PlayerPrefs, starts the ad, then hides itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class WachtAdForMoneyButton : MonoBehaviour, IPointerClickHandler
{	[MenuNameAttribute]
	public int AddMoneyMessage;
	public int amount = 500;
	public float disableTime = 1000f;
	
	public void OnPointerClick(PointerEventData eventData)
	{
		PlayerPrefs.SetInt("RewardVideoReward", (int)RewardType.Cash);
		PlayerPrefs.SetInt("AddMoneyMessage", AddMoneyMessage);
		VideoAdHandler.instance.ShowAdvertisement();
		// Invoke runs on this component. Unity still runs it after the object is deactivated, so
		// enableButton re-shows the button after disableTime seconds.
		Invoke("enableButton", disableTime);
		gameObject.SetActive(false);
	}
	void enableButton()
	{
		gameObject.SetActive(true);
	}
}
