/*
 * Handles ads around the game-over screen. On Start it subscribes to the shared rewarded video,
 * loads an interstitial and a rewarded video, and clears yaVistoVideo. From level 5 up, Update
 * shows the continue button while the game-over panel is active, no video has been used this run
 * and videoCargado is true. Below level 5, it shows the interstitial once the player is dead. A
 * completed reward revives the player and hides the button.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using System;

public class VideoRewardGame : MonoBehaviour
{
    public GameObject panelGameOver;
    public GameObject btnContinuar;
    private InterstitialAd interstitial;
    private AdRequest request;
    /// <summary>
    /// Static, so every instance shares it; it is set false only in Start and set true only after a
    /// reward.
    /// </summary>
    public static bool yaVistoVideo = false;

    public bool videoCargado = false;

    public RewardBasedVideoAd rewardBasedVideo;

    private AdRequest requestReward;

    void Start()
    {
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        this.rewardBasedVideo.OnAdRewarded += this.HandleReward;
        this.rewardBasedVideo.OnAdClosed += this.Cerrar;




        //vuelvo a cargar el intersitial a los niveles inferiores
        cargarVideoIntersitial();

        cargarVideoReward();

        
        
        yaVistoVideo = false;

        
    }

    // Takes this run's handlers off the shared video and releases its interstitial.
    private void OnDestroy()
    {
        this.rewardBasedVideo.OnAdRewarded -= this.HandleReward;
        this.rewardBasedVideo.OnAdClosed -= this.Cerrar;
        this.interstitial.Destroy();
    }

    // Update is called once per frame
    void Update()
    {
        // The Level text must hold a plain integer, as int.Parse throws otherwise; the panel check
        // relies on GameObject.Find returning null while the panel is inactive.
        var level = GameObject.Find("Level").GetComponent<Text>().text;
        int levelConvert = int.Parse(level);
        if (levelConvert >= 5 && GameObject.Find("PanelGameOver") != null && !yaVistoVideo && videoCargado == true)
        {
            activateBtnContinuar(true);
        }

        // PlayerHealth is read from this same object, so the script has to sit on the player.
        if (levelConvert < 5 && GetComponent<PlayerHealth>().isDead == true )
        {
            if (interstitial.IsLoaded())
            {
                this.interstitial.Show();
            }
            
        }

        
    }

    private void cargarVideoIntersitial()
    {
        string unitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        interstitial = new InterstitialAd(unitId);

        this.request = new AdRequest.Builder().Build();
        this.interstitial.LoadAd(request);
    }

    public void lanzarVideo()
    {
        Debug.Log("Está cargado: ");
        Debug.Log(this.rewardBasedVideo.IsLoaded());
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
    }

    private void cargarVideoReward()
    {
        string unitIdReward = "YOUR_GAME_REWARDED_AD_UNIT_ID";

        this.requestReward = new AdRequest.Builder().Build();

        this.rewardBasedVideo.LoadAd(this.requestReward, unitIdReward);
    }

    void Cerrar(System.Object sender, EventArgs e)
    {
        cargarVideoReward();
    }

    public void HandleReward(object sender, Reward args)
    {
        // The reward takes effect only while the game-over panel is active, because Find skips
        // inactive objects.
        if (GameObject.Find("PanelGameOver") != null)
        {
            GameObject.Find("PanelGameOver").SetActive(false);
            GameObject.Find("Bruja").GetComponent<PlayerHealth>().isDead = false;
            // Revival sets health to 50, syncs the slider, re-enables the controller, clears the
            // die animation and moves the player to (-6, 0, -3.7).
            GameObject.Find("Bruja").GetComponent<PlayerHealth>().health = 50;
            GameObject.Find("Bruja").GetComponent<PlayerHealth>().healthSlider.value = GameObject.Find("Bruja").GetComponent<PlayerHealth>().health;

            

            GameObject.Find("Bruja").GetComponent<PlayerController>().desactivate = false;
            GameObject.Find("Bruja").GetComponent<Animator>().SetBool("isDie", false);
            GameObject.Find("Bruja").transform.position = new Vector3(-6, 0, -3.7f);

            // Marking the video as seen keeps Update from showing the continue button again during
            // this run.
            yaVistoVideo = true;

            activateBtnContinuar(false);
        }
    }

    public void activateBtnContinuar(bool activate)
    {
        // The button object stays active and only its Image and interactivity are toggled, so Find
        // can still locate it on later calls.
        GameObject.Find("bntContinuarVideo").GetComponent<Image>().enabled = activate;
        GameObject.Find("bntContinuarVideo").GetComponent<Button>().interactable = activate;
    }

}
