/*
 * Loads a rewarded video on Awake and shows it when lanzarVideo is called and the ad is ready.
 * Each close requests a new ad so that the next call has one available. Each reward passes 50 to
 * DataService.UpdateCoins.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using System;

public class VerVideoReward : MonoBehaviour
{

    private RewardBasedVideoAd rewardBasedVideo;
    private AdRequest request;
    private bool creadoReward;

    private void Awake()
    {
        // RewardBasedVideoAd.Instance is shared, so any other script that subscribes to it also
        // receives these same events. OnDestroy takes these handlers off again.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        cargarVideoReward();

        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideo;
        this.rewardBasedVideo.OnAdClosed += this.Cerrar;


    }

    private void OnDestroy()
    {
        this.rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideo;
        this.rewardBasedVideo.OnAdClosed -= this.Cerrar;
    }

    public void lanzarVideo()
    {
        // If no ad has finished loading, the call does nothing.
        if (this.rewardBasedVideo.IsLoaded())
        {
            Debug.Log("estoy cargado");
            this.rewardBasedVideo.Show();
            
            
        }
    }

    private void cargarVideoReward()
    {
        string unitIdReward = "YOUR_REWARDED_AD_UNIT_ID";

        this.request = new AdRequest.Builder().Build();

        this.rewardBasedVideo.LoadAd(this.request, unitIdReward);
    }

    /// <summary>
    /// Loads the next video as soon as one closes, so a later lanzarVideo call finds an ad ready
    /// again.
    /// </summary>
    void Cerrar(System.Object sender, EventArgs e)
    {
        cargarVideoReward();
    }
    public void HandleRewardBasedVideo(object sender, Reward args)
    {
        Debug.Log("dentro listener");

        // A new DataService on the same database file is opened for each reward that arrives.
        DataService dataService = new DataService("1.db");
        dataService.UpdateCoins(50);
    }
}
