using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program anew and plays the level that it loads.
/// </summary>
public abstract class LevelTest
{
	protected const float Frame = 1f / 60;
	protected readonly PlayerCircle circle;

	protected LevelTest()
	{
		// The portal stand-in outlives a run, as the portal does: each test begins signed out.
		Idnet.User.Current = null;
		Idnet.I.Highscores.Clear();
		Idnet.I.Achievements.Clear();
		Program.Start();
		circle = Object.FindObjectOfType<PlayerCircle>();
	}

	/// <summary>
	/// Swings until the far end is within reach of a dot that can be hit, then taps, and lets the
	/// next frame show the score.
	/// </summary>
	protected void LandWithin(float reach)
	{
		var end = circle.dotAOrB ? circle.dotB : circle.dotA;
		for (int i = 0; i < 600 && !Object.FindObjectsOfType<Dot>().Any(d => d.GetComponent<Collider2D>().enabled && Vector2.Distance(d.transform.position, end.position) <= reach); i++)
			Engine.Frame(Frame);
		Program.Do("tap");
		Engine.Frame(Frame);
	}

	protected void LoseAfterOneLanding()
	{
		Program.Do("PlayerCircle.StartGame");
		LandWithin(1.5f);
		Program.Do("0.3");
		Program.Do("tap");
	}
}
