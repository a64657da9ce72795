/*
 * Tests the pages and the saved preferences. Runs start with "--prefs" pointing at a temporary
 * file, or with "--screen" setting a resolution. Death, the best score, the review and ad counts,
 * the offer and video pages, pause and replay are driven by commands or by direct calls on
 * GameState_ and UI_. Results are read from Game.Page, label texts, the preferences file and the
 * Advertising counters.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PageTests
{
	static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	[Fact]
	public void TheFirstStartShowsTheTutorialAndLaterStartsTheStartPage()
	{
		// An empty file makes the first start show the tutorial and write fristtime=1. A second
		// start on the same file goes to StartPage, and myApps goes from 0 to 1.
		string prefs = Game.TempFile("");
		Game.Start("--prefs", prefs);
		Assert.Equal("TechPage", Game.Page);
		Assert.Contains("fristtime=1", File.ReadAllText(prefs));
		Assert.Equal(0, Advertising.myApps);
		Game.Start("--prefs", prefs);
		Assert.Equal("StartPage", Game.Page);
		Assert.Equal(1, Advertising.myApps);
	}

	[Theory]
	[InlineData("1920x1080", 23)]
	[InlineData("1024x768", 30)]
	[InlineData("960x640", 27)]
	public void TheCameraSizeFollowsTheScreenRatio(string screen, float size)
	{
		// The orthographic size depends on the width-to-height ratio, for example 23 for 1920x1080
		// and 30 for 1024x768.
		Game.Start("--screen", screen);
		Assert.Equal(size, Game.G.CamaraScreen.Cam.orthographicSize);
	}

	[Fact]
	public void GameOverShowsThePointsAndTheNewBest()
	{
		string prefs = Game.TempFile("");
		// One enemy hit, then a loss, gives 1 point. The point is shown as both score and best,
		// saved as TOPPOINT=1, and the banner shows.
		Game.Playing("--prefs", prefs);
		Game.HitEnemy();
		Game.Lose();
		Assert.Equal("DeadPage", Game.Page);
		Assert.Equal("1", Label("Score"));
		Assert.Equal("1", Label("Best"));
		Assert.Contains("TOPPOINT=1", File.ReadAllText(prefs));
		Assert.True(Advertising.bannerShown);
	}

	[Fact]
	public void TheBestIsSavedOnlyWhenBeaten()
	{
		Game.Start("--prefs", Game.TempFile("TOPPOINT=5\n"));
		// Equalling a saved best of 5 does not count, but 6 beats it and becomes the new best.
		GameState_.Point = 5;
		Assert.False(GameState_.CheckToppoint());
		GameState_.Point = 6;
		Assert.True(GameState_.CheckToppoint());
		Assert.Equal(6, GameState_.getToppoint());
	}

	static void Die(string page)
	{
		// The short wait lets the page open before it is checked.
		GameState_.DeadEvent(0);
		Game.Run("wait 0.1");
		Assert.Equal(page, Game.Page);
	}

	[Fact]
	public void EveryThirdDeathShowsAnAdAndTheSecondPlayTheReviewPage()
	{
		Game.Start();
		// Death 2 shows the review page, and after "Later" the dead page. Death 3 counts one
		// interstitial, and death 4 shows the review page again.
		Die("DeadPage");
		Die("ReviewPage");
		Game.Run("tap Later");
		Assert.Equal("DeadPage", Game.Page);
		Die("DeadPage");
		Assert.Equal(1, Advertising.interstitials);
		Die("ReviewPage");
		Die("DeadPage");
		Die("DeadPage");
		// The review due at the sixth death gave way to the ad; it shows at the next.
		Die("ReviewPage");
		// With removeads=1 and review=1 saved, three deaths show only the dead page and count no
		// interstitials.
		Game.Start("--prefs", Game.TempFile("removeads=1\nreview=1\n"));
		Die("DeadPage");
		Die("DeadPage");
		Die("DeadPage");
		Assert.Equal(0, Advertising.interstitials);
	}

	[Fact]
	public void TheOfferOpensAtItsChance()
	{
		Game.Start();
		// A chance of 0 never opens the offer, and a chance of 100 always does, showing RebornPage
		// after the wait.
		GameState_.isChangeRandomAsdEndPer = 0;
		Assert.False(GameState_.openASDrandom());
		GameState_.isChangeRandomAsdEndPer = 100;
		Assert.True(GameState_.openASDrandom());
		Game.Run("wait 0.1");
		Assert.Equal("RebornPage", Game.Page);
	}

	[Fact]
	public void ReplayStartsANewRoundByItself()
	{
		Game.Playing();
		Game.HitEnemy();
		Game.Lose();
		// Replay from a paused dead page sets time back to 1. After 3 s there is no page, no
		// points and a live ship at the shooting turn.
		Game.Run("pause", "tap Replay", "wait 3");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Game.Page);
		Assert.Equal(0, Game.G.Point);
		Assert.False(Game.G.Ship_.dead);
		Assert.Equal(TurnType.ShootingType, GAMECONTROLLER_._isTurnNow);
	}

	[Fact]
	public void AWatchedVideoGivesTheBonus()
	{
		Game.Playing();
		Game.G.UI_.openBonusAds();
		// Closing during the video writes "blocked". Once it has finished, the finish page grants
		// three items and zero wind.
		Game.Run("wait 0.1", "tap Watch", "tap Close");
		Assert.Contains("blocked", Game.Output.ToString());
		Game.Run("wait 1");
		Assert.Equal("RebornPage_Finish", Game.Page);
		Assert.Equal("Congratulation!", Label("Head"));
		Game.Run("tap Ok", "wait 1");
		Assert.Null(Game.Page);
		Assert.Equal(3, Game.G.UI_._uiGrid.transform.childCount);
		Assert.Equal(0, Game.G.Ship_.Wind);
	}

	[Theory]
	[InlineData("cancel")]
	[InlineData("fail")]
	public void AVideoNotWatchedOnlyUnblocks(string answer)
	{
		Game.Playing();
		// The answer given to the video request; "cancel" and "fail" both leave the offer page
		// open, and closing it grants no items.
		Advertising.videoAnswer = answer;
		Game.G.UI_.openBonusAds();
		Game.Run("wait 0.1", "tap Watch", "wait 1.1");
		Assert.Equal("RebornPage", Game.Page);
		Assert.Equal("Special Offer", Label("Head"));
		Game.Run("tap Close", "wait 1");
		Assert.Null(Game.Page);
		Assert.Equal(0, Game.G.UI_._uiGrid.transform.childCount);
	}

	[Fact]
	public void PauseStopsTimeAndTheNoWindBonusWaits()
	{
		Game.Playing();
		// The 12 s waited while paused do not count toward the bonus. After resuming, the bonus
		// gives three items, and WindZero ends within 10.5 s of play.
		Game.Run("pause", "key D", "wait 12");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Game.G.UI_.WindZero);
		Game.Run("resume", "wait 1");
		Assert.Equal(3, Game.G.UI_._uiGrid.transform.childCount);
		Assert.True(Game.G.UI_.WindZero);
		Game.Run("wait 9.5");
		Assert.False(Game.G.UI_.WindZero);
	}

	[Fact]
	public void TheStartPageMenuOpensAndCloses()
	{
		// A saved fristtime=1 skips the tutorial, so the start page with its Menu button opens.
		Game.Start("--prefs", Game.TempFile("fristtime=1\n"));
		Game.Run("tap Menu");
		Assert.NotNull(GameObject.Find("SwipeMenu"));
		Game.Run("tap CloseMenu");
		Assert.Null(GameObject.Find("SwipeMenu"));
	}
}
