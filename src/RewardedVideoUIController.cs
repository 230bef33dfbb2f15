/*
 * Drives a rewarded-video panel: each frame it shows whether the controller found in the scene has
 * an ad ready and writes the coin amount on the button, and a button press forwards to that
 * controller.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class RewardedVideoUIController : MonoBehaviour
{

    public Text ShowAdButtonText;
    public Text RewardedVideoTitleText;
    Text CoinsText;
    public RewardedVideoController controller;
    int CoinsPerAd = GameConstants.COINS_PER_VIDEO_AD;


    void Start()
    {
        // The amount is reread on start, and the controller is looked up in the scene, replacing
        // any inspector assignment.
        CoinsPerAd = GameConstants.COINS_PER_VIDEO_AD;
        controller = FindObjectOfType<RewardedVideoController>();

        if (controller)
        {
            controller.SetAction(OnVideoFinishedSuccessfully);
        }
    }

    void Update()
    {

        if (controller&&RewardedVideoTitleText)
        {
            if (controller.IsVideoLoaded)
            {
                RewardedVideoTitleText.text = "WATCH VIDEO TO GET";
                RewardedVideoTitleText.color = Color.green;
            }
            else
            {
                RewardedVideoTitleText.text = "VIDEO AD NOT AVAILABLE";
                RewardedVideoTitleText.color = Color.red;
            }
           
        }
        if (ShowAdButtonText)
        {
            // The label shows double the per-ad amount, so 50 per ad displays 100 COINS.
            ShowAdButtonText.text = (CoinsPerAd * 2).ToString() + " COINS";
        }

     



    }


    public void OnShowRewardedAdPressed()
    {
        if (controller)
        {
            controller.ShowRVAd();
        }
    }
    public void OnVideoFinishedSuccessfully()
    {

    }

}
