/*
 * Shows Heyzap incentivized video ads and turns their results into game rewards and caller
 * actions. When enabled, a component publishes itself as the static instance, and at Start it
 * registers one display listener. Callers use a ShowAdvertisement overload, which can store
 * success and failure actions before showing an ad. A completed view runs the success action and
 * then grants the reward picked by the RewardVideoReward preference, while an incomplete view runs
 * the failure action.
 */
using System;
using Heyzap;
using UnityEngine;
using WelbeVel;
using WelbeVel.Menus;


public class VideoAdHandler : MonoBehaviour
{

    /// <summary>
    /// Set in OnEnable, so the handler enabled last is the one other code reaches.
    /// </summary>
    public static VideoAdHandler instance;

    private System.Action callBack;
    private System.Action failedCallBack;

    private static HZIncentivizedAd.AdDisplayListener adg;
    private void OnEnable()
    {
        instance = this;

    }
        // Use this for initialization
    void Start () {

        // The listener matches adState against two exact strings and ignores every other state.
        HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag) {
            if (adState.Equals("incentivized_result_complete"))
            {


                Debug.Log("Reward video Completed");
                OnVideoCompleted();
                // These reward checks are separate ifs and run after the caller's success action
                // has already been invoked.
                if(PlayerPrefs.GetInt("RewardVideoReward") == 1)
                {
                    MenuManager.instance.CloseAllMenus();
                    // The state is set only when it is not already GameRewind.
                    if(GameManager.instance.state.currentState != GameManager.GameState.GameRewind)
                    {
                        GameManager.instance.state.SetState(GameManager.GameState.GameRewind, false);
                    }
                   
                }
                if (PlayerPrefs.GetInt("RewardVideoReward") == (int)RewardType.Cash)
                {
                    GameData.instance.AddMoney(500);

                  
                    MessageMenu messageMenu = MenuManager.instance.OpenMenu(PlayerPrefs.GetInt("AddMoneyMessage"), false, true).menu.GetComponent<MessageMenu>();
                    messageMenu.message = "You have received $500";
                }
                if(PlayerPrefs.GetInt("RewardVideoReward") == 3)
                {
                    GameManager.instance.RewardVideo();
                }

            }
            if (adState.Equals("incentivized_result_incomplete"))
            {
                OnVideoFailed();
            }
        };
        HZIncentivizedAd.SetDisplayListener(listener);



    }
    public void ShowAdvertisement()
    {


            if (HZIncentivizedAd.IsAvailable())
            {

                HZIncentivizedAd.Show();
            }
                // Fetch runs whether or not an ad was shown, so it loads the next ad.
                HZIncentivizedAd.Fetch();



    }
    public void ShowAdvertisement(System.Action cb)
    {
        // Only the success action is replaced, so a failure action stored by an earlier call stays
        // set.
        callBack = cb;
        ShowAdvertisement();
    }
    
        public void ShowAdvertisement(System.Action cb, System.Action failed)
    {
        callBack = cb;
        failedCallBack = failed;
        ShowAdvertisement();
    }
    // A callback answers only the ad it was given with.
    void OnVideoCompleted()
    {
        if (callBack != null) callBack();
        callBack = failedCallBack = null;
    }
    void OnVideoFailed()
    {
        if (failedCallBack != null) failedCallBack();
        callBack = failedCallBack = null;
    }
}
