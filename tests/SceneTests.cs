/*
 * Checks behaviour that runs frame by frame with little or no play input: the camera following the
 * circle, the background colour animation, the flourish sprite, the bullseye effect and the mute
 * setting. Frames advances the engine in fixed steps of 1/60, so 60 frames make one second. Each
 * test starts from the fresh level the LevelTest constructor loads.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests : LevelTest
{
	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame(Frame);
	}

	[Fact]
	public void CameraStaysWithinPaddingAndTrailsBeyondIt()
	{
		var camera = Camera.main.transform;
		// At (1.5, -2) the circle is still inside the padding and the camera stays at the origin.
		circle.transform.position = new Vector3(1.5f, -2, 0);
		Frames(1);
		Assert.Equal(0, Vector2.Distance(camera.position, Vector3.zero), 3);

		circle.transform.position = new Vector3(5, -4, 0);
		Frames(1);
		// At (5, -4) the camera moves to (3, -2), trailing the circle by 2 on each axis.
		Assert.Equal(0, Vector2.Distance(camera.position, new Vector3(3, -2)), 3);
	}

	[Fact]
	public void BackgroundColoursMoveAlongTheGradientAndWrap()
	{
		var background = Object.FindObjectOfType<BackroundFX>();
		background.animationSpeedA = 0.75f;
		Frames(120);

		// 120 frames make two seconds, so channel A at speed 0.75 reaches 1.5 and wraps to 0.5,
		// while B and C start from offsets 0.2 and 0.4.
		var expected = new[] { Mathf.Repeat(2 * 0.75f, 1), 0.2f + 2 * background.animationSpeedB, 0.4f + 2 * background.animationSpeedC };
		var names = new[] { "_ColorA", "_ColorB", "_ColorC" };
		for (int i = 0; i < 3; i++)
		{
			Color want = background.mainGradient.Evaluate(expected[i]), got = background.bgMaterial.GetColor(names[i]);
			Assert.Equal(want.r, got.r, 2);
			Assert.Equal(want.b, got.b, 2);
		}
	}

	[Fact]
	public void FlourishAppearsOnScreenPlaysForthAndBackHoldsTheLastFrameAndGoes()
	{
		var spawner = Object.FindObjectOfType<FlourishSpawner>();
		// Waits just past the spawn delay so one flourish exists; the invariant culture keeps the
		// decimal point readable whatever the machine's locale.
		Program.Do((spawner.spawnDelay + 0.05f).ToString(System.Globalization.CultureInfo.InvariantCulture));
		var flourish = Object.FindObjectOfType<FlourishAnimation>();
		var camera = Camera.main;
		// The flourish lies within the camera's half width and half height of the origin.
		Assert.True(System.Math.Abs(flourish.transform.position.x) <= camera.halfWidth && System.Math.Abs(flourish.transform.position.y) <= camera.orthographicSize);
		Assert.InRange(flourish.transform.localScale.x, flourish.minScale, flourish.maxScale);
		Assert.NotEqual(0, flourish.transform.angle);

		var shown = new List<string>();
		float since = 0, held = 0;
		// Records each sprite change and, on leaving flourish_3, how long it was shown; the loop
		// ends once the flourish is destroyed or after 600 frames.
		for (int i = 0; i < 600 && flourish; i++)
		{
			string sprite = flourish.GetComponent<SpriteRenderer>().sprite.name;
			if (shown.Count == 0 || shown.Last() != sprite)
			{
				if (shown.Count > 0 && shown.Last() == "flourish_3")
					held = Time.time - since;
				shown.Add(sprite);
				since = Time.time;
			}
			Frames(1);
		}

		Assert.False(flourish);
		Assert.Equal(new[] { 1, 2, 3, 2, 1, 0, 1, 2 }.Select(n => "flourish_" + n), shown);
		Assert.InRange(held, flourish.pauseTime, flourish.pauseTime + 0.1f);
	}

	[Fact]
	public void BullseyeEffectTurnsAndExpires()
	{
		Program.Do("PlayerCircle.StartGame");
		LandWithin(0.3f);
		var effect = Object.FindObjectOfType<ConstantRotation>();
		float turn = effect.transform.angle;

		// Sixty frames make one second, so the angle grows by rotationAmount.
		Frames(60);
		Assert.Equal(turn + effect.rotationAmount, effect.transform.angle, 1);
		Program.Do("4");
		Assert.False(effect);
	}

	[Fact]
	public void FlourishGoesOnceTheCameraLeavesIt()
	{
		Program.Do("5.05");
		var flourish = Object.FindObjectOfType<FlourishAnimation>();

		// Moving the circle 60 units drags the camera away from the flourish, which is destroyed
		// on the next frame.
		circle.transform.position = new Vector3(60, 0, 0);
		Frames(1);

		Assert.False(flourish);
	}

	[Fact]
	public void MuteHintHidesOnMobileOnly()
	{
		Frames(1);
		Assert.NotNull(Object.FindObjectOfType<HideOnMobile>());

		// Starting as "mobile" removes the mute hint in the first frame.
		Program.Start("mobile");
		Frames(1);
		Assert.Null(Object.FindObjectOfType<HideOnMobile>());
	}

	[Fact]
	public void MuteTogglesSavesAndIsAppliedOnLoad()
	{
		Frames(1);
		Assert.Equal(0.75f, AudioListener.volume);

		Program.Do("key M");
		Assert.Equal(0, AudioListener.volume);
		Program.Do("PlayerCircle.PlayAgain");
		// The volume is forced to 1 after the reload, so the 0 seen next frame must come from the
		// saved mute being applied on load.
		AudioListener.volume = 1;
		Frames(1);
		Assert.Equal(0, AudioListener.volume);

		Program.Do("key M");
		Assert.Equal(0.75f, AudioListener.volume);
		// Unmuting restores 0.75 and saves the muted flag as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("IsMuted", 0));
	}
}
