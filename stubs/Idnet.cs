// Stand-in for the game portal's SDK (sign-in, leaderboard, achievements), as PlayerCircle,
// IdNetInitializer, LoginButton and UserNameText call it. There is no server: signing in signs in
// a local player named after this machine's user, scores and achievements are kept in memory, and
// the leaderboard and achievement lists are printed where the portal would show its overlay.
using System;
using System.Collections.Generic;
using System.Linq;

public class Highscore
{
	public string Nickname;
	public int Points;
}

public class Idnet
{
	public static readonly Idnet I = new Idnet();

	public readonly List<Highscore> Highscores = new List<Highscore>();
	public readonly List<string> Achievements = new List<string>();

	public class User
	{
		// Null while nobody is signed in.
		public static User Current;
		public string Nickname;

		public static bool LoggedIn() { return Current != null; }
	}

	public class AchievementUnlocker
	{
		public string Name;
		public string Key;

		public AchievementUnlocker(string name, string key) { Name = name; Key = key; }
	}

	public void Initialize(string appId, bool debug) { Console.WriteLine("[portal] initialised for " + appId); }

	// No session is saved anywhere, so this finds only a player signed in during this run.
	public void AutoLogin(Action<User, Exception> callback)
	{
		callback(User.Current, User.LoggedIn() ? null : new Exception("No session to resume"));
	}

	public void LoginRegister(Action<Exception> callback)
	{
		User.Current = new User { Nickname = Environment.UserName };
		Console.WriteLine("[portal] signed in as " + User.Current.Nickname);
		callback(null);
	}

	// The stand-in shows no overlay.
	public bool IsShowingGui() { return false; }

	public void PostHighscore(int points, Action<Highscore, Exception> callback)
	{
		if (!User.LoggedIn())
		{
			callback(null, new Exception("Not signed in"));
			return;
		}
		var score = new Highscore { Nickname = User.Current.Nickname, Points = points };
		Highscores.Add(score);
		callback(score, null);
	}

	public void Leaderboard(Action<List<Highscore>, Exception> callback, params object[] options)
	{
		var board = Highscores.OrderByDescending(h => h.Points).ToList();
		Console.WriteLine("[portal] leaderboard:" + string.Concat(board.Select((h, i) => "\n  " + (i + 1) + ". " + h.Nickname + " " + h.Points)));
		callback(board, null);
	}

	public void UnlockAchievement(AchievementUnlocker achievement, Action<Exception> callback)
	{
		if (!User.LoggedIn())
		{
			callback(new Exception("Not signed in"));
			return;
		}
		if (!Achievements.Contains(achievement.Name))
			Achievements.Add(achievement.Name);
		callback(null);
	}

	public void ListAchievements(Action<Exception> callback)
	{
		Console.WriteLine("[portal] achievements:" + string.Concat(Achievements.Select(a => "\n  " + a)));
		callback(null);
	}
}
