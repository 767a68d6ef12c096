/*
 * Builds the scene of the one level that Program registers and loads: inactive prefabs, a camera
 * with its effects, the player circle with two end dots, a first dot, the UI and sponsor links,
 * and the sounds. Build fills the static buttons list, pairing each Button it adds with a
 * "Type.Method" name and the script method to call. Press(string) looks that list up, so it only
 * works after Build has run. Child, Sprite and Label make every object, placing it by a world
 * offset from its parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the level as its scene file would hold it, with the values that the scripts leave to the
/// scene. Every sprite is a placeholder: the flourish frames are named, the others blank.
/// </summary>
public static class MainLevel
{
	/// <summary>
	/// Program registers Build under this name and loads the level by it.
	/// </summary>
	public const string Name = "Main";
	/// <summary>
	/// The dots' layer. The player's mask below is 1 &lt;&lt; 8 = 256, and Physics2D.OverlapCircle
	/// keeps an object only where mask &amp; (1 &lt;&lt; layer) is not zero.
	/// </summary>
	const int DotLayer = 8;
	/// <summary>
	/// Program's picture leaves out a sprite's name when it equals this, so only named sprites,
	/// such as the flourish frames, show their names.
	/// </summary>
	public const string Blank = "blank";

	/// <summary>
	/// The UI buttons of the level, each wired to the script method that it calls, as "Type.Method".
	/// </summary>
	static readonly List<Tuple<string, Button, Action>> buttons = new List<Tuple<string, Button, Action>>();

	public static void Build()
	{
		// Build runs on every load of the level, so the list starts empty; otherwise the buttons
		// of the destroyed earlier scene would stay ahead of the new ones.
		buttons.Clear();

		// Prefabs sit under an inactive holder so that they don't run.
		var prefabs = new GameObject("Prefabs");
		// Engine.Objects skips an inactive object and everything below it, so these get no Start
		// or Update and are not seen by the camera or by physics. Instantiate copies the prefab's
		// own activeSelf, which stays true, and puts the copy at the root, so copies do run.
		prefabs.SetActive(false);
		var bullseye = Sprite("Bullseye", prefabs.transform, 0, 0);
		bullseye.AddComponent<ConstantRotation>();
		bullseye.AddComponent<Temporary>();
		var flourish = Sprite("Flourish", prefabs.transform, 0, 0);
		var frames = flourish.AddComponent<FlourishAnimation>();
		frames.animationKeyframes = new List<Sprite>();
		for (int i = 0; i < 4; i++)
			frames.animationKeyframes.Add(new Sprite { name = "flourish_" + i });
		// The renderer starts on frame 0, "flourish_0".
		flourish.GetComponent<SpriteRenderer>().sprite = frames.animationKeyframes[0];
		flourish.AddComponent<DestroyOnInvisible>();

		var camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		var follow = camera.AddComponent<CameraPlayerFollow>();
		follow.padding = 2;
		var background = camera.AddComponent<BackroundFX>();
		// The first and last keys are the same colour, so times 0 and 1 give the same colour.
		background.mainGradient = new Gradient { colorKeys = new[] {
			new GradientColorKey(new Color(0.15f, 0.2f, 0.45f), 0),
			new GradientColorKey(new Color(0.55f, 0.2f, 0.5f), 0.5f),
			new GradientColorKey(new Color(0.15f, 0.2f, 0.45f), 1) } };
		background.animationSpeedA = 0.05f;
		background.animationSpeedB = 0.07f;
		background.animationSpeedC = 0.09f;
		background.bgMaterial = new Material { name = "Background" };
		camera.AddComponent<FlourishSpawner>().flourishes = new[] { flourish };
		camera.AddComponent<MuteManager>();

		new GameObject("IdNet").AddComponent<IdNetInitializer>();

		var game = new GameObject("Game");
		var siteLock = game.AddComponent<SiteLock>();

		var player = Child("Player", game.transform, 0, 0);
		var circle = player.AddComponent<PlayerCircle>();
		// The camera is built before the player, so its follow target is set only here.
		follow.player = player.transform;
		circle.dotA = Sprite("DotA", player.transform, -3, 0).transform;
		circle.dotB = Sprite("DotB", player.transform, 3, 0).transform;
		circle.rotateSpeed = 100;
		circle.dotLayerMask = new LayerMask { value = 1 << DotLayer };
		circle.bullseyePrefab = bullseye;

		// Dots stand 4 units behind the player, as the ones that Dot spawns do.
		var dot = Sprite("Dot", game.transform, -3, 0);
		// Sprite placed it at z 0; z is set to 4 afterwards. Physics2D turns positions into
		// Vector2, so z does not count in overlap tests: at the start the dot at (-3, 0) lies
		// under DotA.
		dot.transform.position = new Vector3(-3, 0, 4);
		dot.layer = DotLayer;
		dot.AddComponent<Collider2D>();
		var dotScript = dot.AddComponent<Dot>();
		dotScript.renderer = dot.GetComponent<SpriteRenderer>();
		dotScript.firstText = Label("First Text", dot.transform, "Tap when the end is over a dot");
		dotScript.firstText.SetActive(false);

		var ui = Child("UI", game.transform, 0, 0);
		circle.mainUIAnimator = ui.AddComponent<Animator>();
		circle.scoreText = Label("Score", ui.transform, "0").GetComponent<Text>();
		circle.bestScoreText = Label("Best", ui.transform, "").GetComponent<Text>();
		Label("Mute Hint", ui.transform, "M: mute").AddComponent<HideOnMobile>();
		Press(Label("Start Button", ui.transform, "Start"), "PlayerCircle.StartGame", circle.StartGame);
		Press(Label("Play Again Button", ui.transform, "Play again"), "PlayerCircle.PlayAgain", circle.PlayAgain);

		var links = Child("Link Group", ui.transform, 0, 0);
		circle.linkGroupAnimator = links.AddComponent<Animator>();
		Label("User Name", links.transform, "").AddComponent<UserNameText>();
		var login = Label("Login Button", links.transform, "Log in");
		login.AddComponent<LoginButton>();
		Press(login, "PlayerCircle.LoginRegister", circle.LoginRegister);
		Press(Label("Leaderboard Button", links.transform, "Leaderboard"), "PlayerCircle.ShowLeaderboard", circle.ShowLeaderboard);
		Press(Label("Achievements Button", links.transform, "Achievements"), "PlayerCircle.ShowAchievements", circle.ShowAchievements);
		// Outside Game, so that they outlive the site lock and lead a player on another site to the
		// sponsor's.
		var sponsorLinks = new GameObject("Sponsor Links").transform;
		var sponsor = Sprite("Sponsor Logo", sponsorLinks, 0, 0).AddComponent<SponsorLink>();
		Press(sponsor.gameObject, "SponsorLink.GotoLink", sponsor.GotoLink);
		var moreGames = Label("More Games", sponsorLinks, "More games").AddComponent<SponsorLink>();
		moreGames.isMoreGames = true;
		moreGames.linkType = "g_moregames";
		Press(moreGames.gameObject, "SponsorLink.GotoLink", moreGames.GotoLink);
		var portal = Sprite("Portal Logo", sponsorLinks, 0, 0).AddComponent<SponsorLinkIDNet>();
		Press(portal.gameObject, "SponsorLinkIDNet.GotoLink", portal.GotoLink);
		// The site lock uses the sponsor logo's sponsorSites as its allowed sites.
		siteLock.allowedSites = sponsor.sponsorSites;

		circle.audio = Child("Tap Sound", game.transform, 0, 0).AddComponent<AudioSource>();
		circle.failSound = Child("Fail Sound", game.transform, 0, 0).AddComponent<AudioSource>();
		circle.gameplayMusic = Child("Gameplay Music", game.transform, 0, 0).AddComponent<AudioSource>();
		circle.menuMusic = Child("Menu Music", game.transform, 0, 0).AddComponent<AudioSource>();
		circle.menuMusic.Play();
	}

	/// <summary>
	/// Presses the first button wired to the method that shows and is enabled; false when there is
	/// none.
	/// </summary>
	public static bool Press(string method)
	{
		// The first match in build order wins. "SponsorLink.GotoLink" is wired twice, so it
		// presses the sponsor logo while that shows, and More Games only when the logo can't be
		// pressed.
		foreach (var wired in buttons)
		{
			var button = wired.Item2;
			// A destroyed or null button reads false through Object's bool conversion, so buttons
			// of an unloaded scene are skipped.
			if (wired.Item1 == method && button && button.enabled && button.gameObject.activeInHierarchy)
			{
				wired.Item3();
				return true;
			}
		}
		return false;
	}

	static void Press(GameObject gameObject, string method, Action press)
	{
		buttons.Add(Tuple.Create(method, gameObject.AddComponent<Button>(), press));
	}

	static GameObject Child(string name, Transform parent, float x, float y)
	{
		var child = new GameObject(name);
		// The offset is in world axes and not turned with the parent. The position setter converts
		// it into the parent's frame: DotB under the player at (0, 0) lands at (3, 0).
		child.transform.SetParent(parent, false);
		child.transform.position = parent.position + new Vector3(x, y, 0);
		return child;
	}

	static GameObject Sprite(string name, Transform parent, float x, float y)
	{
		var sprite = Child(name, parent, x, y);
		// Each sprite object gets its own Sprite, named Blank.
		sprite.AddComponent<SpriteRenderer>().sprite = new Sprite { name = Blank };
		return sprite;
	}

	static GameObject Label(string name, Transform parent, string text)
	{
		var label = Child(name, parent, 0, 0);
		label.AddComponent<Text>().text = text;
		return label;
	}
}
