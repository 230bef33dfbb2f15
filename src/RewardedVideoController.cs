/*
 * Initializes Unity Ads on start, keeps itself across scene loads, checks each frame whether the
 * rewarded placement is ready, and shows it on request. When a shown ad finishes, the player gets
 * coins, every callback added through SetAction runs, and the coin display and, if present, a
 * congratulations panel are refreshed.
 */
using UnityEngine;
using System;
using CnControls;
using UnityEngine.Advertisements;


public class RewardedVideoController : MonoBehaviour
{


    public bool IsVideoLoaded = false;
    private bool enableTestMode = false;
    public Action OnVideoFinished;
    ShowOptions options;

    private string zoneId = "rewardedVideo";
    private string androidGameId = "YOUR_UNITY_ADS_GAME_ID";





    void Start()
    {
        InitUnityAds();
        DontDestroyOnLoad(this.gameObject);
    }



    public void SetAction(Action function)
    {
        // Handlers accumulate, so registering the same method twice makes it run twice per
        // finished video.
        OnVideoFinished += function;
    }

    void Update()
    {

        // Options are rebuilt each frame with the result callback, so ShowRVAd relies on Update
        // having run at least once.
        options = new ShowOptions();
        options.resultCallback = HandleShowResult;


        IsVideoLoaded = Advertisement.IsReady(zoneId);
    }


    public void ShowRVAd()
    {

        if (Advertisement.IsReady(zoneId))
        {
            Advertisement.Show(zoneId, options);
        }
    }



    private void InitUnityAds()
    {
        string gameId = androidGameId;


        // Checks run in order and only the last branch initializes; an empty game ID, unsupported
        // platform or earlier initialization only logs.
        if (string.IsNullOrEmpty(gameId))
        {
            CommonMethods.Log("Failed to initialize Unity Ads. Game ID is null or empty.");
        }
        else if (!Advertisement.isSupported)
        {
            CommonMethods.Log("Unable to initialize Unity Ads. Platform not supported.");
        }
        else if (Advertisement.isInitialized)
        {
            CommonMethods.Log("Unity Ads is already initialized.");
        }
        else
        {
            CommonMethods.Log("Initialize Unity Ads using Game ID " + gameId + " with Test Mode " + (enableTestMode ? "enabled" : "disabled") + ".");
            Advertisement.Initialize(gameId, enableTestMode);
        }
    }



    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view rewards; skipped or failed results just log.
            case ShowResult.Finished:
                GameConstants.PLAYER_DATA.AddCoins(GameConstants.COINS_PER_VIDEO_AD);
                OnVideoFinished?.Invoke();
                FindObjectOfType<InAppUIManager>().setCoinsCount();
                if (FindObjectOfType<GameplayUIManager>() != null)
                {
                    FindObjectOfType<GameplayUIManager>().OnCongratulationsplanel();
                }
                break;
            case ShowResult.Skipped:
                CommonMethods.Log("Video was skipped.");
                break;
            case ShowResult.Failed:
                CommonMethods.Log("Video failed to show.");
                break;
        }
    }
}
