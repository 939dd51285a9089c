/*
 * Clicking shows a video ad, and the ad's callback adds one coin to the shared total.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using WelbeVel;

public class GetFreeCointButton : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        VideoAdHandler.instance.ShowAdvertisement(() =>
        {
            // The coin is only added if the ad handler invokes this callback.
            Singleton<GameData>.instance.totalCoins++;
        });
    }
}
