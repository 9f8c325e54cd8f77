/*
 * Runs ads through the Google Mobile Ads plugin and keeps a two-piece scrolling background in step
 * with the main camera. AdManager creates and loads the banner and the rewarded video in Start.
 * The interstitial is only created there and needs a RequestInterstitial call before
 * ShowInterstitial can show it. A completed rewarded video adds 5 to MoneyManger.Money, saves it
 * under "Bill" and loads the next video. BackGround1 spawns a background copy under the camera,
 * and BackGroundMove leapfrogs two backgrounds forward or back as the camera crosses a moving
 * threshold.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour
{
	[Header("Banner ID")]
	public string BannerID;

	[Header("Interstitial ID")]
	public string InterstitialID;

	[Header("Rewarded Video ID")]
	public string RewardedVideoID;

	[Space(10)]
	private InterstitialAd interstitial;

	private RewardBasedVideoAd rewardedVideoAd;
	private BannerView bannerView;

	private void Start()
	{
		interstitial = new InterstitialAd(InterstitialID);

		rewardedVideoAd = RewardBasedVideoAd.Instance;

		RequestBanner();

		RequestRewardedVideo();
	}
	private void Update()
	{
		// New IDs only reach ad objects built later, such as a banner from a further RequestBanner
		// call; the interstitial keeps the ID it got in Start.
		if (PlayerPrefs.GetInt("ADS") == 2)
		{
			BannerID = "NOTHING";
			InterstitialID = "NOTHING";
		}
	}
	public void RequestBanner()
	{
		bannerView = new BannerView(BannerID, AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}
	public void ShowBanner()
	{
	    // Relies on Start having created the banner, since unlike HideBanner there is no null
	    // check here.
	    bannerView.Show();
	}
	public void HideBanner()
	{
	    if (bannerView != null)
	    {
	        bannerView.Hide();
	    }
	}
    public void RequestInterstitial()
    {
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void RequestRewardedVideo()
    {
        AdRequest request = new AdRequest.Builder().Build();
        rewardedVideoAd.LoadAd(request, RewardedVideoID);
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        // Removing each handler before adding it keeps one subscription per handler however often
        // this runs.
        interstitial.OnAdClosed -= Interstitial_OnAdClosed;
        interstitial.OnAdClosed += Interstitial_OnAdClosed;
        interstitial.OnAdFailedToLoad -= Interstitial_OnAdFailedToLoad;
        interstitial.OnAdFailedToLoad += Interstitial_OnAdFailedToLoad;
    }

    private void Interstitial_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
    }

    private void Interstitial_OnAdClosed(object sender, System.EventArgs e)
    {
    }

    public void ShowRewardedVideo()
    {
        if (rewardedVideoAd.IsLoaded())
        {
            rewardedVideoAd.Show();
            rewardedVideoAd.OnAdRewarded -= RewardedVideoAd_OnAdRewarded;
            rewardedVideoAd.OnAdRewarded += RewardedVideoAd_OnAdRewarded;
        }
        rewardedVideoAd.OnAdFailedToLoad -= RewardedVideoAd_OnAdFailedToLoad;
        rewardedVideoAd.OnAdFailedToLoad += RewardedVideoAd_OnAdFailedToLoad;
    }

    private void RewardedVideoAd_OnAdRewarded(object sender, Reward e)
    {
        // The balance is saved at once, and the next video is loaded so another can be shown.
        MoneyManger.Money += 5;
        PlayerPrefs.SetInt("Bill", MoneyManger.Money);
        RequestRewardedVideo();
    }
    private void RewardedVideoAd_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        // Retries at once, with no delay or limit.
        RequestRewardedVideo();
    }

    // The rewarded video is one instance shared by every scene load, so a destroyed manager's
    // handlers leave it.
    private void OnDestroy()
    {
        rewardedVideoAd.OnAdRewarded -= RewardedVideoAd_OnAdRewarded;
        rewardedVideoAd.OnAdFailedToLoad -= RewardedVideoAd_OnAdFailedToLoad;
    }
}

public class BackGround1 : MonoBehaviour
{
	public GameObject Back;
	GameObject cam;
	public float x;
	public float y;
	public float z;
	void Start()
	{
		cam = Camera.main.gameObject;

		GameObject newObj = Instantiate(Back);

		newObj.transform.parent = cam.transform;

		// Position is set after parenting, so the copy starts at x, y, z in world space and then
		// moves with the camera.
		newObj.transform.position = new Vector3(x, y, z);
    }
}
public class BackGroundMove : MonoBehaviour
{
    public Transform BackGround1;
    public Transform BackGround2;
    Transform Cam;
    public float XNumber;
    public float CurrentNumber;
    public float CurrentNumber2;
    /// <summary>
    /// True when BackGround1 is next to jump forward; the backward branch moves the other piece,
    /// the one moved forward last.
    /// </summary>
    bool Which = true;
    void Start()
    {
        Cam = Camera.main.transform;
    }

    void Update()
    {

        // With CurrentNumber 10, CurrentNumber2 20 and XNumber 40, the camera passing x 10 moves
        // BackGround1 40 ahead, sets the threshold to 30 and makes BackGround2 the next to move.
        if (CurrentNumber < Cam.position.x)
        {
            if (Which)
            {
				this.BackGround1.localPosition = new Vector3(this.BackGround1.localPosition.x + XNumber, 0, - 3.74f);
			}
			else
            {
                BackGround2.localPosition = new Vector3(BackGround2.localPosition.x + XNumber, 0, - 3.74f);
            }
            CurrentNumber += CurrentNumber2;
            Which = !Which;
        }
        // With the threshold at 30, this fires only once the camera is back below 10, undoing that
        // last jump and restoring the threshold to 10.
        if (CurrentNumber > Cam.position.x + CurrentNumber2)
        {
            if (Which)
            {
                BackGround2.localPosition = new Vector3(BackGround2.localPosition.x - XNumber, 0, -3.74f);
            }
            else
            {
                this.BackGround1.localPosition = new Vector3(this.BackGround1.localPosition.x - XNumber, 0, - 3.74f);
            }
            CurrentNumber -= CurrentNumber2;
            Which = !Which;
        }
    }
}
