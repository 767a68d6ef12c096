/*
 * Plays the loaded level through the program's command strings and checks what the player circle,
 * its dots, texts, animators and music show after each step. A test sends "PlayerCircle.StartGame"
 * and "tap", or a bare number whose later checks on fading, removal and misses depend on it. The
 * LevelTest constructor starts the program anew for each test, so score, best score and sound
 * state carry over only within one test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : LevelTest
{
	/// <summary>
	/// The starting dot is named "Dot" and a spawned target "Dot(Clone)", so the longest name picks
	/// a spawned one; among equal lengths the pick follows the order FindObjectsOfType returns.
	/// </summary>
	static Dot Newest() { return Object.FindObjectsOfType<Dot>().OrderBy(d => d.gameObject.name.Length).Last(); }

	[Fact]
	public void StartGameSpawnsTheFirstTargetAndFadesTheMenuMusicOnce()
	{
		Program.Do("PlayerCircle.StartGame");

		Assert.Equal("Playing", circle.mainUIAnimator.trigger);
		Assert.Equal("SetNotVisible", circle.linkGroupAnimator.trigger);
		var target = Newest();
		Assert.Equal("Dot(Clone)", target.gameObject.name);
		// The first target is placed 6 units from the first pivot, checked to three decimal
		// places.
		Assert.Equal(6, Vector2.Distance(target.transform.position, circle.dotA.position), 3);
		Assert.True(target.firstText.activeSelf);
		Program.Do("1");
		Assert.Equal(0.5f, circle.menuMusic.volume, 1);
		// A second StartGame while already playing must neither restart the music fade nor spawn
		// another target, which the final count of two dots checks.
		Program.Do("PlayerCircle.StartGame");
		Program.Do("1.1");
		Assert.Equal(0, circle.menuMusic.volume);
		Assert.Equal(2, Object.FindObjectsOfType<Dot>().Length);
	}

	/// <summary>
	/// One frame's change in angle, so a turn speed of 100 per second shows as 100/60.
	/// </summary>
	float Step()
	{
		float before = circle.transform.angle;
		Engine.Frame(Frame);
		return circle.transform.angle - before;
	}

	[Fact]
	public void LandingScoresSpawnsTheNextDotAndSwapsThePivot()
	{
		Program.Do("PlayerCircle.StartGame");
		var first = Object.FindObjectsOfType<Dot>().Single(d => d.gameObject.name == "Dot");
		Assert.Equal(100f / 60, Step(), 3);

		LandWithin(1.5f);

		Assert.Equal("1", circle.scoreText.text);
		Assert.True(circle.gameplayMusic.isPlaying);
		Assert.False(circle.menuMusic.isPlaying);
		Assert.False(first.GetComponent<Collider2D>().enabled);
		var next = Newest();
		Assert.Equal(6, Vector2.Distance(next.transform.position, circle.dotB.position), 3);
		Assert.False(next.firstText.activeSelf);
		Assert.Equal(0, next.renderer.color.a, 1);
		// The turn reverses about the other end and speeds up by a step a move, up to its cap.
		Assert.Equal(-110f / 60, Step(), 3);
		// Fifty moves would push the speed far past its cap, so the step stays at 300 per second;
		// numMoves is put back afterwards so the next landing starts from normal speed.
		circle.numMoves = 50;
		Assert.Equal(-300f / 60, Step(), 3);
		circle.numMoves = 1;

		Program.Do("1.1");
		// A destroyed Unity object compares as false, so this shows the landed dot was removed
		// after the wait.
		Assert.False(first);
		Assert.Equal(1, next.renderer.color.a);
		float pitch = circle.audio.pitch;
		LandWithin(1.5f);
		Assert.Equal("2", circle.scoreText.text);
		Assert.True(circle.audio.pitch > pitch);
		Assert.True(circle.dotAOrB);
	}

	[Fact]
	public void BullseyeScoresOneMoreAndMarksTheDot()
	{
		Program.Do("PlayerCircle.StartGame");
		var target = Newest();

		LandWithin(0.3f);

		// A landing within 0.3 of the centre counts as a bullseye and is worth 2 points rather
		// than 1.
		Assert.Equal(2, circle.curPoints);
		Assert.Equal(1, circle.numBullseyes);
		var effect = Object.FindObjectOfType<ConstantRotation>();
		Assert.Same(target.transform, effect.transform.parent);
		Assert.Equal(0, Vector2.Distance(effect.transform.position, target.transform.position), 3);
	}

	[Fact]
	public void MissEndsTheGameUnlessItFollowsALanding()
	{
		Program.Do("PlayerCircle.StartGame");
		Program.Do("tap");
		Assert.False(circle.gameOver);

		LandWithin(1.5f);
		// A tap right after a landing does not end the game; only after the 0.3 wait does the next
		// tap count as a miss.
		Program.Do("tap");
		Assert.False(circle.gameOver);
		Program.Do("0.3");
		Program.Do("tap");

		Assert.True(circle.gameOver);
		Assert.True(circle.failSound.isPlaying);
		Assert.False(circle.gameplayMusic.isPlaying);
		Assert.Equal("GameOver", circle.mainUIAnimator.trigger);
		Assert.Equal("SetVisible", circle.linkGroupAnimator.trigger);
		Assert.Equal("Best: 1", circle.bestScoreText.text);
		// Once the game is over a tap no longer scores.
		Program.Do("1");
		Program.Do("tap");
		Assert.Equal("1", circle.scoreText.text);
	}

	[Fact]
	public void PlayAgainLoadsTheLevelAnewAndKeepsTheBest()
	{
		LoseAfterOneLanding();

		Program.Do("PlayerCircle.PlayAgain");

		var again = Object.FindObjectOfType<PlayerCircle>();
		// The reload destroys the old circle, so the field from the constructor now compares as
		// false.
		Assert.False(circle);
		Assert.False(again.didGameStart || again.gameOver);
		Assert.Equal(0, again.curPoints);
		Assert.Single(Object.FindObjectsOfType<Dot>());
		Program.Do("PlayerCircle.StartGame");
		Program.Do("0.5");
		Program.Do("tap");
		Assert.True(again.gameOver);
		// The new game scored nothing, yet the best of 1 from before the reload is still shown.
		Assert.Equal("Best: 1", again.bestScoreText.text);
	}
}
