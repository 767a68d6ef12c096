/*
 * Runs a tap-timing game. The player object spins around one of its two dots; each click checks
 * whether the other, swinging dot is over a target. On a hit the player scores, the target gets a
 * SpawnNext message, and the spin switches to that dot in the opposite direction. A miss ends the
 * game unless it comes within 0.25 seconds of the last landing. StartGame must run first: Update
 * handles rotation and clicks, DotLandedOn handles scoring, sound and bullseyes, and DoGameOver
 * stores the local best and reports results to Idnet; PlayAgain reloads the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;
using DustinHorne.Json.Examples;

public class PlayerCircle : MonoBehaviour {
	/// <summary>
	/// The two ends of the player; the dot not being pivoted on is the one that must land on a
	/// target.
	/// </summary>
	public Transform dotA;
	public Transform dotB;

	public bool didGameStart;
	/// <summary>
	/// Base spin rate in degrees per second, before the per-move bonus.
	/// </summary>
	public float rotateSpeed;
	public bool gameOver;

	/// <summary>
	/// Layer filter for OverlapCircle, so that only target colliders are found.
	/// </summary>
	public LayerMask dotLayerMask;
	/// <summary>
	/// Landings so far; raises spin speed and sound pitch and is passed in each SpawnNext message.
	/// </summary>
	public int numMoves;
	public AudioSource audio;
	public AudioSource failSound;
	public Text scoreText;
	public Animator mainUIAnimator;
	public Text bestScoreText;

	public int curCombo;
	/// <summary>
	/// One point per landing plus one extra point per bullseye.
	/// </summary>
	public int curPoints;
	public int numBullseyes;
	/// <summary>
	/// True while spinning around dotA, so dotB must land next; flips after each landing.
	/// </summary>
	public bool dotAOrB = true;

	/// <summary>
	/// Degrees per second added per move, capped by maxMoveSpeedIncrease: with the defaults 10 and
	/// 200, the cap is reached at 20 moves.
	/// </summary>
	public float moveSpeedIncrease = 10;
	public float maxMoveSpeedIncrease = 200;

	/// <summary>
	/// The largest distance between the moving dot and the target's centre that still counts as a
	/// bullseye.
	/// </summary>
	public float bullseyeDistance = 1.0f;
	public AudioSource gameplayMusic;
	public AudioSource menuMusic;

	public GameObject bullseyePrefab;

	public Animator linkGroupAnimator;

	private bool didStartMusic;

	/// <summary>
	/// Time of the last landing, or of StartGame; it sets the 0.25-second grace window against game
	/// over.
	/// </summary>
	private float lastLandingTime;

	private bool didLandLastFrame;

	public void ShowLeaderboard()
	{
		Idnet.I.Leaderboard ((List<Highscore> leaderboard, System.Exception leaderboardException) => {
			
		}, null, null, null);
	}

	public void ShowAchievements()
	{
		Idnet.I.ListAchievements ((System.Exception listAchievementsException) => {

		});
	}
	
	public void LoginRegister()
	{
		Idnet.I.LoginRegister ((System.Exception loginRegisterException) => {
			
		});
	}

	void DoGameOver()
	{
		// From the next frame, Update stops rotation and click handling, but the score text keeps
		// refreshing.
		gameOver = true;

		failSound.Play ();

		mainUIAnimator.SetTrigger ("GameOver");
		linkGroupAnimator.SetTrigger ("SetVisible");

		// Only a higher score replaces the stored Highscore; a worse run keeps the old best.
		if (PlayerPrefs.GetInt ("Highscore", 0) < curPoints) {
			PlayerPrefs.SetInt ("Highscore", curPoints);
		}

		bestScoreText.text = "Best: " + PlayerPrefs.GetInt ("Highscore", 0).ToString ();

		gameplayMusic.Stop ();

		// The score is posted only for a logged-in user, but the achievement requests below are
		// sent either way.
		if (Idnet.User.LoggedIn ()) {
			Idnet.I.PostHighscore(curPoints, (score, scoreException) => {
				
			});
		}
	
		// At least a tenth of the points, and at least one bullseye: 25 points need 3 bullseyes.
		if (numBullseyes > 0 && numBullseyes * 10 >= curPoints) {
			Idnet.AchievementUnlocker ach = new Idnet.AchievementUnlocker("10 Percent Awesome", "YOUR_ACHIEVEMENT_KEY_1");
			Idnet.I.UnlockAchievement(ach, (unlockException) => {

			});
		}

		if (numBullseyes >= 50) {
			Idnet.AchievementUnlocker ach = new Idnet.AchievementUnlocker("50 Bullseyes", "YOUR_ACHIEVEMENT_KEY_2");
			Idnet.I.UnlockAchievement(ach, (unlockException) => {
				
			});
		}

		if (numBullseyes >= 100) {
			Idnet.AchievementUnlocker ach = new Idnet.AchievementUnlocker("100 Bullseyes", "YOUR_ACHIEVEMENT_KEY_3");
			Idnet.I.UnlockAchievement(ach, (unlockException) => {
				
			});
		}

		// The thresholds are independent checks, so one run can unlock several: 120 points unlocks
		// both Score 50 and Score 100.
		if (curPoints >= 50) {
			Idnet.AchievementUnlocker ach = new Idnet.AchievementUnlocker("Score 50", "YOUR_ACHIEVEMENT_KEY_4");
			Idnet.I.UnlockAchievement(ach, (unlockException) => {
				
			});
		}

		if (curPoints >= 100) {
			Idnet.AchievementUnlocker ach = new Idnet.AchievementUnlocker("Score 100", "YOUR_ACHIEVEMENT_KEY_5");
			Idnet.I.UnlockAchievement(ach, (unlockException) => {
				
			});
		}

		if (curPoints >= 250) {
			Idnet.AchievementUnlocker ach = new Idnet.AchievementUnlocker("Score 250", "YOUR_ACHIEVEMENT_KEY_6");
			Idnet.I.UnlockAchievement(ach, (unlockException) => {
				
			});
		}
	}

	void DotLandedOn(GameObject landedDot, GameObject myDot)
	{
		curPoints ++;
		numMoves ++;

		// numMoves has already been incremented, so the first landing sends 1, while StartGame
		// sent 0.
		landedDot.SendMessage ("SpawnNext", new NextParams (numMoves, myDot.transform));

		// Pitch rises linearly from 0.5 at 0 moves to 2 at 75 moves and stays there: 30 moves give
		// 0.5 + 0.4 * 1.5 = 1.1.
		audio.pitch = Mathf.Clamp (Mathf.Lerp (0.5f, 2f, Mathf.InverseLerp (0, 75, numMoves)), 0.5f, 2);
		audio.Play ();

		// Only the first landing swaps the menu music for gameplay music.
		if (!didStartMusic) {
			menuMusic.Stop ();
			gameplayMusic.Play ();
			didStartMusic = true;
		}

		// 2D distance between the target and the moving dot; at most bullseyeDistance (1 by
		// default) earns a second point.
		float distance =Vector2.Distance (landedDot.transform.position, myDot.transform.position);
		if (distance <= bullseyeDistance) {
			curPoints ++;
			numBullseyes ++;

			GameObject g = Instantiate(bullseyePrefab) as GameObject;
			// false keeps the prefab's local position, rotation and scale, now relative to the
			// target.
			g.transform.SetParent(landedDot.transform, false);
		}
	}

	IEnumerator FadeOutMenuMusic(){
		float startTime = Time.time;

		while (Time.time - startTime < 2f) {
			// Linear fade over 2 seconds, updated once per frame: after 0.5 seconds the volume is
			// 0.75.
			menuMusic.volume = 1f - (Time.time - startTime) / 2;
			yield return null;
		}

		// The loop can end just above zero, so the final volume is set exactly.
		menuMusic.volume = 0;
	}

	public void StartGame()
	{
		// Ignored after the first start and while Idnet.I reports its GUI as showing.
		if (didGameStart || Idnet.I.IsShowingGui ())
			return;

		StartCoroutine (FadeOutMenuMusic ());

		didGameStart = true;

		// If a target lies under dotA at the start, it gets the first SpawnNext, with numMoves at
		// 0.
		Collider2D cd = Physics2D.OverlapCircle (dotA.position, 1.5f, dotLayerMask.value);
		if (cd) {
			cd.SendMessage ("SpawnNext", new NextParams(numMoves, dotA));
		}

		mainUIAnimator.SetTrigger ("Playing");
		linkGroupAnimator.SetTrigger ("SetNotVisible");
		// Starts the grace window, so a miss right after starting does not end the game.
		lastLandingTime = Time.time;
	}

	public void PlayAgain()
	{
		// Reloading the current scene resets every field to its scene value.
		Application.LoadLevel (Application.loadedLevelName);
	}

	void Update()
	{
		if (Input.GetMouseButtonDown (0)) {
			Debug.Log (Time.time);
		}

		// Set before the gameOver check, so the final score stays on screen.
		scoreText.text = curPoints.ToString ();

		if (gameOver)
			return;

		if (didGameStart) {
			if (dotAOrB) {
				// Angle per frame is degrees per second times frame time: rotateSpeed 180 with 5
				// moves gives 180 + 50 = 230 degrees per second.
				transform.RotateAround(dotA.position, Vector3.forward, (rotateSpeed + Mathf.Clamp(numMoves * moveSpeedIncrease, 0, maxMoveSpeedIncrease)) * Time.deltaTime);
			}
			else {
				// Negated, so spinning around dotB runs the opposite way.
				transform.RotateAround(dotB.position, Vector3.forward, -1 * (rotateSpeed + Mathf.Clamp(numMoves * moveSpeedIncrease, 0, maxMoveSpeedIncrease)) * Time.deltaTime);
			}
		}

		if (!didGameStart)
			return;
	
		if (Input.GetMouseButtonDown (0)) {
			// Both dots are probed with a 1.5 radius on the target layer.
			Collider2D cdA = Physics2D.OverlapCircle(dotA.position, 1.5f, dotLayerMask.value);
			Collider2D cdB = Physics2D.OverlapCircle(dotB.position, 1.5f, dotLayerMask.value);

			if (dotAOrB) {
				// When both dots are over targets, the pivot's old target is sent Kill before the
				// landing on the new one.
				if (cdA && cdB) {
					cdA.SendMessage ("Kill");
				}
				
				// A miss ends the game only after more than 0.25 seconds since the last landing; a
				// miss before that is ignored, and the pivot stays.
				if (cdB == null){
					if (Time.time - lastLandingTime > 0.25f)
						DoGameOver ();
					
					return;
				}
				
				DotLandedOn (cdB.gameObject, dotB.gameObject);
				lastLandingTime = Time.time;
			}
			else {
				// Mirror of the branch above, with the roles of dotA and dotB swapped.
				if (cdB && cdA) {
					cdB.SendMessage ("Kill");
				}
				
				if (cdA == null) {
					if (Time.time - lastLandingTime > 0.25f)
						DoGameOver ();
					
					return;
				}
				
				DotLandedOn (cdA.gameObject, dotA.gameObject);
				lastLandingTime = Time.time;

			}
			// Reached only after a landing; the pivot moves to the dot that just landed.
			dotAOrB = !dotAOrB;
		}
	}
}
