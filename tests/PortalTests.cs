using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PortalTests : LevelTest
{
	/// <summary>
	/// A page the site lock does not allow.
	/// </summary>
	const string OtherSite = "https://games.example.org/play/";
	/// <summary>
	/// A sponsor page the site lock allows.
	/// </summary>
	const string SponsorSite = "https://www.y8.com/games/play";

	/// <summary>
	/// The console writer is put back in finally, so a throwing action cannot leave later tests
	/// writing into this StringWriter.
	/// </summary>
	static string Printed(Action act)
	{
		var console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			act();
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	static void StartAt(string page)
	{
		Program.Start(page);
		Engine.Frame(Frame);
	}

	[Fact]
	public void SiteLockRemovesTheGameOffAllowedSitesAndCanWipeSavedValues()
	{
		// Off the allowed sites the player circle is gone and pressing a menu button reports
		// false.
		StartAt(OtherSite);
		Assert.Null(UnityEngine.Object.FindObjectOfType<PlayerCircle>());
		Assert.False(MainLevel.Press("PlayerCircle.StartGame"));

		Program.Start(SponsorSite);
		// The saved value is set between Start and the first frame, so the site lock sees it when
		// it runs; without the flag it is kept.
		PlayerPrefs.SetInt("Highscore", 5);
		Engine.Frame(Frame);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<PlayerCircle>());
		Assert.Equal(5, PlayerPrefs.GetInt("Highscore", 0));

		Program.Start(SponsorSite);
		PlayerPrefs.SetInt("Highscore", 5);
		// With clearPlayerPrefs set before the first frame, the same saved highscore is wiped to
		// the default of 0.
		UnityEngine.Object.FindObjectOfType<SiteLock>().clearPlayerPrefs = true;
		Engine.Frame(Frame);
		Assert.Equal(0, PlayerPrefs.GetInt("Highscore", 0));
	}

	[Fact]
	public void SponsorLinksOpenTrackedPagesElsewhereAndAreOffOnSponsorSites()
	{
		StartAt(OtherSite);
		var sponsor = UnityEngine.Object.FindObjectOfType<SponsorLink>();
		string opened = Printed(() =>
		{
			MainLevel.Press("SponsorLink.GotoLink");
			MainLevel.Press("SponsorLinkIDNet.GotoLink");
		});
		// The tracked page carries the current page's host as source, a fixed medium tag and the
		// game's name as campaign.
		Assert.Contains("opens http://www.y8.com/?utm_source=games.example.org&utm_medium=g_menulogo&utm_campaign=" + sponsor.gameName + "\n", opened);
		Assert.Contains("opens https://www.id.net/\n", opened);

		StartAt(SponsorSite);
		// On a sponsor site both buttons report false and no link is left marked as more games.
		Assert.False(MainLevel.Press("SponsorLink.GotoLink"));
		Assert.False(MainLevel.Press("SponsorLinkIDNet.GotoLink"));
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<SponsorLink>(), link => link.isMoreGames);
	}

	[Fact]
	public void SignInShowsTheNameAndHidesTheLoginButtonFromTheNextLoad()
	{
		Assert.Contains("[portal] initialised", Printed(() => Engine.Frame(Frame)));
		var userName = UnityEngine.Object.FindObjectOfType<UserNameText>().GetComponent<Text>();
		Assert.Equal("Not Logged In", userName.text);

		Program.Do("PlayerCircle.LoginRegister");
		Engine.Frame(Frame);
		Assert.Equal("Logged In As: " + Environment.UserName, userName.text);
		// The login button stays for the rest of this load and is removed only once the level
		// loads again.
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<LoginButton>());

		Program.Do("PlayerCircle.PlayAgain");
		Engine.Frame(Frame);
		Assert.Null(UnityEngine.Object.FindObjectOfType<LoginButton>());
		// After the reload exactly one initializer exists, so reloading does not add another.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<IdNetInitializer>());
	}

	[Fact]
	public void SignedInGamePostsItsScoreAndTheButtonsShowWhatItReached()
	{
		Program.Do("PlayerCircle.LoginRegister");
		Program.Do("PlayerCircle.StartGame");
		// A bullseye landing gives 2 points, which the leaderboard line then shows beside the
		// user's name.
		LandWithin(0.3f);
		Program.Do("0.3");
		Program.Do("tap");

		string shown = Printed(() =>
		{
			Program.Do("PlayerCircle.ShowLeaderboard");
			Program.Do("PlayerCircle.ShowAchievements");
		});
		Assert.Contains("1. " + Environment.UserName + " 2\n", shown);
		Assert.Contains("\n  10 Percent Awesome", shown);
	}

	/// <summary>
	/// Resets the achievement list, reloads and starts a game, forces the score and bullseye count,
	/// then loses, so the list holds only what that game over unlocked; the sign-in from before the
	/// reload still holds.
	/// </summary>
	string[] Reached(int points, int bullseyes)
	{
		Idnet.I.Achievements.Clear();
		Program.Do("PlayerCircle.PlayAgain");
		var game = UnityEngine.Object.FindObjectOfType<PlayerCircle>();
		Program.Do("PlayerCircle.StartGame");
		game.curPoints = points;
		game.numBullseyes = bullseyes;
		Program.Do("0.5");
		Program.Do("tap");
		return Idnet.I.Achievements.ToArray();
	}

	[Fact]
	public void AchievementsUnlockByTheirThresholds()
	{
		Program.Do("PlayerCircle.LoginRegister");
		// At 250 points and 100 bullseyes all six are reached, while 249 and 99 stay under both
		// the 100-bullseye and the 250-point thresholds.
		Assert.Equal(new[] { "10 Percent Awesome", "50 Bullseyes", "100 Bullseyes", "Score 50", "Score 100", "Score 250" }, Reached(250, 100));
		Assert.Equal(new[] { "Score 50" }, Reached(50, 4));
		// Under ten points a tenth rounds down to no bullseye at all, which must not count.
		Assert.Empty(Reached(9, 0));
		Assert.Equal(new[] { "10 Percent Awesome", "50 Bullseyes", "Score 50", "Score 100" }, Reached(249, 99));
	}
}
