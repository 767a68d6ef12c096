using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's host part: loads the level, then plays it from commands read one a line, and after
/// each prints a text picture of the scene.
/// </summary>
public static class Program
{
	const float FrameTime = 1f / 60;
	static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

	public static void Main(string[] args)
	{
		Start(args);
		Console.WriteLine(Picture());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0)
				continue;
			Do(line);
			Console.WriteLine(Picture());
		}
	}

	/// <summary>
	/// With a page address, the game runs as a web build on that page, else as a desktop one; with
	/// the argument "mobile", as on a mobile platform.
	/// </summary>
	public static void Start(params string[] args)
	{
		Engine.Reset();
		Application.isMobilePlatform = args.Contains("mobile");
		Application.absoluteURL = args.FirstOrDefault(a => a != "mobile") ?? "";
		Application.platform = Application.absoluteURL == "" ? RuntimePlatform.LinuxPlayer : RuntimePlatform.WebGLPlayer;
		Engine.RegisterLevel(MainLevel.Name, MainLevel.Build);
		Application.LoadLevel(MainLevel.Name);
	}

	/// <summary>
	/// A number lets that many seconds pass; "tap" is a frame with the mouse button pressed, "key M"
	/// one with that key; "Type.Method" presses the button wired to that script method.
	/// </summary>
	public static void Do(string command)
	{
		float seconds;
		try
		{
			if (float.TryParse(command, NumberStyles.Float, Invariant, out seconds))
			{
				for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
					Engine.Frame(FrameTime);
			}
			else if (command == "tap")
				Engine.Frame(FrameTime, true);
			else if (command.StartsWith("key "))
				Engine.Frame(FrameTime, false, (KeyCode)Enum.Parse(typeof(KeyCode), command.Substring(4), true));
			else if (!MainLevel.Press(command))
				Console.WriteLine("No button for " + command + " can be pressed.");
		}
		// As the engine's console does, the exception is printed and the game goes on.
		catch (Exception e)
		{
			Console.WriteLine(e);
		}
	}

	/// <summary>
	/// The time, the sound volume, the camera and the background's colours, then each live, active
	/// object with a sprite or a text.
	/// </summary>
	public static string Picture()
	{
		var picture = new StringBuilder(string.Format(Invariant, "t {0:0.00} s, volume {1:0.00}", Time.time, AudioListener.volume));
		var camera = Camera.main;
		if (camera)
			picture.AppendFormat(Invariant, ", camera ({0:0.00}, {1:0.00})", camera.transform.position.x, camera.transform.position.y);
		var background = UnityEngine.Object.FindObjectOfType<BackroundFX>();
		if (background)
		{
			picture.Append(", background");
			foreach (var colour in new[] { "_ColorA", "_ColorB", "_ColorC" })
			{
				var c = background.bgMaterial.GetColor(colour);
				picture.AppendFormat(" #{0:X2}{1:X2}{2:X2}", (int)(c.r * 255), (int)(c.g * 255), (int)(c.b * 255));
			}
		}
		foreach (var gameObject in Engine.Objects())
		{
			var sprite = gameObject.GetComponent<SpriteRenderer>();
			var label = gameObject.GetComponent<Text>();
			if (sprite == null && label == null)
				continue;
			var at = gameObject.transform.position;
			picture.AppendFormat(Invariant, "\n  {0} ({1:0.00}, {2:0.00})", gameObject.name, at.x, at.y);
			float turn = Mathf.Repeat(gameObject.transform.angle, 360), scale = gameObject.transform.localScale.x;
			if (turn >= 0.5f && turn < 359.5f)
				picture.AppendFormat(Invariant, " turn {0:0}", turn);
			if (Math.Abs(scale - 1) > 0.005f)
				picture.AppendFormat(Invariant, " scale {0:0.00}", scale);
			if (label != null)
				picture.Append(" \"" + label.text + "\"");
			if (sprite != null)
				picture.AppendFormat(Invariant, "{0} alpha {1:0.00}", sprite.sprite.name == MainLevel.Blank ? "" : " " + sprite.sprite.name, sprite.color.a);
		}
		return picture.ToString();
	}
}
