/*
 * Pins the thresholds and branches behind the job tests: best-score saving, the interstitial death
 * counter, the intro tap delay and tap band, the exact skin price, AnimatedButton input filtering
 * and its delay, a single skin in use, and contacts ignored outside play. Tests set
 * ScoreManagerScript.Score, PlayerPrefs keys or MoneyManger.Money, or call OnPointerDown directly,
 * to land on a boundary without playing up to it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Session;
using Object = UnityEngine.Object;

/// <summary>The rules and branches the jobs rest on.</summary>
public class RuleTests
{
	/// <summary>A new scene whose Dead panel comes up with the score given.</summary>
	static void DeadPanel(int score)
	{
		Application.LoadLevel("Game");
		// The first frame lets the reloaded scene start. The score is set before Dead is activated
		// so that the panel reads it, and the second frame lets the panel update.
		Host.Frame();
		ScoreManagerScript.Score = score;
		Object.FindObjectOfType<FlappyScript>().Dead.SetActive(true);
		Host.Frame();
	}

	[Fact]
	public void BestScoreFirstSavedThenMarkedOnlyWhenBeaten()
	{
		Start();
		// With no saved best, 4 is saved without a marker. A score of 6 beats it and shows the
		// marker. A score of 5 leaves the best at 6 and hides the marker.
		DeadPanel(4);
		Assert.Equal("4", Text("DeadBestScore"));
		Assert.Null(Find("DeadNewBest"));
		DeadPanel(6);
		Assert.Equal("6", Text("DeadBestScore"));
		Assert.NotNull(Find("DeadNewBest"));
		DeadPanel(5);
		Assert.Equal("6", Text("DeadBestScore"));
		Assert.Equal("5", Text("DeadFinalScore"));
		Assert.Null(Find("DeadNewBest"));
	}

	[Fact]
	public void InterstitialOnTheSixthDeathThenTheCountRestarts()
	{
		Playing();
		// Starting the count at 4, the first death raises it to 5 with no ad. The next death is
		// the sixth; it shows the interstitial and resets the count to 0.
		PlayerPrefs.SetInt("DEATHCOUNT", 4);
		Do("hit Floor");
		Assert.Equal(5, PlayerPrefs.GetInt("DEATHCOUNT"));
		Assert.False(Printed("ad: interstitial shown"));
		Do("click Retry", "wait 1.5", "tap", "hit Floor");
		Assert.True(Printed("ad: interstitial shown"));
		Assert.Equal(0, PlayerPrefs.GetInt("DEATHCOUNT"));
	}

	[Fact]
	public void IntroTapStartsOnlyAfterASecondAndInsideTheBand()
	{
		// An immediate tap is ignored. After a second, taps at 801 and 249 are ignored and 251
		// starts play, so the band's lower edge lies between 249 and 251 and its upper edge is
		// below 801.
		Start("click TouchButton", "click Play", "tap");
		Assert.Equal(GameState.Intro, GameStateManager.GameState);
		Do("wait 1", "tap 801");
		Assert.Equal(GameState.Intro, GameStateManager.GameState);
		Do("wait 1", "tap 249");
		Assert.Equal(GameState.Intro, GameStateManager.GameState);
		Do("wait 1", "tap 251");
		Assert.Equal(GameState.Playing, GameStateManager.GameState);
	}

	[Fact]
	public void SkinPriceExactlyEnoughButOneCoinShortIsNot()
	{
		Start();
		// With 4 coins, Buy2 fails and keeps the money. With exactly 5, it succeeds and leaves 0,
		// both in memory and in Bill.
		PlayerPrefs.SetInt("Bill", 4);
		Do("click ShopButton", "click Buy2");
		Assert.True(Printed("sound: CantPurchase"));
		Assert.Equal(4, MoneyManger.Money);
		Assert.NotNull(Find("Buy2"));
		MoneyManger.Money = 5;
		Do("click Buy2");
		Assert.Equal(0, MoneyManger.Money);
		Assert.Equal(0, PlayerPrefs.GetInt("Bill"));
		Assert.NotNull(Find("Use2"));
	}

	[Fact]
	public void AnimatedButtonTakesOnlyAnInteractableLeftPressAndWaits()
	{
		Start("click ShopButton");
		var button = Get<AnimatedButton>("Buy100");
		// A right press is ignored, and so is a left press while the button is not interactable. A
		// valid left press acts between 0.08 and 0.12 seconds later.
		button.OnPointerDown(new PointerEventData { button = PointerEventData.InputButton.Right });
		Do("wait 0.2");
		button.interactable = false;
		button.OnPointerDown(new PointerEventData { button = PointerEventData.InputButton.Left });
		Do("wait 0.2");
		Assert.False(Printed("store: coins_100 declined"));
		button.interactable = true;
		button.OnPointerDown(new PointerEventData { button = PointerEventData.InputButton.Left });
		Do("wait 0.08");
		Assert.False(Printed("store: coins_100 declined"));
		Do("wait 0.04");
		Assert.True(Printed("store: coins_100 declined"));
	}

	[Fact]
	public void SwitchingSkinsLeavesOneUsedLabelAndOneBool()
	{
		Start();
		PlayerPrefs.SetInt("BS2", 2);
		PlayerPrefs.SetInt("BS3", 2);
		Do("click ShopButton", "click Use2", "click Use3");
		var labels = Enumerable.Range(1, 20).Select(n => Text("B" + n + "T")).ToArray();
		// Labels are indexed n - 1, so index 2 is B3T. Only the last skin chosen shows Used, and
		// only its Bird bool is set.
		Assert.Equal(new[] { "B3T" }, Enumerable.Range(1, 20).Where(n => labels[n - 1] == "Used").Select(n => "B" + n + "T"));
		var animator = Get<Animator>("Flappy");
		Assert.Equal(new[] { 3 }, Enumerable.Range(2, 19).Where(n => animator.GetBool("Bird" + n)));
	}

	[Fact]
	public void ContactsCountOnlyWhilePlaying()
	{
		Start("click TouchButton", "click Play");
		var candy = Object.FindObjectOfType<SpawnerScript>().SpawnObjects[0].GetComponent<CandyScore>().Candes[0];
		// A candy is instantiated so that one exists during Intro. Hits there change neither the
		// state nor the score and leave the candy in place, while a CandyDie hit after play starts
		// kills the bird.
		Object.Instantiate(candy, Vector3.zero, Quaternion.identity);
		Do("hit CandyScore", "hit CandyDie", "hit Floor");
		Assert.Equal(GameState.Intro, GameStateManager.GameState);
		Assert.Equal(0, ScoreManagerScript.Score);
		Assert.NotNull(Find("CandyScore"));
		Do("wait 1", "tap", "hit CandyDie");
		Assert.Equal(GameState.Dead, GameStateManager.GameState);
	}
}
