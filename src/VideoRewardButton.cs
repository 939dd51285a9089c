/*
 * Clicking stores a cash reward type in PlayerPrefs, shows a video ad, then hides the button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class VideoRewardButton : MonoBehaviour,IPointerClickHandler{
    #region IPointerClickHandler implementation

    public void OnPointerClick (PointerEventData eventData)
    {
        // Does nothing without a GameManager instance.
        if (GameManager.instance == null)
        {
            return;
        }

        PlayerPrefs.SetInt("RewardVideoReward", (int)RewardType.Cash);
        VideoAdHandler.instance.ShowAdvertisement();
        gameObject.SetActive(false);
    }

    #endregion
}
