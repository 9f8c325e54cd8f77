/*
 * Runs the bird shop panel and its in-app purchases. Start registers three products with Unity IAP
 * and shows the unlock button of each bird whose "BS" value is 2. Every frame, Update reads
 * "WhatBird", resets all backgrounds and "Used" labels through BirdsColor and BirdText, and then
 * highlights the selected bird. The order matters: resetting after the highlight would erase it.
 * The buy buttons need the store controller that OnInitialized saves, and ProcessPurchase turns a
 * completed purchase into coins or the "ADS" flag in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class BirdsText : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// Label BnT belongs to the bird whose "WhatBird" value is n − 1, so B1T goes with 0 and B20T
	/// with 19.
	/// </summary>
	public Text B1T;
	public Text B2T;
	public Text B3T;
	public Text B4T;
	public Text B5T;
	public Text B6T;
	public Text B7T;
	public Text B8T;
	public Text B9T;
	public Text B10T;
	public Text B11T;
	public Text B12T;
	public Text B13T;
	public Text B14T;
	public Text B15T;
	public Text B16T;
	public Text B17T;
	public Text B18T;
	public Text B19T;
	public Text B20T;
	/// <summary>
	/// Set only in FreeMoney, which looks it up again on every call.
	/// </summary>
	AdManager ad;
	/// <summary>
	/// Null until Unity IAP calls OnInitialized, and the buy methods rely on it having been set.
	/// </summary>
	IStoreController store;
	public GameObject NoAds;
	/// <summary>
	/// Index i is shown when key "BS(i+2)" is 2, so the array needs at least 19 entries.
	/// </summary>
	public GameObject[] birdsButtonShop;
	/// <summary>
	/// Indexed directly by "WhatBird" and by BirdsColor, so it needs at least 20 entries, each with
	/// an Image component.
	/// </summary>
	public GameObject[] BackGroundColor;
	/// <summary>
	/// Highlight for the selected bird's background, while BirdUseColor is the base for all the
	/// others.
	/// </summary>
	public Color BirdUsingColor;
	public Color BirdUseColor;

	// Use this for initialization
	void Start ()
	{
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		builder.AddProduct ("coins_100", ProductType.Consumable);
		builder.AddProduct ("coins_750", ProductType.Consumable);
		builder.AddProduct ("no_ads", ProductType.NonConsumable);
		// Initialization finishes asynchronously, and store is only filled in when OnInitialized
		// is called back.
		UnityPurchasing.Initialize (this, builder);

		// Keys start at "BS2" and map to index key number minus 2. For example, "BS5" equal to 2
		// activates birdsButtonShop[3]. A missing key reads as 0 and leaves the button as the
		// scene has it, and no button is ever deactivated here.
		if (PlayerPrefs.GetInt ("BS2") == 2) {
			birdsButtonShop [0].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS3") == 2) {
			birdsButtonShop [1].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS4") == 2) {
			birdsButtonShop [2].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS5") == 2) {
			birdsButtonShop [3].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS6") == 2) {
			birdsButtonShop [4].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS7") == 2) {
			birdsButtonShop [5].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS8") == 2) {
			birdsButtonShop [6].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS9") == 2) {
			birdsButtonShop [7].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS10") == 2) {
			birdsButtonShop [8].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS11") == 2) {
			birdsButtonShop [9].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS12") == 2) {
			birdsButtonShop [10].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS13") == 2) {
			birdsButtonShop [11].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS14") == 2) {
			birdsButtonShop [12].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS15") == 2) {
			birdsButtonShop [13].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS16") == 2) {
			birdsButtonShop [14].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS17") == 2) {
			birdsButtonShop [15].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS18") == 2) {
			birdsButtonShop [16].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS19") == 2) {
			birdsButtonShop [17].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("BS20") == 2) {
			birdsButtonShop [18].SetActive (true);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// At most one branch matches per frame. A missing key reads as 0, so the first bird counts
		// as selected. A value outside 0–19 matches no branch, and the labels and colors stay as
		// the last frame left them. For example, with "WhatBird" = 3, every background gets
		// BirdUseColor, BackGroundColor[3] gets BirdUsingColor, labels are reset, and B4T reads
		// "Used".
		if (PlayerPrefs.GetInt ("WhatBird") == 0) {
			BirdsColor ();
			BackGroundColor [0].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B1T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 1) {
			BirdsColor ();
			BackGroundColor [1].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B2T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 2) {
			BirdsColor ();
			BackGroundColor [2].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B3T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 3) {
			BirdsColor ();
			BackGroundColor [3].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B4T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 4) {
			BirdsColor ();
			BackGroundColor [4].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B5T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 5) {
			BirdsColor ();
			BackGroundColor [5].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B6T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 6) {
			BirdsColor ();
			BackGroundColor [6].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B7T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 7) {
			BirdsColor ();
			BackGroundColor [7].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B8T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 8) {
			BirdsColor ();
			BackGroundColor [8].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B9T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 9) {
			BirdsColor ();
			BackGroundColor [9].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B10T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 10) {
			BirdsColor ();
			BackGroundColor [10].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B11T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 11) {
			BirdsColor ();
			BackGroundColor [11].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B12T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 12) {
			BirdsColor ();
			BackGroundColor [12].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B13T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 13) {
			BirdsColor ();
			BackGroundColor [13].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B14T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 14) {
			BirdsColor ();
			BackGroundColor [14].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B15T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 15) {
			BirdsColor ();
			BackGroundColor [15].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B16T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 16) {
			BirdsColor ();
			BackGroundColor [16].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B17T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 17) {
			BirdsColor ();
			BackGroundColor [17].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B18T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 18) {
			BirdsColor ();
			BackGroundColor [18].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B19T.text = "Used";
		}
		if (PlayerPrefs.GetInt ("WhatBird") == 19) {
			BirdsColor ();
			BackGroundColor [19].GetComponent<Image> ().color = BirdUsingColor;
			BirdText ();
			B20T.text = "Used";
		}
		// Checked every frame, so the no-ads button disappears in the same session the "ADS" flag
		// becomes 2.
		if (PlayerPrefs.GetInt ("ADS") == 2) {
			Destroy (NoAds);
		}
	}

	/// <summary>
	/// Turns any label reading exactly "Used" back to "USE", so at most the previously selected one
	/// changes and other texts, such as prices, are left alone.
	/// </summary>
	void BirdText ()
	{
		if (B1T.text == "Used") {
			B1T.text = "USE";
		}
		if (B2T.text == "Used") {
			B2T.text = "USE";
		}
		if (B3T.text == "Used") {
			B3T.text = "USE";
		}
		if (B4T.text == "Used") {
			B4T.text = "USE";
		}
		if (B5T.text == "Used") {
			B5T.text = "USE";
		}
		if (B6T.text == "Used") {
			B6T.text = "USE";
		}
		if (B7T.text == "Used") {
			B7T.text = "USE";
		}
		if (B8T.text == "Used") {
			B8T.text = "USE";
		}
		if (B9T.text == "Used") {
			B9T.text = "USE";
		}
		if (B10T.text == "Used") {
			B10T.text = "USE";
		}
		if (B11T.text == "Used") {
			B11T.text = "USE";
		}
		if (B12T.text == "Used") {
			B12T.text = "USE";
		}
		if (B13T.text == "Used") {
			B13T.text = "USE";
		}
		if (B14T.text == "Used") {
			B14T.text = "USE";
		}
		if (B15T.text == "Used") {
			B15T.text = "USE";
		}
		if (B16T.text == "Used") {
			B16T.text = "USE";
		}
		if (B17T.text == "Used") {
			B17T.text = "USE";
		}
		if (B18T.text == "Used") {
			B18T.text = "USE";
		}
		if (B19T.text == "Used") {
			B19T.text = "USE";
		}
		if (B20T.text == "Used") {
			B20T.text = "USE";
		}
	}

	/// <summary>
	/// Paints all 20 backgrounds with the base color, so that only the one Update sets afterwards
	/// stands out.
	/// </summary>
	void BirdsColor ()
	{
		BackGroundColor [0].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [1].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [2].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [3].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [4].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [5].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [6].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [7].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [8].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [9].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [10].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [11].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [12].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [13].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [14].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [15].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [16].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [17].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [18].GetComponent<Image> ().color = BirdUseColor;
		BackGroundColor [19].GetComponent<Image> ().color = BirdUseColor;
	}

	public void FreeMoney ()
	{
		// Finds the scene's AdManager on each press rather than caching it at start.
		ad = FindObjectOfType<AdManager> ();
		ad.ShowRewardedVideo ();
	}

	/// <summary>
	/// The product ids passed here must match those registered in Start, and the outcome arrives
	/// later in ProcessPurchase or OnPurchaseFailed.
	/// </summary>
	public void Buy100CoinButton ()
	{
		store.InitiatePurchase ("coins_100");
	}

	public void Buy750CoinButton ()
	{
		store.InitiatePurchase ("coins_750");
	}

	public void BuyNoAds ()
	{
		store.InitiatePurchase ("no_ads");
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		// Keeping the controller is what lets the buy buttons start purchases.
		store = controller;
	}

	/// <summary>
	/// Called only for a paid purchase: coins are added and saved as RewardedVideoAd_OnAdRewarded
	/// does, and no-ads sets the "ADS" value that Update and AdManager read.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e)
	{
		string id = e.purchasedProduct.definition.id;
		if (id == "no_ads") {
			PlayerPrefs.SetInt ("ADS", 2);
		} else {
			// Any id other than "no_ads" and "coins_100" is treated as 750 coins. For example,
			// buying coins_100 with Money at 250 gives 350, which is saved under "Bill".
			MoneyManger.Money += id == "coins_100" ? 100 : 750;
			PlayerPrefs.SetInt ("Bill", MoneyManger.Money);
		}
		// Returning Complete tells Unity IAP the product has been granted, so the transaction is
		// finished rather than kept pending.
		return PurchaseProcessingResult.Complete;
	}

	/// <summary>
	/// A declined purchase changes nothing.
	/// </summary>
	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
	{
	}
}
